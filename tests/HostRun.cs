using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Tests
{
    /// <summary>
    /// Runs the built host as its own process with a command script, so no static of the scripts
    /// leaks from one run into the next, and returns what it printed.
    /// </summary>
    public static class HostRun
    {
        public static string NewData() => Directory.CreateTempSubdirectory("host-data").FullName;

        /// <summary>A fresh data folder is used unless the options name one with --data.</summary>
        public static string Run(string commands, params string[] options)
        {
            if (!options.Contains("--data")) options = options.Concat(new[] { "--data", NewData() }).ToArray();
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = AppContext.BaseDirectory
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
            foreach (var option in options) start.ArgumentList.Add(option);
            using (var host = Process.Start(start))
            {
                host.StandardInput.Write(commands);
                host.StandardInput.Close();
                var output = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                return output.Replace("\r", "");
            }
        }

        /// <summary>How often the part stands in the text.</summary>
        public static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

        /// <summary>The lines that follow the echo of the given command, up to the next command.</summary>
        public static string After(this string output, string command, int occurrence = 1)
        {
            var at = -1;
            for (int i = 0; i < occurrence; i++) at = output.IndexOf("> " + command + "\n", at + 1, StringComparison.Ordinal);
            if (at < 0) return "";
            var start = at + command.Length + 3;
            var end = output.IndexOf("\n> ", start - 1, StringComparison.Ordinal);
            return end < 0 ? output.Substring(start) : output.Substring(start, end - start + 1);
        }
    }
}
