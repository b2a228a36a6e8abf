using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the interstitial ads until the remove-ads purchase saves "ShowAds" as false; a missing
/// key means ads are shown.
/// </summary>
public class AdvertisementScript : MonoBehaviour
{
    public void ShowInterstitial()
    {
        if (ES2.Exists("ShowAds"))
        {
            if (ES2.Load<bool>("ShowAds") == false)
                return;
        }

        Advertisement.Show();
    }

    public void DisableAds()
    {
        ES2.Save(false, "ShowAds");
    }
}
