/*
 * Runs the examples from the command line. Options set the static Engine fields, then the scenes
 * are registered, scene 0 is loaded and one frame is run, and an optional named scene is loaded
 * after that. Each input line then goes to Commands in order. Input comes from the console unless
 * an argument that is not an option names a file. The loop stops when Engine.QuitRequested becomes
 * true or the input ends.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using StandIn;

namespace Host
{
    /// <summary>
    /// Does the engine's part for the scripts: registers the scenes, loads Menu, runs frames and turns
    /// typed commands into what the user, the physics and the camera would do.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args) => Run(args, Console.In, Console.Out);

        public static int Run(string[] args, TextReader input, TextWriter output)
        {
            // With the invariant culture, float.Parse reads "--dpi 1.5" as one and a half whatever
            // the machine's locale is.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Engine.Out = output;
            string scene = null, data = "data";
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--screen":
                        // Options that take a value consume the next argument through ++i;
                        // "--screen 1080x1920" splits on 'x' into width 1080 and height 1920.
                        var size = args[++i].Split('x');
                        Engine.ScreenWidth = int.Parse(size[0]);
                        Engine.ScreenHeight = int.Parse(size[1]);
                        break;
                    case "--dpi": Engine.Dpi = float.Parse(args[++i]); break;
                    case "--no-gyro": Engine.HasGyro = false; break;
                    case "--no-camera": Engine.HasCamera = false; break;
                    case "--data": data = args[++i]; break;
                    case "--scene": scene = args[++i]; break;
                    // Any argument that is not an option is opened as the command script in place
                    // of the console, and if several are given the last one is used.
                    default: input = File.OpenText(args[i]); break;
                }
            }
            Engine.DataPath = Path.GetFullPath(data);
            Directory.CreateDirectory(Engine.DataPath);
            Scenes.Register();
            // Index 0 is Menu, the first scene registered in Scenes.Register, and it gets one
            // frame before any "--scene" jump.
            Engine.LoadNow(0);
            Engine.RunFrame();
            if (scene != null) Engine.LoadNow(scene);
            var commands = new Commands();
            string line;
            while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                // Blank lines and lines starting with "#" are skipped without being echoed.
                if (line.Length == 0 || line.StartsWith("#")) continue;
                output.WriteLine("> " + line);
                commands.Execute(line);
            }
            // When input runs out before a quit was requested, Application.Quit is called here, so
            // a quit is issued either way.
            if (!Engine.QuitRequested) UnityEngine.Application.Quit();
            output.Flush();
            return 0;
        }
    }
}
