/*
 * Holds a set of cameras and shows one at a time. Each call to SelectRandomCam moves to the next
 * camera in order.
 */
using UnityEngine;

public class CutSceneItem : MonoBehaviour {
    public Camera[] listCameras;
    int increment = 0;

    void Start() {
        this.increment = 0;
    }

    public void SelectRandomCam() {
        // Every camera is turned off first, so at most one camera is enabled after the call.
        foreach (Camera cam in this.listCameras) {
            cam.enabled = false;
        }

        // The index cycles 0, 1, 2 and then wraps. On the fourth call increment is 3, so it resets
        // to 0, camera 0 is enabled, and increment ends at 1.
        if (this.increment < 3)
        {
            this.listCameras[this.increment].enabled = true;
        }
        else
        {
            this.increment = 0;
            this.listCameras[this.increment].enabled = true;
        }
        this.increment ++;
    }

    public void OffCam() {
        foreach (Camera cam in this.listCameras) {
            cam.enabled = false;
        }
    }
}
