using System;
using UnityEngine;

/// <summary>
/// On the player car: an object whose trigger the car enters is collected, hidden and counted.
/// </summary>
public class CollisionDetector : MonoBehaviour
{
    public static event Action<GameObject, GameObject, int> onObjectCollided;

    public int collisonCounter;

    void OnTriggerEnter(Collider other)
    {
        other.gameObject.SetActive(false);
        collisonCounter = collisonCounter + 1;

        if (onObjectCollided != null)
        {
            onObjectCollided(gameObject, other.gameObject, collisonCounter);
        }
    }
}
