using System;
using System.Data;

namespace NortaTor.F.Radar
{
    /// <summary>
    /// DataSet behind the radar grid: one "Events" table (Id, Event, BfStart, RadarStart,
    /// StartDiff). The grid only binds to it.
    /// </summary>
    public class DsRadar : DataSet
    {
        public DsRadar()
        {
            DataSetName = "DsRadar";
            DataTable events = Tables.Add("Events");
            events.Columns.Add("Id", typeof(string));
            events.Columns.Add("Event", typeof(string));
            events.Columns.Add("BfStart", typeof(DateTime));
            events.Columns.Add("RadarStart", typeof(DateTime));
            events.Columns.Add("StartDiff", typeof(double));
        }
    }
}
