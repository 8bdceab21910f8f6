// Stand-in for the car controller asset: only its two steering flags, printed when they change.
// The driving itself is the host's part.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    bool tilt;
    bool wheel;

    public bool useAccelerometerForSteer
    {
        get { return tilt; }
        set
        {
            if (tilt != value)
            {
                tilt = value;
                Engine.Print(name + " steers by tilt " + (value ? "on" : "off"));
            }
        }
    }

    public bool steeringWheelControl
    {
        get { return wheel; }
        set
        {
            if (wheel != value)
            {
                wheel = value;
                Engine.Print(name + " steering wheel " + (value ? "on" : "off"));
            }
        }
    }
}
