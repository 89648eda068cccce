/*
 * Builds the AR scan scene in code: a camera with Vuforia start-up, focus and track control, five
 * image-target pages, five brick holograms, an info panel set, and hint, share, back and message
 * UI. Each page carries a game opener and a brick opener, handed to that page's trackable event
 * handler. When an opener's event fires, the message is shown, tracking stops and the back, info
 * and share buttons stop being interactive. The OK button undoes those three steps.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Vuforia;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Scene 1: the AR scan. Pages 1 to 5 unlock game N-1 and brick N-1, a message tells whether the
    /// content is new, holograms stand for the bricks still closed.
    /// </summary>
    public static class ScanScene
    {
        public static void Build()
        {
            var camera = MainCamera("ARCamera");
            Add<VuforiaIniter>(camera, "InitOnStart", true);
            camera.AddComponent<VuforiaInitializationHandler>();
            camera.AddComponent<AutoFocus>();
            var track = camera.AddComponent<VuforiaTrackControll>();

            // Page index i is cast straight to both enums, so Page1 to Page5 open Tower through
            // Runner; VallerexLegoType names only three members, so i = 3 and 4 give unnamed
            // values.
            for (int i = 0; i < 5; i++)
            {
                var page = Obj("Page" + (i + 1));
                page.AddComponent<TrackableBehaviour>();
                var game = Add<VallerexGameOpener>(page, "_game", (VallerexGameType)i);
                var lego = Add<VallerexLegoOpener>(page, "_lego", (VallerexLegoType)i);
                // The two openers go to the handler as one array, game first and brick second.
                Add<InstructionImageTargetTrackableEventHandler>(page, "_vallerexContentOpeners", new VallerexContentOpener[] { game, lego });
                Obj("Model", page, false);
            }

            // There is one hologram per brick, Brick0 to Brick4, each given brick type i, a
            // Standard child and a Hologram child created with the flag false.
            var holograms = new Hologram[5];
            var hologramsRoot = Obj("Holograms");
            for (int i = 0; i < holograms.Length; i++)
            {
                var brick = Obj("Brick" + i, hologramsRoot);
                holograms[i] = Add<Hologram>(brick, "_lego", (VallerexLegoType)i,
                    "_standart", new[] { Obj("Standard", brick) }, "_hologram", new[] { Obj("Hologram", brick, false) });
            }
            // The activator receives all five holograms in brick order.
            Add<HologramsActivator>(hologramsRoot, "_holograms", holograms);

            var infoPanels = InfoPanels();
            var info = Button("Info", null, infoPanels.ShowInfo);
            // The field names are passed as strings, so "_soucre" keeps the spelling of the field
            // in Info.
            Add<Info>(info.gameObject, "_button", info, "_soucre", Sound(info.gameObject, 0.2f));

            var hint = Term("Hint", null, "scan_text_hint");
            // Along with its hint term, the text carries a second term, "scan_text_hint_tablet",
            // handed to TabletCpecifitTerm.
            Add<TabletCpecifitTerm>(hint.gameObject, "_localize", hint, "_term", "scan_text_hint_tablet");

            var share = Button("Share", null);
            share.onClick.AddListener(share.gameObject.AddComponent<Share>().ShareScreenshot);

            var back = Back();

            var message = Ui("Message");
            var panel = Ui("Panel", message, false).AddComponent<Image>();
            panel.color = new Color(0, 0, 0, 0.6f);
            var box = Term("MessageBox", message, "");
            // The message box stays inactive until the message component shows it.
            box.gameObject.SetActive(false);
            var scanMessage = Add<InstructionScanMeassege>(message, "_backPanel", panel, "_buttonBox", box.gameObject,
                "_meassege", box, "_audioSource", Sound(message));
            // MenuToggle receives the back, info and share buttons, so their interactable state is
            // switched together.
            var toggle = Add<MenuToggle>(message, "_toggle", new[] { back, info, share });
            // OK runs three handlers in this order: hide the message, restart tracking, and make
            // the toggled buttons interactive again. This reverses the three listeners added
            // below.
            Button("OK", box.gameObject, scanMessage.Hide, track.StartTrack, () => toggle.SetInteractable(true));
            // Get reads the private event field, and the cast succeeds only if that field is a
            // UnityEvent<ContentType, bool>.
            var opened = (UnityEvent<ContentType, bool>)Get(message.AddComponent<VallerexContentOpenerUnityEvent>(), "_onTryOpenContent");
            opened.AddListener(scanMessage.Show);
            // The two lambdas ignore the content type and flag, so every opener event stops
            // tracking and locks the buttons.
            opened.AddListener((type, open) => track.StopTrack());
            opened.AddListener((type, open) => toggle.SetInteractable(false));
        }

        /// <summary>
        /// Creates the hidden info root with three hidden panels, a hidden bottom-button hider and
        /// a Next button. HiderPanels is set to an empty array, and the same MenuShowHideInfo comes
        /// back from Set.
        /// </summary>
        private static MenuShowHideInfo InfoPanels()
        {
            var root = Ui("InfoPanels", null, false);
            var info = root.AddComponent<MenuShowHideInfo>();
            var panels = new GameObject[3];
            for (int i = 0; i < panels.Length; i++) panels[i] = Ui("Panel" + (i + 1), root, false);
            info.BottomButtonsHider = Ui("BottomButtonsHider", root, false);
            Button("Next", root, info.NextPanel);
            return Set(info, "InfoPanels", panels, "HiderPanels", new Image[0]);
        }
    }
}
