using UnityEngine;
using UnityEngine.UI;

public class DetectorText : MonoBehaviour {
    private readonly string[] Sex = new string[] { "Male", "Female" };
    private readonly int minAge = 5;
    private readonly int maxAge = 40;
    private int step;
    private float _timer = 0.12f;
    private Text text;

    private string resultText = string.Empty;

    /// <summary>
    /// Needs Start to have run, since text is assigned there.
    /// </summary>
    public void Run() {
        //runs the scanning bar
        GameObject.Find("ScannerImage").GetComponent<Detector>().Show(.0f);
        //Clears the text that erases the previous result
        text.text = string.Empty;
        //Picks a random sex and age to display
        resultText = Sex[Random.Range(0, Sex.Length)] + ", " + Random.Range(minAge, (maxAge + 1));
        //Resets the step
        step = 0;
    }

    private void Start() {
        // Millisecond seed gives only 1000 possible sequences.
        Random.seed = System.DateTime.Now.Millisecond;
        text = GetComponent<Text>();
    }

    private void Update() {
        //if more characters are to be added continues to enter
        if (step < resultText.Length) {
            _timer -= Time.deltaTime;

            if (_timer <= 0) {
                //int time added
                _timer += 0.12f;
                //adds a character
                text.text += resultText[step];
                //increments counter
                step++;
            }
            //Hides the scanning bar after 5 seconds
            if (step >= resultText.Length) {
                // Runs once, on the last character, because the outer check then fails.
                GameObject.Find("ScannerImage").GetComponent<Detector>().Hide(5);
            }
        }
    }
}
