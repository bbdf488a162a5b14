using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

// one test a job of the game, in the order of ../shared/SCOPE.md
public class JobTests : GameTest
{
	[Fact]
	public void StartWithoutSaveDisablesContinueAndARestartLoadsTheSave()
	{
		var player = Start();
		// No save exists yet, so Continue starts out non-interactable.
		Assert.Contains("disabled: ContinueButton", player.Screen());
		player.Do("NewGameButton");
		MainScene.money = 1234f;
		HomeScene.celebStatus = 3;
		HomeScene.carBought = true;
		StudioScene.studioInt = 2;
		Purchaser.moviePosters = true;
		ActingSchoolScene.actingSchoolInt = 1;
		WorkScene.burgerLevel = 4;
		MarketingScene.movies.Add(Movie(50f, 5f));
		// Next on the character screen writes the save that the second Start reads.
		player.Do("NextButton");

		player = Start();
		Assert.DoesNotContain("disabled", player.Screen());
		// helicopterBought was never set, so this also checks that an unbought item loads as
		// false.
		Assert.Equal((1234f, 3, true, false, 2, true, 1, 4), (MainScene.money, HomeScene.celebStatus, HomeScene.carBought,
			HomeScene.helicopterBought, StudioScene.studioInt, Purchaser.moviePosters, ActingSchoolScene.actingSchoolInt, WorkScene.burgerLevel));
		Assert.Equal(50f, Assert.Single(MarketingScene.movies).moviePopularity);

		// Returning to the title makes a new Music and DataPersistence, yet only one of each may
		// stay live.
		player.Do("OptionsButton");
		player.Do("BackButton");
		Assert.Single(GameObject.live, g => g.GetComponent<Music>() != null);
		Assert.Single(GameObject.live, g => g.GetComponent<DataPersistence>() != null);
	}

	[Fact]
	public void TitleButtonsOpenTheirScenes()
	{
		var player = Start();
		Assert.StartsWith("[OptionsScene]", player.Do("OptionsButton"));
		player.Do("BackButton");
		Assert.StartsWith("[StoreScene]", player.Do("StoreButton"));
		player.Do("BackButton");
		Assert.StartsWith("[CCScene]", player.Do("NewGameButton"));
		player.Do("NextButton");

		player = Start();
		// The save from the first run makes Continue interactable.
		Assert.StartsWith("[MainScene]", player.Do("ContinueButton"));
	}

	[Fact]
	public void NamesAreTypedOnTheKeyboardAndSaved()
	{
		var player = Start();
		player.Do("NewGameButton");
		Assert.StartsWith("[TitleScene]", player.Do("BackButton"));
		player.Do("NewGameButton");
		player.Do("WriteNewName");
		player.Do("type Ann");
		player.Do("WriteNewCompanyName");
		player.Do("type Ann Films");
		Assert.StartsWith("[MainScene]", player.Do("NextButton"));
		Assert.Equal(("Ann", "Ann Films"), (CCScene.yourName, CCScene.yourCompanyName));
		Assert.True(File.Exists(SaveFile));
	}

	[Fact]
	public void MainHubEarnsEveryTickAndEscapeReturnsToTitle()
	{
		var player = AtMain(0f);
		MarketingScene.movies.Add(Movie(1000f, 10f));
		// A movie pays popularity / 1000 a tick, so 1000 / 1000 = $1 over 3 frames gives $3.00.
		// The tiny fall in popularity does not show at two decimals.
		Assert.Contains("moneyText: Money: $3.00", player.Do("wait 3"));
		Assert.StartsWith("[TitleScene]", player.Do("esc"));
	}

