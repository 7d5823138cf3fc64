// Stand-in for Unity Ads (an ad service): no video; a shown ad reports Finished.
using System;

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }
}
