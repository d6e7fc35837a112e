/*
 * Holds only the passanger object, which the scene sets; it has no behaviour.
 */
using UnityEngine;

public class BusStopManager : MonoBehaviour
{
    public GameObject passanger;
}
