using UnityEngine;

/// <summary>
/// It has no members, so adding it runs no Unity message.
/// </summary>
public class GuiTranslateObject : MonoBehaviour
{
}
