// Stand-in for iTween, a tweening library: a punch is only a visual effect, and the scale is as the
// punch leaves it, unchanged.
using UnityEngine;

public class iTween
{
    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
    }
}
