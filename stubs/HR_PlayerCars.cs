// Stand-in for the bought car assets (HR_PlayerCars, RCC_CarControllerV3): the host fills the car list as the game's assets would.
using System.Collections.Generic;
using UnityEngine;

public class HR_PlayerCars
{
    public static readonly HR_PlayerCars Instance = new HR_PlayerCars();
    public List<Cars> cars = new List<Cars>();

    public class Cars
    {
        public GameObject playerCar;
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float maxspeed;
}
