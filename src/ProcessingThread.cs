using System;
using System.Threading;

namespace MPMileage
{
  /// <summary>
  /// One worker of a batch run: its own thread with its own MapPoint application, taking work
  /// units from its input queue and putting them, with their results, on its output queue.
  /// </summary>
  internal class ProcessingThread
  {
    // The parameter model
    private ParameterModel myPM;

    // The worker thread and its number among the Controller's threads
    private Thread myThread;
    private int _iIndex;

    // Work in and out; both threads use each, and WorkQueue locks itself
    private WorkQueue myInput, myOutput;

    // The routing engine, used only on the worker thread
    private MapPoint.Application myApp;
    private MapPoint.Map myMap;
    private int _iRoutes;

    // Execution state
    private bool _bStarted, _bStopNow, _bStopWhenCompleted, _bFinished, _bError;

    internal ProcessingThread(ParameterModel pm, int index)
    {
      myPM = pm;
      _iIndex = index;
      myInput = new WorkQueue();
      myOutput = new WorkQueue();
    }

    /// <summary>
    /// Starts the worker thread and returns once it has opened MapPoint and the map, or has failed
    /// to, so that Error can be checked right afterwards.
    /// </summary>
    internal void StartProcessing()
    {
      _bStarted = false;
      _bStopNow = false;
      _bStopWhenCompleted = false;
      _bFinished = false;
      _bError = false;

      myThread = new Thread(new ThreadStart(DoProcessing));
      myThread.Name = "ProcessingThread " + _iIndex.ToString();
      myThread.Start();
      while(!_bStarted) {
        Thread.Sleep(ProcessingParams.SleepPeriod);
      }
    }

    internal void StopProcessing()
    {
      _bStopNow = true;
    }

    /// <summary>
    /// The thread ends once its input is empty.
    /// </summary>
    internal void StopWhenCompleted()
    {
      _bStopWhenCompleted = true;
    }

    internal void WaitUntilThreadHasStopped()
    {
      while(!_bFinished) {
        Thread.Sleep(ProcessingParams.SleepPeriod);
      }
    }

    internal bool Error {
      get {
        return(_bError);
      }
    }

    internal bool Finished {
      get {
        return(_bFinished);
      }
    }

    internal int InputSize {
      get {
        return(myInput.Size);
      }
    }

    internal int OutputSize {
      get {
        return(myOutput.Size);
      }
    }

    internal void AddWork(WorkUnit wu)
    {
      myInput.AddToQueue(wu);
    }

    internal WorkUnit GetCompletedWork()
    {
      return(myOutput.GetNextWorkUnit());
    }

    private void DoProcessing()
    {
      _bError = !OpenMapPoint();
      _bStarted = true;

      while(!_bStopNow && !_bError) {
        WorkUnit wu = myInput.GetNextWorkUnit();
        if(wu == null) {
          if(_bStopWhenCompleted) {
            break;
          }
          Thread.Sleep(ProcessingParams.SleepPeriod);
          continue;
        }

        // A unit already completed goes straight to the output.
        if(!wu.Completed) {
          // MapPoint is started afresh every RestartInterval routes (0: never).
          if((myPM.RestartInterval > 0) && (_iRoutes >= myPM.RestartInterval)) {
            CloseMapPoint();
            _bError = !OpenMapPoint();
            if(_bError) {
              break;
            }
          }
          CalculateRoute(wu);
        }
        myOutput.AddToQueue(wu);
      }

      CloseMapPoint();
      // Set last so that Controller finds every result in the output once Finished is true.
      _bFinished = true;
    }

