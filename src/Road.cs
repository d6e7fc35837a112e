/*
 * Holds two transforms marking a road piece's end point and creation point.
 */
using UnityEngine;

public class Road : MonoBehaviour
{
    public Transform endPoint;
    public Transform creationPoint;
}
