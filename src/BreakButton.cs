using UnityEngine;

public class BreakButton : MonoBehaviour {
	
	//singleton object
	private static BreakButton instance;
	/// <summary>
	/// FindObjectOfType skips inactive objects. Start hides this object, so Show works only if
	/// Instance was already cached while the object was active.
	/// </summary>
	public static BreakButton Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType( typeof( BreakButton ) ) as BreakButton;
			}
			return instance;
		}
	}
	
	ObserverCollider oc;
	// Use this for initialization
	void Start () {
		//add touch down event
		oc = GetComponent<ObserverCollider>();
		oc.TouchDown += HandleTouchDown;
		//hide on start
		hide ();
	}
	
	//touchdown check to see if was brake button that was touched
	void HandleTouchDown (ObserverTouch touch)
	{
		// Only a collider named exactly "BreakButton" triggers braking. Renaming the object stops
		// the button from working.
		if( touch.touchCollider.name == "BreakButton" )
		{
			FlyScript.BreakAirplane();
			// Hidden right after use, so each Show allows only one brake.
			hide ();
		}
	}
	
	void OnDestroy()
	{
		oc.TouchDown -= HandleTouchDown;
	}
	
	//shows the break button
	void show()
	{
		gameObject.SetActive(true);
	}
	//hides the break button
	void hide()
	{
		gameObject.SetActive(false);
	}
	
	//helper methods to allow access to call show / hide methods via singleton object
	public static void Show()
	{
		Instance.show();
	}
	
	public static void Hide()
	{
		Instance.hide();
	}
}
