// The game scene's jobs, run from the start: menu, level select, then the flyer.
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Reads the flyer's position from Gener.Instance.TargetPlayer on every use. Vector3 is a
    /// struct, so a value kept in a local before a wait stays fixed and can be compared with a
    /// later read.
    /// </summary>
    static Vector3 Flyer { get { return Gener.Instance.TargetPlayer.transform.position; } }

    [Fact]
    public void AScoreLevelIsWonByTappingAndSteering()
    {
        // Tutorial_3 at 1 skips the default swipe-and-tap tutorial, which writes that key itself
        // once finished. Without it the level would stop on the tutorial with time frozen. The
        // clicks walk menu, character choice and level select as Level(1) does, but wait only 3 s
        // instead of 6, so the countdown is still on screen.
        Play play = new Play("Tutorial_3", 1).Do("wait 0.5", "click PlayBotton", "wait 0.5", "click CharacterPlayBotton", "wait 1.5", "click Level1", "wait 3");
        Assert.Equal("0 / 1000", play.Text("ScoreUiText"));
        Assert.Equal("3", play.Text("BackTim"));
        play.Do("key Space", "wait 1.5");
        Assert.Equal(50f, Flyer.y);
        Assert.Equal(0f, Flyer.z);
        play.Do("wait 1");
        Assert.False(play.Shown("BackTim"));
        // Splitting the log on "sound: timer" gives one more piece than there are matches, so
        // subtracting 1 counts the timer sounds. Four are expected by the time the countdown text
        // is gone.
        Assert.Equal(4, play.Log.ToString().Split("sound: timer").Length - 1);

        play.Do("wait 1", "key Space");
        // The last argument compares to one decimal place. Right after the tap the rope is near
        // empty; 0.5 s later it is full and UpFloat has grown past the saved value.
        Assert.Equal(0f, Gener.Instance.rope.fillAmount, 1);
        float y = Flyer.y, upFloat = Gener.Instance.UpFloat;
        play.Do("wait 0.5");
        Assert.True(Gener.Instance.UpFloat > upFloat);
        Assert.Equal(1f, Gener.Instance.rope.fillAmount);
        play.Do("wait 2.5");
        Assert.True(Flyer.y > y);
        play.Do("key RightArrow", "wait 1");
        // A precision of 0 rounds to whole units, so after a second of RightArrow the x only has
        // to round to 20. LeftArrow then brings the flyer back to exactly 0.
        Assert.Equal(20f, Flyer.x, 0);
        play.Do("key LeftArrow", "wait 1");
        Assert.Equal(0f, Flyer.x);
        Assert.True(play.Score > 0);

        // FlyToEnd taps every 1.5 s while the state stays Playing, for at most 60 taps, then waits
        // 4 s for the end camera. The asserts below therefore see the finished win screen.
        play.FlyToEnd();
        Assert.Equal(NGameMenu.NGameMenuState.Win, NGameMenu.Instance.State);
        Assert.Equal("1000", play.Text("ScoreText"));
        // Stars equal the lives left. They are expected under key "0", which holds the first
        // level's stars, and also in UpgradeCount, which starts at 0 because Play clears the
        // prefs.
        int stars = Gener.Instance.LifeImg.Count;
        Assert.Equal(stars, PlayerPrefs.GetInt("0"));
        Assert.Equal(stars, PlayerPrefs.GetInt("UpgradeCount"));
        // Shown stars are counted as three names minus the hidden ones. For example, with 2 stars
        // one name is hidden, and 3 - 1 = 2.
        Assert.Equal(stars, new[] { "StarWin1", "StarWin2", "StarWin3" }.Length - Array.FindAll(new[] { "StarWin1", "StarWin2", "StarWin3" }, n => !play.Shown(n)).Length);
        Assert.Equal("WinSprite", GameController.Instance.WinAndLoseImg.sprite.name);
        Assert.True(PlayerPrefs.GetInt("MoneyBox") >= 1000);
        Assert.Equal(play.Text("ScoreTimerText"), play.Text("RecordTimerText"));
        // The next level opens only with two or more stars: 3 stars sets OpenLvl to 1, while 1
        // star leaves it at 0.
        Assert.Equal(stars >= 2 ? 1 : 0, PlayerPrefs.GetInt("OpenLvl"));
        Assert.False(play.Shown("SettingPanel"));
    }

    [Fact]
    public void TheNextLevelSpendsEnergyOrGoesOnWhenPaidAndOpensWithItsOwnGoal()
    {
        // The prefs skip the tutorial, give key "1" (the second level's stars) 3, and set
        // iterationCount to 2. Level(1) and FlyToEnd then win level 1.
        Play play = new Play("Tutorial_3", 1, "1", 3, "iterationCount", 2).Level(1).FlyToEnd();
        // With Iteration at 0, the NextLvlBtn click cannot use ordinary energy. The drop of
        // iterationCount from 2 to 1 shows that it is spent instead.
        PlayerPrefs.SetInt("Iteration", 0);
        Assert.Equal(1, PlayerPrefs.GetInt("OpenLvl"));
        Assert.True(play.Shown("NextLvlBtn") && !play.Shown("RestartBtn"));
        play.Do("click NextLvlBtn", "wait 0.5");
        Assert.Equal(1, PlayerPrefs.GetInt("iterationCount"));
        // Level 2 opens with its own goal of 1250 points rather than level 1's 1000.
        Assert.Equal("0 / 1250", play.Text("ScoreUiText"));

        // With both energy stores at 0, Paid 1 lets the next click go ahead. "wait 6" covers the
        // countdown, as in Level. Iteration then goes from 0 to -1, and level 3 opens with its
        // bomb goal.
        PlayerPrefs.SetInt("iterationCount", 0);
        PlayerPrefs.SetInt("Paid", 1);
        play.Do("wait 6").FlyToEnd().Do("click NextLvlBtn", "wait 0.5");
        Assert.Equal(-1, PlayerPrefs.GetInt("Iteration"));
        Assert.Equal("0 / 10", play.Text("OtherUiText"));
    }

    [Fact]
    public void AWinOpensTheNextLevelOnlyWithEnoughStarsInAll()
    {
        // Two Cube hits 0.5 s apart (each Hit also waits 0.1 s) are expected to leave one life.
        // The win therefore stores 1 star and keeps the next level locked.
        Play play = new Play("Tutorial_3", 1).Level(1);
        play.Hit("Cube");
        play.Do("wait 0.5");
        play.Hit("Cube");
        play.FlyToEnd();
        Assert.Equal(1, PlayerPrefs.GetInt("0"));
        Assert.Equal(0, PlayerPrefs.GetInt("OpenLvl"));
        Assert.True(play.Shown("RestartBtn") && !play.Shown("NextLvlBtn"));

        // Entering a level from the cleared prefs leaves Iteration at 9, so a restart that spends
        // one more leaves 8.
        play.Do("click RestartBtn", "wait 6");
        Assert.Equal(8, PlayerPrefs.GetInt("Iteration"));
        play.FlyToEnd();
        // The stored count is expected to be the larger of the earlier 1 and this run's lives.
        // OpenLvl follows it by the two-star rule.
        Assert.Equal(Math.Max(1, Gener.Instance.LifeImg.Count), PlayerPrefs.GetInt("0"));
        Assert.Equal(PlayerPrefs.GetInt("0") >= 2 ? 1 : 0, PlayerPrefs.GetInt("OpenLvl"));
    }

    [Fact]
    public void ABombLevelCountsBombsTakenUnderTheShieldOnly()
    {
        // OpenLvl 2 unlocks the third level. Its OtherUiText counts bombs, and a tap alone adds
        // nothing.
        Play play = new Play("Tutorial_3", 1, "OpenLvl", 2).Level(3);
        Assert.Equal("0 / 10", play.Text("OtherUiText"));
        play.Do("key Space", "wait 0.5");
        Assert.Equal("0 / 10", play.Text("OtherUiText"));
        play.Hit("Shield");
        play.Do("wait 0.5");
        Assert.True(play.Shown("ShieldSprite"));
        // Each Hit waits 0.1 s, so the ten bombs land within about a second. That is inside the
        // shield's time, which runs out within 5 s in the pickup test. None of the bombs costs a
        // life, and the tenth wins the level.
        for (int i = 0; i < 10; i++) play.Hit("Bomb");
        Assert.Equal("10 / 10", play.Text("OtherUiText"));
        Assert.Equal(3, Gener.Instance.LifeImg.Count);
        Assert.Equal(NGameMenu.NGameMenuState.Win, NGameMenu.Instance.State);
    }

    [Fact]
    public void AWebLevelCountsRopeShots()
    {
        Play play = new Play("Tutorial_3", 1, "OpenLvl", 3).Level(4);
        Assert.Equal("0 / 25", play.Text("OtherUiText"));
        // Three taps, the second 0.2 s after the first and the third 0.6 s after the second, count
        // as only 2 shots. A bomb taken under the shield adds nothing here.
        play.Do("key Space", "wait 0.2", "key Space", "wait 0.6", "key Space", "wait 0.6");
        Assert.Equal("2 / 25", play.Text("OtherUiText"));
        play.Hit("Shield");
        play.Do("wait 0.5");
        play.Hit("Bomb");
        Assert.Equal("2 / 25", play.Text("OtherUiText"));
        // Twenty-three more taps 0.6 s apart bring the count to 2 + 23 = 25, which is the goal.
        for (int i = 0; i < 23; i++) play.Do("key Space", "wait 0.6");
        Assert.Equal(NGameMenu.NGameMenuState.Win, NGameMenu.Instance.State);
    }

    [Fact]
    public void ATimedLevelReachedByNextLevelCountsDownAndIsWonAtZeroNotByScore()
    {
        Play play = new Play("Tutorial_3", 1, "OpenLvl", 4).Level(4);
        // Twenty-five spaced taps win level 4. Then 4 s pass for the end camera, and NextLvlBtn
        // opens level 5, whose timer starts at 01:00.
        for (int i = 0; i < 25; i++) play.Do("key Space", "wait 0.6");
        play.Do("wait 4", "click NextLvlBtn", "wait 1");
        Assert.Equal("01:00", play.Text("TimerUiText"));
        play.Do("wait 5");
        Assert.Equal("00:59", play.Text("TimerUiText"));
        // Twenty taps 1.5 s apart take 30 s. The score passes 750, yet the state is still Playing
        // and the timer reads 00:2x. FlyToEnd then keeps going until the level ends in a win.
        for (int i = 0; i < 20; i++) play.Do("key Space", "wait 1.5");
        Assert.Equal(NGameMenu.NGameMenuState.Playing, NGameMenu.Instance.State);
        Assert.True(play.Score > 750);
        Assert.StartsWith("00:2", play.Text("TimerUiText"));
        play.FlyToEnd();
        Assert.Equal(NGameMenu.NGameMenuState.Win, NGameMenu.Instance.State);
    }

    [Fact]
    public void PickupsShieldMagnetDoubleScoreAndHealth()
    {
        Play play = new Play("Tutorial_3", 1).Level(1);
        // A bomb takes one of three lives, hides Life3, and puts the flyer back at x 0 with a
        // height of 48 to 50.
        play.Hit("Bomb");
        Assert.Equal(2, Gener.Instance.LifeImg.Count);
        Assert.False(play.Shown("Life3"));
        Assert.Equal(0f, Flyer.x);
        Assert.InRange(Flyer.y, 48f, 50f);
        play.Do("wait 1.5");
        // A second bomb only 1.5 s later takes no life. The Health hit brings back the third life,
        // and another Health hit at full lives stays at 3.
        play.Hit("Bomb");
        Assert.Equal(2, Gener.Instance.LifeImg.Count);
        play.Do("wait 1.9");
        play.Hit("Health");
        Assert.Equal(3, Gener.Instance.LifeImg.Count);
        Assert.True(play.Shown("Life3"));
        play.Hit("Health");
        Assert.Equal(3, Gener.Instance.LifeImg.Count);

        play.Hit("Shield");
        play.Do("wait 0.5");
        Assert.True(play.Shown("ShieldSprite") && play.Shown("ShieldSphere"));
        play.Hit("Bomb");
        Assert.Equal(3, Gener.Instance.LifeImg.Count);
        // The shield blocks a bomb, and 5 s later both of its objects are gone.
        play.Do("wait 5");
        Assert.False(play.Shown("ShieldSprite") || play.Shown("ShieldSphere"));

        play.Hit("Magnet");
        // The coin is built by hand, 20 to the right of and 40 ahead of the flyer, with a collider
        // and BonusScripts. After 0.1 s under the magnet it is marked magnetized and has moved
        // left of x 20.
        GameObject coin = new GameObject("Coin");
        coin.tag = "Bonus";
        coin.transform.position = Flyer + new Vector3(20, 0, 40);
        coin.AddComponent<BoxCollider>();
        BonusScripts bonus = coin.AddComponent<BonusScripts>();
        play.Do("wait 0.1");
        Assert.True(bonus.isMagnetized);
        Assert.True(coin.transform.position.x < 20);

        play.Hit("DoubleScore");
        // The score is read with the game paused. Taking the bonus under DoubleScore is expected
        // to add exactly 20, and the pause menu stays up.
        play.Do("click pauseButton");
        int score = play.Score;
        play.Hit("Bonus");
        Assert.Equal(score + 20, play.Score);
        Assert.True(play.Shown("BackPausaBtn"));
    }

    [Fact]
    public void TheGroundTakesALifeAndWithNoneLeftTheLevelIsLost()
    {
        Play play = new Play("Tutorial_3", 1).Level(1);
        // Hitting the Road plays the downfall sound, takes a life and resets the height, as a bomb
        // does.
        play.Hit("Road");
        Assert.Contains("sound: downfall", play.Log.ToString());
        Assert.Equal(2, Gener.Instance.LifeImg.Count);
        Assert.InRange(Flyer.y, 48f, 50f);
        // Three more hits empty LifeImg, but the loss screen waits for one more hit. It shows 2.5
        // s after that hit, with no stars, pause button or settings. The loss adds nothing to
        // UpgradeCount.
        for (int i = 0; i < 3; i++) { play.Do("wait 0.3"); play.Hit("Cube"); }
        Assert.Empty(Gener.Instance.LifeImg);
        Assert.False(play.Shown("EndGamePanel"));
        play.Do("wait 0.3");
        play.Hit("Cube");
        play.Do("wait 2.5");
        Assert.Equal(NGameMenu.NGameMenuState.Loss, NGameMenu.Instance.State);
        Assert.True(play.Shown("EndGamePanel"));
        Assert.Equal("LoseSprite", GameController.Instance.WinAndLoseImg.sprite.name);
        Assert.Contains("You lost", play.Log.ToString());
        Assert.Contains("sound: loose", play.Log.ToString());
        Assert.DoesNotContain("sound: win", play.Log.ToString());
        Assert.False(play.Shown("StarWin1") || play.Shown("pauseButton") || play.Shown("SettingPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("UpgradeCount"));
    }

    [Fact]
    public void PauseStopsTheFlyerAndResumeGoesOnEvenAfterAnAd()
    {
        // 0f is a float, so Play stores it with SetFloat. With the volume at 0, the pause settings
        // show the disabled-sound button.
        Play play = new Play("Tutorial_3", 1, "SoundVolume", 0f).Level(1);
        Assert.Equal(NGameMenu.NGameMenuState.Playing, NGameMenu.Instance.State);
        play.Do("click pauseButton", "wait 0.1");
        Assert.Equal(NGameMenu.NGameMenuState.Pause, NGameMenu.Instance.State);
        Assert.True(play.Shown("BackPausaBtn") && play.Shown("RestartPausaBtn") && play.Shown("MenuPausaBtn") && !play.Shown("pauseButton"));
        Assert.True(play.Shown("SettingPanel") && play.Shown("SoundDisabledButton") && !play.Shown("SoundEnabledButton"));
        // The saved z shows that the flyer does not move during a second of pause, and that it
        // moves on once play resumes.
        float z = Flyer.z;
        play.Do("wait 1");
        Assert.Equal(z, Flyer.z);
        play.Do("click BackPausaBtn", "wait 0.5");
        Assert.Equal(NGameMenu.NGameMenuState.Playing, NGameMenu.Instance.State);
        Assert.True(Flyer.z > z && play.Shown("pauseButton"));

        // After an interstitial impression, the state is Pause even after BackPausaBtn is clicked.
        // Only once the ad is closed does the same click resume play.
        AMEvents.Ad.Interstitial.RaiseImpression();
        play.Do("wait 0.1", "click BackPausaBtn", "wait 0.5");
        Assert.Equal(NGameMenu.NGameMenuState.Pause, NGameMenu.Instance.State);
        AMEvents.Ad.Interstitial.RaiseClosed();
        play.Do("click BackPausaBtn", "wait 0.5");
        Assert.Equal(NGameMenu.NGameMenuState.Playing, NGameMenu.Instance.State);
    }

    [Fact]
    public void RestartSpendsEnergyOrOpensTheShopAndMenuReturns()
    {
        Play play = new Play("Tutorial_3", 1).Level(1);
        // A restart reloads the level, so GameController.Instance is a new object. It spends one
        // energy: 9 becomes 8.
        GameController first = GameController.Instance;
        play.Do("click pauseButton", "click RestartPausaBtn", "wait 0.5");
        Assert.NotSame(first, GameController.Instance);
        Assert.Equal(8, PlayerPrefs.GetInt("Iteration"));

        // With no energy left, a restart opens the shop instead and spends nothing.
        PlayerPrefs.SetInt("Iteration", 0);
        play.Do("wait 6", "click pauseButton", "click RestartPausaBtn", "wait 1");
        Assert.True(play.Shown("ShopPanel") && play.Shown("OneLife") && play.Shown("FiveLife"));
        Assert.Equal(0, PlayerPrefs.GetInt("Iteration"));

        // Paid 1 lets the restart through, taking Iteration from 0 to -1. Leaving through the
        // pause menu returns to the menu scene with timeScale at 1.
        PlayerPrefs.SetInt("Paid", 1);
        play.Do("click RestartPausaBtn", "wait 0.5");
        Assert.Equal(-1, PlayerPrefs.GetInt("Iteration"));
        play.Do("wait 6", "click pauseButton", "click MenuPausaBtn", "wait 0.5");
        Assert.Equal("menu", Engine.ActiveScene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheInGameShopPausesShowsItsItemsAndAnswersUnpaid()
    {
        Play play = new Play("Tutorial_3", 1).Level(1);
        Assert.True(play.Shown("ShopBtn_2"));
        play.Do("click ShopBtn_2", "wait 0.1");
        // The in-level shop freezes time. The 1e-6 bound allows for a scale that is near, not
        // exactly, 0.
        Assert.True(Time.timeScale < 1e-6f);
        play.Do("wait 1");
        Assert.True(play.Shown("ShopPanel") && play.Shown("OneLife") && play.Shown("FiveLife"));
        // An unpaid OneLife raises only WarningPanel and grants no energy. RestoreButton logs a
        // failure, and backing out of both panels sets timeScale back to 1.
        play.Do("click OneLife", "wait 0.1");
        Assert.True(play.Shown("WarningPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("iterationCount"));
        Assert.Contains("restoration failed", play.Do("click RestoreButton").Log.ToString());
        play.Do("click WarningBackButton", "wait 0.5", "click ShopBackButton", "wait 1");
        Assert.False(play.Shown("ShopPanel") || play.Shown("WarningPanel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AnApprovedPurchaseGrantsItsItem()
    {
        // ApprovePurchases is static. The finally block turns it off whatever the asserts do, so
        // the later tests, which Play's assembly attribute runs one at a time, see purchases
        // refused again.
        StandInStore.ApprovePurchases = true;
        try
        {
            Play play = new Play().Do("wait 0.5", "click ShopButton", "wait 1", "click TwoLife", "click FourLife");
            // The TwoLife and FourLife purchases together leave iterationCount at 15 and
            // InfinityEnergy on. They do not set Paid, and no warning is shown.
            Assert.Equal(15, PlayerPrefs.GetInt("iterationCount"));
            Assert.True(PlayerPrefsHelper.GetBool("InfinityEnergy"));
            Assert.False(PlayerPrefsHelper.GetBool("Paid"));
            Assert.False(play.Shown("WarningPanel"));
        }
        finally
        {
            StandInStore.ApprovePurchases = false;
        }
    }

    [Fact]
    public void TheDefaultTutorialWaitsForASwipeATapAndASwipe()
    {
        // With no prefs, Tutorial_3 is 0, so level 1 runs the default tutorial. 1.5 s in,
        // LeftSwipe is shown, time is frozen, and the pause and shop buttons are hidden.
        Play play = new Play().Level(1).Do("wait 1.5");
        Assert.True(play.Shown("LeftSwipe") && Time.timeScale < 1e-6f);
        Assert.False(play.Shown("pauseButton") || play.Shown("ShopBtn_2"));
        Vector3 frozen = Flyer;
        // A tap during the swipe step is ignored: time stays frozen and z is unchanged to one
        // decimal. The steps are left, then tap, then right. Finishing them stores Tutorial_3 = 1
        // and brings back both the buttons and time.
        play.Do("key Space", "wait 1");
        Assert.True(play.Shown("LeftSwipe") && Time.timeScale < 1e-6f);
        Assert.Equal(frozen.z, Flyer.z, 1);
        play.Do("key LeftArrow", "wait 2");
        Assert.True(play.Shown("TutorTap") && !play.Shown("LeftSwipe"));
        play.Do("key Space", "wait 2");
        Assert.True(play.Shown("RightSwipe") && !play.Shown("TutorTap"));
        play.Do("key RightArrow", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial_3"));
        Assert.True(play.Shown("pauseButton") && play.Shown("ShopBtn_2"));
        Assert.Equal(1f, Time.timeScale);

        // This second run stops at the tap step. Losing every life from there still ends in Loss.
        play = new Play().Level(1).Do("wait 1.5", "key LeftArrow", "wait 2", "key Space");
        LoseEveryLife(play);
        Assert.Equal(NGameMenu.NGameMenuState.Loss, NGameMenu.Instance.State);
    }

    [Fact]
    public void TheButtonControlsRunTheirOwnTutorials()
    {
        // "Controls" 1 gives the LeftBtn, TapBtn, RightBtn tutorial, which stores Tutorial_1.
        // "Controls" 2 gives the N buttons, which store Tutorial_2.
        Play play = new Play("Controls", 1).Level(1).Do("wait 1.5");
        Assert.True(play.Shown("LeftBtn"));
        play.Do("click LeftBtn", "wait 0.3");
        Assert.True(play.Shown("TapBtn"));
        play.Do("click TapBtn", "wait 2");
        Assert.True(play.Shown("RightBtn"));
        play.Do("click RightBtn", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial_1"));
        Assert.True(play.Shown("pauseButton"));

        play = new Play("Controls", 1).Level(1).Do("wait 1.5", "click LeftBtn", "wait 0.3", "click TapBtn");
        LoseEveryLife(play);
        Assert.Equal(NGameMenu.NGameMenuState.Loss, NGameMenu.Instance.State);

        play = new Play("Controls", 2).Level(1);
        Assert.True(play.Shown("NLeftBtn") && !play.Shown("pauseButton"));
        play.Do("click NLeftBtn", "click NRightBtn", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial_2"));
        Assert.True(play.Shown("pauseButton"));
        // Eight NUpBtn clicks 1.5 s apart are expected never to hit the ground.
        for (int i = 0; i < 8; i++) play.Do("click NUpBtn", "wait 1.5");
        Assert.DoesNotContain("sound: downfall", play.Log.ToString());
    }

    /// <summary>Four crashes within a second, then the two seconds before the lost screen.</summary>
    static void LoseEveryLife(Play play)
    {
        // Each pass takes 0.25 s, the 0.1 s inside Hit plus 0.15 s.
        for (int i = 0; i < 4; i++) { play.Hit("Cube"); play.Do("wait 0.15"); }
        play.Do("wait 2.5");
    }

    [Fact]
    public void TheRaceAgainstTheBotEndsWithTheWinnerAndBothScores()
    {
        // MultiButton loads gameMulti, where the player and the bot both aim for 3000 points.
        Play play = new Play("Tutorial_3", 1).Do("wait 0.5", "click MultiButton", "wait 4");
        Assert.Equal("gameMulti", Engine.ActiveScene);
        Assert.Equal("0 / 3000", play.Text("ScoreUiText"));
        Assert.Equal("0 / 3000", play.Text("BotScore"));
        Assert.False(play.Shown("BotMan"));
        FakePlayerController bot = play.Find("Bot").GetComponent<FakePlayerController>();
        Transform model = bot.links.PlayerTransform;
        bool steered = false;
        // The loop uses the same stop rules as FlyToEnd. steered records whether the bot ever left
        // road 0.
        for (int i = 0; i < 60 && !Glob.instanse.OppGotBonuses && NGameMenu.Instance.State == NGameMenu.NGameMenuState.Playing; i++)
        {
            play.Do("key Space", "wait 1.5");
            steered |= bot.currentRoad != 0;
        }
        play.Do("wait 4");
        Assert.True(steered && model.position.z > 1000);
        // The XOR passes only when exactly one of WinText and LostText is shown.
        Assert.True(play.Shown("WinText") ^ play.Shown("LostText"));
        string botScore = play.Text("BotScore");
        // isWinner is expected to be true exactly when the player reached 3000 and the bot did
        // not. If both are at 3000, the player is not the winner.
        Assert.Equal(Glob.instanse.isWinner, play.Text("ScoreUiText") == "3000 / 3000" && botScore != "3000 / 3000");
        // The end texts put a name, a colon and two spaces before each score line.
        Assert.Equal("Player:  " + play.Text("ScoreUiText"), play.Text("YourScoreText"));
        Assert.Equal(play.Text("EnemyNameText") + ":  " + botScore, play.Text("EnemyScoreText"));
    }
}
