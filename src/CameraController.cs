/*
 * Shows the shared webcam texture on this object's renderer every frame, and stops the camera on
 * destroy if it is still playing.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private void Update()
    {
        GetComponent<Renderer>().material.mainTexture = Assets.Scripts.ApplicationStatic.WctCamTexture;
    }

    private void OnDestroy()
    {
        if (Assets.Scripts.ApplicationStatic.WctCamTexture != null && Assets.Scripts.ApplicationStatic.WctCamTexture.isPlaying)
        {
            Assets.Scripts.ApplicationStatic.WctCamTexture.Stop();
        }
    }
}
