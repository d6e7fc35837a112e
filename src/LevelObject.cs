/*
 * Holds one level object with its recorded starting position and Euler rotation.
 */
using UnityEngine;

public class LevelObject
{
    public GameObject gameObject;
    public Vector3 orgPosition;
    public Vector3 orgRotation;

    public LevelObject()
    {
    }
}
