/*
 * Assembles the main menu in code. It sets up a database initializer with default content, scene
 * openers, a scroll area with collection, games, AR and VR views, the brick detail view, back
 * buttons, language toggles, an info sequence and a loading screen. Most buttons only notify the
 * MainMenu mediator through a MediatorNotifier. Every part is handed to the MainMenu in one Set at
 * the end. The loading screen is switched on by an asynchronous scene load event.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Scene 0: the menu with its collection, games, AR and VR views, the brick detail, settings and
    /// the loading screen. It opens on the AR view.
    /// </summary>
    public static class MenuScene
    {
        /// <summary>
        /// Index i is cast to VallerexGameType for each game button. The same names serve as the
        /// scenes those buttons load and as the TabOpener's scene names, so the order here has to
        /// follow the enum's order.
        /// </summary>
        private static readonly string[] Games = { "Tower", "Basketball", "Darts", "Labyrinth", "Runner" };
        private static TransitionColors _colors;

        private static TransitionColors Colors => Asset(ref _colors, () => Set(ScriptableObject.CreateInstance<TransitionColors>(),
            "_icon", new OnOfColors { OnColor = new Color(1, 1, 1), OffColor = new Color(0.5f, 0.5f, 0.5f) },
            "_background", new OnOfColors { OnColor = new Color(0.1f, 0.79f, 1), OffColor = new Color(0.2f, 0.2f, 0.2f) }));

        public static void Build()
        {
            var dbObject = Obj("Db");
            Add<DbInitializer>(dbObject, "_dbControll", dbObject.AddComponent<DbControll>(), "_defaultContent", Scenes.Content);
            var openers = Obj("Openers");
            Add<InfoOpener>(openers, "_arSceneBuildIndex", 1);
            Add<TabOpener>(openers, "_sceneNames", Games);

            var menu = Obj("MainMenu");
            // One 0.2 s click sound serves both the MainMenu and the games Tab.
            var click = Sound(menu, 0.2f);
            var mainMenu = menu.AddComponent<MainMenu>();
            var quiter = menu.AddComponent<MenuQuiter>();
            Add<LockAligment>(menu, "ScreenOrientation", ScreenOrientation.Portrait);

            var title = Term("Title", null, "menu_icon_scan");
            var settings = Notifier("Settings", null, mainMenu);
            var infoPanels = InfoPanels();
            var info = Button("Info", null, infoPanels.ShowInfo);
            var collection = Notifier("Collection", null, mainMenu);
            var games = Notifier("Games", null, mainMenu);
            Add<Tab>(games.gameObject, "_button", games, "_soucre", click);
            var ar = Notifier("AR", null, mainMenu);
            var vr = Notifier("VR", null, mainMenu);

            var scroll = Ui("Scroll").AddComponent<ScrollRect>();
            var collectionView = Ui("CollectionView", scroll.gameObject, false);
            Add<GridFill>(collectionView, "_fillChild", true);
            var cells = new Button[5];
            for (int i = 0; i < cells.Length; i++) cells[i] = Cell("Cell" + (i + 1), collectionView, mainMenu);
            var gamesView = Ui("GamesView", scroll.gameObject, false);
            for (int i = 0; i < Games.Length; i++)
            {
                var button = Loader(Games[i], gamesView);
                Add<ButtonGameActivator>(button.gameObject, "_button", button, "_gameType", (VallerexGameType)i);
            }
            var arView = Ui("ARView", scroll.gameObject);
            var scan = Loader("Scan", arView);
            scan.tag = "SpecificARstarter";
            Add<ReLinkButton>(scan.gameObject, "_button", scan);
            var vrView = Ui("VRView", scroll.gameObject, false);
            // A click does not load the VR scene directly. It enables the VR platform (wired
            // below), and the loader's Load runs when VrSettings raises its VR started event.
            var enterVr = Loader("EnterVR", vrView, "VR", false);
            var vrSettings = Add<VrSettings>(menu, "_nameOfVrPlatform", "cardboard");
            Event(vrSettings, "_vrStarted").AddListener(enterVr.GetComponent<SceneLoader>().Load);
            enterVr.onClick.AddListener(vrSettings.EnableVrPlatform);
            // ARView alone is created active and becomes the scroll's content; the cast holds
            // because Ui always adds a RectTransform.
            scroll.content = (RectTransform)arView.transform;

            var upView = UpView(vrSettings);
            // Both back buttons start hidden, also get a BackButtonHandler, and are passed to
            // MenuQuiter as objects at the end.
            var backFromUpView = Notifier("BackFromUpView", null, mainMenu, false);
            var backFromSettings = Notifier("BackFromSettings", null, mainMenu, false);
            backFromUpView.gameObject.AddComponent<BackButtonHandler>();
            backFromSettings.gameObject.AddComponent<BackButtonHandler>();
            var language = Ui("Language", null, false);
            var english = LanguageButton("English", language, true);
            var bulgarian = LanguageButton("Bulgarian", language, false);
            // A click on either language button sets the localization language, turns its own
            // Toggle on and the other's off; English starts on.
            Choose(english, "English", bulgarian);
            Choose(bulgarian, "Bulgarian", english);
            Add<OnStartAppBulgarianLanguageSetter>(menu, "_bulgarian", bulgarian);

            var loading = Ui("Loading");
            var spinner = Ui("Spinner", loading, false);
            Add<InfiniteRotation>(spinner, "_speed", -5f);
            // LoadingScreen gets its background Image, the inactive spinner to switch on, the
            // scroll area to switch off and the six top buttons. The generic load-started event is
            // read with Get and cast so EnableLoadingScreen receives its AsyncOperation.
            var screen = Add<LoadingScreen>(loading, "_background", loading.AddComponent<Image>(), "_switchedOn", new[] { spinner },
                "_switchedOff", new[] { scroll.gameObject }, "_disableInteractivity", new[] { collection, games, ar, vr, settings, info });
            ((UnityEvent<AsyncOperation>)Get(loading.AddComponent<SceneLoaderUnityEvent>(), "_asyncSceneLoadStarted"))
                .AddListener(screen.EnableLoadingScreen);

            Set(mainMenu, "_click", click, "_title", title, "_collection", collection, "_games", games, "_ar", ar, "_vr", vr,
                "_scroll", scroll, "_collectionView", collectionView.transform, "_gameObjectView", gamesView.transform,
                "_arView", arView.transform, "_vrView", vrView.transform, "_language", language, "_gridElement", cells,
                "_upView", upView, "_settings", settings, "_info", info, "_backFromUpView", backFromUpView,
                "_backFromSettings", backFromSettings);
            Set(quiter, "_backFromSettings", backFromSettings.gameObject, "_backFromUpView", backFromUpView.gameObject);
        }

        private static Button Notifier(string name, GameObject parent, Mediator mediator, bool active = true)
        {
            var button = Button(name, parent);
            // Notify is added before SetActive, so a button created inactive is already wired.
            button.onClick.AddListener(Add<MediatorNotifier>(button.gameObject, "_mediator", mediator).Notify);
            button.gameObject.SetActive(active);
            return button;
        }

        private static Button Loader(string name, GameObject parent, string scene = null, bool load = true)
        {
            var button = Button(name, parent);
            // With no scene given, the button's own name is the scene name, so "Darts" loads
            // Darts; with load false, the loader is attached but not wired to the click.
            var loader = Add<SceneLoader>(button.gameObject, "_sceneName", scene ?? name);
            if (load) button.onClick.AddListener(loader.Load);
            return button;
        }

        private static Button Cell(string name, GameObject parent, Mediator mediator)
        {
            var cell = Ui(name, parent);
            var lego = cell.AddComponent<LegoGridElement>();
            var element = cell.AddComponent<GridElement>();
            var button = cell.AddComponent<Button>();
            // A click on a cell notifies the MainMenu. The GridElement gets its index text,
            // RawImage, an "x0" counter and the button, and the LegoGridElement gets the
            // GridElement.
            button.onClick.AddListener(Add<MediatorNotifier>(cell, "_mediator", mediator).Notify);
            Set(element, "_indexNumber", Text("Index", cell), "_content", Ui("Image", cell).AddComponent<RawImage>(),
                "_counter", Text("Counter", cell, "x0"), "_button", button);
            Set(lego, "_element", element);
            return button;
        }

        private static MenuShowHideInfo InfoPanels()
        {
            var root = Ui("InfoPanels", null, false);
            var info = root.AddComponent<MenuShowHideInfo>();
            var panels = new GameObject[3];
            var hiders = new Image[3];
            for (int i = 0; i < 3; i++)
            {
                // Each panel starts hidden, while each hider is a black image at 0.33 alpha that
                // stays active under the inactive root.
                panels[i] = Ui("Panel" + (i + 1), root, false);
                hiders[i] = Ui("Hider" + (i + 1), root).AddComponent<Image>();
                hiders[i].color = new Color(0, 0, 0, 0.33f);
            }
            info.BottomButtonsHider = Ui("BottomButtonsHider", root, false);
            Button("Next", root, info.NextPanel);
            return Set(info, "InfoPanels", panels, "HiderPanels", hiders);
        }

        private static UpView UpView(VrSettings vrSettings)
        {
            var root = Ui("UpView", null, false);
            var upView = root.AddComponent<UpView>();
            upView.Header = Term("Header", root, "");
            upView.Counter = Text("Counter", root);
            upView.Image = Ui("Image", root).AddComponent<RawImage>();
            var play = Button("Play", root, vrSettings.EnableVrPlatform);
            play.gameObject.SetActive(false);
            // The Play object goes into a field of the object held in upView's _buttons; Set works
            // on it because lookups use the runtime type.
            Set(Get(upView, "_buttons"), "_defoult", play.gameObject);
            Button("Plus", root, upView.Increase);
            Button("Minus", root, upView.Decrease);
            return upView;
        }

        private static Button LanguageButton(string name, GameObject parent, bool on)
        {
            var button = Button(name, parent);
            var toggle = button.gameObject.AddComponent<Toggle>();
            // isOn is set before SetColor is added as a listener, so this first value does not
            // reach ToggleTransition through the event.
            toggle.isOn = on;
            var transition = Add<ToggleTransition>(button.gameObject, "_transitionColors", Colors,
                "_iconImage", Ui("Icon", button.gameObject).AddComponent<Image>(), "_iconText", Text("Label", button.gameObject, name),
                "_background", button.gameObject.AddComponent<Image>());
            toggle.onValueChanged.AddListener(transition.SetColor);
            return button;
        }

        private static void Choose(Button button, string language, Button other)
        {
            button.onClick.AddListener(() =>
            {
                LocalizationManager.CurrentLanguage = language;
                button.GetComponent<Toggle>().isOn = true;
                other.GetComponent<Toggle>().isOn = false;
            });
        }
    }
}
