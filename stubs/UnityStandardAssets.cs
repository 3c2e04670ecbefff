// Stand-in for the standard assets' image effects: the tonemapping effect is a component that draws
// nothing; the ImageEffects namespace is only imported.
using UnityEngine;

namespace UnityStandardAssets.CinematicEffects
{
	public class TonemappingColorGrading : MonoBehaviour
	{
	}
}

namespace UnityStandardAssets.ImageEffects
{
}
