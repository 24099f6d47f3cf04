/*
 * Builds in code a typed DataSet of four tables: Events keyed by EventId, Markets keyed by
 * MarketId and linked to their event by a relation, Records keyed by MarketId, and Messages
 * numbered by an auto-increment id. Each table class sets its columns and primary key, creates its
 * own row type through NewRowFromBuilder and finds rows by key through Rows.Find. The relation
 * also adds a foreign key constraint, so a market with a non-null EventId can be added only once
 * its event row exists. Markets gets two columns computed from the parent event, so the tables
 * must exist before the relation, and the relation before those columns.
 */
using System;
using System.Data;
using NortaTor.Classes;
using static NortaTor.Classes.TypedRow;

namespace NortaTor.F.ProjTotalMatched
{
    /// <summary>
    /// Typed DataSet of the projected total matched tool: events, their markets sampled before
    /// and after the start, the finished records and the message log. Written by hand with the
    /// tables, columns and members the code uses.
    /// </summary>
    public class DsTotalMatched : DataSet
    {
        /// <summary>
        /// The Parent(...) expressions in the constructor name the relation by this constant, so it
        /// must match the name the relation is added under.
        /// </summary>
        public const string RelEventsMarkets = "FK_Events_Markets";

        public DsTotalMatched()
        {
            DataSetName = "DsTotalMatched";
            // The typed properties below find the tables by these TableName values, so a name
            // changed in a table constructor must change there too.
            Tables.Add(new EventsDataTable());
            Tables.Add(new MarketsDataTable());
            Tables.Add(new RecordsDataTable());
            Tables.Add(new MessagesDataTable());

            // Deleting an event deletes its markets (the foreign key's rule is Cascade).
            Relations.Add(RelEventsMarkets, Events.EventIdColumn, Markets.EventIdColumn);

            // Shown in the markets grid and used in its sort; they need the relation above.
            Markets.Columns.Add("EventName", typeof(string), $"Parent({RelEventsMarkets}).EventName");
            // A market whose EventId is null has no parent, so both columns are DBNull for it.
            Markets.Columns.Add("OpenDate", typeof(DateTime), $"Parent({RelEventsMarkets}).OpenDate");
        }

        /// <summary>
        /// Casts the table found by name; the result is null rather than an exception if no table
        /// has that name.
        /// </summary>
        public EventsDataTable Events => (EventsDataTable)Tables["Events"];
        public MarketsDataTable Markets => (MarketsDataTable)Tables["Markets"];
        public RecordsDataTable Records => (RecordsDataTable)Tables["Records"];
        public MessagesDataTable Messages => (MessagesDataTable)Tables["Messages"];

        #region Events

        public class EventsDataTable : TypedTable<EventsRow>
        {
            public EventsDataTable()
            {
                TableName = "Events";
                // The key column; with the primary key set below, Rows.Add rejects a second row
                // with the same EventId.
                Columns.Add("EventId", typeof(string)).AllowDBNull = false;
                Columns.Add("EventName", typeof(string));
                Columns.Add("Competition", typeof(string));
                Columns.Add("CountryCode", typeof(string));
                Columns.Add("OpenDate", typeof(DateTime));
                Columns.Add("Team1", typeof(string));
                Columns.Add("Team2", typeof(string));
                // The primary key is what Rows.Find in FindByEventId searches.
                PrimaryKey = new[] { EventIdColumn };
            }

            /// <summary>
            /// Parent column of the relation the DataSet adds.
            /// </summary>
            public DataColumn EventIdColumn => Columns["EventId"];

            /// <summary>
            /// NewRow goes through NewRowFromBuilder, so the cast holds; the row stays detached
            /// until AddEventsRow adds it.
            /// </summary>
            public EventsRow NewEventsRow() => (EventsRow)NewRow();

            public void AddEventsRow(EventsRow row) => Rows.Add(row);

            /// <summary>
            /// Returns null when no row has that key.
            /// </summary>
            public EventsRow FindByEventId(string eventId) => (EventsRow)Rows.Find(eventId);

            /// <summary>
            /// Lets DataTable.Clone and Copy produce an EventsDataTable rather than a plain
            /// DataTable.
            /// </summary>
            protected override DataTable CreateInstance() => new EventsDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new EventsRow(builder);
        }

        public class EventsRow : DataRow
        {
            /// <summary>
            /// Internal: rows are made only by the table's NewRowFromBuilder.
            /// </summary>
            internal EventsRow(DataRowBuilder rb) : base(rb) { }

