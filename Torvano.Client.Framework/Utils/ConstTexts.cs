using System;
using System.Collections.Generic;
using System.IO;

namespace Torvano.Client.Framework.Utils
{
    public enum RES_LANG_CODE
    {
        LANG_CODE_HEBREW = 1
    }

    /// <summary>
    /// The client's fixed texts, read once from the embedded ConstTexts.txt whose lines are
    /// "category|textType|text" and keyed by category and text type.
    /// </summary>
    public class ConstTexts
    {
        public enum TextType
        {
            Main = 1,
            Popup = 8,
            langMenu = 9
        }

        public enum DictionaryCategory
        {
            GldOrd = 960
        }

        private static ConstTexts s_Instance;

        private readonly Dictionary<string, string> m_Texts = new Dictionary<string, string>();

        public static ConstTexts Instance
        {
            get { return s_Instance ?? (s_Instance = new ConstTexts()); }
        }

        private ConstTexts()
        {
            var stream = typeof(ConstTexts).Assembly.GetManifestResourceStream("Torvano.Client.Framework.Utils.ConstTexts.txt");
            using (var reader = new StreamReader(stream))
            {
                while (!reader.EndOfStream)
                {
                    string[] parts = reader.ReadLine().Split(new[] { '|' }, 3);
                    if (parts.Length == 3)
                        m_Texts[parts[0] + "|" + parts[1]] = parts[2];
                }
            }
        }

        /// <summary>The text for the pair, or an empty string when the file has none.</summary>
        public string GetTextFor(int textType, int category)
        {
            string text;
            return m_Texts.TryGetValue(category + "|" + textType, out text) ? text : String.Empty;
        }

        public string GetTextFor(TextType textType, DictionaryCategory category)
        {
            return GetTextFor((int)textType, (int)category);
        }
    }
}
