// Stand-in for Unity Ads (an ad service): no video; a shown ad reports Finished.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}
