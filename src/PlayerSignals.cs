/*
 * Copies three light transforms from LightEffects' static fields in Start and keeps them in
 * private fields.
 */
using UnityEngine;

public class PlayerSignals : MonoBehaviour {

    Transform OrangeLight, RedLight, GreenLight;
    // Use this for initialization
    void Start()
    {
        OrangeLight = LightEffects.OrangeLight;
        RedLight = LightEffects.RedLight;
        GreenLight = LightEffects.GreenLight;
    }

}
