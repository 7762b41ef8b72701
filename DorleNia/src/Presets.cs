/*
 * Keeps named Settings presets in one JSON file inside Settings.Folder. Every Save or Delete loads
 * the whole file, changes the dictionary in memory and rewrites all of it through Write. No state
 * is held between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;

namespace DorleNia
{
    /// <summary>
    /// Configurações nomeadas para reusar, gravadas num arquivo JSON na pasta de configurações. A lista sai em ordem
    /// alfabética, sem diferenciar maiúsculas.
    /// </summary>
    public static class Presets
    {
        private static string FilePath { get { return Path.Combine(Settings.Folder, "presets.json"); } }

        public static SortedDictionary<string, Settings> Load(bool forWrite = false)
        {
            // With this comparer, "Chapa A" and "chapa a" are the same key, so saving under either
            // name overwrites the other. Enumeration also comes out in alphabetical order.
            var all = new SortedDictionary<string, Settings>(StringComparer.CurrentCultureIgnoreCase);
            try
            {
                var raw = new JavaScriptSerializer().Deserialize<Dictionary<string, Settings>>(File.ReadAllText(FilePath));
                if (raw != null)
                {
                    // Entries with a null value are dropped. A missing file or unreadable JSON
                    // ends in the catch, so callers get an empty dictionary rather than an error;
                    // only Save and Delete, which write the whole file back, get the error for a
                    // file that is there but can't be read, so they never write over it.
                    foreach (var p in raw.Where(p => p.Value != null)) all[p.Key] = p.Value;
                }
            }
            catch when (!forWrite || !File.Exists(FilePath)) { }
            return all;
        }

        public static void Save(string name, Settings settings)
        {
            var all = Load(true);
            // What gets stored is the copy returned by ForPreset, not the Settings object passed
            // in.
            all[name] = settings.ForPreset();
            Write(all);
        }

        public static bool Delete(string name)
        {
            var all = Load(true);
            if (!all.Remove(name)) return false;
            Write(all);
            return true;
        }

        private static void Write(SortedDictionary<string, Settings> all)
        {
            // Writing to a .tmp file first and only then swapping it in leaves the existing
            // presets.json untouched if serialization or the write throws.
            string temp = FilePath + ".tmp";
            File.WriteAllText(temp, new JavaScriptSerializer().Serialize(new Dictionary<string, Settings>(all)));
            if (File.Exists(FilePath)) File.Replace(temp, FilePath, null);
            else File.Move(temp, FilePath);
        }
    }
}
