/*
 * Hides this purchase button when map harita is already owned. satinAl buys the map by deducting
 * fiyat from "Currency", but only when the balance covers it.
 */
using UnityEngine;

public class haritaAc : MonoBehaviour
{
    public string harita;
    void Start()
    {
        if (PlayerPrefs.GetInt("harita_" + harita)==1)
        {
            gameObject.SetActive(false);
        }
        
    }

    public void satinAl(int fiyat)
    {
        if (PlayerPrefs.GetInt("Currency")>= fiyat)
        {
            PlayerPrefs.SetInt("Currency", PlayerPrefs.GetInt("Currency")-fiyat);
            PlayerPrefs.SetInt("harita_" + harita,1 );
            PlayerPrefs.Save();
            gameObject.SetActive(false);
        }
    }
}
