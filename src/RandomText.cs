/*
 * Every 0.1 seconds, types a random character from a fixed set into the attached Text. It inserts
 * spaces and line breaks at random intervals and clears the text once it passes about 100
 * characters.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class RandomText : MonoBehaviour {
    private Text _text;
    private float _timer = 0.1f;
    private string _textString = "abcdefghijklmnopqrstuvwxyz0123456789!@#$%^&*()_+-=";
	void Start () {
	    _text = GetComponent<Text>();
	    UnityEngine.Random.seed = DateTime.Now.Millisecond;
	}

    void Update()
    {
        _timer -= Time.deltaTime;
        if (_timer <= 0)
        {
            // The integer Range excludes its maximum, so the divisor is 5 to 7. For example,
            // length 12 with divisor 6 gets a space.
            if (_text.text.Length % UnityEngine.Random.Range(5, 8) == 0)
            {
                _text.text += ' ';
            }
            if (_text.text.Length % UnityEngine.Random.Range(10, 12) == 0)
            {
                _text.text += '\n';
            }
            if (_text.text.Length > UnityEngine.Random.Range(100, 112))
            {
                _text.text = string.Empty;
            }
            // Adding the interval keeps leftover time, so ticks average 0.1 seconds apart.
            _timer += 0.1f;
            _text.text += _textString[UnityEngine.Random.Range(0, _textString.Length)];
        }
    }
}
