/*
 * Hides any object tagged Pass that enters this trigger.
 */
using UnityEngine;

public class PassengerFalse : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Pass")
        {
            other.gameObject.SetActive(false);
        }
    }
}
