/*
 * Holds the options the form keeps between runs as public fields with defaults, and reads and
 * writes them as JSON in a per-user folder. Load and Save never throw: a missing or unreadable
 * file gives fresh defaults, and a failed write is dropped. ForPreset makes a trimmed copy for
 * presets.
 */
using System;
using System.IO;
using System.Web.Script.Serialization;

namespace DorleNia {
    // What the form remembers between runs, saved as JSON in %APPDATA%\DorleNia.
    public class Settings {
        public static string Folder {
            get {
                string folder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "DorleNia");
                // CreateDirectory does nothing when the folder already exists, so every read of
                // Folder returns a folder that can be written to at once.
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        private static string FilePath { get { return Path.Combine(Folder, "settings.json"); } }

        public double SheetW = 1350, SheetH = 890;
        public double Gap = 1, Margin = 5;
        public int MaxSheets = 100;
        public int TimeLimit = 30;
        public bool TimeLimitOn = true;
        public bool GroupResult = false;
        public bool SheetFrame = true;
        public int Workers = Environment.ProcessorCount;
        public string Rotation = "free";
        public int[] Window;
        public bool ListHidden = false;
        public string Preset;

        // The settings a preset carries: everything but the window layout
        // and the preset itself.
        public Settings ForPreset() {
            // MemberwiseClone copies every field, so the three fields reset below are the only
            // ones a preset leaves out.
            Settings copy = (Settings) MemberwiseClone();
            copy.Window = null;
            copy.ListHidden = false;
            copy.Preset = null;
            return copy;
        }

        public static Settings Load() {
            try {
                // Keys missing from the file keep the field defaults above.
                return new JavaScriptSerializer().Deserialize<Settings>(File.ReadAllText(FilePath));
            }
            catch {
                return new Settings();
            }
        }

        public void Save() {
            try { File.WriteAllText(FilePath, new JavaScriptSerializer().Serialize(this)); }
            catch { }
        }
    }
}
