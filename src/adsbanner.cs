using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class adsbanner : MonoBehaviour
{
    private BannerView bannerView;

    void Start()
    {
        RequestBanner();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Requests one standard-size banner, anchored to the top edge, each time this object starts.
    /// </summary>
    private void RequestBanner()
    {
        string adUnitId = "ca-app-pub-";

        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    private void OnDestroy()
    {
        // Releases the banner with this object, so a reloaded scene doesn't add another one.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }

}
