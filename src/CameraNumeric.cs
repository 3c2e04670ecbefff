/*
 * Declares an empty MonoBehaviour and CameraTypes, which pairs a RelativeCameraPosition with a
 * CameraType. The pair is fixed by the constructor and read through Type and Position. CameraTypes
 * also nests a six-value KeyC enum.
 */
using System;
using UnityEngine;
using ParkingGame;
using ParkingGame.Cameras;
using ParkingGame.Gameplay;

public class CameraNumeric : MonoBehaviour
{

}

public class CameraTypes
{
    /// <summary>
    /// Set only in the constructor; no setter exists.
    /// </summary>
    private RelativeCameraPosition currentPosition;
    private CameraType currentType;

    public CameraTypes(RelativeCameraPosition position, CameraType type)
    {
        currentPosition = position;
        currentType = type;
    }
    public enum KeyC
    {
        Back = 0,
        Outside = 1,
        Center = 2,
        Front = 3,
        Right = 4,
        Left = 5,
    }

    public CameraType Type
    {
        get { return currentType; }
    }

    public RelativeCameraPosition Position
    {
        get { return currentPosition; }
    }


}
