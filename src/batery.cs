using UnityEngine;
using UnityEngine.UI;
using System;

public class batery : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Shows device local time as zero-padded HH:MM, for example 09:05, refreshed every frame.
        DateTime now = DateTime.Now;
        transform.GetComponent<Text>().text = now.Hour.ToString("00") + ":" + now.Minute.ToString("00");
    }
}
