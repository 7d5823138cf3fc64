/*
 * Holds Android ad, store and purchase-field string keys, and sorts a purchase product ID by
 * comparing it with the product ID constants.
 */
namespace Constants
{
    public static class Android
    {
        public const string ADMOB_FULL_SCREEN_ID = "ca-app-pub-0000000000000000/0000000000";
        public const string APP_ID = "me.draralor.trafficnation";
        public const string SIGNATURE = "signature";
        public const string TOKEN = "purchaseToken";
        public const string JSON = "json";

        public const string TANKAGE_COST = "me.draralor.trafficnation.increasetankage";
        public const string VIP_UPGRADE = "me.draralor.trafficnation.vipupgrade";
        public const string UPGRADE = "me.draralor.trafficnation.upgrade";

        public static bool IsTankage(string id)
        {
            // Exact, case-sensitive match; a null id throws NullReferenceException instead of
            // returning false.
            return id.Equals(TANKAGE_COST);
        }
        
        public static bool IsVipUpgrade(string id)
        {
            return id.Equals(VIP_UPGRADE);
        }
        
        public static bool IsUpgrade(string id)
        {
            // Prefix match, so any ID that begins with UPGRADE counts, such as UPGRADE followed by
            // a level suffix; VIP_UPGRADE does not start with it.
            return id.StartsWith(UPGRADE);
        }
    }
}
