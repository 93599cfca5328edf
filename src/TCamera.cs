/*
 * Orbits a camera when the user drags the mouse or a touch inside a screen area. Horizontal drag
 * turns tBase around its up axis, and vertical drag tilts the pivot within 5–45 degrees.
 */
using UnityEngine;

public class TCamera : MonoBehaviour
{
    public Transform tBase;
    public Transform pivot;
    public float sense;
    float rSense;
    Vector3 lastMousePosition;
    public Rect mRect;
    Rect inputRect;

    // Use this for initialization
    void Start ()
    {
        Input.simulateMouseWithTouches = true;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // mRect.x and mRect.y act as margins taken off both sides, and the size is a fraction of
        // the screen.
        inputRect = new Rect(mRect.x, mRect.y, Screen.width * mRect.width - mRect.x * 2, Screen.height * mRect.height - mRect.y * 2);

        if (Input.GetMouseButtonDown(0) && RectContainsFixed(inputRect, Input.mousePosition))
        {
            lastMousePosition = Input.mousePosition;
        }
        if (Input.GetMouseButton(0) && RectContainsFixed(inputRect, Input.mousePosition))
        {
            Vector3 d = Input.mousePosition - lastMousePosition;

            // Scaling by screen height keeps the turn rate the same at any resolution: sense 180
            // at 900 px gives 0.2 degrees per pixel, so a 50 px drag turns 10 degrees.
            rSense = sense / Screen.height;

            float mX = d.x * rSense;
            float mY = -d.y * rSense;

            tBase.Rotate(Vector3.up * mX);
            pivot.localRotation = Quaternion.Euler((pivot.localRotation.eulerAngles.x + mY > 0 ? pivot.localRotation.eulerAngles.x + mY : 0), 0, 0);
            // The second pass clamps the tilt into the 5–45 degree range.
            pivot.localRotation = Quaternion.Euler(Mathf.Clamp(pivot.localRotation.eulerAngles.x,5,45), 0, 0);

            lastMousePosition = Input.mousePosition;
        }
	}

    bool RectContainsFixed(Rect r, Vector3 point)
    {
        // Mouse y starts at the bottom of the screen and the rect's y at the top, so y is flipped
        // before the test.
        Vector2 newPoint = new Vector3(point.x, Screen.height - point.y, point.z);

        return r.Contains(newPoint);
    }
}
