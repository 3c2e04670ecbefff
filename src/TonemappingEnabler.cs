/*
 * Turns on TonemappingColorGrading only when the device class is faster than Medium_Slow.
 */
using UnityEngine;
using UnityStandardAssets.CinematicEffects;
using Performance;

public class TonemappingEnabler : MonoBehaviour
{
    void Start()
    {
        if (!DevicePerformance.Instance.ClassSlowerEqual(DevicePerformanceClass.Medium_Slow))
            GetComponent<TonemappingColorGrading>().enabled = true;
    }
}
