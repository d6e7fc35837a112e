/*
 * Records each direct child's world position and rotation in Awake. Later it can put every child
 * back, re-enable it, stop its motion and pass it to the GPS manager.
 */
using System.Collections;
using UnityEngine;

public class Level : MonoBehaviour
{
    public ArrayList levelObjectList;
    public int levelObjectsCount;

    private void Awake()
    {
        levelObjectList = new ArrayList();

        storeLevelObjects();
        setInfo();
    }

    /// <summary>
    /// Iterating a Transform yields only its direct children, so nested objects are not recorded
    /// separately.
    /// </summary>
    void storeLevelObjects()
    {
        foreach (Transform go in transform)
        {
            LevelObject lo = new LevelObject();
            lo.gameObject = go.gameObject;
            lo.orgPosition = new Vector3(go.transform.position.x, go.transform.position.y, go.transform.position.z);
            // Rotation is stored as Euler angles and rebuilt with Quaternion.Euler on reset.
            lo.orgRotation = new Vector3(go.transform.rotation.eulerAngles.x, go.transform.rotation.eulerAngles.y, go.transform.rotation.eulerAngles.z);

            addLevelObject(lo);
        }
    }

    void addLevelObject(LevelObject lo)
    {
        levelObjectList.Add(lo);
    }

    public void resetLevelObjects()
    {
        foreach (LevelObject lo in levelObjectList)
        {
            lo.gameObject.SetActive(true);

            // Velocities are zeroed before the move so a physics object does not keep its old
            // motion after the reset.
            if (lo.gameObject.rigidbody != null)
            {
                lo.gameObject.rigidbody.velocity = Vector3.zero;
                lo.gameObject.rigidbody.angularVelocity = Vector3.zero;
            }

            lo.gameObject.transform.position = new Vector3(lo.orgPosition.x, lo.orgPosition.y, lo.orgPosition.z);
            lo.gameObject.transform.rotation = Quaternion.Euler(lo.orgRotation.x, lo.orgRotation.y, lo.orgRotation.z);

            // Called for every object, in child order.
            Managers.Instance.gpsManager.setGpsTarget(lo.gameObject);
        }
    }

    void setInfo()
    {
        // Counted once, after all the children are stored.
        levelObjectsCount = levelObjectList.Count;
    }
}