	[Fact]
	public void MakingAMoviePaysForItsActorsAndOpensTheAudition()
	{
		var player = AtMain(20000f);
		// Posters have not been bought, so both poster arrows are disabled.
		Assert.Contains("disabled: moviePosterLeftButton, moviePosterRightButton", player.Do("MakeAMovieButton"));
		string randomName = MakeMovieScene.movieName;
		Assert.Contains(randomName, player.Screen());
		player.Do("LeftActorsButton");
		player.Do("RightActorsButton");
		Assert.Contains("totalCostsText: $1,000.00", player.Screen());
		player.Do("LeftGenreButton");
		player.Do("ChangeMovieNameButton");
		player.Do("type My Film");
		Assert.StartsWith("[AuditionScene]", player.Do("NextButton"));
		// The $1,000 actor cost is paid on Next: 20000 - 1000 = 19000.
		Assert.Equal((19000f, "My Film", 2, 3), (MainScene.money, MakeMovieScene.movieName, MakeMovieScene.actorsInt, MakeMovieScene.genreInt));
		// A drawn name leaves the list even when the player renames the movie.
		Assert.DoesNotContain(randomName, MakeMovieScene.movieNameList);
	}

	[Fact]
	public void AuditionGivesTheLeadThenSupportingRolesThenOpensMarketing()
	{
		var player = AtMain(100000f);
		HomeScene.celebStatus = 2; // 20 candidates: 10 male, then 10 female
		player.Do("MakeAMovieButton");
		player.Do("RightActorsButton");
		Assert.Contains("titleText: Lead role audition", player.Do("NextButton"));
		// A new audition costs 1500: 100000 - 1500 = 98500.
		player.Do("NewAudition");
		Assert.Equal(98500f, MainScene.money);
		// Eleven steps left from the first candidate wrap to index 9 of 20, the last male.
		for (int i = 0; i < 11; i++) { player.Do("LeftButton"); }
		Assert.Contains("titleText: Supporting role 1 audition", player.Do("GiveRoleButton"));
		var lead = AuditionScene.actors[0];
		Assert.True(lead.male);
		Assert.Equal(98500f - lead.salary, MainScene.money);
		// Ten steps right land in the female half of the list.
		for (int i = 0; i < 10; i++) { player.Do("RightButton"); }
		Assert.StartsWith("[MarketingScene]", player.Do("GiveRoleButton"));
		Assert.False(AuditionScene.actors[1].male);
	}

	[Fact]
	public void MarketingBuysEachAdOnceAndProduceRecordsTheMovie()
	{
		var player = AtMarketing(1);
		var actor = AuditionScene.actors[0];
		// Matching the genre makes the actor count twice.
		actor.personalityInt = MakeMovieScene.genreInt;
		float money = MainScene.money;
		player.Do("LocalNewspaperAdsButton");
		player.Do("OnlineNewspaperAdsButton");
		player.Do("TVAds");
		// The second TVAds click is refused, so each ad is paid only once, 15500 in all.
		Assert.Contains("disabled: localNewspaperAdsButton, onlineNewspaperAdsButton, TVAdsButton", player.Do("TVAds"));
		Assert.Equal(money - 15500f, MainScene.money);
		// The save is removed so that the check below proves Produce writes it.
		File.Delete(SaveFile);
		Assert.StartsWith("[MovieSummaryScene]", player.Do("ProduceMovieButton"));
		// The popularity is doubled for the match, then multiplied by 7 for the three ads.
		Assert.Equal(actor.popularity * 2 * 7, MarketingScene.moviePopularity);
		var movie = Assert.Single(MarketingScene.movies);
		// With one actor, the review score is that actor's acting skills.
		Assert.Equal((actor.firstName, actor.actingSkills), (movie.firstName, movie.movieReviewScore));
		Assert.True(File.Exists(SaveFile));
	}

	[Fact]
	public void SummaryShowsTheMovieWhereAMatchingActorCountsTwiceAndTheOthersActHalf()
	{
		var player = AtMarketing(2);
		var (lead, support) = (AuditionScene.actors[0], AuditionScene.actors[1]);
		(lead.personalityInt, lead.popularity, lead.actingSkills) = (MakeMovieScene.genreInt, 3f, 4f);
		(support.personalityInt, support.popularity, support.actingSkills) = ((MakeMovieScene.genreInt + 1) % 4, 5f, 6f);
		string screen = player.Do("ProduceMovieButton");
		Assert.Contains("movieTitleText: " + MakeMovieScene.movieName, screen);
		Assert.Contains($"starringText: Starring: {lead.firstName} {lead.lastName}, {support.firstName} {support.lastName}", screen);
		// The lead matches, so 3 * 2 = 6, plus the support's 5 gives 11.
		Assert.Contains("moviePopularityScoreText: Movie Popularity Score: 11", screen);
		// The support acts half, so 6 / 2 = 3, and (4 + 3) / 2 = 3.5.
		Assert.Contains("movieReviewScoreText: Movie Review Score: 3.5", screen);
		Assert.StartsWith("[MainScene]", player.Do("ContinueButton"));
	}