    /// <summary>
    /// Starts MapPoint, opens the map file and sets the route options from the parameter model.
    /// </summary>
    private bool OpenMapPoint()
    {
      _iRoutes = 0;
      try {
        myApp = new MapPoint.Application();
        myMap = myApp.OpenMap(myPM.MapPointFile);

        // Units first: speeds are given in them.
        myApp.Units = (MapPoint.GeoUnits)myPM.DistanceUnits;
        MapPoint.DriverProfile dp = myMap.ActiveRoute.DriverProfile;
        dp.set_Speed(MapPoint.GeoRoadType.geoRoadInterstate, myPM.SpeedInterstate);
        dp.set_Speed(MapPoint.GeoRoadType.geoRoadLimitedAccess, myPM.SpeedLimited);
        dp.set_Speed(MapPoint.GeoRoadType.geoRoadOtherHighway, myPM.SpeedOther);
        dp.set_Speed(MapPoint.GeoRoadType.geoRoadArterial, myPM.SpeedArterial);
        dp.set_Speed(MapPoint.GeoRoadType.geoRoadStreet, myPM.SpeedStreet);
        dp.set_PreferredRoads(MapPoint.GeoRoadType.geoRoadInterstate, myPM.PrefInterstate);
        dp.set_PreferredRoads(MapPoint.GeoRoadType.geoRoadOtherHighway, myPM.PrefOther);
        dp.set_PreferredRoads(MapPoint.GeoRoadType.geoRoadArterial, myPM.PrefArterial);
        dp.set_PreferredRoads(MapPoint.GeoRoadType.geoRoadFerry, myPM.PrefFerry);
        dp.set_PreferredRoads(MapPoint.GeoRoadType.geoRoadToll, myPM.PrefToll);

        dp.DrivingCost = myPM.DrivingCost;
        dp.DrivingCostUnits = (MapPoint.GeoDrivingCostUnits)myPM.DrivingCostUnits;
        dp.FuelConsumptionCity = myPM.FuelConsumptionCity;
        dp.FuelConsumptionHighway = myPM.FuelConsumptionHighway;
        dp.FuelConsumptionUnits = (MapPoint.GeoFuelConsumptionUnits)myPM.FuelConsumptionUnits;

        // MapPoint takes both rest stop times in days.
        dp.IncludeRestStops = myPM.RestStops;
        dp.TimeBetweenRests = myPM.RestStopInterval_Day;
        dp.RestStopDuration = myPM.RestStopLength_Day;
        dp.IncludeOvernightStays = myPM.OvernightStays;
      }
      catch(Exception) {
        CloseMapPoint();
        return(false);
      }
      return(true);
    }

    private void CloseMapPoint()
    {
      if(myMap != null) {
        // Marked as saved so that Quit does not ask to save it.
        myMap.Saved = true;
      }
      if(myApp != null) {
        myApp.Quit();
      }
      myMap = null;
      myApp = null;
    }

    /// <summary>
    /// Finds the start and the end and saves distance, time and cost, or the error.
    /// </summary>
    private void CalculateRoute(WorkUnit wu)
    {
      _iRoutes++;
      MapPoint.Location locStart = FindLocation(wu.Start);
      if(locStart == null) {
        wu.SetError(WorkUnit.ErrorCode.BadStart);
        return;
      }
      MapPoint.Location locEnd = FindLocation(wu.End);
      if(locEnd == null) {
        wu.SetError(WorkUnit.ErrorCode.BadEnd);
        return;
      }

      // A straight line has a distance only.
      if(myPM.RouteType == RouteTypeEnum.geoSegmentStraight) {
        wu.Save(locStart.DistanceTo(locEnd), 0.0, 0.0);
        return;
      }

      MapPoint.Route route = myMap.ActiveRoute;
      route.Clear();
      route.Waypoints.Add(locStart).SegmentPreferences = (MapPoint.GeoSegmentPreferences)myPM.RouteType;
      route.Waypoints.Add(locEnd);
      try {
        route.Calculate();
      }
      catch(Exception) {
        wu.SetError(WorkUnit.ErrorCode.BadRoute);
        return;
      }
      // MapPoint gives the time in days.
      wu.Save(route.Distance, myPM.ConvertTime(route.DrivingTime), route.Cost);
    }

    /// <summary>
    /// The first place found for the name, or null.
    /// </summary>
    private MapPoint.Location FindLocation(string sName)
    {
      MapPoint.FindResults results = myMap.FindResults(sName);
      if(results.Count == 0) {
        return(null);
      }
      object index = 1;
      return(results.get_Item(ref index) as MapPoint.Location);
    }
  }
}
