using System;
using System.Data;

namespace NortaTor.Classes
{
    /// <summary>
    /// What the tables of the hand-written typed DataSets (DsSuspended, DsTotalMatched) share: the row count, the
    /// typed row at an index and the row type.
    /// </summary>
    public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        public int Count => Rows.Count;

        public TRow this[int index] => (TRow)Rows[index];

        protected override Type GetRowType() => typeof(TRow);
    }

    public static class TypedRow
    {
        /// <summary>A column's value; a DBNull throws StrongTypingException, as in a generated typed row.</summary>
        public static T Get<T>(DataRow row, string column)
        {
            if (row.IsNull(column))
                throw new StrongTypingException($"The value for column '{column}' in table '{row.Table.TableName}' is DBNull.", null);
            return (T)row[column];
        }
    }
}
