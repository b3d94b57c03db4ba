/*
 * Holds handlers for UI buttons: toggling objects and integer preferences, loading scenes, opening
 * the store page and pausing. The career start spends one unit of the stored "enerji" and picks a
 * highway scene from the stored "iklim" string. If no energy is left, it shows enerjiyok instead.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.Advertisements;

public class butonlar : MonoBehaviour
{
    public GameObject enerjiyok;

    public void aktifDeaktif(GameObject obje)
    {
        if (obje.activeSelf)
        {
            obje.SetActive(false);
        }
        else
        {
            obje.SetActive(true);
        }
    }

    public void Rate()
    {
        Application.OpenURL("market://details?id=com.mitaren.driver3d");
    }

    public void kariyerScene()
    {
        if (PlayerPrefs.GetInt("enerji") > 0)
        {
            // Energy is spent before the scene is chosen, so an "iklim" value other than the four
            // listed uses up a unit and loads nothing.
            PlayerPrefs.SetInt("enerji", PlayerPrefs.GetInt("enerji")-1);

            PlayerPrefs.SetInt("SelectedModeIndex", 0);
            PlayerPrefs.Save();

            string iklim = PlayerPrefs.GetString("iklim");
            if (iklim == "KIŞ")
            {
                SceneManager.LoadScene("HighwayWinter");
            }
            else if (iklim == "YAZ")
            {
                SceneManager.LoadScene("HighwaySunny");
            }
            else if (iklim == "BOZKIR")
            {
                SceneManager.LoadScene("HighwayDesert");
            }
            else if (iklim == "YAĞMURLU")
            {
                SceneManager.LoadScene("HighwayRainy");
            }
        }
        else
        {
            enerjiyok.SetActive(true);
        }
    }
    public void reStart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void anaMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
    public void sceneAc(string bolum)
    {
        SceneManager.LoadScene(bolum);
    }
    public void prefAcKapa(string playerpref)
    {
        // A key that was never set reads as 0, so the first call stores 1.
        if (PlayerPrefs.GetInt(playerpref) == 1)
        {
            PlayerPrefs.SetInt(playerpref, 0);
        }
        else
        {
            PlayerPrefs.SetInt(playerpref, 1);
        }
    }
    public void durdurDevam()
    {
        // Any scale other than exactly 1 counts as paused and is reset to 1.
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
}
