/*
 * Drives a four-wheel car with constant motor torque on every wheel each frame, and steers the
 * front pair from the horizontal axis with less steering the faster the rigidbody moves.
 */
using UnityEngine;
using System;

[Serializable]
public class simpleWheels : MonoBehaviour
{
    public WheelCollider wheelFL;
    public WheelCollider wheelFR;
    public WheelCollider wheelBL;
    public WheelCollider wheelBR;
    public float highestSpeed = 50;
    public float lowSpeedSteerAngle = 10;
    public float highSpeedSteerAngle = 1;
    public float decelerationSpeed = 10;
    public float maxTorque = 50;
    public float turnSpeed = 15;
    public virtual void Start()
    {
        // Moves the local center of mass 1.5 down and 1 forward, which steadies the body against
        // rolling.
        this.rigidbody.centerOfMass = this.rigidbody.centerOfMass + new Vector3(0f, -1.5f, 1f);
    }
    public virtual void Update()
    {
        wheelBR.motorTorque = maxTorque;
        wheelBL.motorTorque = maxTorque;
        wheelFR.motorTorque = maxTorque;
        wheelFL.motorTorque = maxTorque;
        float magnitudePerHighestSpeed = this.rigidbody.velocity.magnitude / highestSpeed;
        // Lerp clamps the ratio to 0..1, so at speed 25 of 50 the limit is 5.5 degrees, and at or
        // above highestSpeed it is highSpeedSteerAngle.
        float currentAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, magnitudePerHighestSpeed);
        // The input axis in -1..1 times turnSpeed gives the steer angle, e.g. 0.5 * 15 = 7.5
        // degrees, held within the speed's limit.
        currentAngle = Mathf.Clamp(Input.GetAxis("Horizontal"), -currentAngle / turnSpeed, currentAngle / turnSpeed);
        wheelFL.steerAngle = turnSpeed * currentAngle;
        wheelFR.steerAngle = turnSpeed * currentAngle;
    }
}
