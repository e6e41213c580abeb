/*
 * Looks up text by key in a JSON map that is read from the data folder on the first call and then
 * kept for later calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Utils;

namespace Core.Localisation {
    public class TextManager {
        const string STRINGS_FILE = "Data/strings.json";

        static Dictionary<string, string> m_texts;

        public static string Get (string key) {
            if (m_texts == null) {
                string json = FileUtils.ReadTextFile (Path.Combine (AppContext.BaseDirectory, STRINGS_FILE));
                m_texts = JsonSerializer.Deserialize<Dictionary<string, string>> (json);
            }
            string text;
            // A key with no entry comes back unchanged, so missing text shows its key instead of
            // failing.
            return m_texts.TryGetValue (key, out text) ? text : key;
        }
    }
}
