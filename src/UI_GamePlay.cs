/*
 * Gameplay HUD. Every frame, Update rewrites the speed, distance, gear, passenger count and time
 * labels from the managers. While enabled it listens for collision events to pulse the passenger
 * label, and on iPads it shrinks the whole HUD.
 */
using UnityEngine;

public class UI_GamePlay : MonoBehaviour
{
    public UILabel lblSpeed;
    public UILabel lblDistance;
    public UILabel lblTime;
    public UILabel lblCollectedItems;
    public UILabel lblGear;
    public UILabel lblPassanger;

    /// <summary>
    /// Uniform scale used on iPads, e.g. 0.65 sets localScale to (0.65, 0.65, 0.65).
    /// </summary>
    public float ipadRatio = 0.65f;

    void OnEnable()
    {
        if (isDeviceIpad())
        {
            transform.localScale = new Vector3(ipadRatio, ipadRatio, ipadRatio);
        }

        // Subscribed on enable and removed on disable, so repeated enabling does not stack
        // handlers.
        CollisionDetector.onObjectCollided += passangerCollected;
    }

    void OnDisable()
    {
        CollisionDetector.onObjectCollided -= passangerCollected;
    }

    public void passangerCollected(GameObject g1, GameObject g2, int count)
    {
        // Each collision event punches the passenger label's scale for 2 seconds.
        iTween.PunchScale(lblPassanger.gameObject, new Vector3(1.7f, 1.7f, 1.7f), 2);
    }

    void Update()
    {
        // Speed is shown with no decimals and distance with one, e.g. 12.34 becomes 12.3.
        lblSpeed.text = Managers.Instance.playerManager.speed.ToString("0");

        lblDistance.text = Managers.Instance.playerManager.distance.ToString("0.0");

        // Gear 0 shows N, any negative gear shows R, and a positive gear shows its number, e.g. 3
        // shows 3.
        if (Managers.Instance.playerManager.carSound.currentGear == 0)
        {
            lblGear.text = "N";
        }
        else if (Managers.Instance.playerManager.carSound.currentGear < 0)
        {
            lblGear.text = "R";
        }
        else
        {
            lblGear.text = Managers.Instance.playerManager.carSound.currentGear + "";
        }

        lblPassanger.text = "+" + Managers.Instance.collisionDetector.collisonCounter;

        // Level mode shows the countdown; any other mode shows the elapsed timer.
        if (Managers.Instance.gameEndManager.gameMode == GameEndManager.GameMode.LEVEL_MODE)
        {
            lblTime.text = TimeManager.getGameTime(Managers.Instance.timeManager.countDown) + "";
        }
        else
        {
            lblTime.text = TimeManager.getGameTime(Managers.Instance.timeManager.timer) + "";
        }
    }

    void doNearMissUI(GameObject vehicle, GameObject nearMissedObject)
    {
    }

    /// <summary>
    /// True only for the listed iPad generations, unknown iPads included.
    /// </summary>
    public static bool isDeviceIpad()
    {
        bool returnValue = false;

        if (iPhoneSettings.generation == iPhoneGeneration.iPad1Gen)
        {
            returnValue = true;
        }
        else if (iPhoneSettings.generation == iPhoneGeneration.iPad2Gen)
        {
            returnValue = true;
        }
        else if (iPhoneSettings.generation == iPhoneGeneration.iPad3Gen)
        {
            returnValue = true;
        }
        else if (iPhoneSettings.generation == iPhoneGeneration.iPad4Gen)
        {
            returnValue = true;
        }
        else if (iPhoneSettings.generation == iPhoneGeneration.iPadAir1)
        {
            returnValue = true;
        }
        else if (iPhoneSettings.generation == iPhoneGeneration.iPadMini1Gen)
        {
            returnValue = true;
        }
        else if (iPhoneSettings.generation == iPhoneGeneration.iPadMini2Gen)
        {
            returnValue = true;
        }
        else if (iPhoneSettings.generation == iPhoneGeneration.iPadUnknown)
        {
            returnValue = true;
        }

        return returnValue;
    }

}
