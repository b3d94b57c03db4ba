/*
 * Shows a name prompt only when no "id" is stored, and in that case resets the selected car to 0.
 * yap saves the typed name and loads MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class isimYap : MonoBehaviour
{
    public InputField isim;
    public void yap()
    {
        PlayerPrefs.SetString("id", isim.text);
        PlayerPrefs.Save();
        Application.LoadLevel("MainMenu");
    }
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetString("id")==string.Empty)
        {
            PlayerPrefs.SetInt("SelectedPlayerCarIndex",0);
            PlayerPrefs.Save();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
