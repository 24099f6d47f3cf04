using System;
using System.Data;
using NortaTor.Classes;
using static NortaTor.Classes.TypedRow;

namespace NortaTor.F.FSuspended
{
    /// <summary>
    /// Typed DataSet of the SUSPENDED monitor: the watched markets, their suspensions, their
    /// satellite files and data log, and the satellite posts. Written by hand with the tables,
    /// columns and members the code uses.
    /// </summary>
    public class DsSuspended : DataSet
    {
        public const string RelMarketsSuspendeds = "FK_Markets_Suspendeds";
        public const string RelMarketsMarketSatData = "FK_Markets_MarketSatData";
        public const string RelMarketsMarketDataLog = "FK_Markets_MarketDataLog";

        public DsSuspended()
        {
            DataSetName = "DsSuspended";
            Tables.Add(new MarketsDataTable());
            Tables.Add(new SuspendedsDataTable());
            Tables.Add(new MarketDataLogDataTable());
            Tables.Add(new MarketSatDataDataTable());
            Tables.Add(new PostsDataTable());

            Relations.Add(RelMarketsSuspendeds, Markets.MarketIdColumn, Suspendeds.MarketIdColumn);
            Relations.Add(RelMarketsMarketSatData, Markets.MarketIdColumn, MarketSatData.MarketIdColumn);
            Relations.Add(RelMarketsMarketDataLog, Markets.MarketIdColumn, MarketDataLog.MarketIdColumn);

            // The file row shows its market's flag; the expression needs the relation above.
            MarketSatData.Columns.Add("IsFavourite", typeof(bool), $"Parent({RelMarketsMarketSatData}).IsFavourite");
        }

        public MarketsDataTable Markets => (MarketsDataTable)Tables["Markets"];
        public SuspendedsDataTable Suspendeds => (SuspendedsDataTable)Tables["Suspendeds"];
        public MarketDataLogDataTable MarketDataLog => (MarketDataLogDataTable)Tables["MarketDataLog"];
        public MarketSatDataDataTable MarketSatData => (MarketSatDataDataTable)Tables["MarketSatData"];
        public PostsDataTable Posts => (PostsDataTable)Tables["Posts"];

        #region Markets

        public class MarketsDataTable : TypedTable<MarketsRow>
        {
            public MarketsDataTable()
            {
                TableName = "Markets";
                Columns.Add("MarketId", typeof(string)).AllowDBNull = false;
                Columns.Add("EventName", typeof(string));
                Columns.Add("MarketName", typeof(string));
                Columns.Add("PlannedStart", typeof(DateTime));
                Columns.Add("BetDelay", typeof(int));
                Columns.Add("WinStartTime", typeof(DateTime));
                DataColumn fav = Columns.Add("IsFavourite", typeof(bool));
                fav.AllowDBNull = false;
                fav.DefaultValue = false;
                PrimaryKey = new[] { MarketIdColumn };
            }

            public DataColumn MarketIdColumn => Columns["MarketId"];

            public MarketsRow NewMarketsRow() => (MarketsRow)NewRow();

            public void AddMarketsRow(MarketsRow row) => Rows.Add(row);

            public MarketsRow FindByMarketId(string marketId) => (MarketsRow)Rows.Find(marketId);

            protected override DataTable CreateInstance() => new MarketsDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new MarketsRow(builder);
        }

        public class MarketsRow : DataRow
        {
            internal MarketsRow(DataRowBuilder rb) : base(rb) { }

            public string MarketId { get => Get<string>(this, "MarketId"); set => this["MarketId"] = value; }
            public string EventName { get => Get<string>(this, "EventName"); set => this["EventName"] = value; }
            public string MarketName { get => Get<string>(this, "MarketName"); set => this["MarketName"] = value; }
            public DateTime PlannedStart { get => Get<DateTime>(this, "PlannedStart"); set => this["PlannedStart"] = value; }
            public int BetDelay { get => Get<int>(this, "BetDelay"); set => this["BetDelay"] = value; }
            public DateTime WinStartTime { get => Get<DateTime>(this, "WinStartTime"); set => this["WinStartTime"] = value; }
            public bool IsFavourite { get => Get<bool>(this, "IsFavourite"); set => this["IsFavourite"] = value; }

            public bool IsPlannedStartNull() => IsNull("PlannedStart");
            public void SetPlannedStartNull() => this["PlannedStart"] = DBNull.Value;
            public bool IsBetDelayNull() => IsNull("BetDelay");
            public void SetBetDelayNull() => this["BetDelay"] = DBNull.Value;
            public bool IsWinStartTimeNull() => IsNull("WinStartTime");
            public void SetWinStartTimeNull() => this["WinStartTime"] = DBNull.Value;

            // The arrays come typed: a typed table makes its row arrays of its row type.
            public SuspendedsRow[] GetSuspendedsRows() =>
                (SuspendedsRow[])GetChildRows(Table.ChildRelations[RelMarketsSuspendeds]);

            public MarketSatDataRow[] GetMarketSatDataRows() =>
                (MarketSatDataRow[])GetChildRows(Table.ChildRelations[RelMarketsMarketSatData]);
        }

        #endregion

        #region Suspendeds

