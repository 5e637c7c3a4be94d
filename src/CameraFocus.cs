/*
 * Turns a short single-finger tap into a camera focus request: the touch's start time is stored,
 * and a touch that ends within 0.15 seconds of it triggers autofocus on Vuforia's camera device.
 */
using UnityEngine;
using Vuforia;

public class CameraFocus : MonoBehaviour {
    private float lastTouchBegan;

    void Start() {

    }


    private void Update() {
        if (Input.touchCount == 1) {
            switch (Input.GetTouch(0).phase) {
                case TouchPhase.Began:
                    lastTouchBegan = Time.time;
                    break;
                case TouchPhase.Ended:
                    if (Time.time - lastTouchBegan <= 0.15f) {
                        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
                    }
                    break;
            }
        }
    }
}
