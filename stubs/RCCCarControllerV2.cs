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
        set { Engine.Change(ref tilt, value, name + " steers by tilt " + (value ? "on" : "off")); }
    }

    public bool steeringWheelControl
    {
        get { return wheel; }
        set { Engine.Change(ref wheel, value, name + " steering wheel " + (value ? "on" : "off")); }
    }
}
