/*
 * On-screen driving button. OnPress records whether it is held, and every frame Update either
 * applies its control (gas, reverse, brake, left or right) to the shared car input, setting that
 * control's pressing flag and value, or, once released, clears the flag. reset clears this
 * button's state and all five flags at once.
 */
using System;
using UnityEngine;

public class BtnVehicle : MonoBehaviour
{
    /// <summary>
    /// Set in the inspector; selects which control Update applies.
    /// </summary>
    public Type type;

    /// <summary>
    /// Set by OnPress and read every frame, so the control is applied continuously while held
    /// rather than once per press.
    /// </summary>
    private bool isPressing = false;
    /// <summary>
    /// True until the first press; after that it stays false until reset is called.
    /// </summary>
    private bool isNoAction = true;

    public enum Type
    {
        GAS,
        REVERSE,
        BREAK,
        LEFT,
        RIGHT
    }

    void OnPress(bool isPressed)
    {
        isPressing = isPressed;
    }

    void Update()
    {
        if (isPressing)
        {
            // Marks that this button has acted, so noAction clears its flag once it is released.
            isNoAction = false;
            switch (type)
            {
                case Type.GAS:
                    performGas();
                    break;

                case Type.REVERSE:
                    performReverse();
                    break;

                case Type.BREAK:
                    performBreak();
                    break;

                case Type.LEFT:
                    performLeft();
                    break;

                case Type.RIGHT:
                    performRight();
                    break;

                default:
                    break;
            }
        }
        else
        {
            noAction();
        }
    }

    void performGas()
    {
        Managers.Instance.carControlInput.isSteerButtonGasPressing = true;
        // Gas gives a motor value of 1 and reverse -1; steering uses -1 for left and 1 for right.
        Managers.Instance.carControlInput.setMotorEngine(1);
    }

    void performReverse()
    {
        Managers.Instance.carControlInput.isSteerButtonReversePressing = true;
        Managers.Instance.carControlInput.setMotorEngine(-1);
    }

    void performBreak()
    {
        Managers.Instance.carControlInput.isBreakButtonPressing = true;
        Managers.Instance.carControlInput.setHandBrake(1);
    }

    void performLeft()
    {
        Managers.Instance.carControlInput.isSteerButtonLeftPressing = true;
        Managers.Instance.carControlInput.setSteerWheel(-1);
    }

    void performRight()
    {
        Managers.Instance.carControlInput.isSteerButtonRightPressing = true;
        Managers.Instance.carControlInput.setSteerWheel(1);
    }

    /// <summary>
    /// Only the pressing flag for this button's type is cleared; the motor, brake and steer values
    /// set while pressed are left unchanged here.
    /// </summary>
    void noAction()
    {
        if (!isNoAction)
        {
            if (type == Type.LEFT)
            {
                Managers.Instance.carControlInput.isSteerButtonLeftPressing = false;
            }
            else if (type == Type.RIGHT)
            {
                Managers.Instance.carControlInput.isSteerButtonRightPressing = false;
            }
            else if (type == Type.GAS)
            {
                Managers.Instance.carControlInput.isSteerButtonGasPressing = false;
            }
            else if (type == Type.REVERSE)
            {
                Managers.Instance.carControlInput.isSteerButtonReversePressing = false;
            }
            else if (type == Type.BREAK)
            {
                Managers.Instance.carControlInput.isBreakButtonPressing = false;
            }
        }
    }

    /// <summary>
    /// Clears all five car-input flags, not just this button's, so calling it on any one button
    /// releases every control flag.
    /// </summary>
    public void reset()
    {
        isPressing = false;
        isNoAction = true;
        Managers.Instance.carControlInput.isSteerButtonLeftPressing = false;
        Managers.Instance.carControlInput.isSteerButtonRightPressing = false;
        Managers.Instance.carControlInput.isSteerButtonGasPressing = false;
        Managers.Instance.carControlInput.isSteerButtonReversePressing = false;
        Managers.Instance.carControlInput.isBreakButtonPressing = false;
    }

}
