/*
 * Counts down a mission timer on screen. Once the time falls below zero, it shows 0 and a red
 * failure message, then stops updating.
 */
using UnityEngine;
using UnityEngine.UI;

public class countdown : MonoBehaviour
{
    public GameObject yazi;
    public GameObject yazi2;
    private float timeLeft = 30;
    // Start is called before the first frame update
    void Start()
    {
        // Four seconds are added to the stored "gorevZaman"; a missing or non-numeric value makes
        // int.Parse throw.
        timeLeft = int.Parse(PlayerPrefs.GetString("gorevZaman")) + 4;
    }
    public bool sayici;

    // Update is called once per frame
    void Update()
    {
        if (sayici == false)
        {
            if (timeLeft < 0)
            {
                sayici = true;
                yazi.GetComponent<Text>().text = "0";
                yazi2.GetComponent<Text>().text = "GÖREV TAMAMLANAMADI!";
                yazi2.GetComponent<Text>().color = Color.red;
            }
            else
            {
                timeLeft -= Time.deltaTime;
                yazi.GetComponent<Text>().text = timeLeft.ToString("0");
            }
        }

    }
}
