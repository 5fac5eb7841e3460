// The level jobs, driven through the example's commands.
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Looked up again on each access, so it finds the car spawned by the latest Game.Level. The
    /// spawned object is named like Car3(Clone), so Game.Get reaches it through its fallback to the
    /// tag, not the name.
    /// </summary>
    static Drive Car { get { return Game.Get<Drive>("Car"); } }

    [Fact]
    public void SpawnsTheSelectedCar()
    {
        // Car 3 is selected and level 1 is unlocked for it under the key 3Level1 before Play and
        // Level1 are pressed.
        Game.Level(1, 3);
        Assert.Equal("Car3(Clone)", Car.gameObject.name);
    }

    [Fact]
    public void GearShiftsDriveReverseAndNeutral()
    {
        Game.Level(1);
        // The AI car is fetched before the gear change so the test can check that engaging drive
        // does not make it brake.
        var ai = Game.Get<AIDrive>("AiCar");
        Game.Run("gear 0");
        Assert.Equal(2, Car.GearState);
        Assert.False(ai.Brake);
        Assert.Contains("+RückwertsLights", Game.Run("gear 1"));
        Assert.Same(Car.RückwertsLook, Game.Get<SmoothFollow>("Camera").target);
        // Leaving reverse takes two steps here: 0.3 already gives state 0, but the reverse lights
        // go off and the 1000 brake torque applies only at 0.5.
        Game.Run("gear 0.3");
        Assert.Equal(0, Car.GearState);
        Assert.Contains("-RückwertsLights", Game.Run("gear 0.5"));
        Assert.Equal(1000, Car.R.brakeTorque);
        // After a failure, gear 0 gives state 1 instead of the state 2 it gave before.
        Game.Run("hit Wall", "gear 0");
        Assert.Equal(1, Car.GearState);
    }

    [Fact]
    public void GasDrivesUpToMaxSpeed()
    {
        Game.Level(1);
        Game.Run("gear 0", "hold Gas");
        Assert.Equal(500, Car.R.motorTorque);
        // Velocity is set directly on the rigidbody, and the empty commands let the car react to
        // the new speed.
        Car.rigidbody.velocity = new Vector3(0, 0, 10);
        Game.Run("", "");
        // At a speed of 10 the torque turns negative (-300), and the engine pitch reaches 1.5.
        Assert.Equal(-300, Car.L.motorTorque);
        Assert.Equal(1.5f, Car.MyAudioSource.pitch);
        Car.rigidbody.velocity = new Vector3(0, 0, 5);
        // In reverse at speed 5 the gas gives 300, not the 500 of drive. At speed 4 it flips to
        // -500.
        Game.Run("gear 1", "hold Gas");
        Assert.Equal(300, Car.R.motorTorque);
        Car.rigidbody.velocity = new Vector3(0, 0, 4);
        Game.Run("");
        Assert.Equal(-500, Car.R.motorTorque);
        Game.Run("release Gas");
        Assert.Equal(0, Car.R.motorTorque);
    }

    [Fact]
    public void BrakeAndSteer()
    {
        Game.Level(1);
        Game.Run("gear 0");
        // The brake sound is printed before the brake lights come on.
        Assert.Contains("sound: Brake\n+BrakeLights", Game.Run("hold Brake"));
        Assert.Equal(1000, Car.L.brakeTorque);
        Game.Run("release Brake", "steer 1.5");
        Assert.Equal(0, Car.L.brakeTorque);
        // A steer input of 1.5 is expected to give a wheel angle of 15.
        Assert.Equal(15, Car.R.steerAngle);
    }

    [Fact]
    public void CoinsCountDownToFailure()
    {
        // With car 4 on level 1 the budget starts at 24 coins.
        Game.Level(1, 4);
        Assert.Equal("$ 24", Game.Get<UILabel>("Coins").text);
        Game.Run("gear 0");
        // Engaging the gear starts the countdown: one second costs one coin, 24 to 23.
        Assert.Contains("Coins: $ 23", Game.Run("wait 1"));
        // The remaining 23 seconds bring the budget to 0, which fails the level with a crash sound
        // and the end panel.
        string o = Game.Run("wait 23");
        Assert.Contains("sound: Crash", o);
        Assert.Contains("Coins: $ 0", o);
        Assert.Contains("+EndPanel", o);
    }

    [Fact]
    public void ParkingNeedsTheRightEnd()
    {
        Game.Level(2);
        // Reaching the bar with the car's back does not count as parked; only the front does.
        Assert.DoesNotContain("+ParkSign", Game.Run("enter Bar Back"));
        Assert.Contains("+ParkSign", Game.Run("enter Bar Front"));
        Assert.Equal(1, Game.Get<UIPanel>("Pedals").alpha);
        Assert.Contains("-ParkSign", Game.Run("exit Spot Car"));
        Assert.Equal(0.5f, Game.Get<UIPanel>("Pedals").alpha);
    }

    [Fact]
    public void WinUnlocksAndPays()
    {
        Game.Level(1);
        // Set after Game.Level, because Level clears all prefs.
        CryptoPlayerPrefs.SetInt("TotalCoins", 3000);
        string o = Game.Run("gear 0", "enter Spot Car", "gear 0.5");
        Assert.True(PlayerPrefsX.GetBool("0Level2"));
        // The win pays 12 coins, added both to the 3000 total and to the usable coins, which start
        // from 0.
        Assert.Equal(3012, CryptoPlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(12, CryptoPlayerPrefs.GetInt("UsableCoins"));
        Assert.Equal(1, CryptoPlayerPrefs.GetInt("Percent0"));
        // The submitted score is the new total times one million: 3012 gives 3012000000, which is
        // larger than int.MaxValue.
        Assert.Contains("score: 3012000000 on YOUR_LEADERBOARD_ID", o);
        Assert.Contains("~PedalAll\n~Background1\n~Wheel1", o);
        // After a win the coin countdown no longer prints.
        Assert.DoesNotContain("Coins: $", Game.Run("wait 2"));
    }

    [Fact]
    public void WinKeepsAHigherPercent()
    {
        Game.Level(1);
        CryptoPlayerPrefs.SetInt("Percent0", 5);
        // When the stored percent (5) is higher than the win's percent (1), no score is submitted
        // and the stored value is kept.
        Assert.DoesNotContain("score:", Game.Run("gear 0", "enter Spot Car", "gear 0.5"));
        Assert.Equal(5, CryptoPlayerPrefs.GetInt("Percent0"));
    }

    [Fact]
    public void FailsOnceOnCrash()
    {
        Game.Level(1);
        // Hitting the AI car prints Failing and then the crash sound.
        Assert.Contains("Failing\nsound: Crash", Game.Run("hit AiCar"));
        // A second crash or fail zone in the same run does not sound again.
        Assert.DoesNotContain("sound: Crash", Game.Run("hit Wall", "enter FailZone Car"));
        Game.Level(1);
        Assert.Contains("sound: Crash", Game.Run("enter FailZone Car"));
        Game.Level(1);
        // The AI car reaching the spot ends the level without a crash sound.
        string o = Game.Run("enter Spot AiCar");
        Assert.DoesNotContain("sound: Crash", o);
        Assert.Contains("+EndPanel", o);
        Game.Level(1);
        Game.Run("gear 0", "enter Spot Car", "gear 0.5");
        // Once the level is won, a crash no longer fails it.
        Assert.DoesNotContain("sound: Crash", Game.Run("hit Wall"));
    }

    [Fact]
    public void EndScreenShowsLabelAndButtons()
    {
        Game.Level(1);
        // The trailing empty command lets the end screen build its labels and buttons.
        string won = Game.Run("gear 0", "enter Spot Car", "gear 0.5", "");
        Assert.Contains("SuccessLabel: Success!", won);
        Assert.Contains("~SuccessLabel\n+Next\n+TryAgain\n+Home\nCoinsWon: 12 $", won);
        Game.Level(1);
        string failed = Game.Run("hit Wall", "");
        Assert.Contains("FailLabel: FAILED!\n~FailLabel\n+TryAgain\n+Home", failed);
        // A failed level offers TryAgain and Home but no Next.
        Assert.DoesNotContain("+Next", failed);
    }

    [Fact]
    public void EndButtonsLoadTheNextLevelOrHome()
    {
        Game.Level(1);
        Game.Run("gear 0", "enter Spot Car", "gear 0.5", "");
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID", Game.Run("press Ranking"));
        // Next shows an interstitial ad before loading level 2. TryAgain does the same for the
        // current level.
        Assert.Contains("ad: interstitial shown\nscene: 2Level", Game.Run("press Next"));
        Game.Run("hit Wall", "");
        Assert.Contains("ad: interstitial shown\nscene: 2Level", Game.Run("press TryAgain"));
        Game.Run("hit Wall", "");
        // Back at the menu, the 12 coins from the level 1 win remain. The two failures in level 2
        // added nothing.
        Assert.Contains("scene: Menu\nGesamtCoins: 12", Game.Run("press Home"));
    }

    [Fact]
    public void SeveralSpotsCountUp()
    {
        Game.Level(5);
        string first = Game.Run("enter Bar1 Front");
        // Each counted spot shows the next spot before hiding the current one.
        Assert.Contains("+Spot2\n-Spot1", first);
        Assert.Contains("CountUp: 1/3", first);
        // Entering a bar back first neither counts nor advances.
        Assert.DoesNotContain("CountUp", Game.Run("enter Bar2 Back"));
        Game.Run("enter Bar2 Front");
        string last = Game.Run("enter Bar3 Front");
        // Only the third spot, the last of three, shows the park sign.
        Assert.Contains("+ParkSign\nCountUp: 3/3", last);
        Assert.Contains("~CountUp", last);
        Assert.True(Car.isRichtig);
    }

    [Fact]
    public void AiCarFollowsItsRoute()
    {
        Game.Level(1);
        var ai = Game.Get<AIDrive>("AiCar");
        // Moving the AI car to (-40, 20) makes it steer by 3 degrees and drive with torque 40.
        Game.Run("gear 0", "move AiCar -40 20");
        Assert.Equal(3, ai.L.steerAngle, 3);
        Assert.Equal(40, ai.R.motorTorque);
        Game.Run("move AiCar -20 19", "move AiCar 0 39", "move AiCar -20 59");
        // After the three moves the AI car is on waypoint 2 and brakes with 150.
        Assert.Equal(2, ai.CurrentWP);
        Assert.True(ai.Brake);
        Assert.Equal(150, ai.L.brakeTorque);
        // The horn sounds only when the player's car enters the stop zone again.
        Assert.Contains("sound: Horn", Game.Run("exit AiStop Car", "enter AiStop Car"));
        Game.Level(2);
        ai = Game.Get<AIDrive>("AiCar");
        Game.Run("move AiCar -20 19", "move AiCar 0 39", "move AiCar -20 59");
        // In level 2, with no gear command, the same three moves leave the waypoint at 0.
        Assert.Equal(0, ai.CurrentWP);
        Game.Run("enter AiStop Car");
        Assert.Equal(150, ai.R.brakeTorque);
        // Leaving the stop zone releases the AI brake fully.
        Game.Run("exit AiStop Car");
        Assert.False(ai.Brake);
        Assert.Equal(0, ai.R.brakeTorque);
    }
}
