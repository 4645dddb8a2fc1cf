// The "game" and "gameMulti" scenes: the flyer with its input, the road sectors with coins,
// bombs, obstacles and pickups, the HUD, pause menu, shop and result panel; the race adds the bot.
using UnityEngine;
using UnityEngine.UI;
using Stores;
using UnityStandardAssets.Cameras;

public static partial class Scenes
{
    /// <summary>The flying height, the lanes and the length of a road sector.</summary>
    const float HEIGHT = 50f, LANE = 20f, SECTOR = 320f;

    /// <summary>
    /// Builds the whole scene in one pass. It adds the components first, then creates the UI
    /// objects, then links them across components. The race extras are added only when multi is
    /// true, and Fill runs last, after every object and link exists.
    /// </summary>
    static void Game(bool multi)
    {
        GameObject managers = Obj("GameController", null);
        GameController game = managers.AddComponent<GameController>();
        NGameMenu menu = managers.AddComponent<NGameMenu>();
        GameLearnController learn = managers.AddComponent<GameLearnController>();
        managers.AddComponent<GameLvlEnTimer>();
        Sounds(managers);
        managers.AddComponent<ExpControl>();
        // The game scene gives this MenuLvlController zero level buttons, whereas the menu scene
        // fills the same field with twenty.
        managers.AddComponent<MenuLvlController>().LvlButtons = new ButtonInfo[0];
        AnimationButtonGame press = managers.AddComponent<AnimationButtonGame>();
        ShowSettingPanelWinAnLose settingSwitch = managers.AddComponent<ShowSettingPanelWinAnLose>();
        Transform canvas = Ui("Canvas", null).transform;

        // The player
        GameObject player = Obj("Player", null);
        // HEIGHT (50) is also the local y at which Sector places every coin and hazard, so the
        // flyer starts level with them.
        player.transform.position = new Vector3(0, HEIGHT, 0);
        Gener gener = player.AddComponent<Gener>();
        ControllerGrin grin = player.AddComponent<ControllerGrin>();
        SelectPlayerStartGame select = player.AddComponent<SelectPlayerStartGame>();
        PlayerDetected detected = player.AddComponent<PlayerDetected>();
        // The 4 by 4 by 4 box starts disabled, and detected.box is the only reference kept to it
        // in this code.
        detected.box = player.AddComponent<BoxCollider>();
        detected.box.size = new Vector3(4, 4, 4);
        detected.box.enabled = false;
        player.AddComponent<Rigidbody>();
        Animator animator = player.AddComponent<Animator>();
        animator.AddEvent("pad 0", true, 0.1f, "End");
        animator.AddEvent("Left", true, 0.3f, "LeftAnimEvent");
        animator.AddEvent("Right", true, 0.3f, "RightAnimEvent");
        player.AddComponent<PlayerAnimatorControl>();
        select.Grin = grin;
        // The order SpiderMan, SpiderGirl, SpiderAfro matters: the magnet below reads Models[0] to
        // [2] by index, and Bot maps the same array in the same order.
        select.Models = new[] { Obj("SpiderMan", player.transform), Obj("SpiderGirl", player.transform), Obj("SpiderAfro", player.transform) };
        grin.cont = gener;
        gener.speed = 60;
        gener.TimeUpSpeed = 0.5f;
        gener.TimeUpDown = 2;
        gener.player = player.transform;
        gener.TargetPlayer = player;
        gener.playerAnim = animator;
        gener.grin = grin;
        gener.MeshPlayer = new System.Collections.Generic.List<GameObject> { Obj("Mesh1", player.transform), Obj("Mesh2", player.transform) };
        gener.spider = Obj("spider", player.transform);
        // The shield sphere is a child of the player, so it follows the flyer wherever the player
        // transform goes.
        detected.ShieldGO = Obj("ShieldSphere", player.transform, false);
        // The magnet is a top-level object, not a child of the player. Its script is given the
        // three model transforms rather than the player root.
        GameObject magnet = Obj("Magnet", null);
        starsMagnet magnetScript = magnet.AddComponent<starsMagnet>();
        magnetScript.Player = select.Models[0].transform;
        magnetScript.Player1 = select.Models[1].transform;
        magnetScript.Player2 = select.Models[2].transform;
        SphereCollider magnetZone = magnet.AddComponent<SphereCollider>();
        // The 60-unit sphere covers the whole 20-unit lane spacing and more, and it starts
        // disabled.
        magnetZone.radius = 60;
        magnetZone.enabled = false;
        detected.Magnet = magnet;
        // The sprite order is Magnet, Shield, DoubleScore, which is the same bonus order the menu
        // uses for its upgrade sliders.
        detected.BonuseSprites = new[] { Named<Sprite>("MagnetBonus"), Named<Sprite>("ShieldBonus"), Named<Sprite>("DoubleScoreBonus") };

        // The hierarchy built here is Camera, then PivotCam under it, then CAMPivot under
        // PivotCam; gener holds the camera and both pivots.
        GameObject cameraObject = Obj("Camera", null);
        cameraObject.AddComponent<FreeLookCam>();
        cameraObject.AddComponent<ProtectCameraFromWallClip>();
        gener.CameraGO = cameraObject;
        gener.PivotCam = Obj("PivotCam", cameraObject.transform);
        gener.CAMPivot = Obj("CAMPivot", gener.PivotCam.transform);

        // The road
        LocationController location = Obj("LocationController", null).AddComponent<LocationController>();
        location.far = 3;
        location.targetPlayer = player.transform;
        // All four sector templates hang under this one Templates object, which is created with a
        // false argument.
        Transform templates = Obj("Templates", null, false).transform;
        // The templates are added in a fixed order (coins, bombs, pickups, obstacles), so each
        // one's index in location.sector follows this order. The names passed are the left and
        // right lane tags that Sector keeps among the coins.
        location.sector.Add(new Way { model = Sector(templates, "CoinSector", "Bonus", "Bonus") });
        location.sector.Add(new Way { model = Sector(templates, "BombSector", "Bomb", "Shield") });
        location.sector.Add(new Way { model = Sector(templates, "PickupSector", "Magnet", "Health") });
        location.sector.Add(new Way { model = Sector(templates, "ObstacleSector", "DoubleScore", "Cube") });

        // HUD
        game.TargetPlayer = gener;
        // learn holds the three HUD container objects, while game holds the label and image made
        // inside each of them, so one object is reached through two components.
        learn.ScoreGO = Ui("ScoreGO", canvas);
        game.ScoreUiText = Label("ScoreUiText", learn.ScoreGO.transform);
        game.ScoreImg = learn.ScoreGO.AddComponent<Image>();
        learn.OtherGO = Ui("OtherGO", canvas);
        game.OtherUiText = Label("OtherUiText", learn.OtherGO.transform);
        game.OtherCount = learn.OtherGO.AddComponent<Image>();
        learn.TimerGO = Ui("TimerGO", canvas);
        game.TimerUiText = Label("TimerUiText", learn.TimerGO.transform);
        // The sprite order is score, bomb, web.
        game.ScoreSpr = new[] { Named<Sprite>("ScoreSprite"), Named<Sprite>("BombSprite"), Named<Sprite>("WebSprite") };
        gener.BackTim = Label("BackTim", canvas);
        gener.BackTim.gameObject.SetActive(false);
        gener.rope = Ui("RopeGauge", canvas).AddComponent<UISprite>();
        // Children gives three Life objects. gener gets them in a new List, and detected gets a
        // separate array from ToArray, so the two containers share the same three objects but are
        // not the same collection.
        gener.LifeImg = new System.Collections.Generic.List<GameObject>(Children(canvas, "Life", 3, true));
        detected.lifes = gener.LifeImg.ToArray();
        gener.ShieldSprite = Ui("ShieldSprite", canvas, false).AddComponent<Image>();
        detected.BonuseImage = Ui("BonuseImage", canvas).AddComponent<Image>();
        GameObject pause = Btn("pauseButton", canvas, false, menu.OnPauseButton_Click);
        // This HUD shop button is linked again later as game.ShopBtn_2 and learn.ShopBtn_2, even
        // though it lives on the canvas and not in the result panel.
        GameObject shopButton = Btn("ShopBtn_2", canvas, false, learn.ShopBtnTweenStart_2);

        // Tutorials
        gener.TutorImg = Ui("TutorImg", canvas).AddComponent<Image>();
        gener.TapBtn = Btn("TapBtn", canvas, false, gener.spaceon);
        gener.LeftBtn = Btn("LeftBtn", canvas, false, gener.LeftP);
        gener.RightBtn = Btn("RightBtn", canvas, false, gener.RightP);
        // The up button sets gener.space straight to true, whereas the tap and down buttons call
        // spaceon and spaceff.
        gener.NUpBtn = Btn("NUpBtn", canvas, false, () => gener.space = true);
        gener.NDownBtn = Btn("NDownBtn", canvas, false, gener.spaceff);
        gener.NLeftBtn = Btn("NLeftBtn", canvas, false, gener.LeftBtnClick);
        gener.NRightBtn = Btn("NRightBtn", canvas, false, gener.RightBtnClick);

        // Pause menu and its settings
        GameObject back = Pressable("BackPausaBtn", canvas, false,
            press.AnimationBackPausaBtnStart, press.AnimationBackPausaBtnEnd, press.ResetBackPausaBtn, learn.BackPausaBtnTweenStart);
        GameObject restart = Pressable("RestartPausaBtn", canvas, false,
            press.AnimationRestartBtnStart, press.AnimationRestartBtnEnd, press.ResetRestartBtn, learn.RestartPausaBtnTweenStart);
        GameObject toMenu = Pressable("MenuPausaBtn", canvas, false,
            press.AnimationMenuBtnStart, press.AnimationMenuBtnEnd, press.ResetMenuBtn, learn.MenuPausaBtnTweenStart);
        // The four sound and music buttons are children of SettingPanel, but only gener keeps
        // references to them.
        settingSwitch.SettingPanel = Ui("SettingPanel", canvas, false);
        gener.SoundEnabledButton = Ui("SoundEnabledButton", settingSwitch.SettingPanel.transform);
        gener.SoundDisabledButton = Ui("SoundDisabledButton", settingSwitch.SettingPanel.transform);
        gener.MusicEnabledButton = Ui("MusicEnabledButton", settingSwitch.SettingPanel.transform);
        gener.MusicDisabledButton = Ui("MusicDisabledButton", settingSwitch.SettingPanel.transform);

        // Shop
        learn.ShopPanel = Ui("ShopPanel", canvas, false);
        // ShopItems must return at least five objects, because learn.OneLife to FiveLife read
        // items[0] to items[4]; fewer would throw IndexOutOfRangeException.
        GameObject[] items = ShopItems(learn.ShopPanel.transform);
        learn.ShopBackButton = Btn("ShopBackButton", learn.ShopPanel.transform, true, learn.ShopBackButtonClick, learn.EndShopBtnTweenStart);
        learn.WarningPanel = Ui("WarningPanel", canvas, false);
        learn.WarningBackButton = Btn("WarningBackButton", learn.WarningPanel.transform, true, learn.WarningBackButtonClick);
        Store(learn.WarningPanel);

        // Result panel
        GameObject end = Ui("EndGamePanel", canvas, false);
        game.EndGamePanel = end;
        // Three StarWin children of the result panel.
        game.StarWinCount = Children(end.transform, "StarWin", 3, false);
        game.WinSpite = Named<Sprite>("WinSprite");
        game.LoseSprite = Named<Sprite>("LoseSprite");
        game.WinAndLoseImg = Ui("WinAndLoseImg", end.transform).AddComponent<Image>();
        game.RecordTimerText = Label("RecordTimerText", end.transform);
        game.RecordScoreText = Label("RecordScoreText", end.transform);
        game.ScoreTimerText = Label("ScoreTimerText", end.transform);
        game.ScoreText = Label("ScoreText", end.transform);
        game.NextLvlBtn = Btn("NextLvlBtn", end.transform, false, game.NextLvlBtnClick);
        game.RestartBtn = Btn("RestartBtn", end.transform, true, learn.RestartBtnTweenStart);
        game.RestartBtn_2 = Btn("RestartBtn_2", end.transform, false, learn.RestartBtnTweenStart_2);
        game.ShopBtn_1 = Btn("ShopBtn_1", end.transform, false, learn.ShopBtnTweenStart);
        // This is the HUD button from above, not a child of the result panel.
        game.ShopBtn_2 = shopButton;
        learn.MenuBtn = Btn("MenuBtn", end.transform, true, learn.MenuBtnTweenStart);
        game.ShadowEndGame = Ui("ShadowEndGame", canvas, false).AddComponent<Image>();
        game.AddProgressTask = Ui("AddProgressTask", canvas, false).AddComponent<Image>();

        // Links
        menu.pauseButton = pause;
        menu.playBackButton = back;
        menu.restartButton = restart;
        menu.menuButton = toMenu;
        learn.ShopBtn_2 = shopButton;
        learn.ShopBtn = game.ShopBtn_1;
        learn.EndShopBtn = learn.ShopBackButton;
        learn.RestartBtn = game.RestartBtn;
        learn.RestartBtn_2 = game.RestartBtn_2;
        learn.RestartPausaBtn = restart;
        learn.MenuPausaBtn = toMenu;
        learn.BackPausaBtn = back;
        learn.OneLife = items[0];
        learn.TwoLife = items[1];
        learn.ThreeLife = items[2];
        learn.FourLife = items[3];
        learn.FiveLife = items[4];
        press.BackPausaBtn = back;
        press.MenuBtn = toMenu;
        press.RestartBtn = restart;
        // Only the race builds the bot. It gets end.transform so that its win and lose text sits
        // inside the result panel.
        if (multi) Bot(canvas, select, game, end.transform);
        // Fill runs after all objects and links above exist.
        Fill();
    }

