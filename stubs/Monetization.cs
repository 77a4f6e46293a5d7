// Stand-in for Unity Ads (UnityEngine.Monetization): an ad service that has a placement ready
// once initialized and prints each ad it shows.
using UnityEngine;

namespace UnityEngine.Monetization
{
    public static class Monetization
    {
        internal static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Engine.Print("Unity Ads initialized");
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static PlacementContent GetPlacementContent(string placementId)
        {
            return new ShowAdPlacementContent { placementId = placementId };
        }
    }

    public class PlacementContent
    {
        public string placementId;
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show()
        {
            Engine.Print("ad shown: " + placementId);
        }
    }
}
