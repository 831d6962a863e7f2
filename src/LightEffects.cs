using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LightEffects : MonoBehaviour
{
    /// <summary>
    /// Static, so every LightEffects instance overwrites these; the last Start wins.
    /// </summary>
    public static Transform RedLight;
    public static Transform OrangeLight;
    public static Transform GreenLight;

    // Start is called before the first frame update
    void Start()
    {
        // Child order sets the colours: index 0 is amber, 1 red, 2 green. Reordering the children
        // in the hierarchy swaps which light each field drives.
        OrangeLight = transform.GetChild(0);
        RedLight = transform.GetChild(1);
        GreenLight = transform.GetChild(2);

        OrangeLight.gameObject.SetActive(true);
        RedLight.gameObject.SetActive(false);
        GreenLight.gameObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Each Player entry starts another coroutine, and they are not cancelled, so
            // re-entering restarts red while an earlier one may still switch to green.
            StartCoroutine(SignalLight());
        }
    }

    IEnumerator SignalLight()
    {
        // This light's own children, as Start reads them; the statics hold the last light started.
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(5);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(true);
    }
}