	[Fact]
	public void EachMoviePaysATenthOfAPercentOfItsPopularityWhichFallsWhileAboveOne()
	{
		Start();
		MainScene.money = 0f;
		MarketingScene.movies.AddRange(new[] { Movie(1000f, 5f), Movie(1f, 5f) });
		MarketingScene.GenerateEarnings();
		// 1000 / 1000 + 1 / 1000 from the two movies.
		Assert.Equal(1f + 1f / 1000, MainScene.money);
		// The first movie loses 5 / 25000. The second sits at 1 and does not fall.
		Assert.Equal((1000f - 5f / 25000, 1f), (MarketingScene.movies[0].moviePopularity, MarketingScene.movies[0].totalEarnings));
		Assert.Equal(1f, MarketingScene.movies[1].moviePopularity);
	}

	[Fact]
	public void StudioUpgradesSixTimesToFullyUpgradedAndStaysSoOnRestart()
	{
		var player = AtMain(1000000f);
		player.Do("StudioButton");
		for (int i = 0; i < 6; i++) { player.Do("BuildStudioButton"); }
		Assert.Contains("disabled: buildStudioButton", player.Do("BuildStudioButton"));
		// Six upgrades cost 630000 in all: 1000000 - 370000.
		Assert.Equal((6, 370000f), (StudioScene.studioInt, MainScene.money));
		Assert.Same(Live<StudioScene>().studioSprites[6], Live<StudioScene>().studioImage.sprite);

		string screen = Restarted().Do("StudioButton");
		Assert.Contains("studioButtonText: Fully Upgraded", screen);
		Assert.Contains("infoText2Text: Current studio level: 6", screen);
		Assert.DoesNotContain("priceText", screen);
	}

	[Fact]
	public void HomePurchasesRaiseCelebStatusAndAreShownAfterARestart()
	{
		var player = AtMain(2000000f);
		player.Do("HomeButton");
		foreach (string buy in new[] { "BuySwimmingPoolButton", "BuyCarButton", "BuyHelicopterButton", "BuyJetPlaneButton" }) { player.Do(buy); }
		// Four buys raise celebStatus from 1 to 11 and cost 1360000.
		Assert.Equal((11, 640000f), (HomeScene.celebStatus, MainScene.money));

		string screen = Restarted().Do("HomeButton");
		Assert.Contains("shown: privateJetImage, helicopterImage, swimmingPoolImage, carImage", screen);
		Assert.Contains("disabled: swimmingPoolButton, carButton, helicopterButton, jetPlaneButton", screen);
		Assert.Contains("celebStatusText: Current Celeb Status Level: 11", screen);
	}

	[Fact]
	public void OptionsPauseTheSoundAndSwitchPirateActorsOnlyOnceBought()
	{
		var player = Start();
		player.Do("OptionsButton");
		Assert.Contains("soundButtonText: Sound Off", player.Do("SoundButton"));
		Assert.True(AudioListener.pause);
		// Pirate actors are not bought, so the click is refused and pirateActorsOn stays true.
		player.Do("PirateButton");
		Assert.True(Purchaser.pirateActorsOn);
		Assert.StartsWith("[CreditsScene]", player.Do("CreditsButton"));
		// The sound setting survives the trip to Credits and back.
		Assert.Contains("soundButtonText: Sound Off", player.Do("BackButton"));
		Assert.StartsWith("[TitleScene]", player.Do("BackButton"));

		Purchaser.pirateActors = true;
		Assert.Contains("pirateButtonText: Pirate Actors On", player.Do("OptionsButton"));
		Assert.Contains("pirateButtonText: Pirate Actors Off", player.Do("PirateButton"));
		Assert.False(Purchaser.pirateActorsOn);
	}

