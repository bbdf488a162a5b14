/*
 * Shows the movie just produced: its title, the comma-separated cast, the popularity from
 * MarketingScene and the cast's average acting skill rounded to one decimal. It then empties the
 * shared actor list so the next audition starts fresh, and earnings keep accruing each physics
 * step.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class MovieSummaryScene : MonoBehaviour
{
	public Text movieTitleText;
	public Text starringText;
	private string starringString;
	public Text moviePopularityScoreText;
	public Text movieReviewScoreText;
	private float totalActingSkills;
	private float averageActingSkills;
	public Text moneyText;

	private void Start()
	{
		movieTitleText.text = MakeMovieScene.movieName;
		for (int i = 0; i < AuditionScene.actors.Count; i++)
		{
			if (i != 0) { starringString += ", "; }
			starringString += AuditionScene.actors[i].firstName + " " + AuditionScene.actors[i].lastName;
			totalActingSkills += AuditionScene.actors[i].actingSkills;
		}
		// Uses the skills as MarketingScene left them, including any halving for a genre mismatch.
		averageActingSkills = totalActingSkills / AuditionScene.actors.Count;
		starringText.text = "Starring: " + starringString;
		moviePopularityScoreText.text = "Movie Popularity Score: " + Math.Round(MarketingScene.moviePopularity, 1);
		movieReviewScoreText.text = "Movie Review Score: " + Math.Round(averageActingSkills, 1);
		// Clearing must stay after every read of the list above.
		AuditionScene.actors.Clear();
	}
	private void FixedUpdate()
	{
		MarketingScene.GenerateEarnings();
		moneyText.text = "Money: $" + MainScene.money.ToString("n2");
	}
	// the following button is onclick
	public void ContinueButton()
	{
		SceneManager.LoadScene("MainScene");
	}
}
