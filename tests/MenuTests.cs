// The menu's jobs, run from the start through the scene as example/ builds it.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LoadingScreenShowsEachStatusAndTurnsTheSpinner()
    {
        // A fresh Play loads the menu, and 0.1 s in, the loading label shows the first status.
        Play play = new Play().Do("wait 0.1");
        Assert.Equal("Checking for updates...", play.Find("LoadingLabel").GetComponent<UILabel>().text);
        play.Do("wait 3.5");
        string log = play.Log.ToString();
        // The log indexes check that the first status was logged and that Ready! comes after
        // Unpacking levels....
        int first = log.IndexOf("Change status to Checking for updates...");
        int last = log.IndexOf("Change status to Ready!");
        Assert.True(first >= 0 && last > log.IndexOf("Change status to Unpacking levels...") && log.Contains("End Fake Update."));
        Assert.Equal("Ready!", play.Find("LoadingLabel").GetComponent<UILabel>().text);
        // A z rotation away from 0 shows that the spinner turned.
        Assert.NotEqual(0f, play.Find("Spinner").transform.eulerAngles.z);
    }

    [Fact]
    public void MenuButtonsOpenAndCloseTheirPanels()
    {
        // The settings panel closes through either SettingsExit or BackSetting.
        Play play = new Play().Do("wait 0.5", "click SettingsBotton", "wait 0.5");
        Assert.True(play.Shown("SettingsPanel"));
        play.Do("click SettingsExit", "wait 0.5");
        Assert.False(play.Shown("SettingsPanel"));
        play.Do("click SettingsBotton", "wait 0.5", "click BackSetting", "wait 0.5");
        Assert.False(play.Shown("SettingsPanel"));

        // From cleared prefs, Play shows MenuSpider on the character panel. CharacterPlayBotton
        // moves on to level select and hides the character panel. Both back buttons close level
        // select, and the clicks play the click sound.
        play.Do("click PlayBotton", "wait 0.5");
        Assert.True(play.Shown("ChosePanel") && play.Shown("MenuSpider"));
        play.Do("click CharacterPlayBotton", "wait 0.5");
        Assert.True(play.Shown("LevelPanel") && !play.Shown("ChosePanel"));
        play.Do("click LevelsBackButton", "wait 1.5");
        Assert.False(play.Shown("LevelPanel"));
        play.Do("click PlayBotton", "wait 0.5", "click CharacterPlayBotton", "wait 0.5", "click BackLvlSelection", "wait 1");
        Assert.False(play.Shown("LevelPanel"));
        Assert.Contains("sound: click", play.Log.ToString());

        // The shop hides the main menu within 0.2 s and shows its items by 0.7 s. An unpaid
        // ThreeLife only raises WarningPanel and grants nothing. ShopBackButton brings the main
        // buttons back.
        play.Do("click ShopButton", "wait 0.2");
        Assert.False(play.Shown("PlayBotton"));
        play.Do("wait 0.5");
        Assert.True(play.Shown("ShopPanel") && play.Shown("OneLife") && play.Shown("FiveLife"));
        play.Do("click ThreeLife", "wait 0.1");
        Assert.True(play.Shown("WarningPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("iterationCount"));
        play.Do("click WarningBackButton", "wait 0.5");
        Assert.False(play.Shown("WarningPanel"));
        play.Do("click ShopBackButton", "wait 1");
        Assert.False(play.Shown("ShopPanel") || play.Shown("OneLife"));
        Assert.True(play.Shown("PlayBotton") && play.Shown("SettingsBotton"));
    }

    [Fact]
    public void ASkinIsBoughtOnlyWithEnoughCoins()
    {
        // With 1500 coins, the next skin costs 1000 and cannot be played until it is bought.
        // Buying leaves 1500 - 1000 = 500, saves Skin01 and hides the price.
        Play play = new Play("MoneyBox", 1500).Do("wait 0.5", "click PlayBotton", "wait 0.5", "click NextSkin");
        Assert.Equal("1000", play.Text("SkinPrice"));
        Assert.True(play.Shown("BuyButton") && !play.Shown("CharacterPlayBotton"));
        play.Do("click BuyButton", "wait 0.5");
        Assert.Equal("500", play.Text("StarCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("Skin01"));
        Assert.True(play.Shown("CharacterPlayBotton") && !play.Shown("SkinPriceImage"));

        // The following skin costs 2000, which is more than 500. The purchase fails, the coins
        // stay at 500, Skin02 is never written, and the buy button remains.
        play.Do("click NextSkin");
        Assert.Equal("2000", play.Text("SkinPrice"));
        play.Do("click BuyButton", "wait 0.5");
        Assert.Equal(500, PlayerPrefs.GetInt("MoneyBox"));
        Assert.False(PlayerPrefs.HasKey("Skin02"));
        Assert.True(play.Shown("BuyButton"));
    }

    [Fact]
    public void CharacterAndSkinChoicesAreSavedAndKept()
    {
        // NextCharacter moves Character from 0 to 1 and shows MenuGirl. Two PrevCharacter clicks
        // go back to 0 and then to 2, so stepping back from the first character wraps to index 2.
        // PrevSkin on that character stores AfroSkin 3, priced 12000.
        Play play = new Play().Do("wait 0.5", "click PlayBotton", "wait 0.5", "click NextCharacter");
        Assert.True(play.Shown("MenuGirl") && !play.Shown("MenuSpider"));
        Assert.Equal("2000", play.Text("SkinPrice"));
        play.Do("click PrevCharacter", "click PrevCharacter");
        Assert.Equal(2, PlayerPrefs.GetInt("Character"));
        play.Do("click PrevSkin");
        Assert.Equal(3, PlayerPrefs.GetInt("AfroSkin"));
        Assert.Equal("12000", play.Text("SkinPrice"));

        // Reopening with Character 1 shows that character at once, with its unbought skin's price
        // and buy button, and logs no missing skin.
        play = new Play("Character", 1).Do("wait 0.5", "click PlayBotton", "wait 0.5");
        Assert.True(play.Shown("MenuGirl") && !play.Shown("MenuSpider"));
        Assert.Equal(1, PlayerPrefs.GetInt("Character"));
        Assert.Equal("2000", play.Text("SkinPrice"));
        Assert.True(play.Shown("BuyButton") && !play.Shown("CharacterPlayBotton"));
        Assert.DoesNotContain("skin not found", play.Log.ToString());
    }

    [Fact]
    public void AnUpgradeSpendsAPointAndAddsFiveSeconds()
    {
        // One point moves the magnet slider from 0 to 0.2, saves MagnetTimer as 10 and spends the
        // point. With no points left, the shield click changes nothing and writes no ShieldTimer
        // key.
        Play play = new Play("UpgradeCount", 1).Do("wait 0.5", "click PlayBotton", "wait 0.5", "click MagnetUpgrade");
        Assert.Equal(0.2f, play.Find("MagnetSlider").GetComponent<Slider>().value, 3);
        Assert.Equal(10, PlayerPrefs.GetInt("MagnetTimer"));
        Assert.Equal(0, PlayerPrefs.GetInt("UpgradeCount"));
        play.Do("click ShieldUpgrade");
        Assert.Equal(0f, play.Find("ShieldSlider").GetComponent<Slider>().value);
        Assert.False(PlayerPrefs.HasKey("ShieldTimer"));
    }

    [Fact]
    public void AFullUpgradeSliderTakesNoMorePoints()
    {
        // SheidValue 0.8 is one 0.2 step from full. The first click takes ShieldTimer from 25 to
        // 30 and the points from 7 to 6. The second click finds the slider full and takes nothing.
        Play play = new Play("UpgradeCount", 7, "SheidValue", 0.8f, "ShieldTimer", 25).Do("wait 0.5", "click PlayBotton", "wait 0.5");
        Assert.Equal("GreenPlus", play.Find("ShieldUpgrade").GetComponent<Image>().sprite.name);
        play.Do("click ShieldUpgrade", "click ShieldUpgrade");
        Assert.Equal(30, PlayerPrefs.GetInt("ShieldTimer"));
        Assert.Equal(6, PlayerPrefs.GetInt("UpgradeCount"));
    }

    [Fact]
    public void LevelSelectShowsLocksAndStarsAndSpendsEnergyOnAnOpenLevel()
    {
        // OpenLvl 1 opens levels 1 and 2. Keys "0" and "1" hold their stars, 3 and 2, which add up
        // to StarText 5. The locked Level3 shows StarBlock in its middle slot with the first star
        // image turned off.
        Play play = new Play("OpenLvl", 1, "0", 3, "1", 2).Do("wait 0.5", "click PlayBotton", "wait 0.5", "click CharacterPlayBotton", "wait 1");
        Assert.Equal("5", play.Text("StarText"));
        ButtonInfo second = play.Find("Level2").GetComponent<ButtonInfo>();
        Assert.Equal(new[] { "Star", "Star", "StarNone" }, Array.ConvertAll(second.StarCount, s => s.sprite.name));
        ButtonInfo third = play.Find("Level3").GetComponent<ButtonInfo>();
        Assert.Equal("StarBlock", third.StarCount[1].sprite.name);
        Assert.False(third.StarCount[0].enabled);

        // Clicking a locked level plays the wrong sound and stays in the menu.
        play.Do("click Level3", "wait 0.1");
        Assert.Contains("sound: wrong", play.Log.ToString());
        Assert.Equal("menu", Engine.ActiveScene);

        // Level2 loads the game scene and stores the zero-based Lvl 1. It spends one energy,
        // leaving 9.
        play.Do("click Level2", "wait 0.1");
        Assert.Equal("game", Engine.ActiveScene);
        Assert.Equal(1, PlayerPrefs.GetInt("Lvl"));
        Assert.Equal(9, PlayerPrefs.GetInt("Iteration"));
    }

    [Fact]
    public void WithoutEnergyTheLevelShowsThePopup()
    {
        // With no energy, the popup opens instead of the level and closes with its own button.
        Play play = new Play("Iteration", 0).Do("wait 0.5", "click PlayBotton", "wait 0.5", "click CharacterPlayBotton", "wait 1", "click Level1", "wait 0.1");
        Assert.True(play.Shown("EnergyPopup"));
        Assert.Equal("menu", Engine.ActiveScene);
        play.Do("click EnergyPopupClose");
        Assert.False(play.Shown("EnergyPopup"));
    }

    [Fact]
    public void InfinityEnergyStartsALevelWithoutEnergyAndHidesTheTimer()
    {
        // InfinityEnergy starts the level without energy and hides the refill timer.
        Play play = new Play("Iteration", 0, "InfinityEnergy", 1).Do("wait 0.5", "click PlayBotton", "wait 0.5", "click CharacterPlayBotton", "wait 1");
        Assert.False(play.Shown("EnergyTimer"));
        play.Do("click Level1", "wait 0.1");
        Assert.Equal("game", Engine.ActiveScene);
    }

    [Fact]
    public void EnergyComesBackOverTimeUpToTen()
    {
        // AllOst counts the seconds to the next energy point. Starting at 2, the point arrives
        // within 2.5 s and the countdown restarts near 300.
        Play play = new Play("Iteration", 8, "AllOst", 2f).Do("wait 1");
        Assert.Equal("8", play.Text("EnergyCount"));
        play.Do("wait 1.5");
        Assert.Equal("9", play.Text("EnergyCount"));
        Assert.InRange(PlayerPrefs.GetFloat("AllOst"), 298f, 300f);
        // Another 300 s reach 10. A further 300 s leave it at 10, the cap.
        play.Do("wait 300");
        Assert.Equal("10", play.Text("EnergyCount"));
        play.Do("wait 300");
        Assert.Equal(10, PlayerPrefs.GetInt("Iteration"));
    }

    [Fact]
    public void EnergyDueWhileAwayIsGivenBackWhenTheMenuOpens()
    {
        // The saved clock is 700 s ago. The 100 s left in AllOst pay the first point, and the
        // remaining 600 s pay two more at 300 s each, so 5 + 1 + 2 = 8, with a fresh countdown
        // near 300.
        DateTime then = DateTime.Now.AddSeconds(-700);
        Play play = new Play("Iteration", 5, "AllOst", 100f, "RealDay", then.Day, "RealHour", then.Hour, "RealMin", then.Minute, "RealSec", then.Second).Do("wait 0.1");
        Assert.Equal("8", play.Text("EnergyCount"));
        Assert.InRange(PlayerPrefs.GetFloat("AllOst"), 295f, 300f);
    }

    [Fact]
    public void TheLeaderBoardRanksThePlayerAndRenames()
    {
        // The board holds 51 entries, the player's own among them, sorted from high to low. Every
        // other score lies from 100 up to 300.
        Play play = new Play("TotalScore", 250).Do("wait 0.5", "click LeaderBoardButton", "wait 0.5");
        LeaderBoardController board = play.Find("LeaderBoard").GetComponent<LeaderBoardController>();
        Assert.Equal(51, board.PlayersWithScore.Count);
        for (int i = 1; i < 51; i++) Assert.True(board.PlayersWithScore[i - 1].score >= board.PlayersWithScore[i].score);
        Assert.All(board.PlayersWithScore, p => Assert.True(p == board.MyNameScore || (p.score >= 100 && p.score < 300)));
        // The name and score labels are numbered from 1, hence me + 1. The player's row is green
        // and reads "N.   Player".
        int me = board.myIndex;
        Assert.Equal(board.green_col, board.LabelsOfMen[me].NameLabel.color);
        Assert.EndsWith(".   Player", play.Text("Name" + (me + 1)));
        Assert.Equal("250", play.Text("Score" + (me + 1)));
        Assert.True(me > 5);
        // The scrollbar value comes from the rank. For example, me = 10 gives 1 - 5/43 ≈ 0.884.
        Assert.Equal(1 - (me - 5) / 43f, play.Find("Scrollbar").GetComponent<Scrollbar>().value, 3);
        // A new name typed into NameInput replaces the row's name and is saved as PlayerName.
        play.Do("click ChangeNameButton", "set NameInput Bob");
        Assert.EndsWith(".   Bob", play.Text("Name" + (me + 1)));
        Assert.Equal("Bob", PlayerPrefs.GetString("PlayerName", ""));
        play.Do("click CloseLeaderBoard");
        Assert.False(play.Shown("LeaderBoardPanel"));
    }

    [Fact]
    public void OpponentsGainByTheTimeAwayOnceTheBoardHasOpened()
    {
        DateTime then = DateTime.Now.AddMinutes(-30);
        // The prefs mark the board as opened before, with Player0 at 1000. SavedTimeL is a string,
        // which Play's pairs cannot take, so it is written after construction: 30 minutes back, in
        // DateTime's default text form.
        Play play = new Play("LeaderBoardOpened", 1, "Player0", 1000, "TotalScore", 100, "LastScore", 0);
        PlayerPrefs.SetString("SavedTimeL", then.ToString());
        play.Do("wait 0.1");
        // Player0's gain over those 30 minutes must fall between 539 and 2775. LastScore is
        // brought up to TotalScore, 100.
        int gained = PlayerPrefs.GetInt("Player0") - 1000;
        Assert.InRange(gained, 539, 2775);
        Assert.Equal(100, PlayerPrefs.GetInt("LastScore"));
    }

    [Fact]
    public void TheVolumeBarAndSoundButtonsStayInStepAfterTheMenuReloads()
    {
        // The sound button turns sound off and drops the bar to 0; turning it back on restores
        // 0.4. Setting the bar to 0 also turns sound off, so leaving settings plays no click.
        // Setting 0.7 turns it back on.
        Play play = new Play("Tutorial_3", 1).Do("wait 0.5", "click SettingsBotton", "wait 0.5", "set SoundVolumeBar 0.4");
        Assert.Equal(0.4f, UserSettings.SoundVolume, 3);
        play.Do("click SoundEnabledButton");
        Assert.False(UserSettings.SoundEnabled);
        Assert.Equal(0f, play.Find("SoundVolumeBar").GetComponent<UIProgressBar>().value);
        Assert.True(play.Shown("SoundDisabledButton") && !play.Shown("SoundEnabledButton"));
        play.Do("click SoundDisabledButton");
        Assert.Equal(0.4f, play.Find("SoundVolumeBar").GetComponent<UIProgressBar>().value, 3);
        play.Do("set SoundVolumeBar 0");
        Assert.False(UserSettings.SoundEnabled);
        Assert.True(play.Shown("SoundDisabledButton"));
        play.Do("click BackSetting", "wait 0.5");
        Assert.DoesNotContain("sound: click", play.Log.ToString());
        play.Do("click SettingsBotton", "wait 0.5", "set SoundVolumeBar 0.7");
        Assert.True(UserSettings.SoundEnabled && play.Shown("SoundEnabledButton"));

        // After a level and a return to the menu through the pause menu, the bar still maps 0 and
        // then 0.6 to a volume of 0.6.
        play.Do("click BackSetting", "wait 0.5").Level(1).Do("click pauseButton", "click MenuPausaBtn", "wait 1");
        play.Do("click SettingsBotton", "wait 0.5", "set SoundVolumeBar 0", "set SoundVolumeBar 0.6");
        Assert.Equal(0.6f, UserSettings.SoundVolume, 3);
    }

    [Fact]
    public void TheLanguageListSwitchesTheStrings()
    {
        Play play = new Play().Do("wait 0.5", "click SettingsBotton", "wait 0.5");
        // The list offers two languages, and choosing one switches fake_3's text. Choosing English
        // again brings back "Ready!".
        Assert.Equal(new[] { "English", "Russian" }, play.Find("LanguageList").GetComponent<UIPopupList>().items.ToArray());
        play.Do("set LanguageList Russian");
        Assert.Equal("Готово!", Localizator.GetString("fake_3"));
        play.Do("set LanguageList English");
        Assert.Equal("Ready!", Localizator.GetString("fake_3"));
    }

    [Fact]
    public void TheExitOfferQuitsAndItsToggleFlips()
    {
        Play play = new Play().Do("wait 0.5", "click ExitButton");
        Assert.True(play.Shown("ExitPanel"));
        // Two toggle clicks log False and then True. CloseAppButton sets Host.Quit.
        play.Do("click OfferToggle", "click OfferToggle");
        Assert.Contains("Change offer value to False", play.Log.ToString());
        Assert.Contains("Change offer value to True", play.Log.ToString());
        play.Do("click CloseAppButton");
        Assert.True(Host.Quit);
    }
}
