/*
 * Works through one ODBC connection at a time over the source kinds: Excel and Access files
 * through a named driver, and user, file and system DSNs. The constructor offers only the file
 * kinds whose driver the driver manager lists. Open builds a connection string from the kind, the
 * name and the ParameterModel, and can also read the table list through the ODBC API.
 * AttemptToOpenEverything fills the state that StillRequiredComment checks. A run calls
 * OpenForProcessing to queue every selected row's start and end, then FetchNextWorkUnit and
 * SaveCompletedWorkUnit per unit, which writes results back by UPDATE on the same connection.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace MPMileage
{
    //---------------------------------------------------------------------
    //
    // Class: DataManager
    //
    //---------------------------------------------------------------------
    //
    // <summary>
    // Reaches every kind of data source through ODBC: lists the kinds,
    // tables and columns for the database dialog, says what is still
    // missing before a run, and reads the rows of a run and writes their
    // results back.
    // </summary>
    //----------------------------------------------------------------------
    //
    internal class DataManager
    {
        // The DataSourceEnum members after Unknown.
        internal const int NumberOfDataConnectionTypes = 7;

        // Per DataSourceEnum member: the name shown, the ODBC driver, the file dialog's filter and
        // title. The DSN kinds have no driver of their own.
        private static readonly string[] sTypeNames = { "", "Excel 97-2003 Workbook (*.xls)",
            "Excel Workbook (*.xlsx)", "Access Database (*.mdb)", "Access Database (*.accdb)",
            "ODBC User DSN", "ODBC File DSN", "ODBC System DSN" };
        /// <summary>
        /// An empty driver entry makes the constructor offer the kind without checking the driver
        /// list; ConnectionString uses the driver name only for the file kinds.
        /// </summary>
        private static readonly string[] sTypeDrivers = { "", "Microsoft Excel Driver (*.xls)",
            "Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)", "Microsoft Access Driver (*.mdb)",
            "Microsoft Access Driver (*.mdb, *.accdb)", "", "", "" };
        /// <summary>
        /// Filters use the file dialog's description|pattern pairs; kinds with no file to pick have
        /// an empty filter and title.
        /// </summary>
        private static readonly string[] sTypeFilters = { "", "Excel Files (*.xls)|*.xls|All files (*.*)|*.*",
            "Excel Files (*.xlsx;*.xlsm;*.xlsb)|*.xlsx;*.xlsm;*.xlsb|All files (*.*)|*.*",
            "Access Files (*.mdb)|*.mdb|All files (*.*)|*.*",
            "Access Files (*.accdb;*.mdb)|*.accdb;*.mdb|All files (*.*)|*.*", "",
            "ODBC File DSN (*.dsn)|*.dsn|All files (*.*)|*.*", "" };
        private static readonly string[] sTypeDlgTitles = { "", "Select the Excel workbook",
            "Select the Excel workbook", "Select the Access database", "Select the Access database",
            "", "Select the ODBC file DSN", "" };

        private ParameterModel myPM;

        // The kinds offered, in the order of the dialog's list
        private ArrayList _alAvailableTypes;

        // The open source and what was last read of it
        private OdbcConnection myConnection;
        /// <summary>
        /// Kept after Open so ReadTableList can open its own connection with the same string.
        /// </summary>
        private string _sConnection;
        /// <summary>
        /// Close leaves this as it was, so it records whether the last Open succeeded even after
        /// AttemptToOpenEverything has closed the connection.
        /// </summary>
        private bool _bOpened;
        private string _sODBCError;
        private ArrayList _alTables;
        private bool _bTableListChanged;
        /// <summary>
        /// Names the table the three column lists were read from, so StillRequiredComment can tell
        /// when they belong to another table.
        /// </summary>
        private string _sColumnsTable;
        private ArrayList _alLocationColumns;
        private ArrayList _alResultColumns;
        private ArrayList _alErrorColumns;

        // The rows of a run
        private Queue _queueRows;
        /// <summary>
        /// Fixed once OpenForProcessing has read every row, while RowsRemaining falls as units are
        /// fetched and the written and skipped counts rise as they are saved.
        /// </summary>
        private int _iTotalRows;
        private int _iRowsWritten;
        private int _iRowsSkipped;

        internal DataManager(ParameterModel pm)
        {
            myPM = pm;
            _sODBCError = "";
            _alTables = new ArrayList();
            _sColumnsTable = "";
            _alLocationColumns = new ArrayList();
            _alResultColumns = new ArrayList();
            _alErrorColumns = new ArrayList();
            _queueRows = new Queue();

            // The file kinds are offered only when the driver manager lists their driver.
            ArrayList alDrivers = ReadDriverList();
            _alAvailableTypes = new ArrayList();
            // i starts past the empty first entry of each array. Example: if the driver manager
            // lists only the .xls driver, the kinds at positions 1, 5, 6 and 7 are offered, four
            // in all, and their order here becomes the dialog's indexes; the driver names must
            // match exactly.
            for (int i = 1; i <= NumberOfDataConnectionTypes; i++)
            {
                if (sTypeDrivers[i].Length == 0 || alDrivers.Contains(sTypeDrivers[i]))
                {
                    _alAvailableTypes.Add((DataSourceEnum)i);
                }
            }
        }

        #region Source kinds
        internal static bool OptionalHeader(DataSourceEnum t)
        {
            // Open asks these kinds for SYSTEM TABLE entries instead of views, and
            // ConnectionString passes HeaderPresent to them as FirstRowHasNames.
            return t == DataSourceEnum.ExcelXLS || t == DataSourceEnum.ExcelXLSX;
        }

        internal bool IsODBC(DataSourceEnum t)
        {
            return t == DataSourceEnum.ODBC || t == DataSourceEnum.ODBCFile || t == DataSourceEnum.ODBCSystem;
        }

        internal int NumberOfAvailableTypes
        {
            get { return _alAvailableTypes.Count; }
        }

        internal DataSourceEnum GetAvailableType(int i)
        {
            // A negative index, such as a list box's -1 for no selection, maps to Unknown; an
            // index past the end throws.
            return (i < 0) ? DataSourceEnum.Unknown : (DataSourceEnum)_alAvailableTypes[i];
        }

        internal string GetAvailableName(int i)
        {
            return sTypeNames[(int)GetAvailableType(i)];
        }

        internal string GetAvailableFilter(int i)
        {
            return sTypeFilters[(int)GetAvailableType(i)];
        }

        internal string GetAvailableDlgTitle(int i)
        {
            return sTypeDlgTitles[(int)GetAvailableType(i)];
        }

        /// <summary>
        /// -1 when the kind is not offered, which leaves the dialog's type list unselected.
        /// </summary>
        internal int FindIndexForType(DataSourceEnum t)
        {
            return _alAvailableTypes.IndexOf(t);
        }
        #endregion

        #region Opening a source
        /// <summary>
        /// Opens the source; with bReadTables it also reads its table list, which TableListChanged
        /// then reports once.
        /// </summary>
        internal bool Open(DataSourceEnum t, string name, bool bReadTables)
        {
            // Any previous connection is released and the error, connection string and opened flag
            // are reset, so a failed Open keeps nothing from an earlier source.
            Close();
            _bOpened = false;
            _sODBCError = "";
            _sConnection = "";
            name = name.Trim();
            // An Unknown kind or a blank name is no error: Open returns false with no message, so
            // HaveODBCError stays false.
            if (t != DataSourceEnum.Unknown && name.Length > 0)
            {
                try
                {
                    _sConnection = ConnectionString(t, name);
                    myConnection = new OdbcConnection(_sConnection);
                    myConnection.Open();
                    _bOpened = true;
                }
                catch (Exception e)
                {
                    // The message is kept for HaveODBCError and DisplayODBCError; the caller
                    // decides whether to show it.
                    _sODBCError = e.Message;
                    Close();
                }
            }
            if (bReadTables)
            {
                // A failed open still clears the table list when tables were asked for, so the
                // dialog empties its list instead of showing an earlier source's tables.
                _alTables = _bOpened ? ReadTableList(OptionalHeader(t) ? "TABLE,SYSTEM TABLE" : "TABLE,VIEW") : new ArrayList();
                _bTableListChanged = true;
            }
            return _bOpened;
        }

        private string ConnectionString(DataSourceEnum t, string name)
        {
            string s;
            // User and system DSNs both connect by name alone.
            if (t == DataSourceEnum.ODBC || t == DataSourceEnum.ODBCSystem)
            {
                s = "DSN=" + name + ";";
            }
            else if (t == DataSourceEnum.ODBCFile)
            {
                // unixODBC's Unicode connect ignores FILEDSN=, so the file's keywords are passed on.
                s = "";
                bool bInSection = false;
                // Only key=value lines under an [ODBC] header, in any case, are kept; each
                // bracketed line starts or ends that section. Example: lines [ODBC], DRIVER=X and
                // DBQ=a.mdb give "DRIVER=X;DBQ=a.mdb;". A missing file throws inside Open's try,
                // which keeps the message as the ODBC error.
                foreach (string sLine in File.ReadAllLines(name))
                {
                    string sTrimmed = sLine.Trim();
                    if (sTrimmed.StartsWith("["))
                        bInSection = sTrimmed.Equals("[ODBC]", StringComparison.OrdinalIgnoreCase);
                    else if (bInSection && sTrimmed.IndexOf('=') > 0)
                        s += sTrimmed + ";";
                }
            }
            else
            {
                // The file kinds name their driver in braces and the file in DBQ; for the Excel
                // kinds ReadOnly=0 asks for a writable connection, which the result UPDATEs need.
                s = "Driver={" + sTypeDrivers[(int)t] + "};DBQ=" + name + ";";
                if (OptionalHeader(t))
                {
                    s += "ReadOnly=0;FirstRowHasNames=" + (myPM.HeaderPresent ? "1" : "0") + ";";
                }
            }
            // Credentials are added only for the DSN kinds and only when the model asks; for a
            // file DSN they follow the file's own keywords.
            if (IsODBC(t) && myPM.ODBC_SetUser)
            {
                s += "UID=" + myPM.ODBC_User + ";PWD=" + myPM.ODBC_Password + ";";
            }
            return s;
        }

        internal void Close()
        {
            // Does nothing when no connection is open, so Open calls it unconditionally; _bOpened
            // is left as it was.
            if (myConnection != null)
            {
                myConnection.Dispose();
                myConnection = null;
            }
        }

        internal bool HaveODBCError
        {
            // Open clears the message, so this reports only the last Open and the processing that
            // followed it.
            get { return _sODBCError.Length > 0; }
        }

        internal void DisplayODBCError()
        {
            MessageBox.Show(_sODBCError, "MPMileage: ODBC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        internal int NumberOfTables
        {
            get { return _alTables.Count; }
        }

        internal string GetTable(int i)
        {
            return (string)_alTables[i];
        }

        /// <summary>
        /// True once after each new table list: the database dialog refills its table list only
        /// then, and its handlers call back into it.
        /// </summary>
        internal bool TableListChanged
        {
            get
            {
                // Reading clears the flag, so a second read before the next table list returns
                // false.
                bool bChanged = _bTableListChanged;
                _bTableListChanged = false;
                return bChanged;
            }
        }

        /// <summary>
        /// Text columns can hold locations and error labels; a result can also go into a number
        /// column.
        /// </summary>
        internal void GetColumnLists(string table)
        {
            // Recorded even if reading fails, so StillRequiredComment then sees the current table
            // with empty lists and asks for the columns.
            _sColumnsTable = table;
            _alLocationColumns = new ArrayList();
            _alResultColumns = new ArrayList();
            _alErrorColumns = new ArrayList();
            try
            {
                // WHERE 1=0 returns no rows, so only the result's schema is read.
                using (OdbcCommand cmd = new OdbcCommand("SELECT * FROM " + Quote(table) + " WHERE 1=0", myConnection))
                using (OdbcDataReader reader = cmd.ExecuteReader())
                {
                    foreach (DataRow row in reader.GetSchemaTable().Rows)
                    {
                        string sName = (string)row["ColumnName"];
                        Type type = (Type)row["DataType"];
                        // Example: a text column Town and a double column Miles give location and
                        // error lists [Town] and result list [Town, Miles]; columns of other
                        // types, such as dates, go into none of the three.
                        if (type == typeof(string))
                        {
                            _alLocationColumns.Add(sName);
                            _alErrorColumns.Add(sName);
                            _alResultColumns.Add(sName);
                        }
                        else if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)
                            || type == typeof(int) || type == typeof(long) || type == typeof(short))
                        {
                            _alResultColumns.Add(sName);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A missing table or none open leaves the lists empty.
            }
        }

        internal ArrayList AvailableLocationColumns
        {
            get { return _alLocationColumns; }
        }

        internal ArrayList AvailableResultColumns
        {
            get { return _alResultColumns; }
        }

        internal ArrayList AvailableErrorColumns
        {
            get { return _alErrorColumns; }
        }

        private string Quote(string identifier)
        {
            // The quote characters come from the given connection, which is myConnection at every
            // call here; every caller runs inside a try block.
            using (OdbcCommandBuilder builder = new OdbcCommandBuilder())
            {
                return builder.QuoteIdentifier(identifier, myConnection);
            }
        }
        #endregion

        #region Readiness
        /// <summary>
        /// Opens what the ParameterModel names and reads its tables and columns, so that
        /// ReadyToProcess, DatabaseDescription and StillRequiredComment describe it.
        /// </summary>
        internal void AttemptToOpenEverything()
        {
            // Columns are read only when the open succeeds; the connection is then closed, leaving
            // _bOpened, the tables and the column lists for the readiness properties to check.
            if (Open(myPM.DataSource, myPM.DataSourceFile, true))
                GetColumnLists(myPM.Table);
            Close();
        }

        internal bool ReadyToProcess
        {
            // Compares with StillRequiredComment's last message, so the two strings must stay
            // identical.
            get { return StillRequiredComment == "Ready to process."; }
        }

        internal string DatabaseDescription
        {
            get
            {
                if (myPM.DataSource == DataSourceEnum.Unknown || myPM.DataSourceFile.Trim().Length == 0)
                    return "(none set)";
                // Example: file a.xls with table Sheet1 gives the kind's display name followed by
                // ": a.xls, table Sheet1".
                return sTypeNames[(int)myPM.DataSource] + ": " + myPM.DataSourceFile
                    + (myPM.Table.Length > 0 ? ", table " + myPM.Table : "");
            }
        }

        /// <summary>
        /// What still has to be set before a run, from what was last opened and read.
        /// </summary>
        internal string StillRequiredComment
        {
            get
            {
                // The checks follow the order of setup and the first one failing is returned, so
                // the user is told one step at a time.
                if (myPM.DataSource == DataSourceEnum.Unknown || myPM.DataSourceFile.Trim().Length == 0)
                    return "You need to select a data source.";
                if (!_bOpened)
                    return "The data source cannot be opened.";
                // Both the table list and the column lists must match the current table: a table
                // chosen after the last read, or columns read for another table, stops here.
                if (!_alTables.Contains(myPM.Table) || _sColumnsTable != myPM.Table)
                    return "You need to select a table.";
                if (!_alLocationColumns.Contains(myPM.ColumnStart) || !_alLocationColumns.Contains(myPM.ColumnEnd))
                    return "You need to select the start and end columns.";
                // At least one output must be requested, and each requested one must name a column
                // of the right kind: distance, time and cost need a result column, the error label
                // a text column.
                if (!(myPM.DistanceRequested || myPM.TimeRequested || myPM.CostRequested || myPM.ErrorRequested)
                    || (myPM.DistanceRequested && !_alResultColumns.Contains(myPM.ColumnDistance))
                    || (myPM.TimeRequested && !_alResultColumns.Contains(myPM.ColumnTime))
                    || (myPM.CostRequested && !_alResultColumns.Contains(myPM.ColumnCost))
                    || (myPM.ErrorRequested && !_alErrorColumns.Contains(myPM.ColumnError)))
                    return "You need to select the output columns.";
                return "Ready to process.";
            }
        }
        #endregion

        #region Processing
        /// <summary>
        /// Reads the start and end of every row that the row selection picks. The rows are read
        /// before any result is written, since not every driver lets a reader stay open during
        /// updates.
        /// </summary>
        internal bool OpenForProcessing()
        {
            // Queue and counters are reset before Open, so a failed open leaves TotalInputRows and
            // RowsRemaining at zero.
            _queueRows = new Queue();
            _iTotalRows = 0;
            _iRowsWritten = 0;
            _iRowsSkipped = 0;
            if (!Open(myPM.DataSource, myPM.DataSourceFile, false))
                return false;
            try
            {
                using (OdbcCommand cmd = new OdbcCommand("SELECT " + Quote(myPM.ColumnStart) + ", "
                    + Quote(myPM.ColumnEnd) + " FROM " + Quote(myPM.Table), myConnection))
                {
                    // Row selection applies only when an error column is in use; CalculateSpecific
                    // keeps rows whose error cell equals RowSelectionValue, and the remaining mode
                    // keeps rows whose error cell differs from it.
                    if (myPM.ErrorRequested && myPM.RowSelectionMode != RowSelectionModeEnum.CalculateAll)
                    {
                        if (myPM.RowSelectionMode == RowSelectionModeEnum.CalculateSpecific)
                            cmd.CommandText += " WHERE " + Match(myPM.ColumnError, myPM.RowSelectionValue);
                        else
                        {
                            // An empty value stands for an empty cell, which may also be NULL.
                            string sError = Quote(myPM.ColumnError);
                            bool bEmpty = myPM.RowSelectionValue.Length == 0;
                            // Example: an empty value keeps cells that are neither NULL nor empty;
                            // value ERR keeps NULL cells and cells not equal to ERR, since a NULL
                            // compared with <> is never true in SQL.
                            cmd.CommandText += bEmpty ? " WHERE (" + sError + " IS NOT NULL AND " + sError + " <> ?)"
                                : " WHERE (" + sError + " IS NULL OR " + sError + " <> ?)";
                        }
                        // ODBC parameters are positional, so the name is ignored; each filter
                        // above, Match's included, has exactly one ?.
                        cmd.Parameters.AddWithValue("@value", myPM.RowSelectionValue);
                    }
                    using (OdbcDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Convert.ToString turns a DBNull cell into an empty string, which
                            // Match later treats as an empty cell; duplicate start and end pairs
                            // are queued once per row.
                            _queueRows.Enqueue(new WorkUnit(Convert.ToString(reader[0]), Convert.ToString(reader[1])));
                        }
                    }
                }
            }
            catch (OdbcException e)
            {
                _sODBCError = e.Message;
                Close();
                return false;
            }
            // Set only after every row is read, so it stays zero if reading fails part way.
            _iTotalRows = _queueRows.Count;
            return true;
        }

        internal int TotalInputRows
        {
            get { return _iTotalRows; }
        }

        internal int RowsRemaining
        {
            get { return _queueRows.Count; }
        }

        /// <summary>
        /// null once no row is left
        /// </summary>
        internal WorkUnit FetchNextWorkUnit()
        {
            // Units come out in the order the reader returned them; Queue is not synchronized, so
            // calls from several threads need outside locking.
            return (_queueRows.Count == 0) ? null : (WorkUnit)_queueRows.Dequeue();
        }

        /// <summary>
        /// Writes the requested results of a unit to every row with its start and end. A unit
        /// with SkipResult writes only its error label. Returns true on an error.
        /// </summary>
        internal bool SaveCompletedWorkUnit(WorkUnit wu)
        {
            try
            {
                using (OdbcCommand cmd = new OdbcCommand("", myConnection))
                {
                    // Each AddResult adds its ", column = ?" piece and its parameter together and
                    // in the same order, so the SET parameters line up ahead of the start and end
                    // parameters.
                    string sSet = "";
                    if (!wu.SkipResult)
                    {
                        sSet += AddResult(cmd, myPM.DistanceRequested, myPM.ColumnDistance, wu.Distance);
                        sSet += AddResult(cmd, myPM.TimeRequested, myPM.ColumnTime, wu.Time);
                        sSet += AddResult(cmd, myPM.CostRequested, myPM.ColumnCost, wu.Cost);
                    }
                    sSet += AddResult(cmd, myPM.ErrorRequested, myPM.ColumnError, wu.ErrorLabel);
                    // With nothing requested no statement runs, yet the unit still counts as
                    // written.
                    if (sSet.Length > 0)
                    {
                        // Substring(2) drops the leading ", ". Example: with distance and error
                        // requested for columns D and E, SET is "D = ?, E = ?" and the UPDATE
                        // takes four parameters: distance, error label, start, end.
                        cmd.CommandText = "UPDATE " + Quote(myPM.Table) + " SET " + sSet.Substring(2)
                            + " WHERE " + Match(myPM.ColumnStart, wu.Start) + " AND " + Match(myPM.ColumnEnd, wu.End);
                        cmd.Parameters.AddWithValue("@start", wu.Start);
                        cmd.Parameters.AddWithValue("@end", wu.End);
                        // Every row with this start and end gets the same values, so a pair queued
                        // more than once is written again with the same result.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (OdbcException e)
            {
                _sODBCError = e.Message;
                // On failure neither counter moves and the connection stays open for later units.
                return true;
            }
            _iRowsWritten++;
            if (wu.SkipResult)
                _iRowsSkipped++;
            return false;
        }

        private string AddResult(OdbcCommand cmd, bool bRequested, string column, object value)
        {
            // A result not requested adds neither a piece nor a parameter, which keeps the two in
            // step.
            if (!bRequested)
                return "";
            cmd.Parameters.AddWithValue("@" + column, value);
            return ", " + Quote(column) + " = ?";
        }

        // A column equal to the value; an empty value stands for an empty cell, which may also be NULL.
        private string Match(string column, string value)
        {
            string sColumn = Quote(column);
            // Example: Match(c, "") gives "(C IS NULL OR C = ?)" for the quoted name C, and the
            // caller's "" parameter then matches empty text cells.
            return value.Length == 0 ? "(" + sColumn + " IS NULL OR " + sColumn + " = ?)" : sColumn + " = ?";
        }

        internal int RowsWritten
        {
            get { return _iRowsWritten; }
        }

        internal int RowsSkipped
        {
            get { return _iRowsSkipped; }
        }
        #endregion

        #region ODBC API
        // The table, DSN and driver lists come from the ODBC API itself; "odbc32.dll" is mapped to
        // unixODBC under Mono.
        private const short SQL_HANDLE_ENV = 1;
        private const short SQL_HANDLE_DBC = 2;
        private const short SQL_HANDLE_STMT = 3;
        private const int SQL_ATTR_ODBC_VERSION = 200;
        /// <summary>
        /// Marks a string as null-terminated, so its length is measured by the driver manager.
        /// </summary>
        private const short SQL_NTS = -3;
        private const short SQL_C_WCHAR = -8;
        private const ushort SQL_FETCH_NEXT = 1;
        private const ushort SQL_FETCH_FIRST = 2;
        /// <summary>
        /// These first directions restrict SQLDataSources to user or system DSNs; every later call
        /// uses SQL_FETCH_NEXT.
        /// </summary>
        private const ushort SQL_FETCH_FIRST_USER = 31;
        private const ushort SQL_FETCH_FIRST_SYSTEM = 32;

        [DllImport("odbc32.dll")]
        private static extern short SQLAllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);
        [DllImport("odbc32.dll")]
        private static extern short SQLSetEnvAttr(IntPtr env, int attribute, IntPtr value, int length);
        [DllImport("odbc32.dll")]
        private static extern short SQLFreeHandle(short handleType, IntPtr handle);
        [DllImport("odbc32.dll")]
        private static extern short SQLDisconnect(IntPtr dbc);
        [DllImport("odbc32.dll")]
        private static extern short SQLFetch(IntPtr stmt);
        [DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
        private static extern short SQLDriverConnectW(IntPtr dbc, IntPtr hwnd, string connIn, short lenIn,
            StringBuilder connOut, short maxOut, out short lenOut, ushort completion);
        [DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
        private static extern short SQLTablesW(IntPtr stmt, string catalog, short catalogLen, string schema,
            short schemaLen, string table, short tableLen, string types, short typesLen);
        [DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
        private static extern short SQLGetData(IntPtr stmt, ushort column, short targetType, StringBuilder value,
            IntPtr bufferLen, out IntPtr lenOrInd);
        [DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
        private static extern short SQLDataSourcesW(IntPtr env, ushort direction, StringBuilder name, short nameMax,
            out short nameLen, StringBuilder description, short descriptionMax, out short descriptionLen);
        [DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
        private static extern short SQLDriversW(IntPtr env, ushort direction, StringBuilder description,
            short descriptionMax, out short descriptionLen, StringBuilder attributes, short attributesMax,
            out short attributesLen);

        private static bool Succeeded(short ret)
        {
            // SQL_SUCCESS or SQL_SUCCESS_WITH_INFO
            return ret == 0 || ret == 1;
        }

        private static IntPtr AllocEnvironment()
        {
            IntPtr env;
            SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out env);
            // Asks for ODBC 3 behaviour; the value 3 travels in the pointer argument itself, as
            // the API expects for integer attributes.
            SQLSetEnvAttr(env, SQL_ATTR_ODBC_VERSION, (IntPtr)3, 0);
            return env;
        }

        /// <summary>
        /// The names of the user DSNs, or of the system DSNs, for DSNSelectionForm.
        /// </summary>
        internal ArrayList GetDSNList(bool bUserDSNs)
        {
            return ReadNameList(true, bUserDSNs ? SQL_FETCH_FIRST_USER : SQL_FETCH_FIRST_SYSTEM);
        }

        private static ArrayList ReadDriverList()
        {
            // The driver descriptions returned are what the constructor compares with
            // sTypeDrivers.
            return ReadNameList(false, SQL_FETCH_FIRST);
        }

        private static ArrayList ReadNameList(bool bDataSources, ushort first)
        {
            ArrayList alNames = new ArrayList();
            IntPtr env = AllocEnvironment();
            StringBuilder name = new StringBuilder(1024);
            StringBuilder other = new StringBuilder(4096);
            short nameLen, otherLen;
            // The first call uses the given direction and every later one SQL_FETCH_NEXT; the loop
            // ends when a call reports no more entries or fails.
            for (ushort direction = first; ; direction = SQL_FETCH_NEXT)
            {
                // The same buffers are reused on each call, so name.ToString copies the current
                // name before the next call overwrites it.
                short ret = bDataSources
                    ? SQLDataSourcesW(env, direction, name, (short)name.Capacity, out nameLen, other, (short)other.Capacity, out otherLen)
                    : SQLDriversW(env, direction, name, (short)name.Capacity, out nameLen, other, (short)other.Capacity, out otherLen);
                if (!Succeeded(ret))
                    break;
                alNames.Add(name.ToString());
            }
            SQLFreeHandle(SQL_HANDLE_ENV, env);
            return alNames;
        }

        /// <summary>
        /// The open source's tables of the given types, through a connection of its own.
        /// </summary>
        private ArrayList ReadTableList(string types)
        {
            ArrayList alTables = new ArrayList();
            IntPtr env = AllocEnvironment();
            IntPtr dbc, stmt;
            short outLen;
            SQLAllocHandle(SQL_HANDLE_DBC, env, out dbc);
            // Uses a second connection built from _sConnection, not myConnection; with no output
            // buffer and completion 0 the driver manager never prompts.
            if (Succeeded(SQLDriverConnectW(dbc, IntPtr.Zero, _sConnection, SQL_NTS, null, 0, out outLen, 0)))
            {
                SQLAllocHandle(SQL_HANDLE_STMT, dbc, out stmt);
                // Null catalog, schema and table name with a comma-separated type list return
                // every table of those types.
                if (Succeeded(SQLTablesW(stmt, null, 0, null, 0, null, 0, types, SQL_NTS)))
                {
                    // SQLGetData's length is in bytes, two per UTF-16 character; a longer name
                    // comes back truncated with success-with-info, which Succeeded accepts.
                    StringBuilder table = new StringBuilder(1024);
                    IntPtr len;
                    while (Succeeded(SQLFetch(stmt)))
                    {
                        // Column 3 of the result is TABLE_NAME.
                        if (Succeeded(SQLGetData(stmt, 3, SQL_C_WCHAR, table, (IntPtr)(2 * table.Capacity), out len)))
                            alTables.Add(table.ToString());
                    }
                }
                // Handles are freed in reverse order of allocation: the statement, then the
                // connection after disconnecting, then the environment.
                SQLFreeHandle(SQL_HANDLE_STMT, stmt);
                SQLDisconnect(dbc);
            }
            SQLFreeHandle(SQL_HANDLE_DBC, dbc);
            SQLFreeHandle(SQL_HANDLE_ENV, env);
            return alTables;
        }
        #endregion
    }
}
