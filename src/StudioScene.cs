/*
 * Studio upgrade screen. studioInt is a static level from 0 to 6, and each upgrade costs the price
 * at the current level, doubling from 10,000 to 640,000. Level 0 shows a dimmed studio without the
 * sun, buying level 1 reveals it through UnhideStudio, and level 6 disables further upgrades. Each
 * purchase deducts money, swaps the sprite, saves and plays a jingle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class StudioScene : MonoBehaviour
{
	public static int studioInt; // 0 is first level
	/// <summary>
	/// prices[i] is the cost of going from level i to i + 1, so upgrading from level 2 to 3 costs
	/// 40,000.
	/// </summary>
	private List<float> prices = new List<float> { 10000, 20000, 40000, 80000, 160000, 320000, 640000 };
	/// <summary>
	/// Needs a sprite for each level from 1 to 6, indexed by studioInt.
	/// </summary>
	public Sprite[] studioSprites;
	public Image studioImage;
	public GameObject notEnoughMoneyText;
	public Text priceText;
	public GameObject sun;
	public GameObject infoText1;
	public GameObject infoText2;
	public Text studioButtonText;
	public Text infoText2Text;
	public Text moneyText;
	public Button buildStudioButton;
	private DataPersistence dataPersistence;

	// audio
	public AudioSource audioSource;
	public AudioClip jingleClip;
	public AudioClip errorClip;

	private void Start()
	{
		priceText.text = "$" + prices[studioInt].ToString("n2");
		if (studioInt == 0) // if default studio
		{
			// An alpha of 0.5 greys out the studio that is not yet built.
			studioImage.color = new Color(studioImage.color.r, studioImage.color.g, studioImage.color.b, 0.5f); // grey studio
			sun.SetActive(false); // hide rising sun
		}
		else { UnhideStudio(); }
		// At the top level the button, price and prompt switch to a fully upgraded state.
		if (studioInt == 6)
		{
			buildStudioButton.interactable = false;
			infoText2Text.text = "Current studio level: " + studioInt;
			priceText.enabled = false;
			studioButtonText.text = "Fully Upgraded";
		}
		dataPersistence = GameObject.FindGameObjectWithTag("DataPersistence").GetComponent<DataPersistence>();
	}
	private void FixedUpdate()
	{
		MarketingScene.GenerateEarnings(); // because new earnings generate
		moneyText.text = "Money: $" + MainScene.money.ToString("n2");
	}
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) { BackButton(); }
	}
	// the following button is onclick
	public void BackButton()
	{
		SceneManager.LoadScene("MainScene");
	}
	private void UnhideStudio()
	{
		studioImage.color = Color.white;
		sun.SetActive(true);
		infoText2.SetActive(true);
		infoText1.SetActive(false);
		studioButtonText.text = "Upgrade Studio";
		infoText2Text.text = "Current studio level: " + studioInt + "\nWanna upgrade to the next level?";
		studioImage.sprite = studioSprites[studioInt]; // changing studio sprite according to studio level
	}
	// the following button is onclick
	public void BuildStudioButton()
	{
		// The level check keeps the increment and the sprite lookup within 0 to 6.
		if (MainScene.money >= prices[studioInt] && studioInt < 6)
		{
			MainScene.money -= prices[studioInt];
			studioInt += 1;
			studioImage.sprite = studioSprites[studioInt]; // changing studio sprite according to studio level
			if (studioInt < 6) { priceText.text = "$" + prices[studioInt].ToString("n2"); }
			else
			{
				priceText.enabled = false;
				studioButtonText.text = "Fully Upgraded";
			}
			// The first purchase also swaps the info texts and shows the sun; later ones only
			// update the level line.
			if (studioInt == 1) { UnhideStudio(); }
			else { infoText2Text.text = "Current studio level: " + studioInt + "\nWanna upgrade to the next level?"; }
			if (studioInt == 6)
			{
				buildStudioButton.interactable = false;
				infoText2Text.text = "Current studio level: " + studioInt;
			}
			audioSource.clip = jingleClip;
			audioSource.Play();
			dataPersistence.SaveGame();
		}
		else
		{
			notEnoughMoneyText.SetActive(true);

			audioSource.clip = errorClip;
			audioSource.Play();
		}
	}
}
