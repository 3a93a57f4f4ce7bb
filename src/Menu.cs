/*
 * Wires the main menu's buttons: Play loads the Game scene, and Quit exits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {

	void Start () {
		GameObject.Find("PlayButton").GetComponent<Button>().onClick.AddListener(() =>
		{
            Application.LoadLevel("Game");
		});

		GameObject.Find("QuitButton").GetComponent<Button>().onClick.AddListener(() =>
		{
		    Application.Quit();
		});
	}
}
