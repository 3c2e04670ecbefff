/*
 * Raises carEnter or carExit when a collider on the "Vehicle" layer enters or leaves this trigger.
 * carInside is not changed here.
 */
using System;
using UnityEngine;

public class ShadowTrigger : MonoBehaviour
{
    public bool carInside = false;
    public event Action carEnter;
    public event Action carExit;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Vehicle"))
        {
            if (carEnter != null)
                carEnter();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Vehicle"))
        {
            if (carExit != null)
                carExit();
        }
    }
    
}
