using UnityEngine;

/// <summary>
/// What a press on the Button of the same object does.
/// </summary>
[RequireComponent(typeof(Button))]
public abstract class ButtonCommand : MonoBehaviour
{
	protected virtual void Awake()
	{
		GetComponent<Button>().Pressed += HandlePressed;
	}

	protected virtual void HandlePressed(Button button)
	{
	}
}
