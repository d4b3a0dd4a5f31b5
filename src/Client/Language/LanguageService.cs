using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PELDEBEX.Client.Language
{
    public delegate void LanguageChangedDlg(object sender, string language);

    /// <summary>
    /// Looks texts up in the English strings file shipped with the program (en.xml); a key without
    /// an entry is its own text.
    /// </summary>
    public static class LanguageService
    {
        private static readonly Dictionary<string, string> _strings = Load();

        public static event LanguageChangedDlg LanguageChanged;

        public static string GetString(string key, params object[] args)
        {
            string text;
            if (key == null || !_strings.TryGetValue(key, out text))
            {
                text = key;
            }
            return args == null || args.Length == 0 ? text : string.Format(text, args);
        }

        private static Dictionary<string, string> Load()
        {
            using (var stream = typeof(LanguageService).Assembly.GetManifestResourceStream("PELDEBEX.Client.Language.en.xml"))
            {
                return XDocument.Load(stream).Root.Elements("s").ToDictionary(e => (string)e.Attribute("key"), e => e.Value);
            }
        }
    }
}
