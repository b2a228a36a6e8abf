// Stand-in for the ad service (UnityEngine.Advertisements): showing an ad prints that one was shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => Debug.Log("Advertisement.Show: an ad was shown");
    }
}
