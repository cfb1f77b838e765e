/*
 * Exercises DataManager, DataForm and DSNSelectionForm on small throwaway tables made by
 * TestTable. Most tests build a ParameterModel for one table, give it to a DataManager, and then
 * either open the source or show a form on it. The manager reads the model again on each attempt,
 * so a test can change fields between calls and try again. Processing runs in a fixed order:
 * OpenForProcessing, then FetchNextWorkUnit until it returns null, SaveCompletedWorkUnit for each
 * unit, and Close. After Close the written rows are read back from the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MPMileage.Tests
{
    public class DataManagerTests
    {
        [Fact]
        public void DatabaseDialogOpensAnExcelFileAndMakesTheSourceReady()
        {
            string file = TestTable.Create(".xls", "'Seattle', 'Portland', NULL");
            ParameterModel pm = TestTable.Model(DataSourceEnum.ExcelXLS, file);
            // Blanking the table and start column leaves the dialog to fill them in; the checks
            // after OK expect the table to come back as Sheet1$.
            pm.Table = "";
            pm.ColumnStart = "";
            pm.ODBC_SetUser = true;
            DataManager dm = new DataManager(pm);
            using (DataForm form = new DataForm(pm, dm))
            {
                form.Show();
                Assert.True(TestForms.Field<CheckBox>(form, "checkBoxSetUserPassword").Checked);
                CheckBox header = TestForms.Field<CheckBox>(form, "checkBoxHeader");
                // Toggling the box instead of setting a fixed value makes the check independent of
                // the default. The model must follow the box at once, before OK is pressed.
                header.Checked = !header.Checked;
                Assert.Equal(header.Checked, pm.HeaderPresent);
                Assert.Equal(new object[] { "Sheet1$" }, Items(TestForms.Field<ComboBox>(form, "comboBoxTable")));
                Assert.Equal(new object[] { "Start", "End", "Error" }, Items(TestForms.Field<ComboBox>(form, "comboBoxStart")));
                Assert.Equal(7, TestForms.Field<ComboBox>(form, "comboBoxDistance").Items.Count);
                TestForms.Field<ComboBox>(form, "comboBoxStart").SelectedIndex = 0;
                TestForms.Field<Button>(form, "buttonOK").PerformClick();
            }
            Assert.Equal("Sheet1$", pm.Table);
            Assert.True(dm.ReadyToProcess);
            Assert.Equal("Ready to process.", dm.StillRequiredComment);
            Assert.Contains(file, dm.DatabaseDescription);
        }

        private static object[] Items(ComboBox box)
        {
            object[] items = new object[box.Items.Count];
            box.Items.CopyTo(items, 0);
            return items;
        }

        [Fact]
        public void EveryKindIsOfferedAndAnAccessFileListsItsTables()
        {
            DataManager dm = new DataManager(new ParameterModel());
            Assert.Equal(7, dm.NumberOfAvailableTypes);
            Assert.Equal(DataSourceEnum.ODBCSystem, dm.GetAvailableType(dm.FindIndexForType(DataSourceEnum.ODBCSystem)));

            string file = TestTable.Create(".accdb");
            Assert.True(dm.Open(DataSourceEnum.AccessACCDB, file, true));
            // Right after an open, TableListChanged must read true once and then false on the next
            // read.
            Assert.True(dm.TableListChanged);
            Assert.False(dm.TableListChanged);
            Assert.Equal("Sheet1$", dm.GetTable(0));
        }

        [Fact]
        public void MissingSourceTableOrColumnIsNotReady()
        {
            ParameterModel pm = new ParameterModel();
            pm.DataSource = DataSourceEnum.ExcelXLS;
            pm.DataSourceFile = "";
            DataManager dm = new DataManager(pm);
            // With no file named, both the description and the hint fall back to their no-source
            // texts.
            dm.AttemptToOpenEverything();
            Assert.Equal("(none set)", dm.DatabaseDescription);
            Assert.Equal("You need to select a data source.", dm.StillRequiredComment);

            pm = TestTable.Model(DataSourceEnum.ExcelXLS, TestTable.Create(".xls"));
            dm = new DataManager(pm);
            // Sheet2$ does not exist in the created file, so the missing table is what the hint
            // reports.
            pm.Table = "Sheet2$";
            dm.AttemptToOpenEverything();
            Assert.False(dm.ReadyToProcess);
            Assert.Equal("You need to select a table.", dm.StillRequiredComment);

            pm.Table = "Sheet1$";
            // A cost column name that the table lacks is enough to keep the source from being
            // ready.
            pm.ColumnCost = "Price";
            dm.AttemptToOpenEverything();
            Assert.False(dm.ReadyToProcess);

            pm.ColumnCost = "Cost";
            dm.AttemptToOpenEverything();
            Assert.True(dm.ReadyToProcess);

            // A file in a directory that does not exist turns a ready source back to not ready on
            // the next attempt, because each attempt reopens from the model.
            pm.DataSourceFile = Path.Combine(Path.GetTempPath(), "missing-dir", "none.xls");
            dm.AttemptToOpenEverything();
            Assert.False(dm.ReadyToProcess);
        }

        /// <summary>
        /// The rows A to D have Okay, an empty string, NULL and Start not found as their error
        /// cells. An empty selection value matches both the empty and the NULL cell, so
        /// CalculateSpecific with it yields B,C and CalculateAllBut yields A,D. With Okay,
        /// CalculateSpecific yields A and CalculateAllBut yields B,C,D.
        /// </summary>
        [Theory]
        [InlineData((int)RowSelectionModeEnum.CalculateAll, "", "A,B,C,D")]
        [InlineData((int)RowSelectionModeEnum.CalculateSpecific, "", "B,C")]
        [InlineData((int)RowSelectionModeEnum.CalculateSpecific, "Okay", "A")]
        [InlineData((int)RowSelectionModeEnum.CalculateAllBut, "", "A,D")]
        [InlineData((int)RowSelectionModeEnum.CalculateAllBut, "Okay", "B,C,D")]
        public void RowSelectionPicksRowsByTheErrorColumn(int mode, string value, string expected)
        {
            string file = TestTable.Create(".xls", "'A', 'x', 'Okay'", "'B', 'x', ''", "'C', 'x', NULL", "'D', 'x', 'Start not found'");
            ParameterModel pm = TestTable.Model(DataSourceEnum.ExcelXLS, file);
            pm.RowSelectionMode = (RowSelectionModeEnum)mode;
            pm.RowSelectionValue = value;
            DataManager dm = new DataManager(pm);
            Assert.True(dm.OpenForProcessing());
            List<string> starts = new List<string>();
            for (WorkUnit wu = dm.FetchNextWorkUnit(); wu != null; wu = dm.FetchNextWorkUnit())
                starts.Add(wu.Start);
            dm.Close();
            Assert.Equal(expected, string.Join(",", starts));
        }

        [Fact]
        public void ResultsAndErrorLabelsAreWrittenToTheirRows()
        {
            // There are five rows: the first and third repeat the same pair, X is treated as an
            // unknown start below, and the last row has a NULL start, which its work unit reports
            // as an empty string.
            string file = TestTable.Create(".mdb", "'A', 'B', NULL", "'A', 'C', NULL", "'A', 'B', NULL", "'X', 'B', NULL", "NULL, 'B', NULL");
            ParameterModel pm = TestTable.Model(DataSourceEnum.AccessMDB, file);
            // With no time column named, the Time cells stay NULL even though each unit is saved
            // with a time of 1.0.
            pm.ColumnTime = "";
            DataManager dm = new DataManager(pm);
            Assert.True(dm.OpenForProcessing());
            Assert.Equal(5, dm.TotalInputRows);
            for (WorkUnit wu = dm.FetchNextWorkUnit(); wu != null; wu = dm.FetchNextWorkUnit())
            {
                if (wu.Start == "X" || wu.Start == "")
                    wu.SetError(WorkUnit.ErrorCode.BadStart);
                else
                    wu.Save(wu.End == "B" ? 10.5 : 20.0, 1.0, 3.25);
                Assert.False(dm.SaveCompletedWorkUnit(wu));
            }
            dm.Close();
            // All five rows get something written, including the two error rows, while the manager
            // counts two rows as skipped.
            Assert.Equal(5, dm.RowsWritten);
            Assert.Equal(2, dm.RowsSkipped);
            List<object[]> rows = TestTable.Read(file, "SELECT Start, \"End\", Distance, Time, Cost, Error FROM \"Sheet1$\" ORDER BY rowid");
            // End B gives 10.5 and End C gives 20.0, as passed to Save; the cost 3.25 and the Okay
            // label come from a successful save.
            Assert.Equal(new object[] { "A", "B", 10.5, DBNull.Value, 3.25, "Okay" }, rows[0]);
            Assert.Equal(new object[] { "A", "C", 20.0, DBNull.Value, 3.25, "Okay" }, rows[1]);
            Assert.Equal(rows[0], rows[2]);
            Assert.Equal(new object[] { "X", "B", DBNull.Value, DBNull.Value, DBNull.Value, "Start not found" }, rows[3]);
            // An empty cell is NULL, and its row gets its label too.
            Assert.Equal(new object[] { DBNull.Value, "B", DBNull.Value, DBNull.Value, DBNull.Value, "Start not found" }, rows[4]);
        }

        [Fact]
        public void UserAndFileDSNsOpen()
        {
            string file = TestTable.Create(".db");
            string ini = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(ini, "[MPMileageTestDSN]\nDriver=SQLite3\nDatabase=" + file + "\n");
            string dsn = Path.ChangeExtension(ini, ".dsn");
            // The .dsn file names the same database under an ODBC section, so the source can also
            // be opened by file path instead of by DSN name.
            File.WriteAllText(dsn, "[ODBC]\nDRIVER=SQLite3\nDATABASE=" + file + "\n");
            string previous = Environment.GetEnvironmentVariable("ODBCINI");
            // unixODBC reads the user DSNs from the file that ODBCINI names.
            Environment.SetEnvironmentVariable("ODBCINI", ini);
            try
            {
                DataManager dm = new DataManager(new ParameterModel());
                using (DSNSelectionForm form = new DSNSelectionForm(dm, "", true))
                {
                    form.Show();
                    ListBox list = TestForms.Field<ListBox>(form, "listBoxDSN");
                    list.SelectedItem = "MPMileageTestDSN";
                    Assert.Equal("MPMileageTestDSN", list.SelectedItem);
                    TestForms.Field<Button>(form, "buttonOK").PerformClick();
                    Assert.Equal("MPMileageTestDSN", form.UserDSN);
                }
                Assert.True(dm.Open(DataSourceEnum.ODBC, "MPMileageTestDSN", true));
                Assert.Equal("Sheet1$", dm.GetTable(0));
                Assert.True(dm.Open(DataSourceEnum.ODBCFile, dsn, true));
                Assert.Equal(1, dm.NumberOfTables);
                // A failed open must set the ODBC error flag and keep no tables from the source
                // that was open before it.
                Assert.False(dm.Open(DataSourceEnum.ODBC, "NoSuchDSN", true));
                Assert.True(dm.HaveODBCError);
                Assert.Equal(0, dm.NumberOfTables);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ODBCINI", previous);
            }
        }
    }
}
