/*
 * Holds one static webcam texture shared by all scripts that read it.
 */
using UnityEngine;

namespace Assets.Scripts
{
    public static class ApplicationStatic
    {
        public static WebCamTexture WctCamTexture = new WebCamTexture();
    }
}
