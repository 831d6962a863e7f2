/*
 * Controls three passengers, each with an Animator for the walk and a splineMove for the path.
 * Pick starts a coroutine that, after one second, sets IsWalk and enables all three movers;
 * PickComplete clears both. ChangeTransform calls these at parking, boarding start and boarding
 * end.
 */
using UnityEngine;
using System.Collections;
using SWS;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PassengerBehaviour : MonoBehaviour {

    public Animator Pass01,Pass02,Pass03;
    public splineMove Move01;
    public splineMove Move02;
    public splineMove Move03;
    GameObject playerBus;
    public static PassengerBehaviour passengerInstance;

	// Use this for initialization
	void Start ()
    {
        Pass01.SetBool("IsWalk", false);
        Pass02.SetBool("IsWalk", false);
        Pass03.SetBool("IsWalk", false);

        Move01.enabled = false;
        Move02.enabled = false;
        Move03.enabled = false;

        playerBus = GameObject.FindGameObjectWithTag("Player");

    }

    /// <summary>
    /// Start disables the movers, so the passengers stay put until this enables them. A second Pick
    /// starts another copy that sets the same values again.
    /// </summary>
    public IEnumerator PickPassenger()
    {
        yield return new WaitForSeconds(1f);

        Pass01.SetBool("IsWalk", true);
        Move01.enabled = true;

        Pass02.SetBool("IsWalk", true);
        Move02.enabled = true;

        Pass03.SetBool("IsWalk", true);
        Move03.enabled = true;

        yield return new WaitForSeconds(6);
        
    }

    public void Pick()
    {
        StartCoroutine(PickPassenger());
    }

    /// <summary>
    /// Called when boarding ends, as driving returns; it stops the walking and the spline movement
    /// for the next stop.
    /// </summary>
    public void PickComplete()
    {
        Pass01.SetBool("IsWalk", false);
        Pass02.SetBool("IsWalk", false);
        Pass03.SetBool("IsWalk", false);

        Move01.enabled = false;
        Move02.enabled = false;
        Move03.enabled = false;
    }

}
