// Stand-in for the iTween tweening library: RotateTo only. The stand-in's transforms carry no parent
// rotation, so "islocal" changes nothing: the local rotation is turned.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Vector3 from;
	private Vector3 to;
	private float duration;
	private float elapsed;

	// Turns the object from where it is to "rotation" (Euler angles) over "time" seconds, frame by frame;
	// a new call replaces the running one.
	public static void RotateTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.from = target.transform.localRotation.eulerAngles;
		tween.to = (Vector3)args["rotation"];
		tween.duration = (float)args["time"];
		tween.elapsed = 0;
		tween.enabled = true;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		Quaternion rotation = transform.localRotation;
		rotation.eulerAngles = Vector3.Lerp(from, to, elapsed / duration);
		transform.localRotation = rotation;
		if (elapsed >= duration)
			enabled = false;
	}
}
