/*
 * Holds display and lighting values with built-in defaults and overwrites them from a text file of
 * name:value lines. Init reads the file only while Loaded is false, and ReloadSettingsFile can be
 * called directly to reapply it. Each line is parsed as an invariant-culture float, and a
 * recognised name sets the matching property. A missing file leaves the defaults in place and
 * Loaded false.
 */
using System;
using System.Globalization;
using System.IO;
using OpenTK;

namespace HauntedHouseRide.Manager
{
    /// <summary>
    /// The settings controlls the view of the window.
    /// </summary>
    class Settings
    {
        const string SettingsFile = "./Data/settings.txt";
        static Settings instance;

        public float Brightness { get; set; } = 1.0f;
        public float Contrast { get; set; } = 1.2f;
        public float Saturation { get; set; } = 1.0f;

        public VSyncMode VSync { get; set; }

        public float MainLightIntensity { get; set; } = 6;

        public bool Loaded { get; private set; } = false;

        public static Settings Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Settings();
                }
                return instance;
            }
        }
        /// <summary>
        /// The constructor is public, so code can create instances separate from the shared
        /// Instance.
        /// </summary>
        public Settings() { }
        public void Init()
        {
            // Loaded becomes true only after the file is read, so after a missing file a later
            // Init tries again.
            if (!Loaded)
            {
                ReloadSettingsFile();
                Console.WriteLine("Settings initialized");
            }
        }
        public void ReloadSettingsFile()
        {
            if (!File.Exists(SettingsFile))
            {
                Console.WriteLine("Error: Missing Settings file in: " + SettingsFile);
                return;
            }
            // Splitting on both the platform newline and "\n" handles CRLF and LF files; a
            // trailing newline yields an empty last line, which fails the two-part check and is
            // logged.
            var lines = File.ReadAllText(SettingsFile).Split(new string[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            foreach (var line in lines)
            {
                var parameters = line.Split(':');
                // For example, "contrast:1.5" gives two parts, while a blank line or "a:b:c" does
                // not and is skipped.
                if (parameters.Length != 2)
                {
                    Console.WriteLine("Not enough parameters in line: " + line);
                    continue;
                }
                // The value is parsed before the name is matched, so a non-numeric value throws
                // even for an unknown name.
                var param = float.Parse(parameters[1], CultureInfo.InvariantCulture);
                Console.WriteLine("Set " + parameters[0] + " to " + param);
                switch (parameters[0])
                {
                    case "brightness":
                        Brightness = param;
                        break;
                    case "contrast":
                        Contrast = param;
                        break;
                    case "saturation":
                        Saturation = param;
                        break;
                    case "lightIntensity":
                        MainLightIntensity = param;
                        break;
                    case "vsync":
                        // Only exactly 1 turns vsync on; 0, 2 or 0.5 turn it off.
                        VSync = param == 1 ? VSyncMode.On : VSyncMode.Off;
                        break;
                    default:
                        Console.WriteLine("Setting " + parameters[0] + " is not defined");
                        break;
                }
            }
            Loaded = true;
        }
    }
}
