/*
 * Holds the colour theme for the application domain. Instance() builds one Theme on first call
 * from the "Theme" app setting and keeps it. The default theme reads no file and leaves both
 * tables empty, so the exact lookups return null for every key. A named theme fills the tables
 * once from its file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;

namespace Torvano.Client.Framework.Themes
{
    public enum SystemThemeColorsAndGradians
    {
        uiMDIWorkspace,
        uiToolStripContainerPanel
    }

    public struct GradianStruct
    {
        public Color fromColor;
        public Color toColor;
    }

    /// <summary>
    /// The running program's theme, named by the app setting "Theme" ("Default" when unset). A
    /// named theme reads Themes\&lt;ThemeName&gt;.txt beside the program: lines "key|colour" set a
    /// colour and "key|from|to" a gradient, with colours as HTML names or #RRGGBB.
    /// </summary>
    public class Theme
    {
        private const string DefaultThemeName = "Default";

        private static Theme s_Instance;

        private readonly Dictionary<SystemThemeColorsAndGradians, Color> m_Colors = new Dictionary<SystemThemeColorsAndGradians, Color>();
        private readonly Dictionary<SystemThemeColorsAndGradians, GradianStruct> m_Gradians = new Dictionary<SystemThemeColorsAndGradians, GradianStruct>();

        public string ThemeName { get; private set; }

        public static Theme Instance()
        {
            // The static field is per application domain, so a new domain with another
            // configuration file builds its own theme, as the host's ".config" argument and
            // NightThemeTests rely on.
            return s_Instance ?? (s_Instance = new Theme(ConfigurationManager.AppSettings["Theme"]));
        }

        private Theme(string themeName)
        {
            ThemeName = String.IsNullOrEmpty(themeName) ? DefaultThemeName : themeName;
            if (ThemeName == DefaultThemeName)
                return;

            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Themes", ThemeName + ".txt");
            foreach (string line in File.ReadAllLines(path))
            {
                // Only lines whose first character is "#" are skipped as comments.
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;

                string[] parts = line.Split('|');
                // A key that is not a SystemThemeColorsAndGradians name makes Enum.Parse throw,
                // failing Instance(). A later line for the same key overwrites an earlier one.
                var type = (SystemThemeColorsAndGradians)Enum.Parse(typeof(SystemThemeColorsAndGradians), parts[0].Trim());
                // Three or more parts make a gradient, e.g. "uiMDIWorkspace|Black|#2F4F6F"; two
                // parts make a single colour. One key can appear in both tables.
                if (parts.Length > 2)
                    m_Gradians[type] = new GradianStruct { fromColor = ColorTranslator.FromHtml(parts[1].Trim()), toColor = ColorTranslator.FromHtml(parts[2].Trim()) };
                else
                    m_Colors[type] = ColorTranslator.FromHtml(parts[1].Trim());
            }
        }

        /// <summary>The theme's variant of a resource file name; the default theme keeps it.</summary>
        public string GetResourceName(string fileName)
        {
            // Example: theme "Night" and "Texts.DiffText.txt" give "Night.Texts.DiffText.txt".
            return ThemeName == DefaultThemeName ? fileName : ThemeName + "." + fileName;
        }

        public GradianStruct? GetGradianDataExact(SystemThemeColorsAndGradians type)
        {
            GradianStruct gradian;
            // Null means the theme file set no gradient for this key, always the case under the
            // default theme.
            return m_Gradians.TryGetValue(type, out gradian) ? gradian : (GradianStruct?)null;
        }

        public Color? GetColorDataExact(SystemThemeColorsAndGradians type)
        {
            Color color;
            return m_Colors.TryGetValue(type, out color) ? color : (Color?)null;
        }
    }
}
