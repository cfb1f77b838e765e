using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace MPMileage.Tests
{
    public class ProcessingTests : IDisposable
    {
        // One degree of longitude apart on the equator: about 69.09 miles.
        private readonly string sMap = Path.GetTempFileName();

        public ProcessingTests()
        {
            File.WriteAllText(sMap, "Alpha\t0\t0\n\nBeta\t0.0\t1.0\n");
        }

        public void Dispose()
        {
            File.Delete(sMap);
        }

        private ParameterModel NewModel()
        {
            ParameterModel pm = new ParameterModel();
            pm.MapPointFile = sMap;
            pm.RestartInterval = 0;
            pm.DistanceUnits = DistanceUnitsEnum.geoMiles;
            pm.TimeUnits = TimeUnitsEnum.Hours;
            pm.RouteType = RouteTypeEnum.geoSegmentQuickest;
            pm.SpeedInterstate = 60;
            pm.SpeedOther = 40;
            pm.SpeedArterial = pm.SpeedLimited = pm.SpeedStreet = 20;
            pm.DrivingCostUnits = DrivingCostUnitsEnum.geoCostBasedOnDistance;
            pm.DrivingCost = 0.5;
            pm.RestStops = false;
            return pm;
        }

        private static List<WorkUnit> Run(ParameterModel pm, params WorkUnit[] units)
        {
            ProcessingThread th = new ProcessingThread(pm, 0);
            th.StartProcessing();
            Assert.False(th.Error);
            foreach (WorkUnit wu in units)
                th.AddWork(wu);
            th.StopWhenCompleted();
            th.WaitUntilThreadHasStopped();
            List<WorkUnit> done = new List<WorkUnit>();
            while (th.OutputSize > 0)
                done.Add(th.GetCompletedWork());
            return done;
        }

        [Fact]
        public void UnitsGetDistanceTimeAndCostOrTheirError()
        {
            WorkUnit skipped = new WorkUnit("Alpha", "Beta");
            skipped.SkipResult = true;
            List<WorkUnit> done = Run(NewModel(), new WorkUnit("Alpha", "Beta"),
                new WorkUnit("Nowhere", "Beta"), new WorkUnit("alpha", "Nowhere"), skipped);

            Assert.Equal(4, done.Count);
            double d = done[0].Distance;
            Assert.Equal(69.09, d, 2);
            Assert.Equal(d / 60, done[0].Time, 6);
            Assert.Equal(d * 0.5, done[0].Cost, 6);
            Assert.Equal("Start not found", done[1].ErrorLabel);
            Assert.Equal("End not found", done[2].ErrorLabel);
            Assert.Same(skipped, done[3]);
            Assert.Equal(0.0, skipped.Distance);

            ParameterModel pm = NewModel();
            pm.RouteType = RouteTypeEnum.geoSegmentStraight;
            WorkUnit straight = Run(pm, new WorkUnit("Alpha", "Beta"))[0];
            Assert.Equal(d, straight.Distance, 6);
            Assert.Equal(0.0, straight.Time);
        }

        [Fact]
        public void UnitsSpeedsRouteTypeRestStopsAndFuelReachTheRoute()
        {
            ParameterModel pm = NewModel();
            pm.DistanceUnits = DistanceUnitsEnum.geoKm;
            pm.TimeUnits = TimeUnitsEnum.Minutes;
            pm.RouteType = RouteTypeEnum.geoSegmentShortest;
            pm.SpeedOther = 80;
            pm.RestStops = true;
            pm.RestStopInterval = 0.5;
            pm.RestStopLength = 30;
            pm.DrivingCostUnits = DrivingCostUnitsEnum.geoCostBasedOnLiters;
            pm.FuelConsumptionUnits = FuelConsumptionUnitsEnum.geoLitersPer100Kilometers;
            pm.FuelConsumptionHighway = 10;
            pm.DrivingCost = 2;

            WorkUnit wu = Run(pm, new WorkUnit("Alpha", "Beta"))[0];
            double km = wu.Distance;
            Assert.Equal(111.2, km, 1);
            // About 1.39 hours on other highways at 80 km/h and two 30 minute stops.
            Assert.Equal((km / 80 + 2 * 0.5) * 60, wu.Time, 6);
            Assert.Equal(km / 100 * 10 * 2, wu.Cost, 6);
        }

        [Fact]
        public void MapThatCannotBeOpenedIsAnError()
        {
            ParameterModel pm = NewModel();
            pm.MapPointFile = sMap + ".missing";
            ProcessingThread th = new ProcessingThread(pm, 0);
            th.StartProcessing();
            Assert.True(th.Error);
            Assert.True(th.Finished);

            // The map is gone after the start: only a restart after each route finds that out.
            foreach (int interval in new int[] { 0, 1 })
            {
                File.WriteAllText(sMap, "Alpha\t0\t0\nBeta\t0\t1\n");
                pm = NewModel();
                pm.RestartInterval = interval;
                th = new ProcessingThread(pm, 0);
                th.StartProcessing();
                File.Delete(sMap);
                th.AddWork(new WorkUnit("Alpha", "Beta"));
                th.AddWork(new WorkUnit("Beta", "Alpha"));
                th.StopWhenCompleted();
                th.WaitUntilThreadHasStopped();
                Assert.Equal(interval == 1, th.Error);
            }
        }

        [Fact]
        public void ThreadWaitsForWorkUntilStopped()
        {
            ProcessingThread th = new ProcessingThread(NewModel(), 0);
            th.StartProcessing();
            th.AddWork(new WorkUnit("Alpha", "Beta"));
            System.Threading.Thread.Sleep(4 * ProcessingParams.SleepPeriod);
            Assert.False(th.Finished);
            Assert.Equal(1, th.OutputSize);

            th.StopProcessing();
            th.WaitUntilThreadHasStopped();
            Assert.True(th.Finished);
            Assert.False(th.Error);
        }
    }
}
