/*
 * Names a display group of market types. BetFairNames holds the name prefixes that belong to it,
 * GroupName is what ToString shows, and SubTypes keeps the extra types passed to the constructor.
 */
namespace NortaTor.Classes.MarketNavigation {
    public class MarketTypeGroup{
        public MarketTypeGroup(string bfName, string groupName,params string[] subTypes) {
            this.BetFairNames = new string[] {bfName};
            this.GroupName = groupName;
            this.Processed = false;
            this.SubTypes = subTypes;
            this.ExceptTypes = null;
        }

        public override string ToString() {
            return GroupName;
        }

        public string[] BetFairNames { get; set; }
        public string GroupName { get; set; }
        public bool Processed { get; set; }
        public string[] SubTypes { get; set; }
        public string[] ExceptTypes { get; set; }

        /// <summary>
        /// Tests each BetFairNames entry as a prefix, so "AB" matches "AB" and "ABC". Any non-null
        /// ExceptTypes makes it return false.
        /// </summary>
        public bool Matches(string mtName) {
            if (this.ExceptTypes == null) {
                foreach (string grpNames in this.BetFairNames) {
                    if (mtName.StartsWith(grpNames))
                        return true;
                }
                return false;
            }
            else {
                return false;
            }
        }
    }
}
