/*
 * Builds the VR tour in code. The player has a movement component and a camera made under it at
 * eye height. Around them are three tap markers, a walker on a two-stop route, a follower that
 * targets the player, a sign and an info board. Two input roots, Cardboard and Touch, are handed
 * to GyroInputController. The cardboard back control and the touch back button share one
 * SceneLoader, which points to Menu, and one VrSettings. A webcam image and screen scaling and
 * orientation components close the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Scene 7: the VR tour. The player stands on the floor with the camera at eye height and moves
    /// between three markers; a walker keeps its route, a follower walks after the player, and the
    /// inputs are the cardboard's on a phone with a gyroscope, touch otherwise.
    /// </summary>
    public static class VRScene
    {
        /// <summary>
        /// The two sign materials are created through Build.Asset and handed to
        /// MaterialFromLanguage.
        /// </summary>
        private static Material _english, _bulgarian;

        private static Material English => Asset(ref _english, () => new Material("SignEnglish"));
        private static Material Bulgarian => Asset(ref _bulgarian, () => new Material("SignBulgarian"));

        public static void Build()
        {
            var player = Obj("Player");
            player.AddComponent<PlayerMovement>();
            var cameraObject = MainCamera("Camera", player);
            // The camera sits 1.6 above the player's origin, at eye height.
            cameraObject.transform.localPosition = new Vector3(0, 1.6f, 0);
            var camera = cameraObject.GetComponent<Camera>();

            // The three markers lie at (0,0,4), (4,0,4) and (4,0,0), three corners of a four-unit
            // square on the floor.
            Point("Point1", new Vector3(0, 0, 4));
            Point("Point2", new Vector3(4, 0, 4));
            Point("Point3", new Vector3(4, 0, 0));

            var walker = Obj("Walker");
            walker.transform.position = new Vector3(-4, 0, 6);
            walker.AddComponent<NavMeshAgent>();
            walker.AddComponent<ThirdPersonCharacter>();
            // OnReturnToMovement is added to the walker Animator's behaviour list.
            walker.AddComponent<Animator>().Behaviours.Add(ScriptableObject.CreateInstance<OnReturnToMovement>());
            // The walker starts at (-4,0,6), so its first leg runs four units along -z to Stop1 at
            // (-4,0,2), then six units along x to Stop2, where its entry names the "Wave"
            // animation.
            Add<BrickPersonControl>(walker, "route", new List<BrickPersonRoute>
            {
                new BrickPersonRoute { point = At("Stop1", new Vector3(-4, 0, 2)).transform },
                new BrickPersonRoute { point = At("Stop2", new Vector3(2, 0, 2)).transform, actionAnimation = "Wave" }
            });

            var follower = Obj("Follower");
            follower.transform.position = new Vector3(-6, 0, -6);
            // The follower starts at (-6,0,-6) and its agent stops 1.5 units short of the target.
            follower.AddComponent<NavMeshAgent>().stoppingDistance = 1.5f;
            follower.AddComponent<ThirdPersonCharacter>();
            // AICharacterControl targets the player's transform, so the follower keeps after
            // wherever PlayerMovement takes the player.
            Add<AICharacterControl>(follower, "target", player.transform);

            // The sign stands at (-2,1,3) and carries LookAtPlayer together with the language
            // materials.
            var sign = At("Sign", new Vector3(-2, 1, 3));
            sign.AddComponent<MeshRenderer>();
            sign.AddComponent<LookAtPlayer>();
            Add<MaterialFromLanguage>(sign, "_english", English, "_bulgarian", Bulgarian);

            // The info board is at eye height, 1.6, two units ahead along z.
            At("InfoBoard", new Vector3(0, 1.6f, 2)).AddComponent<FlyBoard>();

            var inputs = Obj("Inputs");
            var controller = inputs.AddComponent<GyroInputController>();
            var cardboard = Obj("Cardboard", inputs);
            var cardboardBack = cardboard.AddComponent<CardboardBackButton>();
            var touch = Obj("Touch", inputs);
            var back = Obj("BackButton", touch);
            // The back button is placed 0.01 above the floor at z = 2, and its BoxCollider gives
            // the touch input something to hit.
            back.transform.position = new Vector3(0, 0.01f, 2);
            var backClick = back.AddComponent<ButtonBackClick>();
            back.AddComponent<BoxCollider>();
            Add<ButtonFloating>(back, "_camera", camera);
            var look = Obj("Look", touch);
            Add<NoGyroCameracontroll>(look, "cam", camera);
            look.AddComponent<GyroChecker>();
            // The controller receives both input roots, Cardboard as gvrInput and Touch as
            // standaloneInput.
            Set(controller, "gvrInput", cardboard, "standaloneInput", touch);

            var webCam = Ui("WebCam");
            webCam.AddComponent<RawImage>();
            webCam.AddComponent<RealWorldVeiw>();

            var settings = Obj("Settings");
            var vr = Add<VrSettings>(settings, "_nameOfVrPlatform", "cardboard");
            var loader = Add<SceneLoader>(settings, "_sceneName", "Menu");
            // Both back paths get the same loader and the same VrSettings, so either one goes to
            // Menu with the same VR settings.
            Set(cardboardBack, "sl", loader, "vrSettings", vr);
            Set(backClick, "sl", loader, "vr", vr);

            var screen = Obj("Screen");
            // Scaller is set to 0.5, and the screen orientation is LandscapeLeft.
            Add<DontTellAnyoneAboutThisScript>(screen, "Scaller", 0.5f);
            Add<LockAligment>(screen, "ScreenOrientation", ScreenOrientation.LandscapeLeft);
        }

        /// <summary>
        /// Sets a world position even when a parent is given, so children keep the exact
        /// coordinates passed in.
        /// </summary>
        private static GameObject At(string name, Vector3 position, GameObject parent = null)
        {
            var go = Obj(name, parent);
            go.transform.position = position;
            return go;
        }

        /// <summary>A marker: an arrow above a circle that is tapped to go there.</summary>
        private static void Point(string name, Vector3 position)
        {
            // The arrow is one unit above the marker and the circle 0.05 above it, both in world
            // coordinates. The circle's BoxCollider is the part that gets tapped.
            var root = At(name, position);
            At("Arrow", position + new Vector3(0, 1, 0), root).AddComponent<PointArrowMover>();
            var circle = At("Circle", position + new Vector3(0, 0.05f, 0), root);
            circle.AddComponent<BoxCollider>();
            circle.AddComponent<PointOfView>();
            circle.AddComponent<PointCircleScale>();
        }
    }
}
