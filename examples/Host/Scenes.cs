/*
 * Registers six scene builders with SceneManager under build indices 0 to 5; each builder creates
 * that scene's objects in code. Builders make objects with Obj, attach components with Add or the
 * button helpers, then set the public fields that tie components to each other. Templates that get
 * copied, such as score sheets, the pin rack and list items, are given to EngineHost.Prefab as
 * builder methods rather than as built objects. Wire fills whatever public reference fields are
 * still null with named children or blank textures, so fields set before it is called stay as set.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using AndroidPlugin;
using EleckTek;
using FaceBookCSharpSDK;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// Builds each scene in code as its scene file would: the project's own components, wired as
    /// the inspector would, with blank placeholders for art and sound.
    /// </summary>
    public static class Scenes
    {
        public const string FacebookTestScene = "FacebookTest";

        public static void Register()
        {
            // Index 0 is the scene Commands.Start loads when no scene is named.
            SceneManager.Register(0, "Splash", Splash);
            SceneManager.Register(1, "Loading", Loading);
            SceneManager.Register(2, "HomeWP8", Home);
            SceneManager.Register(3, "BallSelection", BallSelection);
            SceneManager.Register(4, "Bowling003", Bowling);
            SceneManager.Register(5, FacebookTestScene, FacebookTest);
        }

        // Build index 0: the splash, and the singletons that live through every scene after it.
        static void Splash()
        {
            Add<PluginScript>(Obj("PluginScript"));
            FacebookObjects();
            GameObject music = Obj("MusicManager");
            // The music's AudioSource goes onto the same object ahead of MusicManager; if it
            // plays, show prints it as 'MusicManager: playing at volume 0.60'.
            AudioSource musicSource = Add<AudioSource>(music);
            musicSource.clip = new AudioClip { name = "homeMusic" };
            musicSource.volume = 0.6f;
            Add<MusicManager>(music);
            Add<HighScoreManager>(Obj("HighScoreManager"));
            Add<IOSLocalNotif>(Obj("IOSLocalNotif"));

            GameObject splash = Obj("Splash");
            Add<UIRoot>(splash);
            MagmaLoading loading = Add<MagmaLoading>(splash);
            loading.DURATION = 0.5f;
            // MagmaLoading's camera is a child of Splash, and its three textures come from
            // Texture: each is a child holding a 620 by 200 blank named after it.
            loading.cam = Add<Camera>(Obj("SplashCamera", splash));
            loading.logoTexture = Texture("Logo", splash);
            loading.backTopTexture = Texture("BackTop", splash);
            loading.backBottomTexture = Texture("BackBottom", splash);
        }

        static void Loading()
        {
            // The loading scene is only a camera carrying CameraLoadingScene, with no UI objects.
            GameObject camera = Obj("LoadingCamera");
            Add<Camera>(camera);
            Add<CameraLoadingScene>(camera);
        }

        static void Home()
        {
            // Home lays out the menu panels under one object named UIRoot, then hands each panel
            // and the player-name panel to HomeManager at the end.
            GameObject ui = Obj("UIRoot");

            GameObject main = Obj("UIRootMain", ui);
            NewHomeButton("Play", main, HomeButton.enumButtonType.Play);
            NewHomeButton("MoreGames", main, HomeButton.enumButtonType.MoreGames);
            NewHomeButton("OtherGames", main, HomeButton.enumButtonType.OtherGames);
            NewHomeButton("HighScores", main, HomeButton.enumButtonType.HighScores);
            // Buttons kept in variables here are handed to HomeCamera and AppOfTheDay further
            // down.
            GameObject facebook = NewHomeButton("Facebook", main, HomeButton.enumButtonType.Facebook);
            GameObject news = NewHomeButton("News", main, HomeButton.enumButtonType.NewsZALRIVIA);
            GameObject share = NewHomeButton("Share", main, HomeButton.enumButtonType.HomeShare);
            NewHomeButton("Bowling3D", main, HomeButton.enumButtonType.Bowling3D);
            GameObject gameCenter = NewHomeButton("GameCenter", main, HomeButton.enumButtonType.GameCenter);
            GameObject services = NewHomeButton("GameServices", main, HomeButton.enumButtonType.GameServices);
            // GameServicesHomeButton sits on the GameServices button's own object, and a child
            // sprite becomes its sprite field.
            Add<GameServicesHomeButton>(services).sprite = Add<UISprite>(Obj("GameServicesIcon", services));
            // PromoOtherBowling gets a child texture and two named 256 by 256 blanks.
            PromoOtherBowling promo = Button<PromoOtherBowling>("PromoOtherBowling", main);
            promo.btnTexture = Add<UITexture>(Obj("PromoTexture", promo.gameObject));
            promo.texBowling3D = new Texture2D(256, 256) { name = "promoBowling3D" };
            promo.texBowlingWestern = new Texture2D(256, 256) { name = "promoBowlingWestern" };
            AppOfTheDay appOfDay = Button<AppOfTheDay>("AppOfTheDay", main);
            // AppOfTheDay's texture is on its own object rather than a child, so show describes it
            // as AppOfTheDay=texture:... ahead of its collider.
            appOfDay.spriteButton = Add<UITexture>(appOfDay.gameObject);
            UILabel title = Label("Title", main, "Bowling");
            ResizeFontTranslation resize = Add<ResizeFontTranslation>(title.gameObject);
            // The chained assignment sets all four language resize values to 80.
            resize.JapaneseResize = resize.KoreanResize = resize.ChineseResize = resize.RussianResize = 80;
            ColliderResize collider = Add<ColliderResize>(Obj("PlayArea", main));
            Add<BoxCollider>(collider.gameObject);
            collider.target = Obj("Lane", main).transform;
            // The lane is scaled 4 by 1 by 18, and ColliderResize points at it as its target.
            collider.target.localScale = new Vector3(4, 1, 18);

            GameObject amount = Obj("UIRootPlayersAmount", ui);
            // Player1 + (i - 1) walks the enum from Player1: i = 3 gives the value two after it.
            for (int i = 1; i <= 4; i++)
                NewHomeButton("Player" + i, amount, HomeButton.enumButtonType.Player1 + (i - 1));

            GameObject names = Obj("UIRootSetPlayerNames", ui);
            PanelInputPlayers panel = Add<PanelInputPlayers>(Obj("PanelInputPlayers", names));
            panel.inputs = new UIInput[4];
            // Inputs are named InputPlayer1 to InputPlayer4, the names the type command finds them
            // by.
            for (int i = 0; i < 4; i++) panel.inputs[i] = Add<UIInput>(Obj("InputPlayer" + (i + 1), panel.gameObject));
            // The error label's object, not the label itself, goes into panel.error.
            panel.error = Label("NamesError", panel.gameObject, "Enter a name for every player").gameObject;
            NewHomeButton("StartGame", names, HomeButton.enumButtonType.StartGame);

            GameObject quit = Obj("UIQuit", ui);
            Label("QuitQuestion", quit, "Quit the game?");
            NewHomeButton("QuitGameYes", quit, HomeButton.enumButtonType.QuitGameYes);
            NewHomeButton("QuitGameNo", quit, HomeButton.enumButtonType.QuitGameNo);

            // Back sits directly under UIRoot, outside every panel.
            GameObject back = NewHomeButton("Back", ui, HomeButton.enumButtonType.Back);

            GameObject highScores = Obj("UIHighScores", ui);
            HomeHighscoreLoader loader = Add<HomeHighscoreLoader>(highScores);
            loader.grid = Add<UIGrid>(Obj("HighScoreGrid", highScores));
            loader.grid.cellHeight = 60;
            // Cells 60 high with one per line make a single column.
            loader.grid.maxPerLine = 1;
            // EngineHost.Prefab gets a builder: each call makes an ItemHighScore whose unset
            // fields Wire fills.
            loader.itemGridPrefab = EngineHost.Prefab(() => Wired<ItemHighScore>("ItemHighScore").gameObject);

            GameObject gameServices = Obj("UIGameServices", ui);
            GameServicesManager manager = Add<GameServicesManager>(gameServices);
            // Each services button gets its type, a child label named NAME + Label, and a child
            // background sprite named NAME + Background.
            manager.connexion = NewServicesButton("Connexion", gameServices, ServicesButton.enumButtonType.Connexion);
            manager.achievements = NewServicesButton("Achievements", gameServices, ServicesButton.enumButtonType.Achievements);
            manager.leaderboard = NewServicesButton("Leaderboards", gameServices, ServicesButton.enumButtonType.Leaderboards);

            Add<HomePins>(Obj("HomePins"));
            Add<GameManager>(Obj("GameManager"));

            GameObject camera = Obj("Main Camera");
            // Tagged MainCamera, the tag Unity's Camera.main looks for.
            camera.tag = "MainCamera";
            Add<Camera>(camera);
            HomeCamera homeCamera = Add<HomeCamera>(camera);
            homeCamera.ZALRIVIANewsButton = news;
            // ZALRIVIANewsButton and newsButton both point at the one News button.
            homeCamera.newsButton = news;
            homeCamera.gameCenterButton = gameCenter;
            homeCamera.facebookButton = facebook;
            homeCamera.shareButton = share;
            homeCamera.appOfDayZalriviaIcon = appOfDay.gameObject;
            homeCamera.gameServices = services;
            appOfDay.target = camera;
            // AppOfTheDay gets the camera object and a method name as a string, setButtons, rather
            // than a typed reference.
            appOfDay.callback = "setButtons";

            HomeManager home = Add<HomeManager>(Obj("HomeManager"));
            home.UIRootMain = main;
            home.UIRootPlayersAmount = amount;
            home.UIRootSetPlayerNames = names;
            home.UIQuit = quit;
            home.UIBackButton = back;
            home.UIHighScores = highScores;
            home.UIGameServices = gameServices;
            home.panelInputPlayers = panel;
        }

        static void BallSelection()
        {
            Add<Camera>(Obj("BallSelectionCamera"));
            // Ball selection builds under GroupBallSelection: a player-turn label, four named
            // materials, the two flow buttons from HomeButton and a way home from GameButtons.
            BallSelectionManager selection = Add<BallSelectionManager>(Obj("GroupBallSelection"));
            selection.labelPlayer = Label("PlayerTurn", selection.gameObject);
            selection.ballMaterials = new[] { new Material("BallRed"), new Material("BallBlue"), new Material("BallGreen"), new Material("BallGold") };
            NewHomeButton("SelectBallNextPlayer", selection.gameObject, HomeButton.enumButtonType.SelectBallNextPlayer);
            NewHomeButton("SelectBallDone", selection.gameObject, HomeButton.enumButtonType.SelectBallDone);
            NewGameButton("HomeFromBallSelection", selection.gameObject, GameButtons.enumButtonType.HomeFromBallSelection);
        }

        static void Bowling()
        {
            // Bowling builds the lane scene: score sheets, seven cameras, the ball, the two
            // trigger cubes, the pin rack template and the game UI, most of it wired into
            // MainCameraGame.
            Add<EZReplayManager>(Obj("EZReplayManager"));

            ScoreManager scores = Add<ScoreManager>(Obj("ScoreManager"));
            scores.ScoreContainer = Obj("ScoreContainer", scores.gameObject);
            // UIScore is a template: EngineHost.Prefab holds the ScoreSheet builder, not a built
            // sheet.
            scores.UIScore = EngineHost.Prefab(ScoreSheet);
            Add<Camera>(Obj("CameraScore"));

            GameObject cameras = Obj("CameraManager");
            CameraManager cameraManager = Add<CameraManager>(cameras);
            // Seven slots are filled at index (int)c for each enumCamera value, and each camera
            // object is named after its value; this holds only while the enum's values run from 0
            // to 6. Only Cameras[0] is tagged MainCamera.
            cameraManager.Cameras = new Camera[7];
            foreach (CameraManager.enumCamera c in Enum.GetValues(typeof(CameraManager.enumCamera)))
                cameraManager.Cameras[(int)c] = Add<Camera>(Obj(c.ToString(), cameras));
            cameraManager.Cameras[0].tag = "MainCamera";
            // GestureScript sits on CameraManager, where Commands.Roll checks ballIsRolling.
            Add<GestureScript>(cameras);

            GameObject ball = Obj("bowlingBall");
            // Named bowlingBall and tagged Ball; Commands.Roll finds it by that name and sends its
            // Collider to the trigger cubes.
            ball.tag = "Ball";
            Add<Rigidbody>(ball);
            Add<Collider>(ball);
            Add<Ballscript>(ball);
            Add<Renderer>(ball).material = new Material("BallDefault");
            ball.transform.localPosition = new Vector3(0, 0.2f, -9);

            // Each cube object carries its script plus a BoxCollider, and is named the way
            // Commands.Roll looks it up.
            Add<BoxCollider>(Add<CubeChangementCamera>(Obj("CubeChangementCamera")).gameObject);
            Add<BoxCollider>(Add<CubeColliderUnder>(Obj("CubeColliderUnder")).gameObject);

            GameObject ui = Obj("UI");
            GameObject game = Obj("MainCameraGame");
            Add<AudioSource>(game);
            MainCameraGame main = Add<MainCameraGame>(game);
            // AllPins holds the Pins builder as a template; Roll reads a rack through
            // MainCameraGame.instance.currentPins.
            main.AllPins = EngineHost.Prefab(Pins);
            main.ball = ball;
            main.UITuto = Obj("UITuto", ui);
            Label("TutoText", main.UITuto, "Swipe up to throw the ball");
            NewGameButton("CloseTuto", main.UITuto, GameButtons.enumButtonType.CloseTuto);
            main.UIStrike = Label("Strike", ui, "STRIKE!").gameObject;
            main.UISpare = Label("Spare", ui, "SPARE!").gameObject;
            // Strike and spare labels start inactive, so show leaves them out while they stay off.
            main.UIStrike.SetActive(false);
            main.UISpare.SetActive(false);
            main.UIBtnPause = NewGameButton("Pause", ui, GameButtons.enumButtonType.Pause);
            // The back button's object is named FacebookBack, while its type is back.
            main.UIBtnBack = NewGameButton("FacebookBack", ui, GameButtons.enumButtonType.back);
            main.UIPause = Obj("UIPause", ui);
            Label("Paused", main.UIPause, "Pause");
            NewGameButton("Resume", main.UIPause, GameButtons.enumButtonType.Resume);
            NewGameButton("PauseRetry", main.UIPause, GameButtons.enumButtonType.Retry);
            NewGameButton("PauseMainMenu", main.UIPause, GameButtons.enumButtonType.MainMenu);
            NewGameButton("PauseOtherGames", main.UIPause, GameButtons.enumButtonType.OtherGames);
            NewGameButton("FacebookOptions", main.UIPause, GameButtons.enumButtonType.FacebookOptions);
            // The pause layer has its own rate button, kept apart from the end-game one set below.
            main.ButtonRateTheGameInPauseLayer = NewGameButton("PauseRateTheGame", main.UIPause, GameButtons.enumButtonType.RateTheGame);
            main.UIReplay = Obj("UIReplay", ui);
            Label("ReplayText", main.UIReplay, "Replay");
            NewGameButton("SkipReplay", main.UIReplay, GameButtons.enumButtonType.SkipReplay);
            main.UIFacebookOption = Obj("UIFacebookOption", ui);
            GameObject login = NewFacebookButton("FacebookLogin", main.UIFacebookOption, enumFacebookUIButton.Login);
            login.GetComponent<FacebookUIButton>().label = Label("FacebookLoginLabel", login, "Log in");
            NewFacebookButton("FacebookScores", main.UIFacebookOption, enumFacebookUIButton.showScores);
            NewGameButton("PrivacyPolicy", main.UIFacebookOption, GameButtons.enumButtonType.privacyPolicy);
            // The Facebook options panel and back button start inactive, and GameObject.Find in
            // Commands cannot reach them while they stay so.
            main.UIFacebookOption.SetActive(false);
            main.UIBtnBack.SetActive(false);

            main.UIEndGame = Obj("UIEndGame", ui);
            main.endGameManager = Add<EndGameManager>(main.UIEndGame);
            // ShareFacebook uses the FacebookOptions type. Wire runs after this assignment, so
            // ButtonShareFacebook keeps this button and only the still-null fields get
            // placeholders.
            main.endGameManager.ButtonShareFacebook = NewGameButton("ShareFacebook", main.UIEndGame, GameButtons.enumButtonType.FacebookOptions);
            Wire(main.endGameManager);
            // These four are added after Wire, as plain children of UIEndGame.
            main.ButtonRateTheGame = NewGameButton("RateTheGame", main.UIEndGame, GameButtons.enumButtonType.RateTheGame);
            NewGameButton("Retry", main.UIEndGame, GameButtons.enumButtonType.Retry);
            NewGameButton("MainMenu", main.UIEndGame, GameButtons.enumButtonType.MainMenu);
            NewGameButton("OtherGames", main.UIEndGame, GameButtons.enumButtonType.OtherGames);

            main.pauseController = Add<PauseController>(Obj("PauseController"));
            main.Barre = Obj("Barre");
            Add<Animation>(main.Barre);
            main.TrailKit = Obj("TrailKit");
            // The clips are blank apart from their names.
            main.SoundBowlingPins = new AudioClip { name = "pins" };
            main.StrikeSound = new AudioClip { name = "strike" };
            main.SpareSound = new AudioClip { name = "spare" };
            main.WindSound = new AudioClip { name = "wind" };
        }

        // The score sheet template, one copy per player; labels named after the sheet's cells.
        static GameObject ScoreSheet()
        {
            // ScorePanel is set before Wire, which keeps it and makes a child for every other null
            // public field, including the UILabel cells Commands.Sheet reads by name.
            UIScoreManager sheet = Add<UIScoreManager>(Obj("UIScore"));
            sheet.ScorePanel = Add<UIPanel>(sheet.gameObject);
            Wire(sheet);
            // ScoreBackground only exists once Wire has made it, so this scaling has to follow
            // Wire.
            sheet.ScoreBackground.transform.localScale = new Vector3(700, 60, 1);
            return sheet.gameObject;
        }

        // The rack template: ten pins and their lights.
        static GameObject Pins()
        {
            GameObject rack = Obj("AllPins");
            PinManager manager = Add<PinManager>(rack);
            manager.pins = new GameObject[10];
            manager.pinLights = new GameObject[10];
            for (int i = 0; i < 10; i++)
            {
                // Pin objects are named Pin1 to Pin10, and pinNumber runs 1 to 10, the numbers the
                // roll command takes. Each light, PinLight1 to PinLight10, is a sibling under the
                // rack rather than a child of its pin.
                GameObject pin = Obj("Pin" + (i + 1), rack);
                pin.tag = "pinToPlay";
                Add<Rigidbody>(pin);
                Add<Collider>(pin);
                Add<AudioSource>(pin);
                Pin script = Add<Pin>(pin);
                script.pinNumber = i + 1;
                // All four hit clip fields share one clip named pinHit.
                script.pin001 = script.pin002 = script.pin003 = script.pin004 = new AudioClip { name = "pinHit" };
                manager.pins[i] = pin;
                manager.pinLights[i] = Obj("PinLight" + (i + 1), rack);
            }
            return rack;
        }

        // The Facebook test panel: GuiManager's buttons over the Facebook singletons.
        static void FacebookTest()
        {
            // The test panel gets the same Facebook objects the splash makes, plus GuiManager.
            FacebookObjects();
            Add<GuiManager>(Obj("GuiManager"));
        }

        // FacebookPlugin and FacebookManager with its popups over one backdrop.
        static void FacebookObjects()
        {
            // Called by Splash and FacebookTest, so both get the same Facebook objects.
            Add<FacebookPlugin>(Obj("FacebookPlugin"));
            GameObject root = Obj("FacebookManager");
            Add<UIRoot>(root);
            FacebookManager manager = Add<FacebookManager>(root);
            manager.Background = Obj("FacebookBackground", root);

            // Each popup is a FacebookStage on a child of FacebookManager, reached through the
            // manager's fields.
            manager.Loading = Stage("FacebookLoading", root);
            Label("LoadingText", manager.Loading.gameObject, "Loading...");

            manager.Message = Stage("FacebookMessage", root);
            PanelMessage message = Add<PanelMessage>(manager.Message.gameObject);
            message.lblText = Label("MessageText", manager.Message.gameObject);
            LabelSize size = Add<LabelSize>(message.lblText.gameObject);
            // LabelSize's target is a sibling frame scaled 500 by 300, and its border is 10.
            size.target = Obj("MessageFrame", manager.Message.gameObject).transform;
            size.target.localScale = new Vector3(500, 300, 1);
            size.border = 10;
            NewFacebookButton("CloseMessage", manager.Message.gameObject, enumFacebookUIButton.CloseMessage);

            manager.Permission = Stage("FacebookPermission", root);
            PanelPermission permission = Add<PanelPermission>(manager.Permission.gameObject);
            permission.lblText = Label("PermissionText", manager.Permission.gameObject);
            GameObject grant = NewFacebookButton("BtnPermission", manager.Permission.gameObject, enumFacebookUIButton.BtnPermission);
            // The grant button's text label is a child of the button itself.
            permission.lblTxtBtn = Label("PermissionButtonText", grant);
            NewFacebookButton("ClosePermission", manager.Permission.gameObject, enumFacebookUIButton.ClosePermission);

            manager.AppScore = Stage("FacebookLeaderboard", root);
            GameObject board = manager.AppScore.gameObject;
            Add<PanelAppScore>(board);
            Add<UIPanel>(board);
            GenerateLeaderboard leaderboard = Add<GenerateLeaderboard>(board);
            leaderboard.background = Obj("LeaderboardBackground", board).transform;
            leaderboard.background.localScale = new Vector3(530, 900, 1);
            leaderboard.grid = Add<UIGrid>(Obj("LeaderboardGrid", board));
            leaderboard.grid.cellHeight = 110;
            // itemPrebab is the field's name as declared; the LeaderboardItem builder is passed as
            // a template.
            leaderboard.itemPrebab = EngineHost.Prefab(LeaderboardItem);
            NewFacebookButton("CloseLeaderboard", board, enumFacebookUIButton.CloseLeaderboard);
            NewFacebookButton("Invite", board, enumFacebookUIButton.Invite);
            GameObject login = NewFacebookButton("LeaderboardLogin", board, enumFacebookUIButton.Login);
            // This login label starts as 'Log out', while the Bowling scene's starts as 'Log in'.
            login.GetComponent<FacebookUIButton>().label = Label("LeaderboardLoginLabel", login, "Log out");

            // The backdrop and four stages are turned off once built, while the FacebookManager
            // root stays active.
            foreach (GameObject popup in new[] { manager.Background, manager.Loading.gameObject, manager.Message.gameObject, manager.Permission.gameObject, board })
                popup.SetActive(false);
        }

        static GameObject LeaderboardItem()
        {
            // Wired makes a root ItemLeaderboard whose fields Wire has filled, so bgBlue exists
            // before it is scaled.
            ItemLeaderboard item = Wired<ItemLeaderboard>("ItemLeaderboard");
            Add<BoxCollider>(item.gameObject);
            item.bgBlue.transform.localScale = new Vector3(400, 100, 1);
            return item.gameObject;
        }

        static FacebookStage Stage(string name, GameObject parent) { return Add<FacebookStage>(Obj(name, parent)); }

        static ServicesButton NewServicesButton(string name, GameObject parent, ServicesButton.enumButtonType type)
        {
            ServicesButton button = Button<ServicesButton>(name, parent);
            button.type = type;
            button.label = Label(name + "Label", button.gameObject);
            button.background = Add<UISprite>(Obj(name + "Background", button.gameObject));
            return button;
        }

        // ---- the scene file's plumbing ----

        static GameObject Obj(string name, GameObject parent = null)
        {
            // A null parent leaves the object as a root, which is where show starts its walk.
            var go = new GameObject(name);
            if (parent != null) go.transform.parent = parent.transform;
            return go;
        }

        static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

        /// <summary>
        /// The BoxCollider goes on first, so every button object has one; show prints such objects
        /// as [name] when they carry no label, sprite or texture.
        /// </summary>
        static T Button<T>(string name, GameObject parent) where T : Component
        {
            GameObject go = Obj(name, parent);
            Add<BoxCollider>(go);
            return Add<T>(go);
        }

        static GameObject NewHomeButton(string name, GameObject parent, HomeButton.enumButtonType type)
        {
            HomeButton button = Button<HomeButton>(name, parent);
            button.buttonType = type;
            return button.gameObject;
        }

        static GameObject NewGameButton(string name, GameObject parent, GameButtons.enumButtonType type)
        {
            GameButtons button = Button<GameButtons>(name, parent);
            button.buttonType = type;
            return button.gameObject;
        }

        static GameObject NewFacebookButton(string name, GameObject parent, enumFacebookUIButton type)
        {
            FacebookUIButton button = Button<FacebookUIButton>(name, parent);
            button.type = type;
            return button.gameObject;
        }

        /// <summary>
        /// Text defaults to empty, which show prints as NAME="".
        /// </summary>
        static UILabel Label(string name, GameObject parent, string text = "")
        {
            UILabel label = Add<UILabel>(Obj(name, parent));
            label.text = text;
            return label;
        }

        static GameObject Texture(string name, GameObject parent)
        {
            GameObject go = Obj(name, parent);
            // The texture is a 620 by 200 blank, named after its object.
            Add<UITexture>(go).mainTexture = new Texture2D(620, 200) { name = name };
            return go;
        }

        /// <summary>
        /// Makes a new root object named NAME, adds T, and fills T's unset fields.
        /// </summary>
        static T Wired<T>(string name) where T : Component
        {
            T component = Add<T>(Obj(name));
            Wire(component);
            return component;
        }

        /// <summary>
        /// Gives each unset public GameObject, component or texture field a new child or blank
        /// placeholder named after it, as the scene's references would.
        /// </summary>
        static void Wire(Component owner)
        {
            // Only public instance fields are looked at. Non-null fields are skipped, so anything
            // assigned before Wire stays. A GameObject field gets a child object, any Component
            // type gets a child carrying that component, and a Texture2D gets a 128 by 128 blank,
            // each named after the field; other field types are left alone. For example, a null
            // UILabel field LabelName becomes a child LabelName with a UILabel.
            foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(owner) != null) continue;
                Type type = field.FieldType;
                if (type == typeof(GameObject)) field.SetValue(owner, Obj(field.Name, owner.gameObject));
                else if (typeof(Component).IsAssignableFrom(type)) field.SetValue(owner, Obj(field.Name, owner.gameObject).AddComponent(type));
                else if (type == typeof(Texture2D)) field.SetValue(owner, new Texture2D(128, 128) { name = field.Name });
            }
        }
    }
}
