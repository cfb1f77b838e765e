/*
 * Runs the mileage processing end to end. Each test writes a map of four places one degree apart,
 * points a model at a temporary SQLite table read as an Excel source, starts a Controller, and
 * reads the Distance, Time, Cost and Error columns back in row order. Other tests cover a missing
 * map or database, a ProcessingThread reopening its map, a stop by the user, and WorkQueue with
 * two concurrent takers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace MPMileage.Tests
{
    /// <summary>
    /// Runs through Controller and its DataManager, as the main window starts them, on a table
    /// (an SQLite file behind the Excel stand-in) and a map file of places one degree apart.
    /// </summary>
    public class ProcessingTests : IDisposable
    {
        /// <summary>
        /// Each line holds a name and two coordinates, separated by tabs. The blank line and the
        /// 0.0 and 1.0 forms must be read like the others. One degree along a great circle is about
        /// 69.09 miles or 111.2 km.
        /// </summary>
        private const string Places = "Alpha\t0\t0\n\nBeta\t0.0\t1.0\nGamma\t1\t0\nDelta\t1\t1\n";
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own map file, which
        /// Dispose deletes.
        /// </summary>
        private readonly string sMap = Path.GetTempFileName();

        public ProcessingTests()
        {
            File.WriteAllText(sMap, Places);
        }

        public void Dispose()
        {
            File.Delete(sMap);
        }

        private ParameterModel NewModel(string table)
        {
            ParameterModel pm = TestTable.Model(DataSourceEnum.ExcelXLS, table);
            pm.MapPointFile = sMap;
            pm.NumberOfThreads = 1;
            // Zero means the map is never reopened: MapIsReopenedAfterRestartIntervalRoutes
            // expects no error at 0 even after the map file is deleted.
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

        private static Controller Start(ParameterModel pm)
        {
            Controller c = new Controller(pm);
            c.DataManager.AttemptToOpenEverything();
            c.StartProcessing();
            return c;
        }

        private static List<object[]> Rows(string table)
        {
            // Ordering by rowid keeps insertion order, so result i is trip i.
            return TestTable.Read(table, "SELECT Distance, Time, Cost, Error FROM \"Sheet1$\" ORDER BY rowid");
        }

        [Fact]
        public async Task RunWritesResultsAndErrorLabelsAndTwoThreadsAgreeWithOne()
        {
            // Two trips name Nowhere and are the only ones skipped, which gives RowsSkipped of 2.
            // The lowercase alpha must therefore still be matched to Alpha.
            string[] trips = { "'Alpha', 'Beta', NULL", "'Nowhere', 'Beta', NULL", "'Beta', 'Gamma', NULL",
                "'Gamma', 'Delta', NULL", "'Delta', 'Alpha', NULL", "'alpha', 'Gamma', NULL",
                "'Beta', 'Delta', NULL", "'Gamma', 'Nowhere', NULL" };
            List<object[]>[] results = new List<object[]>[2];
            for (int n = 1; n <= 2; n++)
            {
                // A fresh table is made for each thread count because the run writes its results
                // into the table.
                string table = TestTable.Create(".xls", trips);
                ParameterModel pm = NewModel(table);
                pm.NumberOfThreads = n;
                Controller c = Start(pm);
                c.WaitUntilThreadHasStopped();
                Assert.False(c.Error);
                Assert.False(c.StoppedByUser);
                Assert.Equal(8, c.TotalDataRows);
                Assert.Equal(8, c.RowsCompleted);
                Assert.Equal(2, c.RowsSkipped);
                results[n - 1] = Rows(table);
            }
            // Two workers must give the same values in the same rows as one.
            Assert.Equal(results[0], results[1]);

            object[] row = results[0][0];
            double d = (double)row[0];
            Assert.Equal(69.09, d, 2);
            // The whole Alpha to Beta route runs at 60 miles an hour and costs 0.5 per mile, so
            // 69.09 miles gives about 1.15 hours and 34.55.
            Assert.Equal(d / 60, (double)row[1], 6);
            Assert.Equal(d * 0.5, (double)row[2], 6);
            Assert.Equal("Okay", row[3]);
            // An unknown start leaves Distance, Time and Cost NULL and writes only the label.
            Assert.Equal(new object[] { DBNull.Value, DBNull.Value, DBNull.Value, "Start not found" }, results[0][1]);
            Assert.Equal("End not found", results[0][7][3]);

            // Two workers take units while the main thread still hands them in, often both when one
            // is left; none is lost or taken twice, and neither takes from an empty queue.
            WorkQueue queue = new WorkQueue();
            int nTaken = 0;
            Action take = () => {
                // The ten second limit ends the loop if a unit is lost, so the count assertion
                // fails instead of the test hanging.
                for (DateTime end = DateTime.Now.AddSeconds(10); Volatile.Read(ref nTaken) < 200000 && DateTime.Now < end; )
                    if (queue.GetNextWorkUnit() != null)
                        Interlocked.Increment(ref nTaken);
            };
            // The takers start before any unit is added, so they also poll an empty queue, where
            // GetNextWorkUnit must return null.
            Task[] takers = { Task.Run(take), Task.Run(take) };
            for (int i = 0; i < 200000; i++)
                queue.AddToQueue(new WorkUnit());
            await Task.WhenAll(takers);
            Assert.Equal(200000, nTaken);
            Assert.True(queue.Empty);
        }

        [Fact]
        public void UnitsRouteTypeSpeedsRestStopsAndFuelReachTheRoute()
        {
            string table = TestTable.Create(".xls", "'Alpha', 'Beta', NULL");
            ParameterModel pm = NewModel(table);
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
            Start(pm).WaitUntilThreadHasStopped();

            object[] row = Rows(table)[0];
            double km = (double)row[0];
            Assert.Equal(111.2, km, 1);
            // About 1.39 hours on other highways at 80 km/h and two 30 minute stops.
            Assert.Equal((km / 80 + 2 * 0.5) * 60, (double)row[1], 6);
            // At 10 liters per 100 km, 111.2 km takes 11.12 liters, which costs 22.24 at 2 each.
            // The time comes to about (1.39 + 1) * 60 = 143.4 minutes.
            Assert.Equal(km / 100 * 10 * 2, (double)row[2], 6);

            pm.RouteType = RouteTypeEnum.geoSegmentStraight;
            Start(pm).WaitUntilThreadHasStopped();
            // A straight route keeps the same distance but gives zero time and cost.
            Assert.Equal(new object[] { km, 0.0, 0.0, "Okay" }, Rows(table)[0]);
        }

        [Fact]
        public void MissingMapOrDatabaseEndsTheRunAsAnError()
        {
            ParameterModel pm = NewModel(TestTable.Create(".xls", "'Alpha', 'Beta', NULL"));
            pm.MapPointFile = sMap + ".missing";
            Controller c = Start(pm);
            c.WaitUntilThreadHasStopped();
            Assert.True(c.Error);

            // A database file in a directory that doesn't exist cannot be opened.
            pm = NewModel(Path.Combine(Path.GetTempPath(), "missing-dir", "none.xls"));
            c = Start(pm);
            // The controller's thread tells the user in a message box; it is closed here.
            Form box = null;
            while (box == null)
            {
                Thread.Sleep(50);
                foreach (Form f in Application.OpenForms)
                    if (f.Text == "MPMileage: Error")
                        box = f;
            }
            // The box belongs to the controller's thread, so it is closed through Invoke on that
            // thread.
            box.Invoke((MethodInvoker)box.Close);
            c.WaitUntilThreadHasStopped();
            Assert.True(c.Error);
        }

        [Fact]
        public void MapIsReopenedAfterRestartIntervalRoutes()
        {
            // The map file is gone once the thread has started: only a restart finds that out.
            foreach (int interval in new int[] { 0, 1 })
            {
                // The map is written again because the previous pass deleted it.
                File.WriteAllText(sMap, Places);
                ParameterModel pm = NewModel("");
                pm.RestartInterval = interval;
                // The thread is used alone, with index 0, without a Controller, so NewModel needs
                // no data source file.
                ProcessingThread th = new ProcessingThread(pm, 0);
                th.StartProcessing();
                File.Delete(sMap);
                th.AddWork(new WorkUnit("Alpha", "Beta"));
                th.AddWork(new WorkUnit("Beta", "Alpha"));
                th.StopWhenCompleted();
                th.WaitUntilThreadHasStopped();
                // With interval 1 the map is reopened after the first route and that fails; with 0
                // it is never reopened, so there is no error.
                Assert.Equal(interval == 1, th.Error);
            }
        }

        [Fact]
        public void StopHalfwayEndsAsStoppedByUser()
        {
            string table = TestTable.Create(".xls");
            // Two thousand identical trips keep the run going long enough for it to be stopped
            // partway.
            TestTable.Execute(table, "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 2000) "
                + "INSERT INTO \"Sheet1$\" (Start, \"End\") SELECT 'Alpha', 'Beta' FROM n");
            Controller c = Start(NewModel(table));
            while (c.RowsCompleted == 0)
                Thread.Sleep(10);
            c.StopProcessing();
            c.WaitUntilThreadHasStopped();
            Assert.True(c.StoppedByUser);
            Assert.False(c.Error);
            // At least one row done and at least one left shows that the stop came during the run.
            Assert.InRange(c.RowsCompleted, 1, c.TotalDataRows - 1);
        }
    }
}
