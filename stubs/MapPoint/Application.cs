// Stand-in for the MapPoint type library's interop assembly (Interop.MapPoint), used where the
// routing engine can't be had. It holds only the members the program calls, under the same names,
// so the real interop assembly can take its place on Windows.
//
// It does no road routing:
// - a map file (.ptm) is a text list of places, one a line: name, latitude and longitude (degrees),
//   tab-separated; blank lines are ignored. FindResults matches a name there, ignoring case.
// - a route's distance is the great-circle distance between its waypoints, in the application's
//   units.
// - its driving time, in days, treats each leg as driven on one road class: the fastest speed of the
//   driver profile for a quickest leg, the other highway speed for a shortest leg, and for a
//   preferred leg the speed of the most preferred of interstate, other highway and arterial roads.
//   With rest stops on, one stop of the set length is added for each full interval of driving.
// - its cost is the distance times the cost per unit, or, with cost based on fuel, the fuel used at
//   the highway consumption times the fuel price.
// Everything else it is set (city consumption, overnight stays) is only kept.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace MapPoint
{
  public enum GeoUnits
  {
    geoMiles = 0,
    geoKm = 1
  }

  public enum GeoSegmentPreferences
  {
    geoSegmentQuickest = 0,
    geoSegmentShortest = 1,
    geoSegmentPreferred = 2
  }

  public enum GeoRoadType
  {
    geoRoadInterstate,
    geoRoadLimitedAccess,
    geoRoadOtherHighway,
    geoRoadArterial,
    geoRoadStreet,
    geoRoadFerry,
    geoRoadToll
  }

  public enum GeoDrivingCostUnits
  {
    geoCostBasedOnDistance = 0,
    geoCostBasedOnLiters = 1,
    geoCostBasedOnUSGallons = 2,
    geoCostBasedOnUKGallons = 3
  }

  public enum GeoFuelConsumptionUnits
  {
    geoLitersPer100Kilometers = 1,
    geoLitersPer10Kilometers = 2,
    geoMilesPerGallonUS = 3,
    geoMilesPerGallonUK = 4
  }

  public class Application
  {
    public GeoUnits Units { get; set; }

    /// <summary>
    /// Reads the place list; a missing or malformed file throws.
    /// </summary>
    public Map OpenMap(string FileName, bool AddToRecentFiles = false)
    {
      return(new Map(this, File.ReadAllLines(FileName)));
    }

    public void Quit()
    {
    }
  }

  public class Map
  {
    private Application myApp;
    private Dictionary<string, Location> myPlaces;
    private Route myRoute;

    internal Map(Application app, string[] sLines)
    {
      myApp = app;
      myPlaces = new Dictionary<string, Location>(StringComparer.OrdinalIgnoreCase);
      foreach(string sLine in sLines) {
        if(sLine.Trim().Length == 0) {
          continue;
        }
        string[] sFields = sLine.Split('\t');
        myPlaces[sFields[0].Trim()] = new Location(app,
          double.Parse(sFields[1], CultureInfo.InvariantCulture),
          double.Parse(sFields[2], CultureInfo.InvariantCulture));
      }
      myRoute = new Route(app);
    }

    public MapPoint.FindResults FindResults(string Name)
    {
      List<Location> found = new List<Location>();
      Location loc;
      if(myPlaces.TryGetValue(Name.Trim(), out loc)) {
        found.Add(loc);
      }
      return(new MapPoint.FindResults(found));
    }

    public Route ActiveRoute {
      get {
        return(myRoute);
      }
    }

    public bool Saved { get; set; }
  }

  public class FindResults
  {
    private List<Location> myResults;

    internal FindResults(List<Location> results)
    {
      myResults = results;
    }

    public int Count {
      get {
        return(myResults.Count);
      }
    }

    /// <summary>
    /// Index counts from 1, as in the type library.
    /// </summary>
    public object get_Item(ref object Index)
    {
      return(myResults[(int)Index - 1]);
    }
  }

  public class Location
  {
    // Mean earth radius
    private const double EarthRadiusMiles = 3958.8;

    private Application myApp;
    private double _lfLatitude, _lfLongitude;

    internal Location(Application app, double lat, double lon)
    {
      myApp = app;
      _lfLatitude = lat;
      _lfLongitude = lon;
    }

    /// <summary>
    /// Great-circle (haversine) distance in the application's units.
    /// </summary>
    public double DistanceTo(Location Location)
    {
      double lat1 = _lfLatitude * Math.PI / 180.0, lat2 = Location._lfLatitude * Math.PI / 180.0;
      double dLat = lat2 - lat1, dLon = (Location._lfLongitude - _lfLongitude) * Math.PI / 180.0;
      double h = Math.Pow(Math.Sin(dLat / 2.0), 2.0)
        + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLon / 2.0), 2.0);
      double lfMiles = 2.0 * EarthRadiusMiles * Math.Asin(Math.Min(1.0, Math.Sqrt(h)));
      return((myApp.Units == GeoUnits.geoKm) ? lfMiles * Route.Mile2Km : lfMiles);
    }
  }

  public class Waypoint
  {
    internal Location myLocation;

    public GeoSegmentPreferences SegmentPreferences { get; set; }
  }

  public class Waypoints
  {
    internal List<Waypoint> myWaypoints = new List<Waypoint>();

    public Waypoint Add(object Anchor, string Name = "")
    {
      Waypoint wp = new Waypoint();
      wp.myLocation = (Location)Anchor;
      myWaypoints.Add(wp);
      return(wp);
    }
  }

  public class Route
  {
    internal const double Mile2Km = 1.609344;
    private const double LitersPerUSGallon = 3.785411784;
    private const double LitersPerUKGallon = 4.54609;

    private Application myApp;
    private Waypoints myWaypoints;
    private DriverProfile myProfile;
    private double _lfDistance, _lfDrivingTime, _lfCost;

    internal Route(Application app)
    {
      myApp = app;
      myWaypoints = new Waypoints();
      myProfile = new DriverProfile();
    }

    public Waypoints Waypoints {
      get {
        return(myWaypoints);
      }
    }

    public DriverProfile DriverProfile {
      get {
        return(myProfile);
      }
    }

    public double Distance {
      get {
        return(_lfDistance);
      }
    }

    /// <summary>
    /// In days.
    /// </summary>
    public double DrivingTime {
      get {
        return(_lfDrivingTime);
      }
    }

    public double Cost {
      get {
        return(_lfCost);
      }
    }

    /// <summary>
    /// Removes the waypoints and the results, keeping the driver profile.
    /// </summary>
    public void Clear()
    {
      myWaypoints.myWaypoints.Clear();
      _lfDistance = _lfDrivingTime = _lfCost = 0.0;
    }

    /// <summary>
    /// Fails, as the COM call does, when there is nothing to route.
    /// </summary>
    public void Calculate()
    {
      List<Waypoint> wps = myWaypoints.myWaypoints;
      if(wps.Count < 2) {
        throw new COMException("A route needs at least two waypoints.");
      }
      double lfDistance = 0.0, lfHours = 0.0;
      for(int i = 1; i < wps.Count; i++) {
        double lfLeg = wps[i - 1].myLocation.DistanceTo(wps[i].myLocation);
        lfDistance += lfLeg;
        lfHours += lfLeg / myProfile.SpeedFor(wps[i - 1].SegmentPreferences);
      }
      double lfDays = lfHours / 24.0;
      if(myProfile.IncludeRestStops && (myProfile.TimeBetweenRests > 0.0)) {
        lfDays += Math.Floor(lfDays / myProfile.TimeBetweenRests) * myProfile.RestStopDuration;
      }

      double lfKm = (myApp.Units == GeoUnits.geoKm) ? lfDistance : lfDistance * Mile2Km;
      double lfLiters = 0.0, lfUse = myProfile.FuelConsumptionHighway;
      switch(myProfile.FuelConsumptionUnits) {
        case GeoFuelConsumptionUnits.geoLitersPer100Kilometers:
          lfLiters = lfKm * lfUse / 100.0;
          break;
        case GeoFuelConsumptionUnits.geoLitersPer10Kilometers:
          lfLiters = lfKm * lfUse / 10.0;
          break;
        case GeoFuelConsumptionUnits.geoMilesPerGallonUS:
          lfLiters = lfKm / Mile2Km / lfUse * LitersPerUSGallon;
          break;
        case GeoFuelConsumptionUnits.geoMilesPerGallonUK:
          lfLiters = lfKm / Mile2Km / lfUse * LitersPerUKGallon;
          break;
      }
      switch(myProfile.DrivingCostUnits) {
        case GeoDrivingCostUnits.geoCostBasedOnLiters:
          _lfCost = lfLiters * myProfile.DrivingCost;
          break;
        case GeoDrivingCostUnits.geoCostBasedOnUSGallons:
          _lfCost = lfLiters / LitersPerUSGallon * myProfile.DrivingCost;
          break;
        case GeoDrivingCostUnits.geoCostBasedOnUKGallons:
          _lfCost = lfLiters / LitersPerUKGallon * myProfile.DrivingCost;
          break;
        default:
          _lfCost = lfDistance * myProfile.DrivingCost;
          break;
      }
      _lfDistance = lfDistance;
      _lfDrivingTime = lfDays;
    }
  }

  public class DriverProfile
  {
    private Dictionary<GeoRoadType, double> mySpeeds = new Dictionary<GeoRoadType, double>();
    private Dictionary<GeoRoadType, double> myPreferences = new Dictionary<GeoRoadType, double>();

    /// <summary>
    /// In the application's units per hour.
    /// </summary>
    public void set_Speed(GeoRoadType RoadType, double Speed)
    {
      mySpeeds[RoadType] = Speed;
    }

    /// <summary>
    /// From 0 (avoid) to 1 (prefer).
    /// </summary>
    public void set_PreferredRoads(GeoRoadType RoadType, double Preference)
    {
      myPreferences[RoadType] = Preference;
    }

    public bool IncludeRestStops { get; set; }

    /// <summary>
    /// Both in days.
    /// </summary>
    public double TimeBetweenRests { get; set; }
    public double RestStopDuration { get; set; }

    public bool IncludeOvernightStays { get; set; }

    /// <summary>
    /// Per distance unit, or the fuel price per liter or gallon, as DrivingCostUnits says.
    /// </summary>
    public double DrivingCost { get; set; }
    public GeoDrivingCostUnits DrivingCostUnits { get; set; }
    public double FuelConsumptionCity { get; set; }
    public double FuelConsumptionHighway { get; set; }
    public GeoFuelConsumptionUnits FuelConsumptionUnits { get; set; }

    /// <summary>
    /// The speed of the one road class a leg of this preference is taken to be driven on (see the
    /// top of this file).
    /// </summary>
    internal double SpeedFor(GeoSegmentPreferences pref)
    {
      double lfSpeed = 0.0;
      if(pref == GeoSegmentPreferences.geoSegmentQuickest) {
        foreach(double lfValue in mySpeeds.Values) {
          lfSpeed = Math.Max(lfSpeed, lfValue);
        }
      }
      else if(pref == GeoSegmentPreferences.geoSegmentShortest) {
        mySpeeds.TryGetValue(GeoRoadType.geoRoadOtherHighway, out lfSpeed);
      }
      else {
        GeoRoadType best = GeoRoadType.geoRoadInterstate;
        foreach(GeoRoadType road in new GeoRoadType[] { GeoRoadType.geoRoadOtherHighway, GeoRoadType.geoRoadArterial }) {
          if(Preference(road) > Preference(best)) {
            best = road;
          }
        }
        mySpeeds.TryGetValue(best, out lfSpeed);
      }
      return(lfSpeed);
    }

    private double Preference(GeoRoadType road)
    {
      double lfValue;
      myPreferences.TryGetValue(road, out lfValue);
      return(lfValue);
    }
  }
}
