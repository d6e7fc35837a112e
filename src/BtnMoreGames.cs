/*
 * Empty button component with no behaviour of its own.
 */
using UnityEngine;

public class BtnMoreGames : MonoBehaviour
{
}
