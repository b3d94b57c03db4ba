/*
 * Tints this Image once at start by how far zorluk exceeds the max speed of the car stored under
 * "SelectedPlayerCarIndex": red above 40, orange above 10, white below -10, green otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class butonRenk : MonoBehaviour
{
    public float zorluk;


    // Start is called before the first frame update
    void Start()
    {
        int sel = PlayerPrefs.GetInt("SelectedPlayerCarIndex");
        float maxspeed = HR_PlayerCars.Instance.cars[sel].playerCar.GetComponent<RCC_CarControllerV3>().maxspeed;

        // For zorluk 150 and a max speed of 120 the gap is 30, so the button turns orange.
        if (zorluk - maxspeed>40)
        {
            gameObject.GetComponent<Image>().color = new Color32(178, 42, 42, 255);
        }
        else if (zorluk - maxspeed > 10)
        {
            gameObject.GetComponent<Image>().color = new Color32(225, 135, 0, 255);
        }
        else if (zorluk - maxspeed<-10)
        {
            gameObject.GetComponent<Image>().color = Color.white;
        }
        else
            {
            gameObject.GetComponent<Image>().color = new Color32(41, 144, 41, 255);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
