using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace ProjectIxtatra.Tests
{
    /// <summary>
    /// Plays the mod the way a player does: starts stubs/Host (which creates Main) in a game folder of its own,
    /// types the commands into it and returns what it printed.
    /// </summary>
    public class HostRun
    {
        public string GameFolder { get; } = Path.Combine(Path.GetTempPath(), "ixtatra-" + Guid.NewGuid().ToString("N"));

        public string Settings => Path.Combine(GameFolder, "scripts", "ProjectIxtatra", "Settings");

        /// <summary>The locale the host runs under (LC_ALL, e.g. de_DE.UTF-8); null keeps the test's own.</summary>
        public string Locale { get; set; }

        public HostRun()
        {
            Directory.CreateDirectory(Settings);
        }

        /// <summary>Writes PS.ini (or another settings file) before the mod starts.</summary>
        public HostRun WithIni(string text, string file = "PS.ini")
        {
            File.WriteAllText(Path.Combine(Settings, file), text);
            return this;
        }

        /// <summary>A game folder whose PS.ini says first run is done.</summary>
        public static HostRun Started(string moreIni = "") =>
            new HostRun().WithIni("[Persistent Settings]\nIs First Time = False\nPlayer Name = Tester\n" + moreIni);

        /// <summary>
        /// A step that starts with a lower-case word is a host command as it stands; any other is menu keys, one frame
        /// after each: "R3" presses FrontendRight three times (U, D, L, R, A accept, C cancel), "W2" lets 2 frames pass.
        /// </summary>
        public static string[] Keys(params string[] steps)
        {
            var names = new Dictionary<char, string>
            {
                ['U'] = "FrontendUp", ['D'] = "FrontendDown", ['L'] = "FrontendLeft",
                ['R'] = "FrontendRight", ['A'] = "FrontendAccept", ['C'] = "FrontendCancel",
            };
            var commands = new List<string>();
            foreach (string step in steps)
            {
                if (char.IsLower(step[0]))
                {
                    commands.Add(step);
                    continue;
                }
                foreach (string key in step.Split(' '))
                {
                    int times = key.Length == 1 ? 1 : int.Parse(key.Substring(1));
                    if (key[0] == 'W')
                    {
                        commands.Add("frames " + times);
                        continue;
                    }
                    for (int i = 0; i < times; i++)
                    {
                        commands.Add("control " + names[key[0]]);
                        commands.Add("frames 1");
                    }
                }
            }
            return commands.ToArray();
        }

        public string Ini(string file = "PS.ini") => File.ReadAllText(Path.Combine(Settings, file));

        public string Play(params string[] commands)
        {
            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Host.exe");
            bool mono = Environment.OSVersion.Platform == PlatformID.Unix;
            var start = new ProcessStartInfo(mono ? "mono" : host, mono ? "--debug \"" + host + "\"" : "")
            {
                WorkingDirectory = GameFolder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (Locale != null)
            {
                start.EnvironmentVariables["LC_ALL"] = Locale;
            }
            using (Process process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                foreach (string command in commands)
                {
                    process.StandardInput.WriteLine(command);
                }
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output + error.Result;
            }
        }
    }
}
