/*
 * Options screen that toggles all game audio through AudioListener.pause, toggles pirate actors
 * when that purchase flag is set, and links to credits; Escape returns to the title scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OptionsScene : MonoBehaviour
{
	public Button pirateButton;
	public Text pirateButtonText;
	public Image soundButton;
	public Color soundOffColor;
	public Color soundOnColor;
	public Text soundButtonText;
	/// <summary>
	/// Static, so the choice outlives scene changes; Start resyncs it from AudioListener.pause.
	/// </summary>
	public static bool sound = true; // default

	private void Start()
	{
		if (Purchaser.pirateActors)
		{
			pirateButton.interactable = true;
			if (Purchaser.pirateActorsOn) { pirateButtonText.text = "Pirate Actors On"; }
			else { pirateButtonText.text = "Pirate Actors Off"; }
		}
		else { pirateButton.interactable = false; }

		// If audio is already paused on entry, the button shows the off state; otherwise only the
		// colour is set and the label keeps its scene text.
		if (AudioListener.pause) // if sound off after closing game before
		{
			sound = false;
			soundButton.color = soundOffColor;
			soundButtonText.text = "Sound Off";
		}
		else { soundButton.color = soundOnColor; }
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) { BackButton(); }
	}
	// the following button is onclick
	public void SoundButton()
	{
		// Pausing the listener silences all audio, not just this scene.
		if (sound)
		{
			AudioListener.pause = true;
			sound = false;
			soundButton.color = soundOffColor;
			soundButtonText.text = "Sound Off";
		}
		else
		{
			AudioListener.pause = false;
			sound = true;
			soundButton.color = soundOnColor;
			soundButtonText.text = "Sound On";
		}
	}
	// the following button is onclick
	public void CreditsButton()
	{
		SceneManager.LoadScene("CreditsScene");
	}
	// the following button is onclick
	public void PirateButton()
	{
		// Flips the flag held by Purchaser; the button is only interactable once pirateActors was
		// bought.
		if (Purchaser.pirateActorsOn)
		{
			Purchaser.pirateActorsOn = false;
			pirateButtonText.text = "Pirate Actors Off";
		}
		else
		{
			Purchaser.pirateActorsOn = true;
			pirateButtonText.text = "Pirate Actors On";
		}
	}
	// the following button is onclick
	public void BackButton()
	{
		SceneManager.LoadScene("TitleScene");
	}
}
