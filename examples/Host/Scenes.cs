/*
 * Registers the scenes by name. Registration order gives the indices: Menu 0, Scan 1, Tower 2, and
 * so on up to Runner 6, VR 7, Error 8 and BasketballClassic 9. Content holds the shared brick
 * content, read from JSON through Build.Asset.
 */
using System;
using System.IO;
using StandIn;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The scenes in build order, each built in code, and the assets they share.
    /// </summary>
    public static class Scenes
    {
        private static VallerexBricksContentCollection _content;

        /// <summary>The default content asset: DefaultContent.json, each brick with a blank texture.</summary>
        public static VallerexBricksContentCollection Content => Build.Asset(ref _content, () =>
        {
            var content = ScriptableObject.CreateInstance<VallerexBricksContentCollection>();
            // The path is built from AppContext.BaseDirectory, so the file is looked up beside the
            // program, not in the working directory or Engine.DataPath. If it is missing,
            // File.ReadAllText throws FileNotFoundException.
            JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DefaultContent.json")), content);
            foreach (var lego in content.Legos)
            {
                // Each brick gets a 64 by 64 texture named after its Term, so the content needs no
                // image files.
                lego.Texture2D = new Texture2D(64, 64) { name = lego.Term };
            }
            return content;
        });

        public static void Register()
        {
            Engine.RegisterScene("Menu", MenuScene.Build);
            Engine.RegisterScene("Scan", ScanScene.Build);
            Engine.RegisterScene("Tower", TowerScene.Build);
            Engine.RegisterScene("Basketball", BasketballScene.Build);
            Engine.RegisterScene("Darts", DartsScene.Build);
            Engine.RegisterScene("Labyrinth", LabyrinthScene.Build);
            Engine.RegisterScene("Runner", RunnerScene.Build);
            Engine.RegisterScene("VR", VRScene.Build);
            // Error has an empty builder, but it still takes index 8, which keeps
            // BasketballClassic at 9.
            Engine.RegisterScene("Error", () => { });
            Engine.RegisterScene("BasketballClassic", BasketballClassicScene.Build);
        }
    }
}
