/*
 * Configures one branded edition through the IResourceAdapter members, most of which return fixed
 * feature flags, tab lists, strategies and colours, so the edition's choices live in literal
 * return values. Resource loading goes through GetFile, which asks the Theme singleton for a
 * theme-specific resource name and looks it up among this assembly's manifest resources, falling
 * back to the plain name. GetTextBlock, GetTextField, GetImage, GetIcon and GetGoldStrategy all
 * read embedded data through GetFile. Text blocks registered with OverrideTextBlock take
 * precedence over embedded files in GetTextBlock. The main background and toolstrip colours
 * consult the current theme first and fall back to built-in defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Torvano.Client.Framework.Personalizition;
using Torvano.Client.Framework.Themes;
using Torvano.Client.Framework.Utils;
using Torvano.Client.Interfaces;

namespace Torvano.Client.Resources.Globes
{
    public class ResourcesAdapter : IResourceAdapter
    {
        /// <summary>
        /// Overrides keyed by text block type; filled only by OverrideTextBlock and checked by
        /// GetTextBlock before any embedded file is read.
        /// </summary>
        private readonly Dictionary<string, string> m_TextBlocks = new Dictionary<string, string>();

        /// <summary>
        /// Returns a two-element [fromColor, toColor] array when the theme has an exact gradient
        /// for the type, otherwise a one-element array when it has an exact colour, otherwise
        /// defaultColors as passed. Callers must therefore accept arrays of different lengths: a
        /// theme defining only a colour for uiMDIWorkspace yields one element instead of the two
        /// defaults.
        /// </summary>
        private Color[] GetColorOrGradianColors(SystemThemeColorsAndGradians type, Color[] defaultColors)
        {
            GradianStruct? gradian = Theme.Instance().GetGradianDataExact(type);
            if (gradian.HasValue)
            {
                return new[] { gradian.Value.fromColor, gradian.Value.toColor };
            }

            Color? color = Theme.Instance().GetColorDataExact(type);
            if (color.HasValue)
            {
                return new[] { color.Value };
            }
            
            return defaultColors;
        }

        /// <summary>
        /// Indexer assignment adds or replaces, so a second call for the same type keeps only the
        /// last text; a null type makes Dictionary throw ArgumentNullException.
        /// </summary>
        public void OverrideTextBlock(string type, string textBlock)
        {
            m_TextBlocks[type] = textBlock;
        }

        public bool AllowDerivativesInEquitiesBook()
        {
            return false;
        }

        public string GetCashRemainderText()
        {
            return ConstTexts.Instance.GetTextFor(13, 13);
        }

        public string GetOpenEquityErrorCode(int errorCode)
        {
            // Every error code maps to an empty string.
            return string.Empty;
        }

        public bool HasForiegnCustomDetails(int code)
        {
            return false;
        }

        public bool IsUpdateClickChargeDetails()
        {
            return false;
        }

        public bool HasTreeMap()
        {
            return true;
        }

        public IEnumerable<string> GetAccountFilters()
        {
            return new[] { "Account", "Name" };
        }

        public bool HasDefaultLayout()
        {
            return false;
        }

        /// <summary>
        /// A new strategy object is built on each call, so a caller changing its flags does not
        /// affect later callers.
        /// </summary>
        public ILoginResponseWindowStrategy GetLoginResponseWindowStrategy()
        {
            LoginResponseWindowStrategy response = new LoginResponseWindowStrategy();
            response.IsShowComissions = true;
            response.IsShowDisclaimer = true;
            
            return response;
        }

        public IShowFNTakeProfitStrategy GetShowFNTakeProfit()
        {
            ShowFNTakeProfitStrategy response = new ShowFNTakeProfitStrategy();
            response.IsShowFNTakeProfit = true;
            return response;
        }

        /// <summary>
        /// The edition exposes these three My Account tabs, listed in this array order.
        /// </summary>
        public IEnumerable<MyAccountMainFormTabs> GetMyAccountTabs()
        {
            return new[]
            {
                MyAccountMainFormTabs.BondPayments, 
                MyAccountMainFormTabs.Balances,
                MyAccountMainFormTabs.Transactions
            };
        }
        public bool IsProtfolioManadatory()
        {
            return false;
        }

        public bool IsNewEquitySupported()
        {
            return false;
        }

        public bool ShowSideBarTree()
        {
            return true;
        }

        /// <summary>
        /// These feature members each return a constant, so enabling or disabling a feature for
        /// this edition means editing the literal.
        /// </summary>
        public bool HasAdvancedTrade()
        {
            return true;
        }

        public bool HasTrade()
        {
            return true;
        }

        public bool HasAlgoTrade()
        {
            return false;
        }

        public bool HasPanic()
        {
            return false;
        }
        
        public bool HasCopyExcelCode()
        {
            return true;
        }

        public bool HasExcelMenuItems()
        {
            return true;
        }

        public bool HasPersonalTablesMenuItem()
        {
            return true;
        }

        public bool HasPasNoaMenuItem()
        {
            return true;
        }

        public bool HasCompareIndicesMenuItem()
        {
            return true;
        }

        public bool HasLaunchBarSetupMenuItem()
        {
            return true;
        }

        public bool HasMultiIndicesGraphMenuItem()
        {
            return true;
        }

        public bool HasMarketMenu()
        {
            return true;
        }

        public bool HasForeignMenu()
        {
            return true;
        }

        public bool HasAccountMenu()
        {
            return true;
        }

        public bool HasHelpMenu()
        {
            return true;
        }

        public bool HasTradeTables()
        {
            return true;
        }

        public bool HasOrderGraphs()
        {
            return true;
        }
       
        public bool HasStrategyCenter()
        {
            return true;
        }

        public bool HasStocskExchangeDayTrader()
        {
            return true;
        }

        public bool HasFuturesExchangeDayTrader()
        {
            return true;
        }

        public bool HasClickTradeEquities()
        {
            return true;
        }

        public bool HasClickTradeDerivatives()
        {
            return true;
        }

        public bool HasChat()
        {
            return true;
        }

        public bool HasAdvancedStockTrading()
        {
            return true;
        }

        public bool HasOrderBasket()
        {
            return true;
        }

        public bool HasIceberg()
        {
            return true;
        }

        public bool HasLiteLaunchBar()
        {
            return false;
        }

        public bool HasStandardCalc()
        {
            return true;
        }

        public bool HasMiniSystemConfig()
        {
            return false;
        }

        public bool HasWizard()
        {
            return true;
        }

        public bool HasActiveTrader()
        {
            return true;
        }

        public bool RelocateTechAnalysis()
        {
            return false;
        }

        public bool RelocateOnlineBalance()
        {
            return false;
        }

        public bool HasBondPayment()
        {
            return true;
        }

        public bool HasExternalLinksInMenu()
        {
            return false;
        }

        public bool ShowInUSDCheckbox()
        {
            return true;
        }

        public bool ExtraDataInAccountView()
        {
            return true;
        }

        /// <summary>
        /// An override registered through OverrideTextBlock wins; otherwise the embedded
        /// "Texts.&lt;type&gt;.txt" is read in full on every call, because file contents are not
        /// stored in m_TextBlocks. If GetFile finds nothing it returns null, and the StreamReader
        /// constructor then throws ArgumentNullException.
        /// </summary>
        public string GetTextBlock(string type)
        {
            if (m_TextBlocks.ContainsKey(type))
                return m_TextBlocks[type];

            var stream = GetFile("Texts." + type + ".txt");
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Reads the Hebrew file when langaugeCode equals LANG_CODE_HEBREW and the ENG file for any
        /// other code. It returns the value of the first line whose key matches type exactly, or an
        /// empty string if none matches.
        /// </summary>
        public string GetTextField(string type, int langaugeCode)
        {
            string fileName = langaugeCode == (int)RES_LANG_CODE.LANG_CODE_HEBREW ? "Texts.DiffText.txt" : "Texts.DiffText.ENG.txt";
            var stream = GetFile(fileName);
            using (var reader = new StreamReader(stream))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    // Empty lines and lines starting with "#" are skipped as blank or comment lines.
                    if (!string.IsNullOrEmpty(line) && !line.Substring(0, 1).Equals("#"))
                    {
                        // RemoveEmptyEntries drops empty parts, so "Title||Hello" still yields
                        // ["Title","Hello"]. Only the second part is returned, so "Title|a|b" gives
                        // "a", and "Title|" gives an empty string.
                        string[] pair = line.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        if (pair[0] == type)
                            return pair.Length > 1 ? pair[1] : string.Empty;

                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Resource names are the assembly's simple name, a dot, then the file name with its folder
        /// dots kept, for example "&lt;AssemblyName&gt;.Texts.DiffText.txt".
        /// </summary>
        public Stream GetFile(string fileName)
        {
            var ns = Assembly.GetExecutingAssembly().GetName().Name;
            // The theme may map the requested name to a theme-specific variant; the lookup below
            // tries that variant first.
            var file = Theme.Instance().GetResourceName(fileName);
            var result = Assembly.GetExecutingAssembly().GetManifestResourceStream(ns + "." + file);

            // The retry uses the un-themed name, and only when the theme changed it, so a theme
            // needs to embed only the files it overrides.
            if (result == null && fileName != file)
            {
                result = Assembly.GetExecutingAssembly().GetManifestResourceStream(ns + "." + fileName);
            }

            // When both lookups fail, the error is logged with the themed name and theme, and null
            // is returned to the caller.
            if (result == null)
                LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType)
                    .ErrorFormat("No file {0} on theme {1}", file, Theme.Instance().ThemeName);

            return result;
        }

        /// <summary>
        /// Builds a new dictionary on each call; Add throws on a repeated key, so each
        /// ButtonColorTypes value may appear only once. These colours are fixed and do not consult
        /// the theme.
        /// </summary>
        public Dictionary<ButtonColorTypes, Color> GetButtonColors()
        {
            var data = new Dictionary<ButtonColorTypes, Color>();

            data.Add(ButtonColorTypes.Normal, Color.FromArgb(199, 211, 221));
            data.Add(ButtonColorTypes.MouseOver, Color.FromArgb(70, 116, 183));
            data.Add(ButtonColorTypes.Checked, Color.FromArgb(65, 143, 251));
            data.Add(ButtonColorTypes.CheckedMouseOver, Color.FromArgb(65, 143, 200));
            data.Add(ButtonColorTypes.TopToolStripItemBorder, Color.FromArgb(199, 211, 221));
            data.Add(ButtonColorTypes.TopToolStripItemMouseOverBackColor, Color.FromArgb(103, 148, 209));
            data.Add(ButtonColorTypes.TopToolStripItemMouseDownBackColor, Color.FromArgb(141, 163, 184));
            data.Add(ButtonColorTypes.TopToolStripItemSelectedColor, Color.FromArgb(74, 94, 127));
            return data;
        }

        /// <summary>
        /// Uses the same two colours as the main background default, in reverse order, and returns
        /// a new array on each call.
        /// </summary>
        public Color[] GetTabButtonSelectedColors()
        {
            return new Color[]{ 
                Color.FromArgb(36, 171, 222),
                Color.FromArgb(7, 16, 57)
            };
        }

        public Color[] GetTabBottomButtonSelectedColors()
        {
            return new Color[]{ 
                Color.FromArgb(36, 171, 222),
                Color.FromArgb(7, 16, 57)
            };
        }

        /// <summary>
        /// The stream is not disposed here, because GDI+ needs an image's source stream to stay
        /// open for the lifetime of the Image.
        /// </summary>
        public Image GetImage(string imageName)
        {
            return Image.FromStream(GetFile(imageName));
        }

        public Icon GetIcon(string imageName)
        {
            // The Icon constructor reads from the stream returned by GetFile, so a missing
            // resource passes null into it.
            using (var stream = GetFile(imageName))
                return new Icon(stream);
        }

        /// <summary>
        /// Builds a new strategy on each call. Its menu, sub-menu and popup titles are the GldOrd
        /// texts for the langMenu, Main and Popup text types, and its notification image is loaded
        /// again each time.
        /// </summary>
        public IGoldStrategy GetGoldStrategy()
        {
            GoldStrategy gold = new GoldStrategy();

            gold.DictionaryCategory = ConstTexts.DictionaryCategory.GldOrd;
            gold.MenuTitle = ConstTexts.Instance.GetTextFor(ConstTexts.TextType.langMenu, ConstTexts.DictionaryCategory.GldOrd);
            gold.SubMenuTitle = ConstTexts.Instance.GetTextFor(ConstTexts.TextType.Main, ConstTexts.DictionaryCategory.GldOrd);
            gold.PopupTitle = ConstTexts.Instance.GetTextFor(ConstTexts.TextType.Popup, ConstTexts.DictionaryCategory.GldOrd);
            gold.NotifColImage = GetImage("Trade.gto.gif");

            return gold;
        }

        /// <summary>
        /// Uses the theme's workspace gradient or colour when the theme defines one, otherwise two
        /// colours from dark to light.
        /// </summary>
        public Color[] GetMainBackgroundGradientColors()
        {
            return GetColorOrGradianColors(SystemThemeColorsAndGradians.uiMDIWorkspace,
                                           new[] { Color.FromArgb(7, 16, 57), Color.FromArgb(36, 171, 222) });
        }

        /// <summary>
        /// Uses the theme's toolstrip container gradient or colour when the theme defines one,
        /// otherwise two greys from light to dark.
        /// </summary>
        public Color[] GetMainToolstripGradientColors()
        {
            return GetColorOrGradianColors(SystemThemeColorsAndGradians.uiToolStripContainerPanel,
                                           new[] { Color.FromArgb(160, 160, 160), Color.FromArgb(60, 60, 60) });
        }

        public Color getForeColorByControlType(Control control)
        {
            // This is an exact type comparison, so only plain Label instances get white;
            // subclasses such as LinkLabel keep their own ForeColor.
            if (control.GetType() == typeof(Label))
                return Color.White;

            return control.ForeColor;
        }

        public bool HasForiegnCustomErrorCode(int errorCode)
        {
            return false;
        }

        /// <summary>
        /// Every language code is accepted.
        /// </summary>
        public bool IsLanguageSupported(int langCode)
        {
            return true;
        }

        public bool IsDisplayBalance(string recordType, string groupType)
        {
            return true;
        }

        /// <summary>
        /// This edition supplies no about form and returns null whatever arguments are passed.
        /// </summary>
        public IAbount GetFormAbout(string userCode, Assembly mainAssembly, Func<char, char> equtiesStateHandler, Func<char, char> optionsStateHandler)
        {
            return null;
        }

        public bool IsDateForLmtSupported(string source)
        {
            return false;
        }
    }
}