    /// <summary>
    /// A road sector, centred on its origin: the ground, a lane of coins in the middle and a lane
    /// on each side that holds the given things among its coins.
    /// </summary>
    static GameObject Sector(Transform templates, string name, string left, string right)
    {
        // Sectors are built under the templates parent and are not placed in the world here.
        GameObject sector = Obj(name, templates);
        GameObject road = Obj("Road", sector.transform);
        road.tag = "Road";
        BoxCollider ground = road.AddComponent<BoxCollider>();
        // The ground box is 2 thick and centred at y -1, so its top lies at y 0. Its width of 80
        // spans x -40 to 40, which covers the lanes at -20, 0 and 20 with room to spare, and its
        // 320 length spans z -160 to 160.
        ground.center = new Vector3(0, -1, 0);
        ground.size = new Vector3(4 * LANE, 2, SECTOR);
        // Lanes -1, 0 and 1 multiplied by LANE give x -20, 0 and 20.
        for (int lane = -1; lane <= 1; lane++)
        {
            // z runs -150, -130 and so on up to 150, giving 16 slots per lane and 48 items per
            // sector. Starting 10 in from each end keeps the 20 spacing across a join when copies
            // sit SECTOR apart: 150 is followed by -150 + 320 = 170.
            for (float z = -SECTOR / 2 + 10; z < SECTOR / 2; z += 20)
            {
                // The middle lane is always Bonus; the outer lanes take the left or right tag
                // passed in.
                string tag = lane == 0 ? "Bonus" : lane < 0 ? left : right;
                bool hazard = tag == "Bomb" || tag == "Cube";
                // A hazard (Bomb or Cube) stays only where (z + 150) % 40 is 0, so at z -150,
                // -110, -70 and so on up to 130: eight hazards alternating with coins. Any other
                // tag stays only at z -70 and 90. Every remaining slot becomes Bonus.
                if (hazard ? (z + 150) % 40 != 0 : z != -70 && z != 90) tag = "Bonus";
                // Bonus items are named Coin; every other item is named after its tag.
                GameObject thing = Obj(tag == "Bonus" ? "Coin" : tag, sector.transform);
                thing.tag = tag;
                // The local y is HEIGHT, matching the player's flying height.
                thing.transform.localPosition = new Vector3(lane * LANE, HEIGHT, z);
                BoxCollider box = thing.AddComponent<BoxCollider>();
                // Every box is 60 tall, spanning y 20 to 80 around HEIGHT. Cubes are 8 wide and
                // all other items 4.
                box.size = tag == "Cube" ? new Vector3(8, 60, 4) : new Vector3(4, 60, 4);
                // Only coins get BonusScripts.
                if (tag == "Bonus") thing.AddComponent<BonusScripts>();
            }
        }
        return sector;
    }

