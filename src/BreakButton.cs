using UnityEngine;

public class BreakButton : MonoBehaviour {
	
	//singleton object
	private static BreakButton instance;
	/// <summary>
	/// FindObjectOfType skips inactive objects, so Start keeps the instance before it hides this
	/// object, and Show finds it.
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
		instance = this;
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
