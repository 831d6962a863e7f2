/*
 * Swaps the main textures of eight materials between a day set and a night set. Start applies the
 * day set and schedules FUN, which starts FadeInOut to show night and later restore day. DayBtn
 * and NightBtn apply a set at once. Every renderer using one of these materials shows the change.
 * All three arrays must hold at least eight entries, or the indexing throws.
 */
using UnityEngine;
using System.Collections;

public class DayNightScript : MonoBehaviour {

    public Material[] MainMaterials;
    public Texture[] DayTexture;
    public  Texture[] nightTexture;
    // Use this for initialization
    void Start () {
        MainMaterials[0].mainTexture = DayTexture[0];
        MainMaterials[1].mainTexture = DayTexture[1];
        MainMaterials[2].mainTexture = DayTexture[2];
        MainMaterials[3].mainTexture = DayTexture[3];
        MainMaterials[4].mainTexture = DayTexture[4];
        MainMaterials[5].mainTexture = DayTexture[5];
        MainMaterials[6].mainTexture = DayTexture[6];
        MainMaterials[7].mainTexture = DayTexture[7];

        // Nights start at 40 s, 120 s, 200 s and so on. Each FadeInOut restores day 40 s after it
        // starts, and the next one begins 40 s after that.
        InvokeRepeating("FUN", 40.0F, 80.0F);
	}
	
    public void DayBtn()
    {
            MainMaterials[0].mainTexture = DayTexture[0];
            MainMaterials[1].mainTexture = DayTexture[1];
            MainMaterials[2].mainTexture = DayTexture[2];
            MainMaterials[3].mainTexture = DayTexture[3];
            MainMaterials[4].mainTexture = DayTexture[4];
            MainMaterials[5].mainTexture = DayTexture[5];
            MainMaterials[6].mainTexture = DayTexture[6];
            MainMaterials[7].mainTexture = DayTexture[7];
       
    }
  

    public void NightBtn()
    {
        MainMaterials[0].mainTexture = nightTexture[0];
        MainMaterials[1].mainTexture = nightTexture[1];
        MainMaterials[2].mainTexture = nightTexture[2];
        MainMaterials[3].mainTexture = nightTexture[3];
        MainMaterials[4].mainTexture = nightTexture[4];
        MainMaterials[5].mainTexture = nightTexture[5];
        MainMaterials[6].mainTexture = nightTexture[6];
        MainMaterials[7].mainTexture = nightTexture[7];
    }
    /// <summary>
    /// A set applied by DayBtn or NightBtn during the 40 s wait lasts only until this coroutine
    /// resumes and applies the day set.
    /// </summary>
    IEnumerator FadeInOut()
    {
        MainMaterials[0].mainTexture = nightTexture[0];
        MainMaterials[1].mainTexture = nightTexture[1];
        MainMaterials[2].mainTexture = nightTexture[2];
        MainMaterials[3].mainTexture = nightTexture[3];
        MainMaterials[4].mainTexture = nightTexture[4];
        MainMaterials[5].mainTexture = nightTexture[5];
        MainMaterials[6].mainTexture = nightTexture[6];
        MainMaterials[7].mainTexture = nightTexture[7];
        // WaitForSeconds runs on scaled time, so a pause with Time.timeScale at 0 lengthens the
        // night, and it also delays the InvokeRepeating schedule.
        yield return new WaitForSeconds(40.0f);
        MainMaterials[0].mainTexture = DayTexture[0];
        MainMaterials[1].mainTexture = DayTexture[1];
        MainMaterials[2].mainTexture = DayTexture[2];
        MainMaterials[3].mainTexture = DayTexture[3];
        MainMaterials[4].mainTexture = DayTexture[4];
        MainMaterials[5].mainTexture = DayTexture[5];
        MainMaterials[6].mainTexture = DayTexture[6];
        MainMaterials[7].mainTexture = DayTexture[7];
    }
    /// <summary>
    /// FUN exists so that InvokeRepeating, which takes a method name string, can start the
    /// coroutine; renaming it means changing the string in Start.
    /// </summary>
    void FUN()
    {
        StartCoroutine(FadeInOut());
    }
}
