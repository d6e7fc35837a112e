using UnityEngine;

/// <summary>
/// The car's input from the driving buttons, kept for the vehicle physics to read. BtnVehicle clears
/// only its own flag, so each frame an axis whose buttons are all released goes back to 0.
/// </summary>
public class CarControlInput : MonoBehaviour
{
    public bool isSteerButtonLeftPressing;
    public bool isSteerButtonRightPressing;
    public bool isSteerButtonGasPressing;
    public bool isSteerButtonReversePressing;
    public bool isBreakButtonPressing;

    public float motorEngine;
    public float handBrake;
    public float steerWheel;

    public void setMotorEngine(float value)
    {
        motorEngine = value;
    }

    public void setHandBrake(float value)
    {
        handBrake = value;
    }

    public void setSteerWheel(float value)
    {
        steerWheel = value;
    }

    void Update()
    {
        if (!isSteerButtonGasPressing && !isSteerButtonReversePressing)
        {
            motorEngine = 0;
        }

        if (!isSteerButtonLeftPressing && !isSteerButtonRightPressing)
        {
            steerWheel = 0;
        }

        if (!isBreakButtonPressing)
        {
            handBrake = 0;
        }
    }
}
