// SCAFFOLD: placeholder so the tree builds; replaced by the real class.
using System;
using System.Collections;
using System.Windows.Forms;

namespace MPMileage
{
    internal class DataManager
    {
        internal const int NumberOfDataConnectionTypes = 7;
        internal DataManager(ParameterModel pm) { }
        internal static bool OptionalHeader(DataSourceEnum t) { throw new NotImplementedException(); }
        internal bool IsODBC(DataSourceEnum t) { throw new NotImplementedException(); }
        internal bool HaveODBCError { get { throw new NotImplementedException(); } }
        internal void DisplayODBCError() { throw new NotImplementedException(); }
        internal bool Open(DataSourceEnum t, string name, bool bReadTables) { throw new NotImplementedException(); }
        internal void Close() { throw new NotImplementedException(); }
        internal int NumberOfTables { get { throw new NotImplementedException(); } }
        internal bool TableListChanged { get { throw new NotImplementedException(); } }
        internal string GetTable(int i) { throw new NotImplementedException(); }
        internal int NumberOfAvailableTypes { get { throw new NotImplementedException(); } }
        internal string GetAvailableName(int i) { throw new NotImplementedException(); }
        internal DataSourceEnum GetAvailableType(int i) { throw new NotImplementedException(); }
        internal string GetAvailableFilter(int i) { throw new NotImplementedException(); }
        internal string GetAvailableDlgTitle(int i) { throw new NotImplementedException(); }
        internal int FindIndexForType(DataSourceEnum t) { throw new NotImplementedException(); }
        internal void GetColumnLists(string table) { throw new NotImplementedException(); }
        internal ArrayList AvailableLocationColumns { get { throw new NotImplementedException(); } }
        internal ArrayList AvailableResultColumns { get { throw new NotImplementedException(); } }
        internal ArrayList AvailableErrorColumns { get { throw new NotImplementedException(); } }
        internal void AttemptToOpenEverything() { throw new NotImplementedException(); }
        internal bool ReadyToProcess { get { throw new NotImplementedException(); } }
        internal string DatabaseDescription { get { throw new NotImplementedException(); } }
        internal string StillRequiredComment { get { throw new NotImplementedException(); } }
        internal bool OpenForProcessing() { throw new NotImplementedException(); }
        internal int TotalInputRows { get { throw new NotImplementedException(); } }
        internal int RowsRemaining { get { throw new NotImplementedException(); } }
        internal WorkUnit FetchNextWorkUnit() { throw new NotImplementedException(); }
        internal bool SaveCompletedWorkUnit(WorkUnit wu) { throw new NotImplementedException(); }
        internal int RowsWritten { get { throw new NotImplementedException(); } }
        internal int RowsSkipped { get { throw new NotImplementedException(); } }
        internal ArrayList GetDSNList(bool bUserDSNs) { throw new NotImplementedException(); }
    }
}
