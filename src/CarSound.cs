using System;
using UnityEngine;

/// <summary>
/// Gear -1 while the motor drives backwards, 0 (neutral) while the car stands with no gas, else one
/// gear each 40 kph from 1, at most 5.
/// </summary>
public class CarSound : MonoBehaviour
{
    public int currentGear;

    void Update()
    {
        float motor = Managers.Instance.carControlInput.motorEngine;
        float speed = Managers.Instance.playerManager.speed;

        if (motor < 0)
        {
            currentGear = -1;
        }
        else if (speed < 1 && motor == 0)
        {
            currentGear = 0;
        }
        else
        {
            currentGear = Math.Min(5, 1 + (int)(speed / 40));
        }
    }
}
