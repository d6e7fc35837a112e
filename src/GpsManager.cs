using UnityEngine;

/// <summary>
/// The GPS arrow; it turns toward the last target registered while that target is active.
/// </summary>
public class GpsManager : MonoBehaviour
{
    public GameObject arrow;

    private GameObject target;

    public void setActiveArrow(bool active)
    {
        arrow.SetActive(active);
    }

    public void setGpsTarget(GameObject newTarget)
    {
        target = newTarget;
    }

    void Update()
    {
        if (target != null && target.activeInHierarchy)
        {
            arrow.transform.LookAt(target.transform);
        }
    }
}
