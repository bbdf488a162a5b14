/*
 * Drives the game through a test player that presses named buttons and returns the screen text,
 * starting from the AtMain and AtMarketing helper states. Each test then checks the returned text
 * and the static fields of the scenes.
 */
using Xunit;

// the rules and branches that the jobs rest on, which the job tests don't take
public class RuleTests : GameTest
{
	[Fact]
	public void WithoutTheMoneyAuditionAdsStudioAndHomeShowTheMessageAndBuyNothing()
	{
		// 500 does not cover giving the role, so the not-enough-money text shows and the actor
		// list stays empty.
		var player = AtMain(500f);
		player.Do("MakeAMovieButton");
		player.Do("NextButton");
		Assert.Contains("shown: notEnoughMoneyText", player.Do("GiveRoleButton"));
		Assert.Empty(AuditionScene.actors);

		player = AtMarketing(1);
		MainScene.money = 0f;
		foreach (string ad in new[] { "LocalNewspaperAdsButton", "OnlineNewspaperAdsButton", "TVAds" })
		{
			Assert.Contains("shown: notEnoughMoneyText", player.Do(ad));
			// DisableMe follows each failed ad, and the check below expects no disabled ad.
			player.Do("DisableMe");
		}
		Assert.DoesNotContain("disabled", player.Screen());

		player = AtMain(0f);
		player.Do("StudioButton");
		Assert.Contains("shown: notEnoughMoneyText", player.Do("BuildStudioButton"));
		Assert.Equal(0, StudioScene.studioInt);

		player.Do("esc");
		player.Do("HomeButton");
		foreach (string buy in new[] { "BuySwimmingPoolButton", "BuyCarButton", "BuyHelicopterButton", "BuyJetPlaneButton" })
		{
			Assert.Contains("shown: notEnoughMoneyText", player.Do(buy));
			player.Do("DisableMe");
		}
		// celebStatus stays at 1 and no item counts as bought.
		Assert.Equal((1, false, false, false, false), (HomeScene.celebStatus, HomeScene.swimmingPoolBought, HomeScene.carBought, HomeScene.helicopterBought, HomeScene.jetPlaneBought));
	}

	[Fact]
	public void AuditionMenuRefundsTheSalariesPaid()
	{
		var player = AtMain(100000f);
		player.Do("MakeAMovieButton");
		player.Do("RightActorsButton");
		player.Do("NextButton");
		player.Do("GiveRoleButton");
		Assert.StartsWith("[MainScene]", player.Do("MenuButton"));
		// From 100000 the money ends at 99000, so the menu refunds the salaries but the other 1000
		// stays spent.
		Assert.Equal(99000f, MainScene.money);
		Assert.Empty(AuditionScene.actors);
	}

	[Fact]
	public void RetireAsksThenStopsTheEarnings()
	{
		var player = AtMain(0f);
		MarketingScene.movies.Add(Movie(1000f, 10f));
		player.Do("HomeButton");
		Assert.Contains("shown: retirePanel", player.Do("RetireButton"));
		Assert.DoesNotContain("retirePanel", player.Do("RetireNoButton"));
		player.Do("RetireButton");
		string screen = player.Do("RetireYesButton");
		// This is the money right after retiring, and five seconds later it must be unchanged even
		// with a movie on the list.
		float money = MainScene.money;
		Assert.Contains("retireText: You have $" + money.ToString("n2"), screen);
		player.Do("wait 5");
		Assert.Equal(money, MainScene.money);
	}

	[Fact]
	public void OnceTheNamesRunOutMoviesAreUntitledAndNumbered()
	{
		var player = AtMain();
		MakeMovieScene.movieNameList.Clear();
		// The trailing newline shows that the first untitled movie has no number, while the next
		// one gets 2.
		Assert.Contains("movieNameText: Untitled Movie\n", player.Do("MakeAMovieButton"));
		player.Do("NextButton");
		player.Do("MenuButton");
		Assert.Contains("movieNameText: Untitled Movie 2", player.Do("MakeAMovieButton"));
	}
}
