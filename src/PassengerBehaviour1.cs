/*
 * Works like PassengerBehaviour with a door Animator added. Pick enables the door animator, starts
 * the passengers walking one second later and sets DoorClose six seconds after that. It has no
 * method that stops the walking.
 */
using UnityEngine;
using System.Collections;
using SWS;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PassengerBehaviour1 : MonoBehaviour {

    public Animator Pass01, Pass02, Pass03, Door;
    public splineMove Move01;
    public splineMove Move02;
    public splineMove Move03;
    public GameObject Controlls;
    GameObject playerBus;
    public static PassengerBehaviour passengerInstance;

	// Use this for initialization
	void Start () 
    {
        Pass01.SetBool("IsWalk", false);
        Pass02.SetBool("IsWalk", false);
        Pass03.SetBool("IsWalk", false);

        // The door Animator stays disabled, so its state holds still until PickPassenger enables
        // it.
        Door.enabled = false;
        Door.SetBool("DoorClose", false);
       

       

        Move01.enabled = false;
        Move02.enabled = false;
        Move03.enabled = false;

        playerBus = GameObject.FindGameObjectWithTag("Player");
	}

    void OnTriggerStay(Collider other)
    { 

       
    }

    public IEnumerator PickPassenger()
    {
        Door.enabled = true;
        yield return new WaitForSeconds(1f);

        Pass01.SetBool("IsWalk", true);
        Move01.enabled = true;

        Pass02.SetBool("IsWalk", true);
        Move02.enabled = true;

        Pass03.SetBool("IsWalk", true);
        Move03.enabled = true;

        yield return new WaitForSeconds(6);
        // DoorClose is set 7 s after Pick: 1 s before walking plus 6 s of walking.
        Door.SetBool("DoorClose", true);
        
    }

    public void Pick()
    {
        StartCoroutine(PickPassenger());
    }
}
