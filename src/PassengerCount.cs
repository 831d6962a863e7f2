/*
 * Counts one passenger and adds 100 to the saved Cash the first time this object enters a trigger
 * tagged Count; isCount keeps later entries from counting again.
 */
using UnityEngine;

public class PassengerCount : MonoBehaviour {

    bool isCount;

    public static int CountPass;

	// Use this for initialization
	void Start () {
        isCount = false;
	}


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Count")
        {
            if (!isCount)
            {
                CountPass++;
                isCount = true;


                int money = PlayerPrefs.GetInt("Cash");
                money = money + 100;


                PlayerPrefs.SetInt("Cash", money);
            }
        }
    }
}