            public string EventId { get => Get<string>(this, "EventId"); set => this["EventId"] = value; }
            public string EventName { get => Get<string>(this, "EventName"); set => this["EventName"] = value; }
            public string Competition { get => Get<string>(this, "Competition"); set => this["Competition"] = value; }
            public string CountryCode { get => Get<string>(this, "CountryCode"); set => this["CountryCode"] = value; }
            public DateTime OpenDate { get => Get<DateTime>(this, "OpenDate"); set => this["OpenDate"] = value; }
            public string Team1 { get => Get<string>(this, "Team1"); set => this["Team1"] = value; }
            public string Team2 { get => Get<string>(this, "Team2"); set => this["Team2"] = value; }

            public bool IsCountryCodeNull() => IsNull("CountryCode");
            public bool IsOpenDateNull() => IsNull("OpenDate");
            /// <summary>
            /// Allowed because only EventId is declared not-null.
            /// </summary>
            public void SetOpenDateNull() => this["OpenDate"] = DBNull.Value;
        }

        #endregion

        #region Markets

        public class MarketsDataTable : TypedTable<MarketsRow>
        {
            public MarketsDataTable()
            {
                TableName = "Markets";
                Columns.Add("MarketId", typeof(string)).AllowDBNull = false;
                // Child column of the relation; it may be null, which links the market to no
                // event.
                Columns.Add("EventId", typeof(string));
                Columns.Add("MarketType", typeof(string));
                Columns.Add("BeginDateTime", typeof(DateTime));
                Columns.Add("BeginTotalMatched", typeof(double));
                Columns.Add("EndDateTime", typeof(DateTime));
                Columns.Add("EndTotalMatched", typeof(double));
                // Computed by the table as End minus Begin, e.g. 45000 - 12000 = 33000, and DBNull
                // while either sample is missing; as an expression column it is read-only, so
                // MarketsRow exposes only a getter.
                Columns.Add("InPlayTotalMatched", typeof(double), "EndTotalMatched - BeginTotalMatched");
                // True only once both the before-start and after-start samples are set.
                Columns.Add("IsFull", typeof(bool), "BeginTotalMatched IS NOT NULL AND EndTotalMatched IS NOT NULL");
                // EventName and OpenDate (from the parent event) are added by the DataSet.
                PrimaryKey = new[] { Columns["MarketId"] };
            }

            /// <summary>
            /// Child column the DataSet passes to Relations.Add.
            /// </summary>
            public DataColumn EventIdColumn => Columns["EventId"];

            public MarketsRow NewMarketsRow() => (MarketsRow)NewRow();

            public void AddMarketsRow(MarketsRow row) => Rows.Add(row);

            /// <summary>
            /// Returns null when no market has that id.
            /// </summary>
            public MarketsRow FindByMarketId(string marketId) => (MarketsRow)Rows.Find(marketId);

            protected override DataTable CreateInstance() => new MarketsDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new MarketsRow(builder);
        }

        public class MarketsRow : DataRow
        {
            internal MarketsRow(DataRowBuilder rb) : base(rb) { }

            public string MarketId { get => Get<string>(this, "MarketId"); set => this["MarketId"] = value; }
            public string EventId { get => Get<string>(this, "EventId"); set => this["EventId"] = value; }
            public string MarketType { get => Get<string>(this, "MarketType"); set => this["MarketType"] = value; }
            public DateTime BeginDateTime { get => Get<DateTime>(this, "BeginDateTime"); set => this["BeginDateTime"] = value; }
            public double BeginTotalMatched { get => Get<double>(this, "BeginTotalMatched"); set => this["BeginTotalMatched"] = value; }
            public DateTime EndDateTime { get => Get<DateTime>(this, "EndDateTime"); set => this["EndDateTime"] = value; }
            public double EndTotalMatched { get => Get<double>(this, "EndTotalMatched"); set => this["EndTotalMatched"] = value; }
            /// <summary>
            /// Getter only: InPlayTotalMatched, IsFull, EventName and OpenDate are expression
            /// columns the row cannot set.
            /// </summary>
            public double InPlayTotalMatched => Get<double>(this, "InPlayTotalMatched");
            public bool IsFull => Get<bool>(this, "IsFull");
            public string EventName => Get<string>(this, "EventName");
            public DateTime OpenDate => Get<DateTime>(this, "OpenDate");

            /// <summary>
            /// Lets callers tell a missing sample from a set one before reading the typed value.
            /// </summary>
            public bool IsBeginTotalMatchedNull() => IsNull("BeginTotalMatched");
            public bool IsEndTotalMatchedNull() => IsNull("EndTotalMatched");
        }

        #endregion

        #region Records

