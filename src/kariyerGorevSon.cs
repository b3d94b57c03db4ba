/*
 * Shows the result of a finished career mission and pays its reward. It then clears all stored
 * mission keys, so the reward is paid only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class kariyerGorevSon : MonoBehaviour
{
    public GameObject kazanilan;
    public GameObject sehir;
    public GameObject iklim;
    // Start is called before the first frame update
    void Start()
    {
        // The mission counts as done when the key "gorev-" plus the city name holds the string
        // "1"; otherwise this panel is hidden.
        if (PlayerPrefs.GetString("gorev-" + PlayerPrefs.GetString("sehir")) == "1")
        {
            kazanilan.GetComponent<Text>().text = PlayerPrefs.GetString("gorevGelir");
            sehir.GetComponent<Text>().text = PlayerPrefs.GetString("sehir");
            iklim.GetComponent<Text>().text = PlayerPrefs.GetString("iklim");

            // The reward is stored as a string and converted with int.Parse; an empty value would
            // throw before any key is cleared.
            PlayerPrefs.SetInt("Currency", int.Parse(PlayerPrefs.GetString("gorevGelir")) + PlayerPrefs.GetInt("Currency"));
            PlayerPrefs.SetString("sehir", string.Empty);
            PlayerPrefs.SetString("iklim", string.Empty);
            PlayerPrefs.SetString("gorevTur", string.Empty);
            PlayerPrefs.SetString("gorevIstenen", string.Empty);
            PlayerPrefs.SetString("gorevGelir", string.Empty);
            PlayerPrefs.SetString("gorevZaman", string.Empty);
            PlayerPrefs.Save();
        }
        else
        {
            gameObject.SetActive(false);
        }


    }

    // Update is called once per frame
    void Update()
    {

    }
}
