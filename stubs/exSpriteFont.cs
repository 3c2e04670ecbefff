// Stand-in for the text sprite of a 2D sprite plug-in: it keeps the text and its colours and draws nothing.
using UnityEngine;

public class exSpriteFont : MonoBehaviour
{
	public string text;
	public Color topColor;
	public Color botColor;
}
