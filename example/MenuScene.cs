// The "menu" scene: loading screen, main screen, settings, character choice and upgrades, level
// select with energy, shop, leaderboard, race button and exit offer.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the menu scene. It creates the components, then each panel and its buttons, then
    /// links them across the controllers. Fill runs last, once every object exists.
    /// </summary>
    static void Menu()
    {
        // NMenu comes first: FakeUpdateLogics subscribes to it in its Awake.
        GameObject menuObject = Obj("NMenu", null);
        NMenu nmenu = menuObject.AddComponent<NMenu>();
        Sounds(menuObject);
        menuObject.AddComponent<FirstTimeMenu>();

        Transform canvas = Ui("Canvas", null).transform;
        GameObject controllers = Obj("MenuController", null);
        // All four menu controllers live on the one MenuController object.
        NewBottonAnim anim = controllers.AddComponent<NewBottonAnim>();
        MenuLearnTweenController learn = controllers.AddComponent<MenuLearnTweenController>();
        AnimationButton press = controllers.AddComponent<AnimationButton>();
        NewMenu newMenu = controllers.AddComponent<NewMenu>();

        // Loading screen
        GameObject loading = Ui("LoadingScreen", canvas);
        // The loading screen's label, spinner and background are reached through face, and
        // FakeUpdateLogics reaches face through Interface.
        FakeUpdateInterface face = loading.AddComponent<FakeUpdateInterface>();
        face.colorize = true;
        face.LoadingLabel = Ui("LoadingLabel", loading.transform).AddComponent<UILabel>();
        face.Rotator = Ui("Spinner", loading.transform).AddComponent<LoadingRotate>();
        GameObject background = Ui("LoadingBackground", loading.transform);
        background.AddComponent<UITexture>();
        face.back = background.AddComponent<LoadingBackgroundColor>();
        FakeUpdateLogics fake = loading.AddComponent<FakeUpdateLogics>();
        fake.Interface = face;
        fake.TestTime = 0.5f;

        // Main screen
        GameObject logo = Ui("Logo", canvas);
        // The logo moves from y 400 to y 200 in half a second.
        TweenPosition logoTween = logo.AddComponent<TweenPosition>();
        logoTween.from = new Vector3(0, 400, 0);
        logoTween.to = new Vector3(0, 200, 0);
        logoTween.duration = 0.5f;
        // play is declared first so that the lambda can capture it. The lambda reads play only
        // when invoked, after Pressable has returned; capturing an unassigned local would not
        // compile.
        GameObject play = null, settings = null;
        // Unlike the other pressables, play runs its start, end and reset in one action.
        play = Pressable("PlayBotton", canvas, true,
            () => { press.AnimationPlayBtnStart(play); press.AnimationPlayBtnEnd(play); press.ResetPlayBtn(); },
            anim.PlayButtonClick);
        settings = Pressable("SettingsBotton", canvas, true,
            press.AnimationSettingBtnStart, press.AnimationSettingBtnEnd, press.ResetSettingBtn, anim.SettingsButtonClick);
        GameObject shop = Btn("ShopButton", canvas, true, anim.ShopButtonClick, learn.ShopBtnTweenStart);
        MultiButton multi = Btn("MultiButton", canvas, true).AddComponent<MultiButton>();
        // The MultiButton listener is added by hand, after the component exists.
        multi.GetComponent<Button>().onClick.AddListener(multi.OnMultiButtonClick);

        // Energy
        GameObject energy = Ui("EnergyTimer", canvas);
        StoreTimerController timer = energy.AddComponent<StoreTimerController>();
        timer.EnergyText = Label("EnergyCount", energy.transform);

        // Settings
        GameObject settingsPanel = Ui("SettingsPanel", canvas, false);
        Btn("SettingsExit", settingsPanel.transform, true, anim.SettingsBackButtonClick);
        Btn("BackSetting", settingsPanel.transform, true, learn.BackSettingTweenStart);
        GameObject volume = Ui("SoundVolumeBar", settingsPanel.transform);
        UIProgressBar bar = volume.AddComponent<UIProgressBar>();
        bar.foregroundWidget = Ui("Foreground", volume.transform).AddComponent<UIWidget>();
        SoundVolumeBar volumeBar = volume.AddComponent<SoundVolumeBar>();
        // GetComponent returns whatever AudioSource menuObject holds once Sounds has run, and null
        // if it holds none.
        volumeBar.PlaneSound = menuObject.GetComponent<AudioSource>();
        EventDelegate.Add(bar.onChange, volumeBar.OnValueChange);
        GameObject soundOn = Pressable("SoundEnabledButton", settingsPanel.transform, true,
            press.AnimationSoundOnBtnStart, press.AnimationSoundOnBtnEnd, press.ResetSoundOnBtn, nmenu.OnSoundEnabledButton_Click);
        GameObject soundOff = Pressable("SoundDisabledButton", settingsPanel.transform, true,
            press.AnimationSoundOffBtnStart, press.AnimationSoundOffBtnEnd, press.ResetSoundOffBtn, nmenu.OnSoundDisabledButton_Click);
        // The music buttons get only the press actions, with no NMenu handler like the sound
        // buttons have.
        GameObject musicOn = Pressable("MusicOnBtn", settingsPanel.transform, true,
            press.AnimationMusicOnBtnStart, press.AnimationMusicOnBtnEnd, press.ResetMusicOnBtn);
        GameObject musicOff = Pressable("MusicOffBtn", settingsPanel.transform, false,
            press.AnimationMusicOffBtnStart, press.AnimationMusicOffBtnEnd, press.ResetMusicOffBtn);
        GameObject language = Ui("LanguageList", settingsPanel.transform);
        language.AddComponent<UIPopupList>();
        language.AddComponent<LanguageSelection>();

        // Character choice, skins and upgrades
        GameObject players = Obj("Player", null, false);
        GameObject chose = Ui("ChosePanel", canvas, false);
        switchCharacter characters = chose.AddComponent<switchCharacter>();
        characters.SpiderMan = Obj("SpiderMan", players.transform);
        characters.SpiderGirl = Obj("SpiderGirl", players.transform);
        characters.SpiderAfro = Obj("SpiderAfro", players.transform);
        characters.MenuSpider = Obj("MenuSpider", players.transform);
        characters.MenuGirl = Obj("MenuGirl", players.transform);
        characters.MenuAfro = Obj("MenuAfro", players.transform);
        characters.SpiderMesh = characters.SpiderMan.AddComponent<SkinnedMeshRenderer>();
        characters.GirlMesh = characters.SpiderGirl.AddComponent<SkinnedMeshRenderer>();
        characters.AfroMesh = characters.SpiderAfro.AddComponent<SkinnedMeshRenderer>();
        characters.MenuSpiderMesh = characters.MenuSpider.AddComponent<SkinnedMeshRenderer>();
        characters.MenuGirlMesh = characters.MenuGirl.AddComponent<SkinnedMeshRenderer>();
        characters.MenuAfroMesh = characters.MenuAfro.AddComponent<SkinnedMeshRenderer>();
        // Both girl meshes get two material slots; the others keep their default.
        characters.GirlMesh.sharedMaterials = new Material[2];
        characters.MenuGirlMesh.sharedMaterials = new Material[2];
        characters.SpidermanMat = Skins("Spiderman");
        characters.GirlMat = Skins("Girl");
        characters.AfroMat = Skins("Afro");
        characters.StarCount = Label("StarCount", chose.transform);
        characters.SkinPriceImage = Ui("SkinPriceImage", chose.transform);
        characters.SkinPrice = Label("SkinPrice", characters.SkinPriceImage.transform);
        GameObject characterPlay = Btn("CharacterPlayBotton", chose.transform, true, anim.CharactersPlayButtonClick);
        characters.PlayButton = characterPlay;
        characters.BuyButton = Btn("BuyButton", chose.transform, false, characters.BuySkinClick);
        Btn("NextCharacter", chose.transform, true, characters.NextCharacter);
        Btn("PrevCharacter", chose.transform, true, characters.PrevCharacter);
        Btn("NextSkin", chose.transform, true, characters.NextSkin);
        Btn("PrevSkin", chose.transform, true, characters.PrevSkin);
        GameObject chooseBack = Btn("CharacterChoseBackBotton", chose.transform, true, anim.CharacterChoseBackButtonClick);
        // Index order is magnet, shield, double score, for the names, sliders and buttons alike.
        string[] bonuses = { characters.MagnetName, characters.Sheid, characters.DoubleScoreName };
        string[] upgradeNames = { "MagnetUpgrade", "ShieldUpgrade", "DoubleScoreUpgrade" };
        characters.BonuseSliders = new Slider[3];
        characters.UpgradeButtons = new Image[3];
        characters.AllUpgradeButton = new UIEventTrigger[3];
        for (int i = 0; i < 3; i++)
        {
            // Copying into a per-iteration local gives each lambda its own bonus; capturing i
            // would leave every button reading i as 3 after the loop.
            string bonus = bonuses[i];
            GameObject upgrade = Btn(upgradeNames[i], chose.transform, true, () => characters.UpgradeBonuse(bonus));
            characters.UpgradeButtons[i] = upgrade.GetComponent<Image>();
            characters.AllUpgradeButton[i] = upgrade.AddComponent<UIEventTrigger>();
            // "MagnetUpgrade" becomes "MagnetSlider", and likewise for the others.
            characters.BonuseSliders[i] = Ui(upgradeNames[i].Replace("Upgrade", "Slider"), chose.transform).AddComponent<Slider>();
        }
        ShowPlayButtonns hint = Ui("PlayHint", chose.transform).AddComponent<ShowPlayButtonns>();
        hint.greenImage = hint.gameObject.AddComponent<Image>();

        // Level select
        GameObject levels = Obj("MenuLvlController", null);
        MenuLvlController lvlController = levels.AddComponent<MenuLvlController>();
        GameObject levelPanel = Ui("LevelPanel", canvas, false);
        tweenLvlButtons lvlTween = levelPanel.AddComponent<tweenLvlButtons>();
        lvlTween.StarText = Label("StarText", levelPanel.transform);
        lvlTween.EnergyTimer = energy;
        GameObject levelImage = Ui("LevelImage", levelPanel.transform);
        // All twenty level buttons share this one popup.
        GameObject popup = Ui("EnergyPopup", levelPanel.transform, false);
        GameObject popupClose = Btn("EnergyPopupClose", popup.transform, true);
        UIButtonActivate closer = popupClose.AddComponent<UIButtonActivate>();
        closer.target = popup;
        // With state false, this close button targets the popup it sits in.
        closer.state = false;
        Sprite star = Named<Sprite>("Star"), starNone = Named<Sprite>("StarNone"), starBlock = Named<Sprite>("StarBlock");
        lvlController.LvlButtons = new ButtonInfo[20];
        for (int i = 0; i < 20; i++)
        {
            // Buttons are named Level1 to Level20, but LlvNumber runs 0 to 19, so Level1 has
            // number 0.
            GameObject button = Btn("Level" + (i + 1), levelImage.transform, true);
            ButtonInfo info = button.AddComponent<ButtonInfo>();
            button.GetComponent<Button>().onClick.AddListener(info.ClickBtn);
            info.LlvNumber = i;
            info.Star = star;
            info.StarNone = starNone;
            info.StarBlock = starBlock;
            // Each level button gets three Star children turned into Images.
            info.StarCount = System.Array.ConvertAll(Children(button.transform, "Star", 3, true), s => s.AddComponent<Image>());
            info.Popup = popup;
            lvlController.LvlButtons[i] = info;
        }
        GameObject levelsBack = Btn("LevelsBackButton", levelPanel.transform, true, anim.LevelBackButtonClick);
        learn.BackLvlSelection = Btn("BackLvlSelection", levelPanel.transform, true, learn.BackLvlSelectionTweenStart);
        // The cast requires Ui to give levelImage a RectTransform; otherwise it throws
        // InvalidCastException.
        learn.Levels = (RectTransform)levelImage.transform;

        // Shop and its warning
        GameObject shopPanel = Ui("ShopPanel", canvas, false);
        GameObject[] items = ShopItems(shopPanel.transform);
        GameObject shopBack = Btn("ShopBackButton", shopPanel.transform, true, anim.ShopBackButtonClick, learn.EndShopBtnTweenStart);
        GameObject warning = Ui("WarningPanel", canvas, false);
        GameObject warningBack = Btn("WarningBackButton", warning.transform, true, anim.WarningBackButtonClick);
        Store(warning);

        // Leaderboard
        GameObject board = Obj("LeaderBoard", null);
        LeaderBoardController lb = board.AddComponent<LeaderBoardController>();
        LBoardGui gui = board.AddComponent<LBoardGui>();
        Btn("LeaderBoardButton", canvas, true, gui.OpenLeaderBoard);
        GameObject boardPanel = Ui("LeaderBoardPanel", canvas, false);
        // All three lists start empty; only LabelsOfMen is filled here.
        lb.Names = new List<string>();
        lb.PlayersWithScore = new List<LeaderBoardController.PlayerMan>();
        lb.LabelsOfMen = new List<LeaderBoardController.ManLabel>();
        lb.green_col = Color.green;
        GameObject rows = Ui("Content", boardPanel.transform);
        lb.Content = rows.transform;
        for (int i = 1; i <= 51; i++)
        {
            GameObject row = Ui("Row" + i, rows.transform);
            // Rows are 50 apart, from Row1 at y -50 down to Row51 at y -2550.
            row.transform.localPosition = new Vector3(0, -50 * i, 0);
            lb.LabelsOfMen.Add(new LeaderBoardController.ManLabel { NameLabel = Label("Name" + i, row.transform), ScoreLabel = Label("Score" + i, row.transform) });
        }
        lb.slid = Ui("Scrollbar", boardPanel.transform).AddComponent<Scrollbar>();
        lb.titlee1 = Label("titlee1", boardPanel.transform);
        lb.titlee2 = Label("titlee2", boardPanel.transform);
        GameObject input = Ui("NameInput", boardPanel.transform);
        InputField field = input.AddComponent<InputField>();
        field.textComponent = Label("InputText", input.transform);
        // Both input events ignore the value passed and call gui, which holds the field itself.
        field.onValueChanged.AddListener(v => gui.OnInput());
        field.onEndEdit.AddListener(v => gui.OnEndInput());
        gui.nameInput = field;
        gui.inputText = field.textComponent;
        gui.LB = lb;
        gui.LeaderBoardPanel = boardPanel;
        Btn("ChangeNameButton", boardPanel.transform, true, gui.ChangeButtonClicked);
        Btn("CloseLeaderBoard", boardPanel.transform, true, gui.CloseLeaderBoard);

        // Exit offer
        GameObject exitPanel = Ui("ExitPanel", canvas, false);
        FakeExitLogics exit = exitPanel.AddComponent<FakeExitLogics>();
        exit.DebugMode = true;
        // The opener keeps the default state and targets the exit panel, while the return button
        // below sets state false.
        UIButtonActivate opener = Btn("ExitButton", canvas, true).AddComponent<UIButtonActivate>();
        opener.target = exitPanel;
        Btn("CloseAppButton", exitPanel.transform, true, exit.CloseApp);
        Btn("OfferToggle", exitPanel.transform, true, exit.OfferValueChanged);
        UIButtonActivate back = Btn("ReturnButton", exitPanel.transform, true, exit.Return).AddComponent<UIButtonActivate>();
        back.target = exitPanel;
        back.state = false;

        // Links
        nmenu.SettingsPanel = settingsPanel;
        nmenu.LevelPanel = levelPanel;
        nmenu.SoundEnabledButton = soundOn;
        nmenu.SoundDisabledButton = soundOff;
        newMenu.MainButtons = new[] { play, settings, shop };
        newMenu.Logo = logoTween;
        anim.MenuLvlController = levels;
        anim.ChosePanel = chose;
        anim.SettingsPanel = settingsPanel;
        anim.Player = players;
        anim.LevelPanel = levelPanel;
        anim.Logo = logo;
        anim.LevelImage = levelImage;
        anim.LevelRect = (RectTransform)levelImage.transform;
        anim.ShopPanel = shopPanel;
        anim.WarningPanel = warning;
        anim.SettingsBotton = settings;
        // GetChild(0) and GetChild(1) depend on creation order: SettingsExit was made first under
        // the panel and BackSetting second. Creating another child before them would shift these
        // indices.
        anim.SettingsExit = settingsPanel.transform.GetChild(0).gameObject;
        anim.PlayBotton = play;
        anim.CharacterChoseBackBotton = chooseBack;
        anim.CharacterPlayBotton = characterPlay;
        anim.LevelsBackButton = levelsBack;
        anim.ShopButton = shop;
        anim.ShopBackButton = shopBack;
        anim.WarningBackButton = warningBack;
        learn.ShopBtn = shop;
        learn.EndShopBtn = shopBack;
        learn.PlayButton = play;
        learn.SettingsButton = settings;
        learn.BackSetting = settingsPanel.transform.GetChild(1).gameObject;
        learn.Logo = logo;
        // These five indices rely on ShopItems returning at least five objects.
        learn.OneLife = items[0];
        learn.TwoLife = items[1];
        learn.ThreeLife = items[2];
        learn.FourLife = items[3];
        learn.FiveLife = items[4];
        press.SettingBtn = settings;
        press.PlayBtn = play;
        press.MusicOnBtn = musicOn;
        press.MusicOffBtn = musicOff;
        press.SoundOnBtn = soundOn;
        press.SoundOffBtn = soundOff;
        // Fill runs after all objects and links above exist.
        Fill();
    }

    /// <summary>
    /// Returns four materials per character, for example "Girl" gives GirlSkin0 to GirlSkin3.
    /// </summary>
    static Material[] Skins(string character)
    {
        Material[] skins = new Material[4];
        for (int i = 0; i < 4; i++) skins[i] = Named<Material>(character + "Skin" + i);
        return skins;
    }
}
