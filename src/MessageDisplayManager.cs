using UnityEngine;

public enum MessageStyle
{
	Warning
}

/// <summary>
/// Shows one message at a time on its text, at the given position in the style's colour, and clears it
/// once its fade and display time are over.
/// </summary>
public class MessageDisplayManager : MonoBehaviour
{
	private static MessageDisplayManager instance;
	public static MessageDisplayManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(MessageDisplayManager)) as MessageDisplayManager;
			}
			return instance;
		}
	}

	public exSpriteFont messageTxt;
	public Vector3 DefaultPosition;
	public Color warningColor = Color.yellow;

	private float hideTime;

	public void DisplayMessage(string message, MessageStyle style, Vector3 position, float fadeTime, float displayTime)
	{
		messageTxt.text = message;
		messageTxt.topColor = warningColor;
		messageTxt.botColor = warningColor;
		messageTxt.transform.position = position;
		hideTime = Time.time + fadeTime + displayTime;
	}

	void Update()
	{
		if (messageTxt.text != string.Empty && Time.time >= hideTime)
			messageTxt.text = string.Empty;
	}
}
