/*
 * Shows a Unity Ads placement when a button calls ShowAd and grants a reward only if the ad was
 * watched to the end. The string passed in picks the reward: "benzin" adds one to the stored
 * "enerji" unless it is already 5 or more, and any other value adds 150 to "Currency".
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class benzinReklam : MonoBehaviour
{
    Button m_Button;
    public bool benzin;
    string turs;

    string gameId = "YOUR_GAME_ID";
    public string placementId = "rewardedVideo";
    void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, true);
        }

        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, true);
        }
    }
    public void ShowAd(string tur)
    {
        // Kept in a field because the result arrives later through HandleShowResult.
        turs = tur;

        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        Advertisement.Show(placementId, options);
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            if (turs == "benzin")
            {
                if (PlayerPrefs.GetInt("enerji") < 5)
                {
                    PlayerPrefs.SetInt("enerji", PlayerPrefs.GetInt("enerji") + 1);
                }
            }
            else
            {
                PlayerPrefs.SetInt("Currency", 150 + PlayerPrefs.GetInt("Currency"));
            }
        }
    }
}
