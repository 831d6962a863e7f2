using UnityEngine;

public class VehicleSelectionScript : MonoBehaviour {

    public void SelectVehicle(int vehicle)
    {
        // Buttons pass a zero-based index; SelectedVehicle is one-based, as MyVehicleManager reads it.
        PlayerPrefs.SetInt("SelectedVehicle", vehicle + 1);
        Application.LoadLevel("LevelSelection");
    }
}
