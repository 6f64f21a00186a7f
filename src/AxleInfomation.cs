using UnityEngine;

/// <summary>
/// Serializable lets Unity show and save these fields wherever another component holds an
/// AxleInfomation.
/// </summary>
[System.Serializable]

public class AxleInfomation 
{

    //to create a new vehicle where we can properly tweak the rear and front axle's positions and wheel colliders.
    public WheelCollider leftWheel;
    public WheelCollider rightWheel;
    public bool motor;
    public bool steering;
}
