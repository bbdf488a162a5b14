/*
 * Lets the player set up a new movie before auditions: a title, a genre, an actor count and, if
 * the poster purchase flag is set, a poster. The choices live in static fields, so MarketingScene
 * can still read movieName, genreInt and posterInt after the scene changes. Start picks a random
 * title, the arrow buttons cycle genre and poster with wrap-around, and each actor change
 * recomputes the cost. NextButton charges that cost against MainScene.money and loads the audition
 * scene, while FixedUpdate keeps adding earnings from released movies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;

public class MakeMovieScene : MonoBehaviour
{
	/// <summary>
	/// Set by the rename button and polled in Update; isKeyboardOpen keeps the on-screen keyboard
	/// from being opened again every frame while it is shown.
	/// </summary>
	private bool openKeyboard;
	private bool isKeyboardOpen;
	private TouchScreenKeyboard keyboard;
	private string tempString = string.Empty;
	public Text movieNameText;

	// selecting genre
	public static List<string> genresList = new List<string> { "Action", "Adventure", "Comedy", "Drama" };
	public static int genreInt;
	public Text movieGenreText;

	// selecting actors
	public static int actorsInt = 1; // player must have 1 actor
	public Text actorsText;

	// checking money requirements
	public Text moneyText;

	private float totalCosts;
	public Text totalCostsText;

	// movie name generator
	public static string movieName;
	public GameObject notEnoughMoneyText;
	public static List<string> movieNameList = new List<string> {
		"Lord of the Things", "Ratman", "Y-Men", "The Godmother", "The Pale Knight", "12 Angry Women", "Peace Club",
		"Planet Wars", "Badfellas", "City of Lucifer", "3l3ven", "Life is shit", "American History Y", "The Touchables",
		"The Red Mile", "The Guitarist", "Back to the Past", "Acopalypse Later", "The Monkey King", "Django Chained", "The Dark Knight Falls", "Wall-F",
		"Citizen Bane", "Youngboy", "Reservoir Cats", "A Clockwork Yellow", "Half Metal Jacket", "Outside In",
		"Scarchest", "Batman Ends", "Down", "Die Soft", "The Great Entrance", "Sunset", "The Seventh Sense", "Finding Emo",
		"Happy Max", "Kill Jill", "Hundred Pounds Grandpa", "The Earthling", "The Wizard of Aus", "After Sunrise",
		"Sin Town", "Eleven Monkeys", "Groundhog Gay", "The Sperminator"
	};
	/// <summary>
	/// Index of the title chosen in Start; NextButton removes that same entry, so a title is not
	/// offered again while the static list lives.
	/// </summary>
	private int randomInt;
	/// <summary>
	/// Used once the title list is empty: the first fallback is plain "Untitled Movie", and after
	/// each produced one the counter rises, giving "Untitled Movie 2" and so on.
	/// </summary>
	public static int untitledMovieInt = 1;

	// posters
	public Button moviePosterLeftButton;
	public Button moviePosterRightButton;
	public Sprite[] posterSprites;
	public Image moviePosterImage;
	/// <summary>
	/// 0 means no poster; that slot is tinted with noPosterColor, and 0 is the only value used when
	/// posters were not purchased.
	/// </summary>
	public static int posterInt;
	public Color noPosterColor;
	public static Sprite usedPoster;

	// audio
	public AudioSource audioSource;

	private void Start()
	{
		moneyText.text = "Money: $" + MainScene.money.ToString("n2");
		// The upper bound is exclusive, so the index stays inside the list whenever it is
		// non-empty.
		randomInt = UnityEngine.Random.Range(0, movieNameList.Count); // generate random int

		if (movieNameList.Count != 0) { movieName = movieNameList[randomInt]; }
		else if (untitledMovieInt != 1) { movieName = "Untitled Movie " + untitledMovieInt; }
		else { movieName = "Untitled Movie"; }

		actorsText.text = string.Empty + actorsInt;
		movieGenreText.text = genresList[genreInt];
		movieNameText.text = movieName;
		CalculateTotalCosts();

		// Without the poster purchase both arrows stay disabled and posterInt is forced to 0; with
		// it, the first real poster at index 1 is preselected.
		if (!Purchaser.moviePosters) // if in-app purchase not done
		{
			moviePosterLeftButton.interactable = false;
			moviePosterRightButton.interactable = false;
			posterInt = 0;
		}
		else
		{
			posterInt = 1;
			UpdateSprite();
		}
	}

	// the following button is onclick
	public void RightPosterButton()
	{
		// Wraps from the last sprite back to 0, the no-poster slot.
		if (posterInt < posterSprites.Length - 1) { posterInt++; }
		else { posterInt = 0; }

		UpdateSprite();
	}

	// switch movie poster
	private void UpdateSprite()
	{
		moviePosterImage.sprite = posterSprites[posterInt];

		if (posterInt == 0) { moviePosterImage.color = noPosterColor; }
		else { moviePosterImage.color = Color.white; }
	}

	// the following button is onclick
	public void LeftPosterButton()
	{
		// Wraps from 0 around to the last sprite.
		if (posterInt != 0) { posterInt--; }
		else { posterInt = posterSprites.Length - 1; }

		UpdateSprite();
	}

	// calculate total costs
	void CalculateTotalCosts()
	{
		// Each actor costs 500, so 3 actors show $1,500.00.
		totalCosts = (actorsInt * 500);
		totalCostsText.text = "$" + totalCosts.ToString("n2"); // shows only 2 numbers after comma
	}
	// the following button is onclick
	public void NextButton()
	{
		// The title is read back from the label, so a name typed on the keyboard replaces the
		// generated one.
		if (MainScene.money >= totalCosts)
		{
			movieName = movieNameText.text;
			MainScene.money -= totalCosts;
			// Relies on randomInt from Start; with an empty list the untitled counter advances
			// instead, so the next fallback name differs.
			if (movieNameList.Count > 0) { movieNameList.RemoveAt(randomInt); }
			else { untitledMovieInt++; }
			SceneManager.LoadScene("AuditionScene");
		}
		else
		{
			notEnoughMoneyText.SetActive(true);
			audioSource.Play();
		}
		if (posterInt != 0) { usedPoster = posterSprites[posterInt]; }
	}
	// the following button is onclick
	public void BackButton()
	{
		SceneManager.LoadScene("MainScene");
	}
	// the following button is onclick
	public void ChangeMovieNameButton()
	{
		openKeyboard = true;
	}
	// the following button is onclick
	public void RightActorsButton()
	{
		actorsInt++;
		actorsText.text = string.Empty + actorsInt; // string.Empty is used to change an int to a string
		CalculateTotalCosts();
	}
	// the following button is onclick
	public void LeftActorsButton()
	{
		// The actor count never drops below 1.
		if (actorsInt != 1) { actorsInt--; CalculateTotalCosts(); }
		actorsText.text = string.Empty + actorsInt;
	}
	// the following button is onclick
	public void RightGenreButton()
	{
		if (genreInt < genresList.Count - 1) { genreInt++; }
		else { genreInt = 0; }
		movieGenreText.text = genresList[genreInt];
	}
	// the following button is onclick
	public void LeftGenreButton()
	{
		if (genreInt != 0) { genreInt--; }
		else { genreInt = genresList.Count - 1; }
		movieGenreText.text = genresList[genreInt];
	}

	private void Update()
	{
		// KeyboardFunction has to run every frame until the keyboard reports done.
		if (openKeyboard) { KeyboardFunction(); }

		if (Input.GetKeyDown(KeyCode.Escape)) { BackButton(); }
	}
	private void FixedUpdate()
	{
		MarketingScene.GenerateEarnings();
		moneyText.text = "Money: $" + MainScene.money.ToString("n2");
	}
	private void KeyboardFunction()
	{
		if (!isKeyboardOpen)
		{
			keyboard = TouchScreenKeyboard.Open(tempString, TouchScreenKeyboardType.Default, false, false, false, false, "Default Keyboard");
			isKeyboardOpen = true;
		}
		// done turns true when the user submits; only then is the title replaced and both flags
		// reset, so the rename button can open the keyboard again.
		if (keyboard.done)
		{
			movieNameText.text = keyboard.text;
			tempString = string.Empty;
			isKeyboardOpen = false;
			openKeyboard = false;
		}
	}
}
