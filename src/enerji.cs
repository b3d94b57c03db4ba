using UnityEngine.SceneManagement;
using UnityEngine;
using System;
using UnityEngine.UI;

public class enerji : MonoBehaviour
{

    DateTime currentDate;
    DateTime oldDate;
    
    // Start is called before the first frame update
    void Start()
    {
        // On first run there is no stored timestamp, so energy starts full at 5 and the refill
        // clock starts now.
        if (PlayerPrefs.GetString("sysString") == string.Empty)
        {
            PlayerPrefs.SetInt("enerji",5);
            PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
            PlayerPrefs.Save();
        }

        currentDate = DateTime.Now;

        // sysString holds DateTime.ToBinary as text and is read back with FromBinary.
        DateTime oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("sysString")));

        TimeSpan difference = currentDate.Subtract(oldDate);

        // Offsets 0, 3 and 6 read hh, mm and ss from a gap under one day, such as
        // "02:35:10.1234567".
        PlayerPrefs.SetString("saat", difference.ToString().Substring(0, 2));
        PlayerPrefs.SetString("dakika", difference.ToString().Substring(3, 2));
        PlayerPrefs.SetString("saniye", difference.ToString().Substring(6, 2));
        PlayerPrefs.Save();

        // A gap of a day or more prints as d.hh:mm:ss, which puts a '.' in the first four
        // characters, and a negative gap starts with '-'; neither reads as hh:mm:ss. Energy
        // refills fully unless the gap is negative.
        if (difference.ToString().Substring(0, 4).Contains(".") || difference < TimeSpan.Zero)
        {
            PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
            if (!difference.ToString().Substring(0, 4).Contains("-"))
            {
                PlayerPrefs.SetInt("enerji", 5);
            }
            PlayerPrefs.Save();
        }
        else if (long.Parse(difference.ToString().Substring(0, 2)) > 0)
        {
            // Example: 2 h 35 min with energy 1 gives 2*2+1 ≤ 5, so energy becomes 1+2*2=5. The 35
            // minutes then add one, but the cap holds it at 5.
            if (long.Parse(difference.ToString().Substring(0, 2)) * 2 + PlayerPrefs.GetInt("enerji") > 5)
            {
                PlayerPrefs.SetInt("enerji", 5);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("enerji", short.Parse(difference.ToString().Substring(0, 2)) * 2 + PlayerPrefs.GetInt("enerji"));
                PlayerPrefs.Save();
            }

            if (short.Parse(difference.ToString().Substring(3, 2)) > 29)
            {
                if (PlayerPrefs.GetInt("enerji") + 1 > 5)
                {
                    PlayerPrefs.SetInt("enerji", 5);
                    PlayerPrefs.Save();
                }
                else
                {
                    PlayerPrefs.SetInt("enerji", PlayerPrefs.GetInt("enerji") + 1);
                    PlayerPrefs.Save();
                }
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                PlayerPrefs.Save();
            }

            // The clock is reset to now after any refill, so leftover elapsed time is dropped and
            // the next count starts from zero.
            PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
            PlayerPrefs.Save();
        }
        else if (short.Parse(difference.ToString().Substring(3, 2)) > 29)
        {
            if (PlayerPrefs.GetInt("enerji") + 1 > 5)
            {
                PlayerPrefs.SetInt("enerji", 5);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("enerji", PlayerPrefs.GetInt("enerji") + 1);
                PlayerPrefs.Save();
            }
            PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
            PlayerPrefs.Save();
        }

        // Bar width is scaled by energy/5 from its current width. For example, 3 energy on a
        // 200-wide bar gives 120.
        RectTransform rt = gameObject.GetComponent<Image>().rectTransform;
        rt.sizeDelta = new Vector2(rt.rect.width * (PlayerPrefs.GetInt("enerji") / 5f), rt.sizeDelta.y);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
