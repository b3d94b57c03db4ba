/*
 * Loads Google Mobile Ads banners and interstitials for a Unity scene. The "kariyer" scene gets an
 * interstitial on start, and other code calls ShowBanner, ShowInterstital and HideAds.
 * Interstitials are shown by a coroutine that waits for loading, and OnDestroy hides and destroys
 * any banner.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using GoogleMobileAds;
using GoogleMobileAds.Common;
using UnityEngine.SceneManagement;


public class GoogleMobileAdsShower : MonoBehaviour
{
    public string bannerID;
    public string interstitalID = "ca-app-pub-0000000000000000/0000000000";
    public AdType adType;

    // Use this for initialization
    void Start()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        if (currentScene.name == "kariyer")
        {
            interstitalAd = new InterstitialAd(interstitalID);
            interstitalAd.LoadAd(new AdRequest.Builder().Build());
            // The string must match the coroutine method's name exactly, or nothing starts.
            StartCoroutine("ShowInderstitalDelayed");
            Debug.Log("ca-app-pub-0000000000000000/0000000000");
        }
    }
    private InterstitialAd interstitalAd;
    public void ShowBanner()
    {
        // Each call builds a new BannerView and overwrites the field, so only the latest one is
        // hidden or destroyed later.
        bannerAd = new BannerView(bannerID, AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();

        bannerAd.LoadAd(request);

        bannerAd.Show();
        Debug.Log("ca-app-pub-0000000000000000/0000000000");

    }
    public void ShowInterstital()
    {

        interstitalAd = new InterstitialAd(interstitalID);
        AdRequest request = new AdRequest.Builder().Build();
        interstitalAd.LoadAd(request);
        StartCoroutine("ShowInderstitalDelayed");
        Debug.Log("ca-app-pub-0000000000000000/0000000000");
    }
    /// <summary>
    /// Polls once per frame until the ad in the field has loaded; it reads the field each time, so
    /// it waits on whatever ad was stored last.
    /// </summary>
    IEnumerator ShowInderstitalDelayed()
    {
        while (!interstitalAd.IsLoaded())
        {
            yield return null;
        }
        interstitalAd.Show();
        Debug.Log("ca-app-pub-0000000000000000/0000000000");
    }
    private BannerView bannerAd;
    public void HideAds()
    {
        if (bannerAd != null)
        {
            bannerAd.Hide();
        }
    }
    private void OnDestroy()
    {
        // Keeps the banner from staying on screen, or alive, after this object is gone.
        HideAds();
        if (bannerAd != null)
        {
            bannerAd.Destroy();
        }
    }
    public enum AdType
    {
        Banner,
        Interstital
    }
}