        public class SuspendedsDataTable : TypedTable<SuspendedsRow>
        {
            public SuspendedsDataTable()
            {
                TableName = "Suspendeds";
                Columns.Add("MarketId", typeof(string)).AllowDBNull = false;
                Columns.Add("SuspendedStart", typeof(DateTime)).AllowDBNull = false;
                Columns.Add("SuspendedEnd", typeof(DateTime));
            }

            public DataColumn MarketIdColumn => Columns["MarketId"];

            public SuspendedsRow NewSuspendedsRow() => (SuspendedsRow)NewRow();

            public void AddSuspendedsRow(SuspendedsRow row) => Rows.Add(row);

            protected override DataTable CreateInstance() => new SuspendedsDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SuspendedsRow(builder);
        }

        public class SuspendedsRow : DataRow
        {
            internal SuspendedsRow(DataRowBuilder rb) : base(rb) { }

            public string MarketId { get => Get<string>(this, "MarketId"); set => this["MarketId"] = value; }
            public DateTime SuspendedStart { get => Get<DateTime>(this, "SuspendedStart"); set => this["SuspendedStart"] = value; }
            public DateTime SuspendedEnd { get => Get<DateTime>(this, "SuspendedEnd"); set => this["SuspendedEnd"] = value; }

            public bool IsSuspendedEndNull() => IsNull("SuspendedEnd");
            public void SetSuspendedEndNull() => this["SuspendedEnd"] = DBNull.Value;
        }

        #endregion

        #region MarketDataLog

        public class MarketDataLogDataTable : TypedTable<MarketDataLogRow>
        {
            public MarketDataLogDataTable()
            {
                TableName = "MarketDataLog";
                Columns.Add("LogTime", typeof(DateTime));
                Columns.Add("Message", typeof(string));
                Columns.Add("MarketId", typeof(string));
            }

            public DataColumn MarketIdColumn => Columns["MarketId"];

            /// <summary>
            /// The row takes its MarketId from the market row given (none when null).
            /// </summary>
            public MarketDataLogRow AddMarketDataLogRow(DateTime logTime, string message, MarketsRow market)
            {
                MarketDataLogRow row = (MarketDataLogRow)NewRow();
                row.ItemArray = new object[] { logTime, message, market?["MarketId"] };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new MarketDataLogDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new MarketDataLogRow(builder);
        }

        public class MarketDataLogRow : DataRow
        {
            internal MarketDataLogRow(DataRowBuilder rb) : base(rb) { }

            public DateTime LogTime { get => Get<DateTime>(this, "LogTime"); set => this["LogTime"] = value; }
            public string Message { get => Get<string>(this, "Message"); set => this["Message"] = value; }
            public string MarketId { get => Get<string>(this, "MarketId"); set => this["MarketId"] = value; }
        }

        #endregion

        #region MarketSatData

        public class MarketSatDataDataTable : TypedTable<MarketSatDataRow>
        {
            public MarketSatDataDataTable()
            {
                TableName = "MarketSatData";
                Columns.Add("MarketId", typeof(string)).AllowDBNull = false;
                Columns.Add("FileName", typeof(string));
                // IsFavourite (from the parent market) is added by the DataSet after the relation.
            }

            public DataColumn MarketIdColumn => Columns["MarketId"];

            public MarketSatDataRow NewMarketSatDataRow() => (MarketSatDataRow)NewRow();

            public void AddMarketSatDataRow(MarketSatDataRow row) => Rows.Add(row);

            protected override DataTable CreateInstance() => new MarketSatDataDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new MarketSatDataRow(builder);
        }

        public class MarketSatDataRow : DataRow
        {
            internal MarketSatDataRow(DataRowBuilder rb) : base(rb) { }

            public string MarketId { get => Get<string>(this, "MarketId"); set => this["MarketId"] = value; }
            public string FileName { get => Get<string>(this, "FileName"); set => this["FileName"] = value; }
            public bool IsFavourite => Get<bool>(this, "IsFavourite");

            public MarketsRow MarketsRow => (MarketsRow)GetParentRow(Table.ParentRelations[RelMarketsMarketSatData]);
        }

        #endregion

        #region Posts

        public class PostsDataTable : TypedTable<PostsRow>
        {
            public PostsDataTable()
            {
                TableName = "Posts";
                Columns.Add("Frequency", typeof(int));
                Columns.Add("SymbolRate", typeof(int));
                Columns.Add("SatPosition", typeof(string));
                Columns.Add("SatPosNumber", typeof(double));
            }

            protected override DataTable CreateInstance() => new PostsDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new PostsRow(builder);
        }

        public class PostsRow : DataRow
        {
            internal PostsRow(DataRowBuilder rb) : base(rb) { }

            public int Frequency { get => Get<int>(this, "Frequency"); set => this["Frequency"] = value; }
            public int SymbolRate { get => Get<int>(this, "SymbolRate"); set => this["SymbolRate"] = value; }
            public string SatPosition { get => Get<string>(this, "SatPosition"); set => this["SatPosition"] = value; }
            public double SatPosNumber { get => Get<double>(this, "SatPosNumber"); set => this["SatPosNumber"] = value; }

            public bool IsSatPositionNull() => IsNull("SatPosition");
        }

        #endregion
    }
}
