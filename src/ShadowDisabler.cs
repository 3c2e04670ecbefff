/*
 * Turns shadow casting off on this MeshRenderer while no camera sees it, and back on once it is
 * visible.
 */
using UnityEngine;

public class ShadowDisabler : MonoBehaviour {

	MeshRenderer renderer;
	
	// Use this for initialization
	void Start () {
		renderer = this.GetComponent<MeshRenderer>();
	}
	
	void OnBecameInvisible () {
		renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
	}
	void OnBecameVisible () {
		renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
	}
}
