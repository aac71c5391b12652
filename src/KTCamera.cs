/*
 * Toggles the camera between two fixed local positions, starting from the back view; the first
 * call moves it to (0, 12, 0) and the next back to (0, 2, -6).
 */
using UnityEngine;

public class KTCamera : MonoBehaviour
{
    public Constants.CameraState cameraState = Constants.CameraState.kCameraBack;
    public Vector3 backPosition = new Vector3 { y = 2, z = -6 };
    public Vector3 topPosition = new Vector3 { y = 12 };

    public void SwitchCamera()
    {
        bool toTop = cameraState == Constants.CameraState.kCameraBack;
        cameraState = toTop ? Constants.CameraState.kCameraTop : Constants.CameraState.kCameraBack;
        transform.localPosition = toTop ? topPosition : backPosition;
    }
}
