// Plays the engine's part, since engine scenes are not written: builds each scene's objects, loads Menu first,
// and plays frames of 1/60 s, one before each of a person's actions read from standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Load("Menu");
        string line;
        // The quit flag is tested before each read, so no line is read after an action calls
        // Application.Quit; end of input also ends the run.
        while (!Application.quitCalled && (line = Console.ReadLine()) != null)
        {
            Act(line);
        }
    }

    /// <summary>
    /// Unloads the loaded scene, then builds the named one's objects.
    /// </summary>
    public static void Load(string name)
    {
        // Unload runs every behaviour's OnDestroy before it clears the scene, so a component can
        // still let go of what it holds, such as a playing camera.
        GameObject.Unload();
        // Clearing the request keeps Act from loading this scene again after the next action.
        Application.levelToLoad = null;
        Console.WriteLine("scene " + name);
        if (name == "Menu")
        {
            new GameObject("Menu").AddComponent<Menu>();
            new GameObject("PlayButton").AddComponent<Button>();
            new GameObject("QuitButton").AddComponent<Button>();
            return;
        }
        new GameObject("Game").AddComponent<Game>();
        GameObject view = new GameObject("CameraView");
        view.AddComponent<Renderer>();
        view.AddComponent<CameraController>();
        new GameObject("Compass").AddComponent<Compass>();
        GameObject random = new GameObject("RandomText");
        random.AddComponent<Text>();
        random.AddComponent<RandomText>();
        new GameObject("ScanButton").AddComponent<Button>();
        new GameObject("BackButton").AddComponent<Button>();
        // The bar starts at height 0, which Show prints as the scanner bar.
        new GameObject("ScannerImage").AddComponent<Detector>().transform.localScale = new Vector3(1, 0, 1);
        new GameObject("ScannerImageResult").AddComponent<Image>();
        GameObject detection = new GameObject("DetectionText");
        detection.AddComponent<Text>();
        detection.AddComponent<DetectorText>();
    }

    /// <summary>
    /// Plays a frame, then one action: click NAME, wait SECONDS, heading DEGREES or camera R G B.
    /// </summary>
    public static void Act(string line)
    {
        // A frame runs before each action, so behaviours built by the last Load have had their
        // Start before the action reaches them.
        GameObject.Frame(1 / 60f);
        // An unknown command does nothing beyond that frame, and a command missing its argument
        // words throws.
        string[] words = line.Split(' ');
        switch (words[0])
        {
            case "click":
                GameObject.Find(words[1]).GetComponent<Button>().onClick.Invoke();
                break;
            case "wait":
                // wait N plays round(N × 60) frames in all, counting the one above: wait 0.5 gives
                // 1 + 29 = 30 frames, and wait 0 plays only that one.
                for (int frame = 1; frame < Math.Round(Number(words[1]) * 60); frame++)
                {
                    GameObject.Frame(1 / 60f);
                }
                break;
            case "heading":
                Input.compass.trueHeading = Number(words[1]);
                break;
            case "camera":
                // From here on, every camera picture returns this colour in every pixel.
                WebCamTexture.seen = new Color(Number(words[1]), Number(words[2]), Number(words[3]));
                break;
        }
        // A scene asked for during the action replaces the loaded one before anything is printed,
        // so Show reports the new scene.
        if (Application.levelToLoad != null)
        {
            Load(Application.levelToLoad);
        }
        if (Application.quitCalled)
        {
            Console.WriteLine("quit");
        }
        else if (GameObject.Find("Game") != null)
        {
            Show();
        }
    }

    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Prints what the Game scene shows.
    /// </summary>
    private static void Show()
    {
        Texture texture = GameObject.Find("CameraView").GetComponent<Renderer>().material.mainTexture;
        Console.WriteLine("view: " + (texture is WebCamTexture camera ? camera.deviceName : "none"));
        Console.WriteLine("compass: " + GameObject.Find("Compass").transform.rotation.eulerAngles.z);
        Console.WriteLine("scanner bar: " + GameObject.Find("ScannerImage").transform.localScale.y);
        Sprite sprite = GameObject.Find("ScannerImageResult").GetComponent<Image>().sprite;
        if (sprite != null)
        {
            // The first pixel stands for the picture, so a camera colour of 0.5 0.25 1 prints
            // result: 640x480 0.5 0.25 1.
            Color pixel = sprite.texture.GetPixels()[0];
            Console.WriteLine("result: " + sprite.texture.width + "x" + sprite.texture.height + " " + pixel.r + " " + pixel.g + " " + pixel.b);
        }
        Console.WriteLine("detection: " + GameObject.Find("DetectionText").GetComponent<Text>().text);
        // Line breaks become | so that text spread over several lines stays on one output line
        // that Shown can pick up.
        Console.WriteLine("random: " + GameObject.Find("RandomText").GetComponent<Text>().text.Replace('\n', '|'));
    }
}
