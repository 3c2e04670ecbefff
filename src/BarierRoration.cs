/*
 * Swings barierGO between its starting local rotation and the openState Euler angles. Entering the
 * trigger starts a two-second local iTween rotation to the open pose, and leaving starts one back
 * to the saved pose. Any collider starts either move.
 */
using UnityEngine;
using System.Collections;

public class BarierRoration : MonoBehaviour
{

    public GameObject barierGO;
    public float speed;

    public Vector3 openState;
    Quaternion originalRotation;
    Quaternion targetRotation;

    bool open = false;


    // Use this for initialization
    void Start()
    {
        originalRotation = barierGO.transform.localRotation;
        targetRotation = originalRotation;
        // Setting eulerAngles replaces the whole rotation, so the target is exactly openState.
        targetRotation.eulerAngles = openState;

    }

    void OnTriggerEnter(Collider other)
    {
		Hashtable hash = new Hashtable ();
		hash.Add ("rotation",targetRotation.eulerAngles);
		hash.Add ("time",2.0f);
		hash.Add ("islocal",true);
		iTween.RotateTo (barierGO,hash);

    }

    void OnTriggerExit(Collider other)
    {
        Hashtable hash = new Hashtable ();
        // Closing rotates back to the rotation saved in Start.
        hash.Add ("rotation",originalRotation.eulerAngles);
        hash.Add ("time",2.0f);
		hash.Add ("islocal",true);
        iTween.RotateTo (barierGO,hash);

    }

}
