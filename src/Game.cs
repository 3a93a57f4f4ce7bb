/*
 * Drives the scanning screen. Start loads an interstitial ad, wires the scan and back buttons, and
 * starts the first camera device as a WebCamTexture shared through ApplicationStatic. Each scan
 * copies the current camera frame into a sprite, runs DetectorText, and shows the interstitial
 * from the second scan onward. Each closed ad is replaced by a freshly loaded one.
 */
using System;
using Assets.Scripts;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class Game : MonoBehaviour
{

    private const string AdUnitIdI = "ca-app-pub-0000000000000000/0000000000";
    /// <summary>
    /// Stays false until the first ad closes, so Update auto-shows only that first ad.
    /// </summary>
    bool _adClosed;

    private InterstitialAd _interstitial;

    private AdRequest _requestI;


    private void Start()
    {
        _interstitial = new InterstitialAd(AdUnitIdI);
        _requestI = new AdRequest.Builder().Build();
        // Every replacement ad is subscribed the same way, so each close triggers another reload.
        _interstitial.AdClosing += HandleAdClosed;
        _interstitial.LoadAd(_requestI);

        GameObject.Find("ScanButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            // Copies the live frame into a separate texture so the result image stays still while
            // the camera keeps running.
            Color[] pix = ApplicationStatic.WctCamTexture.GetPixels();
            Texture2D destTex = new Texture2D(ApplicationStatic.WctCamTexture.width, ApplicationStatic.WctCamTexture.height);
            destTex.SetPixels(pix);
            destTex.Apply();

            Sprite oldSprite = GameObject.Find("ScannerImageResult").GetComponent<Image>().sprite;
            if (oldSprite != null)
            {
                // Both the old sprite and its texture are destroyed so repeated scans do not leave
                // one frame texture each behind.
                Destroy(oldSprite.texture);
                Destroy(oldSprite);
            }
            GameObject.Find("ScannerImageResult").GetComponent<Image>().sprite = Sprite.Create(destTex,
                new Rect(0, 0, destTex.width, destTex.height), new Vector2(0.5f, 0.5f));

            GameObject.Find("DetectionText").GetComponent<DetectorText>().Run();
            // The first scan after Start skips the ad, and every later scan calls Show.
            if (isFirst)
            {
                isFirst = false;
                return;
            }
            _interstitial.Show();
           
        });
        GameObject.Find("BackButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            // The camera is stopped before the scene changes so it is not left running.
            if (ApplicationStatic.WctCamTexture != null && ApplicationStatic.WctCamTexture.isPlaying)
            {
                ApplicationStatic.WctCamTexture.Stop();
            }
            Application.LoadLevel("Menu");
        });


        WebCamDevice[] devices = WebCamTexture.devices;
        string cameraName = devices[0].name;
        ApplicationStatic.WctCamTexture = new WebCamTexture(cameraName);
        ApplicationStatic.WctCamTexture.Play();
    }

    private void Update()
    {
        // Shows the ad automatically each frame once it has loaded, until HandleAdClosed sets
        // _adClosed.
        if (!_adClosed && _interstitial.IsLoaded()) _interstitial.Show();
    }


    public void HandleAdClosed(object sender, EventArgs args)
    {
        _adClosed = true;

        // Replaces the closed ad so a loaded one is ready for the next scan.
        _interstitial.Destroy();
        _interstitial = new InterstitialAd(AdUnitIdI);
        _requestI = new AdRequest.Builder().Build();
        _interstitial.AdClosing += HandleAdClosed;


        _interstitial.LoadAd(_requestI);
    }

    private void OnDestroy()
    {
        if (_interstitial != null)
        {
            _interstitial.Destroy();
        }
    }


    private bool isFirst = true;
}
