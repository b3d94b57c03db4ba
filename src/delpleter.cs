using UnityEngine;

public class delpleter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Wipes every saved key, including energy, coins, name and bought maps, whenever this
        // object starts.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
