using UnityEngine;
using UnityEngine.SceneManagement;

public class gorevVarmi : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Hidden when no mission city is stored, which is how mission keys are left after payout.
        if (PlayerPrefs.GetString("sehir") == string.Empty)
        {
            gameObject.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
