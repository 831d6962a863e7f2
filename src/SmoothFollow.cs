using UnityEngine;

/// <summary>
/// Moves this object smoothly toward its target each frame; after each stop the target becomes the
/// next point that LevelsHandlerScript enabled.
/// </summary>
public class SmoothFollow : MonoBehaviour {

    public Transform target;
    public float followSpeed = 2;

	// Update is called once per frame
	void Update () {
        transform.position = Vector3.Lerp(transform.position, target.position, followSpeed * Time.deltaTime);
	}

    public void ChangeNextPosition()
    {
        target = LevelsHandlerScript.lastCheckPointPosition;
    }
}