    /// <summary>The race: the bot with its three models, its score and the end text.</summary>
    static void Bot(Transform canvas, SelectPlayerStartGame select, GameController game, Transform end)
    {
        // The bot root is created at the origin, since its position is never set.
        GameObject bot = Obj("Bot", null);
        InspectorLinks links = bot.AddComponent<InspectorLinks>();
        BotSelect botSelect = bot.AddComponent<BotSelect>();
        FakePlayerController controller = bot.AddComponent<FakePlayerController>();
        links.moveForward = bot.AddComponent<BotMoveForward>();
        links.MoveSide = bot.AddComponent<BotMoveLeftRight>();
        links.MoveVertical = bot.AddComponent<BotMoveUpDown>();
        links.AIBot = bot.AddComponent<BotAI>();
        // The left and right lane markers are placed with world positions at x -20 and 20. The
        // centre marker keeps the bot root's position.
        links.leftRoad = Obj("LeftRoad", bot.transform).transform;
        links.leftRoad.position = new Vector3(-LANE, 0, 0);
        links.centerRoad = Obj("CenterRoad", bot.transform).transform;
        links.rightRoad = Obj("RightRoad", bot.transform).transform;
        links.rightRoad.position = new Vector3(LANE, 0, 0);
        // The model order girl, man, fat man matches both the anims indices and the botSelect
        // fields set below.
        GameObject[] models = { Obj("BotGirl", bot.transform), Obj("BotMan", bot.transform), Obj("BotFatMan", bot.transform) };
        links.anims = new Animator[3];
        for (int i = 0; i < 3; i++)
        {
            // All three models start at the same spot: the left lane, at HEIGHT.
            models[i].transform.position = new Vector3(-LANE, HEIGHT, 0);
            models[i].AddComponent<BotAnimatorEvents>();
            models[i].AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
            Animator anim = models[i].AddComponent<Animator>();
            anim.AddEvent("Right", true, 0.25f, "OnRope");
            anim.AddEvent("Left", true, 0.25f, "OnRope");
            anim.AddEvent("pad 0", true, 0.2f, "WebOff");
            anim.AddEvent("Jamp", false, 0.1f, "WebOff");
            links.anims[i] = anim;
            // Each model gets its own CoinFinder child, and all of them point to the one BotAI.
            GameObject finder = Obj("CoinFinder", models[i].transform);
            finder.AddComponent<findCoins>().bAi = links.AIBot;
            BoxCollider zone = finder.AddComponent<BoxCollider>();
            // With centre z 60 and size z 120, the zone runs from 0 to 120 ahead of the model. Its
            // width of 120 spans x -60 to 60, which covers all three lanes.
            zone.center = new Vector3(0, 0, 60);
            zone.size = new Vector3(6 * LANE, 30, 120);
        }
        botSelect.TakeFromPrefs = true;
        botSelect.girlObject = models[0];
        botSelect.manObject = models[1];
        botSelect.fatManObject = models[2];
        botSelect.controller = controller;
        // ConvertAll keeps the order of select.Models, which Game filled before calling Bot.
        botSelect.AnotherPlayerTransforms = System.Array.ConvertAll(select.Models, m => m.transform);
        controller.isBot = true;
        controller.speed = 150;
        controller.sideSpeed = 100;
        controller.fallAcceleration = 20;
        controller.UpSpeed = 25;
        controller.RiseHeight = 15;
        links.moveForward.fastSpeed = 220;
        links.moveForward.slowSpeed = 110;
        links.moveForward.forwardDis = 30;
        links.moveForward.backDis = 30;
        links.MoveSide.near = 1;
        // The x size of 60 equals three lane widths.
        links.AIBot.boxVec = new Vector3(3 * LANE, 20, 150);
        links.AIBot.minHeight = 40;
        links.AIBot.distanceForSwipe1 = 20;
        links.AIBot.distanceForSwipe2 = 40;
        links.AIBot.distForUp = 60;
        links.AIBot.minVertDist = 20;

        // oppScore below reads the Text on this same BotScore object.
        botBonusText botScore = Label("BotScore", canvas).gameObject.AddComponent<botBonusText>();
        botScore.PlayerNameText = Label("PlayerNameText", canvas);
        botScore.EnemyNameText = Label("EnemyNameText", canvas);
        WriteEndText endText = Ui("EndText", end).AddComponent<WriteEndText>();
        endText.winText = Label("WinText", endText.transform, "WIN").gameObject;
        endText.lostText = Label("LostText", endText.transform, "LOSE").gameObject;
        endText.enemyScore = Ui("EnemyScore", endText.transform);
        endText.yourScoreText = Label("YourScoreText", endText.transform);
        endText.enemyScoreText = Label("EnemyScoreText", endText.transform);
        // The player's score in the end text is the same Text as the HUD score.
        endText.plScore = game.ScoreUiText;
        endText.oppScore = botScore.GetComponent<Text>();
    }
}
