/*
 * Each frame activates the child whose index is ChangeTransform.CurrentBusStation and publishes
 * its transform in the static busStop. Start resets that index to 0, so the first child is the
 * first stop.
 */
using UnityEngine;

public class ActiveNextPlace : MonoBehaviour {

    private int currentLevel;
    public static Transform busStop;


    // Use this for initialization
    void Start () {

        currentLevel = PlayerPrefs.GetInt("C_Level");
        ChangeTransform.CurrentBusStation = 0;
	}
	
	// Update is called once per frame
	void Update () {


        InitializeLevels();

    }



    public void InitializeLevels()
    {
        // GetChild throws once the index reaches childCount, so there must be a child for each
        // value the station index takes.
        busStop = transform.GetChild(ChangeTransform.CurrentBusStation);
        transform.GetChild(ChangeTransform.CurrentBusStation).gameObject.SetActive(true);
    }

    public void EnableNextPoint()
    {
    }

    private void DeactiveAllLevels()
    {
        int l = transform.childCount;
        for (int i = 0; i < l; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
