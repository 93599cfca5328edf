/*
 * Zeroes transform t's yaw on request, keeping how far it turned since Start.
 */
using UnityEngine;

public class CamTest : MonoBehaviour
{
    public Transform t;
    public float calibrationYAngle;
    public float initAngle;

    // Use this for initialization
    void Start ()
    {
        calibrationYAngle = 0;
        initAngle = t.eulerAngles.y;
    }

    // Update is called once per frame
    void Update ()
    {
	    
	}

    public void CalibrateYAngle()
    {
        // Start yaw 30 and current 75 give 45; Euler angles run 0 to 360, so 350 then 10 gives
        // -340.
        calibrationYAngle = t.eulerAngles.y - initAngle;
        t.eulerAngles = new Vector3(t.eulerAngles.x, 0, t.eulerAngles.z);
    }
}
