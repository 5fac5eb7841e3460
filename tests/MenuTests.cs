// The Menu's jobs, driven through the example's commands.
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstStartResetsProgressOnce()
    {
        // Game.Start clears all prefs, so the first launch prints Reseted, and Cheat then adds
        // coins.
        Assert.Contains("Reseted", Game.Start("press GarageButton", "press Cheat"));
        string again = Game.Restart();
        Assert.DoesNotContain("Reseted", again);
        // Restart keeps the prefs: there is no second reset, and the 2000 coins from Cheat remain.
        Assert.Contains("GesamtCoins: 2000", again);
    }

    [Fact]
    public void CoinLabelShowsUsableCoins()
    {
        PlayerPrefs.DeleteAll();
        // FirstStart is set to 1 so the first-start reset does not wipe the 750 usable coins.
        PlayerPrefs.SetInt("FirstStart", 1);
        PlayerPrefs.SetInt("UsableCoins", 750);
        Assert.Contains("GesamtCoins: 750", Game.Restart());
    }

    [Fact]
    public void BackButtonSwitchesPanels()
    {
        string o = Game.Start("press GarageButton");
        // Each switch prints the panel it hides and the one it shows, in that order.
        Assert.Contains("-Main\n+Garage", o);
        Assert.Contains("+Main\n-Garage", Game.Run("press GarageBack"));
    }

    [Fact]
    public void GarageShowsProgressAndPrices()
    {
        Game.Start();
        CryptoPlayerPrefs.SetInt("Percent1", 1);
        PlayerPrefsX.SetBool("2", true);
        string o = Game.Run("press GarageButton");
        // A stored percent of 1 for car 1 is shown as 7%. An unowned car shows its price, here
        // 1000.
        Assert.Contains("Car1Percent: 7%\nCar1Price: 1000 $", o);
        // Owning a car is stored as a bool under its number alone, and an owned car's button reads
        // Select. Car 0 counts as bought on a fresh start.
        Assert.Contains("Car2Price: Bought\nCar2Buy: Select", o);
        Assert.Contains("Car0Price: Bought", o);
    }

    [Fact]
    public void BuyingTakesThePriceOrOpensFreeCoins()
    {
        string poor = Game.Start("press GarageButton", "press Car1");
        // With no coins, pressing an unowned car opens the free-coins panel and leaves the car
        // unbought.
        Assert.Contains("~FreeCoins", poor);
        Assert.False(PlayerPrefsX.GetBool("1"));
        string o = Game.Run("press Cheat", "press Car1");
        // With the 2000 from Cheat, car 1 costs 1000, is selected and becomes Bought.
        Assert.Contains("Selceted Car: 1\nGesamtCoins: 1000\nCar1Price: Bought\nCar1Buy: Select", o);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
    }

    [Fact]
    public void SelectingAnOwnedCarPicksItsLevels()
    {
        Game.Start();
        PlayerPrefsX.SetBool("2", true);
        PlayerPrefsX.SetBool("2Level2", true);
        Game.Run("press GarageButton", "press Car2", "press GarageBack", "press PlayButton");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
        // Level buttons follow the selected car's unlock keys, here 2Level2 but not 2Level3.
        Assert.True(Game.Get<UIButton>("Level2").enabled);
        Assert.False(Game.Get<UIButton>("Level3").enabled);
    }

    [Fact]
    public void CheatAddsCoinsAndResetClearsAll()
    {
        Assert.Contains("GesamtCoins: 2000", Game.Start("press GarageButton", "press Cheat"));
        CryptoPlayerPrefs.SetInt("Percent0", 4);
        string o = Game.Run("press Reset");
        Assert.Contains("Reseted\nGesamtCoins: 0", o);
        Assert.Equal(0, CryptoPlayerPrefs.GetInt("Percent0"));
        // Reset clears coins and percents but keeps FirstStart at 1, so the next launch does not
        // reset again.
        Assert.Equal(1, PlayerPrefs.GetInt("FirstStart"));
    }

    [Fact]
    public void LockedLevelsFadeAndDoNothing()
    {
        Game.Start("press PlayButton");
        var locked = Game.Get<NGUILevel>("Level2");
        Assert.False(locked.CanDo);
        // A locked level fades to 0.2 and an unlocked one to 1.
        Assert.Equal(0.2f, locked.Tween.to);
        Assert.Equal(1f, Game.Get<NGUILevel>("Level1").Tween.to);
        Assert.DoesNotContain("scene:", Game.Run("press Level2"));
        Assert.Contains("scene: 1Level", Game.Run("press Level1"));
    }

    [Fact]
    public void GameProgressSumsThePercents()
    {
        Game.Start();
        CryptoPlayerPrefs.SetInt("Percent0", 15);
        CryptoPlayerPrefs.SetInt("Percent5", 15);
        // Percents of 15 for car 0 and 15 for car 5 show as 33% game progress, printed when
        // returning from the garage.
        Assert.Contains("Progress: Gameprogress  33%", Game.Run("press GarageButton", "press GarageBack"));
    }

    [Fact]
    public void VideoPaysOnlyWhenShown()
    {
        string o = Game.Start("press Video");
        Assert.Contains("video: played", o);
        // A shown video pays 300 coins: 300000000 is submitted as the score, and the label shows
        // 300.
        Assert.Contains("score: 300000000 on YOUR_LEADERBOARD_ID\nGesamtCoins: 300", o);
        Assert.Equal(300, CryptoPlayerPrefs.GetInt("TotalCoins"));
        AdColony.Configure("version:1.0", "app");
        // After AdColony.Configure the test expects a second press to pay nothing, so the usable
        // coins stay at 300.
        Assert.DoesNotContain("GesamtCoins", Game.Run("press Video"));
        Assert.Equal(300, CryptoPlayerPrefs.GetInt("UsableCoins"));
    }

    [Fact]
    public void RankingShowsTheLeaderboard()
    {
        Game.Start();
        Assert.IsType<PlayGamesPlatform>(Social.Active);
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID", Game.Run("press Ranking"));
    }

    [Fact]
    public void ScreenFadesInAndOut()
    {
        Game.Start("wait 1");
        var fade = Game.Get<FadeInC>("Camera");
        // Alphas are compared to three decimals: 0.7 after one second of fading in, then 0.85
        // after half a second of fading out.
        Assert.Equal(0.7f, fade.alpha, 3);
        fade.fadeOut();
        Game.Run("wait 0.5");
        Assert.Equal(0.85f, fade.alpha, 3);
    }

    [Fact]
    public void ViewportCropsToItsCorners()
    {
        Game.Start("");
        var camera = Game.Get<Camera>("ViewportCamera");
        // The stub's Rect == compares all four floats exactly.
        Assert.True(camera.rect == new Rect(0.1f, 0.25f, 0.4f, 0.5f));
        Assert.Equal(0.5f, camera.orthographicSize);
    }

    [Fact]
    public void UnknownNamesAndCommandsPrintOneError()
    {
        Game.Start();
        // The whole output is exactly one error line per bad input.
        Assert.Equal("error: no object Nothing\nerror: unknown command fly\n", Game.Run("press Nothing", "fly"));
    }
}
