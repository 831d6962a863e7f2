/*
 * Activates the Cars entry chosen by the saved "SelectedVehicle" preference and publishes it as
 * SelectedCar.
 */
using UnityEngine;

public class MyVehicleManager : MonoBehaviour {

    public static GameObject SelectedCar;
    public GameObject[] Cars;
    public static int defaultcar;

    void Awake()
    {
        int vehicleNo = PlayerPrefs.GetInt("SelectedVehicle");
        print("BUS No : " + vehicleNo);
        // Stored numbers start at 1, while array indices start at 0.
        vehicleNo--;
        SelectedCar = Cars[vehicleNo];
        Cars[vehicleNo].SetActive(true);
    }

}
