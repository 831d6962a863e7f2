/*
 * Shows only the level child picked by the saved "C_Level" preference, hiding every other child,
 * and tracks checkpoints inside it. Each level's children are its checkpoints. EnableNextPoint
 * activates the checkpoint at the static index point and records it as lastCheckPointPosition,
 * skipping index 0, which InitializeLevels already recorded.
 */
using UnityEngine;

public class LevelsHandlerScript : MonoBehaviour {

    public static int point;
    private int currentLevel;
    public static Transform lastCheckPointPosition;

    // Use this for initialization
    void Awake () {


        currentLevel = PlayerPrefs.GetInt("C_Level");

        InitializeLevels();
        point = 0;
        
    }

    public void InitializeLevels()
    {

        
        DeactiveAllLevels();
        // C_Level counts from 1, so level 1 is child 0.
        transform.GetChild(currentLevel - 1).gameObject.SetActive(true);
        lastCheckPointPosition = transform.GetChild(currentLevel - 1).GetChild(0);
    }

    public void EnableNextPoint()
    {

        transform.GetChild(currentLevel - 1).GetChild(point).gameObject.SetActive(true);
        
        if(point!=0)
        {
            lastCheckPointPosition = transform.GetChild(currentLevel - 1).GetChild(point);
        }

        print("NEXT" + point);
    }

    void DeactiveAllLevels()
    {
        int num = transform.childCount;
        for (int i = 0; i < num; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
