/*
 * Runs boarding at each stop from the bus's side. While the bus stays in a trigger tagged Park, a
 * fill bar rises. When the bar is full, the bus is snapped onto the trigger, frozen and switched
 * to the second camera while passengers board. ChangeCam then hands control back and counts the
 * stop in the static CurrentBusStation, which ActiveNextPlace and GamePlayManager read. After the
 * third stop it prepares no next stop. The static isPick keeps a full bar from starting a second
 * boarding.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChangeTransform : MonoBehaviour {

    public Image filler;
    public static bool isPick;
    public GameObject Cam01, Cam02;
    Rigidbody m_rigidbody;
    public GameObject faddingImg;
    bool isPark;
    public static int CurrentBusStation = 0;
    public GameObject Controls;

	// Use this for initialization
	void Start () {
        isPick = false;
        Cam02.SetActive(false);
        Cam01.SetActive(true);
         m_rigidbody = GetComponent<Rigidbody>();
         filler.fillAmount = 0;
         CurrentBusStation = 0;
         faddingImg.SetActive(false);
	}

    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "Park")
        {
            // At 0.5 per second the bar fills from 0 in 2 s of staying in the trigger. Image
            // clamps fillAmount to 1, so the exact comparison below can be met.
            filler.fillAmount += Time.deltaTime * 0.5f;
        
            if (filler.fillAmount == 1)
            {
                if (!isPick)
                {
                    StartCoroutine(Fadding());
                    FindObjectOfType<PassengerBehaviour>().Pick();
                    Vector3 target = other.transform.eulerAngles;

                    // Only the trigger's yaw is kept, so the bus sits level, and it is placed 1.6
                    // units above the trigger's origin.
                    m_rigidbody.MoveRotation(Quaternion.Euler(0, target.y, 0));
                    m_rigidbody.MovePosition(other.transform.position + Vector3.up * 1.6f);

                    // Kinematic stops physics from moving the bus while passengers board;
                    // ChangeCam turns it back off.
                    m_rigidbody.isKinematic = true;

                    isPick = true;

                    Cam01.SetActive(false);
                    Cam02.SetActive(true);

                    filler.gameObject.SetActive(false);

                    StartCoroutine(ChangeCam());

                    Controls.SetActive(false);

                    other.gameObject.SetActive(false);
                }
                
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Park")
        {
            if (isPick)
            {
                filler.fillAmount = 0f;          
                isPick = false;
                FindObjectOfType<PassengerBehaviour>().PickComplete();
                FindObjectOfType<PassengerBehaviour>().Move01.enabled = false;
                FindObjectOfType<PassengerBehaviour>().Move01.enabled = false;
                FindObjectOfType<PassengerBehaviour>().Move01.enabled = false;
            }
        }

        
        if (other.gameObject.tag == "Park")
        {
            filler.fillAmount = 0;
        }

       

    }

    /// <summary>
    /// Timeline: passengers start walking 1.5 s after parking; 8 s later they stop and driving
    /// returns, 9.5 s in all.
    /// </summary>
    IEnumerator ChangeCam()
    {
        yield return new WaitForSeconds(1.5f);

        FindObjectOfType<PassengerBehaviour>().Pick();

        yield return new WaitForSeconds(8);

        // The Park trigger is hidden by now, so no exit from it ends the boarding.
        FindObjectOfType<PassengerBehaviour>().PickComplete();
        m_rigidbody.isKinematic = false;
        Cam01.SetActive(true);
        Cam02.SetActive(false);
        // After the increment, GameComplete_OnStop sees 3 when the third stop ends and shows the
        // level result. For 1 and 2, the block below opens the next point and restores the
        // controls.
        CurrentBusStation++;
        FindObjectOfType<GamePlayManager>().GameComplete_OnStop();
        if (CurrentBusStation < 3)
        {
            LevelsHandlerScript.point++;
            FindObjectOfType<LevelsHandlerScript>().EnableNextPoint();

            Controls.SetActive(true);
            isPick = false;

            filler.fillAmount = 0;
            filler.gameObject.SetActive(true);

            FindObjectOfType<SmoothFollow>().ChangeNextPosition();
        }
    }

    IEnumerator ImageFiller()
    {
        filler.fillAmount = 0;
        yield return new WaitForSeconds(2);
        filler.gameObject.SetActive(true);
    }

    IEnumerator Fadding()
    {
        faddingImg.SetActive(true);
        yield return new WaitForSeconds(1);
        faddingImg.SetActive(false);
    }
}