        public class RecordsDataTable : TypedTable<RecordsRow>
        {
            public RecordsDataTable()
            {
                // Records hold their own copies of the event fields and have no relation to
                // Events, so a record keeps its values after its event or market is deleted.
                TableName = "Records";
                Columns.Add("MarketId", typeof(string)).AllowDBNull = false;
                Columns.Add("EventId", typeof(string));
                Columns.Add("CountryCode", typeof(string));
                Columns.Add("Competition", typeof(string));
                Columns.Add("EventName", typeof(string));
                Columns.Add("Team1", typeof(string));
                Columns.Add("Team2", typeof(string));
                Columns.Add("MarketType", typeof(string));
                Columns.Add("OpenDate", typeof(DateTime));
                Columns.Add("BeginDateTime", typeof(DateTime));
                Columns.Add("BeginTotalMatched", typeof(double));
                Columns.Add("EndDateTime", typeof(DateTime));
                Columns.Add("EndTotalMatched", typeof(double));
                // A stored value here, not an expression, so whoever fills the record must set it.
                Columns.Add("InPlayTotalMatched", typeof(double));
                // One record per market; adding a second with the same MarketId is rejected.
                PrimaryKey = new[] { Columns["MarketId"] };
            }

            public RecordsRow NewRecordsRow() => (RecordsRow)NewRow();

            public void AddRecordsRow(RecordsRow row) => Rows.Add(row);

            /// <summary>
            /// Returns null when no record has that id.
            /// </summary>
            public RecordsRow FindByMarketId(string marketId) => (RecordsRow)Rows.Find(marketId);

            protected override DataTable CreateInstance() => new RecordsDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new RecordsRow(builder);
        }

        public class RecordsRow : DataRow
        {
            internal RecordsRow(DataRowBuilder rb) : base(rb) { }

            public string MarketId { get => Get<string>(this, "MarketId"); set => this["MarketId"] = value; }
            public string EventId { get => Get<string>(this, "EventId"); set => this["EventId"] = value; }
            public string CountryCode { get => Get<string>(this, "CountryCode"); set => this["CountryCode"] = value; }
            public string Competition { get => Get<string>(this, "Competition"); set => this["Competition"] = value; }
            public string EventName { get => Get<string>(this, "EventName"); set => this["EventName"] = value; }
            public string Team1 { get => Get<string>(this, "Team1"); set => this["Team1"] = value; }
            public string Team2 { get => Get<string>(this, "Team2"); set => this["Team2"] = value; }
            public string MarketType { get => Get<string>(this, "MarketType"); set => this["MarketType"] = value; }
            public DateTime OpenDate { get => Get<DateTime>(this, "OpenDate"); set => this["OpenDate"] = value; }
            public DateTime BeginDateTime { get => Get<DateTime>(this, "BeginDateTime"); set => this["BeginDateTime"] = value; }
            public double BeginTotalMatched { get => Get<double>(this, "BeginTotalMatched"); set => this["BeginTotalMatched"] = value; }
            public DateTime EndDateTime { get => Get<DateTime>(this, "EndDateTime"); set => this["EndDateTime"] = value; }
            public double EndTotalMatched { get => Get<double>(this, "EndTotalMatched"); set => this["EndTotalMatched"] = value; }
            public double InPlayTotalMatched { get => Get<double>(this, "InPlayTotalMatched"); set => this["InPlayTotalMatched"] = value; }
        }

        #endregion

        #region Messages

        public class MessagesDataTable : TypedTable<MessagesRow>
        {
            public MessagesDataTable()
            {
                TableName = "Messages";
                // Numbered by the table from 1 upward in steps of 1, so the first three messages
                // get 1, 2 and 3.
                DataColumn id = Columns.Add("MsgId", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                id.AllowDBNull = false;
                Columns.Add("MsgText", typeof(string));
                Columns.Add("MsgDateTime", typeof(DateTime));
                PrimaryKey = new[] { id };
            }

            /// <summary>
            /// Adds the row and returns it, so the caller can read the MsgId the table assigned.
            /// </summary>
            public MessagesRow AddMessagesRow(string msgText, DateTime msgDateTime)
            {
                MessagesRow row = (MessagesRow)NewRow();
                // null for the auto-increment id lets the table number the row.
                row.ItemArray = new object[] { null, msgText, msgDateTime };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new MessagesDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new MessagesRow(builder);
        }

        public class MessagesRow : DataRow
        {
            internal MessagesRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Read-only here because the table assigns the id.
            /// </summary>
            public int MsgId => Get<int>(this, "MsgId");
            public string MsgText { get => Get<string>(this, "MsgText"); set => this["MsgText"] = value; }
            public DateTime MsgDateTime { get => Get<DateTime>(this, "MsgDateTime"); set => this["MsgDateTime"] = value; }
        }

        #endregion
    }
}