	[Fact]
	public void StoreDeclinesEveryPurchaseAndGrantsOnlyAProcessedOne()
	{
		var player = Start();
		player.Do("StoreButton");
		player.Do("BuyPirateActors");
		player.Do("BuyMoviePosters");
		player.Do("BuyCash");
		player.Do("RestorePurchases");
		// Every purchase is declined, so the 20000 stays as it was.
		Assert.Equal((false, false, 20000f), (Purchaser.pirateActors, Purchaser.moviePosters, MainScene.money));
		Assert.Contains("OnInitialized: PASS", console.ToString());
		Assert.Contains("OnPurchaseFailed: FAIL. Product: 'getCash', PurchaseFailureReason: PaymentDeclined", console.ToString());
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform.", console.ToString());

		foreach (string product in new[] { "pirateActors", "moviePosters", "getCash" })
		{
			Live<Purchaser>().ProcessPurchase(new PurchaseEventArgs(new Product(product)));
		}
		// getCash adds 10000.
		Assert.Equal((true, true, 30000f), (Purchaser.pirateActors, Purchaser.moviePosters, MainScene.money));
		Assert.Contains("disabled: pirateActorsButton, moviePostersButton", player.Screen());

		player = Start();
		// The bought pirate actors survive the restart.
		Assert.Contains("pirateActorsButtonText: Already Purchased", player.Do("StoreButton"));
		Assert.Equal(30000f, MainScene.money);
	}

	[Fact]
	public void PirateCandidatesAndTheChosenPosterAreKeptByTheMovie()
	{
		var player = AtMain(100000f);
		(Purchaser.pirateActors, Purchaser.moviePosters) = (true, true);
		player.Do("MakeAMovieButton");
		// With posters bought, both poster arrows stay interactable.
		Assert.DoesNotContain("disabled", player.Do("RightPosterButton"));
		Assert.Contains("shown: pirateEye", player.Do("NextButton"));
		var audition = Live<AuditionScene>();
		List<string> Names(string list) => (List<string>)typeof(AuditionScene).GetField(list, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(audition);
		player.Do("GiveRoleButton");
		var actor = AuditionScene.actors[0];
		Assert.Contains(actor.firstName, Names("pirateFirstNames"));
		Assert.Contains(actor.lastName, Names("pirateLastNames"));
		player.Do("ProduceMovieButton");
		var movie = Assert.Single(MarketingScene.movies);
		Assert.Equal((true, 3, 2), (movie.pirate, movie.glassesInt, movie.moviePosterInt));
	}

	[Fact]
	public void NotEnoughMoneyForAMovieShowsTheMessageUntilItIsDismissed()
	{
		var player = AtMain(0f);
		player.Do("MakeAMovieButton");
		Assert.Contains("shown: notEnoughMoneyText", player.Do("NextButton"));
		Assert.Contains("sound: errorClip", console.ToString());
		Assert.Equal("MakeMovieScene", SceneManager.GetActiveScene().name);
		// DisableMe hides the message.
		Assert.DoesNotContain("notEnoughMoneyText", player.Do("DisableMe"));
	}

	[Fact]
	public void ScenesNotInTheBuildLeaveTheGameWhereItWas()
	{
		var player = AtMain();
		foreach (string button in new[] { "YourMoviesButton", "ActingSchoolButton", "WorkButton" })
		{
			// Each of these scenes is missing from the build, so the frame logs and MainScene
			// stays.
			Assert.StartsWith("[MainScene]", player.Do(button));
		}
		player.Do("HomeButton");
		Assert.StartsWith("[HomeScene]", player.Do("TravellingButton"));
		Assert.StartsWith("[HomeScene]", player.Do("STWButton"));
		Assert.Contains("Scene 'SavingTheWorldScene' couldn't be loaded", console.ToString());
	}
}
