using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Reflection;

// Mono's Windows Forms is not safe for forms on several threads at once, so the tests that
// show forms would fail now and then if they ran side by side: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MPMileage.Tests
{
    internal static class TestForms
    {
        /// <summary>
        /// A control of a form, from the form's private field.
        /// </summary>
        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }

    /// <summary>
    /// Temporary SQLite files, reached through the stand-in for the Excel and Access drivers or
    /// through the SQLite ODBC driver itself.
    /// </summary>
    internal static class TestTable
    {
        internal static string Create(string extension, params string[] rows)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            List<string> sql = new List<string> { "CREATE TABLE \"Sheet1$\" (Start TEXT, \"End\" TEXT, Distance REAL, Time REAL, Cost REAL, Error TEXT)" };
            foreach (string row in rows)
                sql.Add("INSERT INTO \"Sheet1$\" (Start, \"End\", Error) VALUES (" + row + ")");
            Execute(file, sql.ToArray());
            return file;
        }

        internal static void Execute(string file, params string[] sql)
        {
            using (OdbcConnection c = new OdbcConnection("Driver=SQLite3;Database=" + file))
            {
                c.Open();
                foreach (string s in sql)
                    new OdbcCommand(s, c).ExecuteNonQuery();
            }
        }

        internal static List<object[]> Read(string file, string sql)
        {
            List<object[]> rows = new List<object[]>();
            using (OdbcConnection c = new OdbcConnection("Driver=SQLite3;Database=" + file))
            {
                c.Open();
                using (OdbcDataReader r = new OdbcCommand(sql, c).ExecuteReader())
                {
                    while (r.Read())
                    {
                        object[] values = new object[r.FieldCount];
                        r.GetValues(values);
                        rows.Add(values);
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// A model that names the table and all its columns.
        /// </summary>
        internal static ParameterModel Model(DataSourceEnum kind, string file)
        {
            ParameterModel pm = new ParameterModel();
            pm.DataSource = kind;
            pm.DataSourceFile = file;
            pm.Table = "Sheet1$";
            pm.ColumnStart = "Start";
            pm.ColumnEnd = "End";
            pm.ColumnDistance = "Distance";
            pm.ColumnTime = "Time";
            pm.ColumnCost = "Cost";
            pm.ColumnError = "Error";
            pm.RowSelectionMode = RowSelectionModeEnum.CalculateAll;
            return pm;
        }
    }
}
