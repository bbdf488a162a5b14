/*
 * Lets the player buy up to three ad options for the movie in progress, then turns the cast from
 * the audition scene into a stored movie record. Each purchase raises a per-visit multiplier,
 * spends money and disables its button. ProduceMovieButton derives popularity and a review score
 * from AuditionScene.actors, appends a Movie3 to the static movies list, saves and opens the
 * summary scene. GenerateEarnings is static and is called from FixedUpdate here and in other
 * scenes, paying out from every stored movie.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;

public class MarketingScene : MonoBehaviour
{
	public Button localNewspaperAdsButton;
	public Button onlineNewspaperAdsButton;
	public Button TVAdsButton;
	/// <summary>
	/// Starts at 1 on each scene load; local, online and TV ads add 1, 2 and 3, so buying all three
	/// gives 7.
	/// </summary>
	private int marketingMultiplier = 1;
	public Text moneyText;
	public GameObject notEnoughMoneyText;
	private float totalActingSkills;

	/// <summary>
	/// Holds the first actor's look as plain float channels, plus the movie's name, popularity,
	/// genre, review score, earnings and poster index.
	/// </summary>
	[Serializable]
	public class Movie3
	{
		public float faceColorR, faceColorG, faceColorB;
		public float glassesColorR, glassesColorG, glassesColorB, glassesGlassColorR, glassesGlassColorG, glassesGlassColorB, glassesGlassColorA;
		public float haircutColorR, haircutColorG, haircutColorB;
		public string firstName, lastName;
		public int haircutInt, glassesInt, mouthInt;
		public bool pirate;
		public string movieName;
		public float moviePopularity;
		public int movieGenreInt;
		public float movieReviewScore;
		public float totalEarnings;
		public int moviePosterInt;
		public Movie3(float fColorR, float fColorG, float fColorB, float gColorR, float gColorG, float gColorB, float gGlassColorR, float gGlassColorG, float gGlassColorB, float gGlassColorA, float hColorR, float hColorG, float hColorB, string fName, string lName, int hInt, int gInt, int mInt, bool p, string mName, float mPopularity, int mGenreInt, float mReviewScore, float tEarnings, int mPosterInt)
		{
			faceColorR = fColorR;
			faceColorG = fColorG;
			faceColorB = fColorB;
			glassesColorR = gColorR;
			glassesColorG = gColorG;
			glassesColorB = gColorB;
			glassesGlassColorR = gGlassColorR;
			glassesGlassColorG = gGlassColorG;
			glassesGlassColorB = gGlassColorB;
			glassesGlassColorA = gGlassColorA;
			haircutColorR = hColorR;
			haircutColorG = hColorG;
			haircutColorB = hColorB;
			firstName = fName;
			lastName = lName;
			haircutInt = hInt;
			glassesInt = gInt;
			mouthInt = mInt;
			pirate = p;
			movieName = mName;
			moviePopularity = mPopularity;
			movieGenreInt = mGenreInt;
			movieReviewScore = mReviewScore;
			totalEarnings = tEarnings;
			moviePosterInt = mPosterInt;
		}
	}
	/// <summary>
	/// Every produced movie, shared by all scenes through GenerateEarnings.
	/// </summary>
	public static List<Movie3> movies = new List<Movie3>();
	/// <summary>
	/// Popularity of the latest movie, read by MovieSummaryScene for display.
	/// </summary>
	public static float moviePopularity = 0f;

	//other
	private float averageActingSkills;
	private DataPersistence dataPersistence;

	// audio
	public AudioSource audioSource;
	public AudioClip dingClip;
	public AudioClip clickClip;
	public AudioClip errorClip;

	private void Start()
	{
		moneyText.text = "Money: $" + MainScene.money.ToString("n2");
		dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
	}
	// the following button is onclick
	public void LocalNewspaperAdsButton()
	{
		if (MainScene.money >= 500)
		{
			marketingMultiplier += 1;
			localNewspaperAdsButton.interactable = false;
			MainScene.money -= 500;
			moneyText.text = "Money: $" + MainScene.money.ToString("n2");

			audioSource.clip = dingClip;
			audioSource.Play();
		}
		else
		{
			notEnoughMoneyText.SetActive(true);

			audioSource.clip = errorClip;
			audioSource.Play();
		}
	}
	// the following button is onclick
	public void OnlineNewspaperAdsButton()
	{
		if (MainScene.money >= 2500)
		{
			marketingMultiplier += 2;
			onlineNewspaperAdsButton.interactable = false;
			MainScene.money -= 2500;
			moneyText.text = "Money: $" + MainScene.money.ToString("n2");

			audioSource.clip = dingClip;
			audioSource.Play();
		}
		else
		{
			notEnoughMoneyText.SetActive(true);

			audioSource.clip = errorClip;
			audioSource.Play();
		}
	}
	// the following button is onclick
	public void TVAds()
	{
		if (MainScene.money >= 12500)
		{
			marketingMultiplier += 3;
			TVAdsButton.interactable = false;
			MainScene.money -= 12500;
			moneyText.text = "Money: $" + MainScene.money.ToString("n2");

			audioSource.clip = dingClip;
			audioSource.Play();
		}
		else
		{
			notEnoughMoneyText.SetActive(true);

			audioSource.clip = errorClip;
			audioSource.Play();
		}
	}
	public void ProduceMovieButton()
	{
		moviePopularity = 0;
		// Each actor adds their popularity, and a personality matching the chosen genre adds it a
		// second time; otherwise the actor's acting skill is halved in place, which
		// MovieSummaryScene later sees too.
		foreach (AuditionScene.Candidate actor in AuditionScene.actors)
		{
			moviePopularity += actor.popularity;
			if (actor.personalityInt == MakeMovieScene.genreInt)
			{
				print("match " + actor.firstName + " " + actor.lastName);
				moviePopularity += actor.popularity; // EXTR POINTS
			}
			else
			{
				actor.actingSkills /= 2;
			}
			totalActingSkills += actor.actingSkills;
		}
		// The average skill becomes the review score: skills 8 (match) and 6 (halved to 3) give 11
		// / 2 = 5.5. Dividing by Count, like actors[0] below, needs at least one actor.
		averageActingSkills = totalActingSkills / AuditionScene.actors.Count;
		// Example: popularities 10 (match) and 20 give 10 + 10 + 20 = 40, and local ads alone make
		// the multiplier 2, so the result is 80.
		moviePopularity *= marketingMultiplier;

		// adding first actor to list
		AuditionScene.Candidate actor0 = AuditionScene.actors[0];
		movies.Add(new Movie3(actor0.faceColor.r, actor0.faceColor.g, actor0.faceColor.b,
			actor0.glassesColor.r, actor0.glassesColor.g, actor0.glassesColor.b,
			actor0.glassesGlassColor.r, actor0.glassesGlassColor.g, actor0.glassesGlassColor.b, actor0.glassesGlassColor.a,
			actor0.haircutColor.r, actor0.haircutColor.g, actor0.haircutColor.b,
			actor0.firstName, actor0.lastName,
			actor0.haircutInt, actor0.glassesInt, actor0.mouthInt, actor0.pirate,
			MakeMovieScene.movieName, moviePopularity, MakeMovieScene.genreInt, averageActingSkills, 0, MakeMovieScene.posterInt));

		// Saving before the scene change stores the new movie with the game.
		dataPersistence.SaveGame();

		audioSource.clip = clickClip;
		audioSource.Play();

		SceneManager.LoadScene("MovieSummaryScene");
	}
	// generate money
	public static void GenerateEarnings()
	{
		if (movies.Count != 0)
		{
			foreach (Movie3 movie in movies)
			{
				// On each call a movie pays a thousandth of its popularity, so 80 pays 0.08.
				float generatedEarnings = movie.moviePopularity / 1000;
				movie.totalEarnings += generatedEarnings;
				MainScene.money += generatedEarnings;
				// Above 1, popularity decays by (10 - review score) / 25000 per call, so a 5.5
				// score loses 0.00018 each time.
				if (movie.moviePopularity > 1) { movie.moviePopularity -= (10 - movie.movieReviewScore) / 25000; }
			}
		}
	}
	private void FixedUpdate()
	{
		GenerateEarnings(); // because new earnings generate
		moneyText.text = "Money: $" + MainScene.money.ToString("n2");
	}
}
