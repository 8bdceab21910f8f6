/*
 * Switches the scene's car controller between three steering modes from UI buttons: default mobile
 * input with both flags off, the on-screen wheel, or accelerometer tilt. Start finds the
 * controller and resets it to the default mode, so each scene load starts there.
 */
using UnityEngine;

public class InputControlManager : MonoBehaviour
{

    public RCCCarControllerV2 CarController;


    // Use this for initialization
    void Start()
    {
        CarController = FindObjectOfType(typeof(RCCCarControllerV2)) as RCCCarControllerV2;

        CarController.useAccelerometerForSteer = false;
        CarController.steeringWheelControl = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MobileInput()
    {

        CarController.useAccelerometerForSteer = false;
        CarController.steeringWheelControl = false;

    }

    public void Steering()
    {

        CarController.useAccelerometerForSteer = false;
        CarController.steeringWheelControl = true;

    }

    public void TitltControl()
    {

        CarController.useAccelerometerForSteer = true;
        CarController.steeringWheelControl = false;

    }

}
