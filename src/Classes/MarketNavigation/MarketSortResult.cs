using NortaTor.Classes.TO;

namespace NortaTor.Classes.MarketNavigation
{
    /// <summary>
    /// An item of the market sort combo: Id is the sort, Name the text shown.
    /// </summary>
    public class MarketSortResult
    {
        public MarketSort Id { get; set; }
        public string Name { get; set; }

        public MarketSortResult(MarketSort id)
        {
            Id = id;
            // MAXIMUM_AVAILABLE is shown as "Maximum available".
            string s = id.ToString().Replace('_', ' ').ToLowerInvariant();
            Name = char.ToUpperInvariant(s[0]) + s.Substring(1);
        }
    }
}
