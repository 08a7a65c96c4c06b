/*
 * Answers the client's feature and branding queries for one edition, and serves texts, images and
 * icons embedded in this assembly. Text blocks come first from an in-memory override table and
 * otherwise from embedded "Texts.*.txt" resources. Error-code messages are parsed from the
 * "ErrorCodes" text block the first time any error-code method runs, and override blocks can then
 * be merged into them. Because that load goes through GetTextBlock, overriding the "ErrorCodes"
 * text block before the first error-code call changes the base table. Apart from these two
 * dictionaries, the members return constants or newly built objects.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Torvano.Client.Framework.Personalizition;
using Torvano.Client.Interfaces;
using Torvano.Client.Framework.Utils;

namespace Torvano.Client.Resources.SelriVo
{
    public class ResourcesAdapter : IResourceAdapter
    {
        #region Properties

        /// <summary>
        /// Text-block overrides keyed by block type. GetTextBlock checks this table before the
        /// embedded files, so an entry here hides the resource of the same name.
        /// </summary>
        private readonly Dictionary<string, string> m_TextBlocks = new Dictionary<string, string>();
        /// <summary>
        /// Stays null until the first error-code call, which fills it through LoadErrorCodes. After
        /// that, only OverrideForiegnCustomErrorCodes changes it.
        /// </summary>
        private Dictionary<int, string> m_ErrorCodes;

        #endregion

        #region Methods

        /// <summary>
        /// Adds or replaces an entry, so the last call for a type wins. An "ErrorCodes" override
        /// only reaches the error-code table if it is set before that table is first loaded.
        /// </summary>
        public void OverrideTextBlock(string type, string textBlock)
        {
            m_TextBlocks[type] = textBlock;
        }

        public bool AllowDerivativesInEquitiesBook()
        {
            return true;
        }

        public string GetCashRemainderText()
        {
            return ConstTexts.Instance.GetTextFor(13, 13);
        }

        public string GetOpenEquityErrorCode(int errorCode)
        {
            return String.Empty;
        }

        public bool HasForiegnCustomDetails(int code)
        {
            return false;
        }

        public bool IsUpdateClickChargeDetails()
        {
            return false;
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

        public bool HasTreeMap()
        {
            return true;
        }

        public IEnumerable<string> GetAccountFilters()
        {
            // Account-list fields offered as filters, in this order.
            return new[] {"Name", "TelCodeID"};
        }

        public bool HasDefaultLayout()
        {
            return true;
        }

        public bool IsProtfolioManadatory()
        {
            return true;
        }

        public bool IsNewEquitySupported()
        {
            return false;
        }

        public bool ShowSideBarTree()
        {
            return false;
        }

        public bool HasAdvancedTrade()
        {
            return false;
        }

        public bool HasTrade()
        {
            return true;
        }

        public bool HasAlgoTrade()
        {
            return true;
        }

        public bool HasPanic()
        {
            return true;
        }

        public bool HasCopyExcelCode()
        {
            return false;
        }

        public bool HasExcelMenuItems()
        {
            return false;
        }

        public bool HasPersonalTablesMenuItem()
        {
            return false;
        }

        public bool HasPasNoaMenuItem()
        {
            return false;
        }

        public bool HasCompareIndicesMenuItem()
        {
            return false;
        }

        public bool HasLaunchBarSetupMenuItem()
        {
            return false;
        }

        public bool HasMultiIndicesGraphMenuItem()
        {
            return true;
        }

        public bool HasMarketMenu()
        {
            return false;
        }

        public bool HasForeignMenu()
        {
            return false;
        }

        public bool HasAccountMenu()
        {
            return false;
        }

        public bool HasHelpMenu()
        {
            return false;
        }

        public bool HasTradeTables()
        {
            return false;
        }

        public bool HasOrderGraphs()
        {
            return false;
        }

        public bool HasStrategyCenter()
        {
            return false;
        }

        public bool HasStocskExchangeDayTrader()
        {
            return false;
        }

        public bool HasFuturesExchangeDayTrader()
        {
            return false;
        }

        public bool HasClickTradeEquities()
        {
            return false;
        }

        public bool HasClickTradeDerivatives()
        {
            return false;
        }

        public bool HasChat()
        {
            return false;
        }

        public bool HasAdvancedStockTrading()
        {
            return false;
        }

        public bool HasOrderBasket()
        {
            return false;
        }

        public bool HasIceberg()
        {
            return false;
        }

        public bool HasLiteLaunchBar()
        {
            return true;
        }

        public bool HasStandardCalc()
        {
            return true;
        }

        public bool HasMiniSystemConfig()
        {
            return true;
        }

        public bool HasWizard()
        {
            return false;
        }

        public bool HasActiveTrader()
        {
            return false;
        }

        public bool RelocateTechAnalysis()
        {
            return true;
        }

        public bool RelocateOnlineBalance()
        {
            return true;
        }

        public bool HasBondPayment()
        {
            return false;
        }

        public ILoginResponseWindowStrategy GetLoginResponseWindowStrategy()
        {
            // A new strategy object is built on each call, so changing a returned instance does
            // not affect later callers.
            return new LoginResponseWindowStrategy
                   {
                       IsShowComissions = true,
                       IsShowDisclaimer = true
                   };
        }

        public IShowFNTakeProfitStrategy GetShowFNTakeProfit()
        {
            return new ShowFNTakeProfitStrategy()
                   {
                       IsShowFNTakeProfit = true
                   };
        }

        public string GetDefaultLayout()
        {
            // This file name goes with HasDefaultLayout returning true.
            return "TradeOn.slt";
        }

        public IEnumerable<MyAccountMainFormTabs> GetMyAccountTabs()
        {
            // Returns every value of the enum, sorted by underlying value, so every tab is offered
            // and new enum members appear automatically.
            return (MyAccountMainFormTabs[]) Enum.GetValues(typeof (MyAccountMainFormTabs));
        }

        public string GetTextBlock(string type)
        {
            // A runtime override takes precedence over the embedded file.
            if (m_TextBlocks.ContainsKey(type))
                return m_TextBlocks[type];

            // GetFile prefixes the assembly name, so type "ErrorCodes" reads the resource
            // "<assembly>.Texts.ErrorCodes.txt". An unknown type yields a null stream, and the
            // StreamReader constructor then throws ArgumentNullException instead of returning
            // text.
            Stream resourceFile = GetFile(@"Texts." + type + ".txt");
            using (StreamReader sr = new StreamReader(resourceFile))
                return sr.ReadToEnd();
        }

        public string GetTextField(string type, int langaugeCode)
        {
            // The Hebrew language code selects the base file, and any other code selects the English
            // file.
            string fileName = (langaugeCode == (int) RES_LANG_CODE.LANG_CODE_HEBREW) ? "Texts.DiffText.txt" : "Texts.DiffText.ENG.txt";
            Stream resourceFile = GetFile(fileName);
            using (StreamReader sr = new StreamReader(resourceFile))
            {
                // Lines are scanned top to bottom and the first matching key is returned, so a
                // repeated key further down is never reached.
                while (!sr.EndOfStream)
                {
                    var currLine = sr.ReadLine();
                    // Skips blank lines and lines whose first character is '#'.
                    if (!String.IsNullOrEmpty(currLine) && !(currLine.Substring(0, 1).Equals(@"#")))
                    {
                        // A line "Key|Value" splits into the key and its value, and any further '|'
                        // segments are ignored. Empty pieces are dropped, so a line "Key|" gives a
                        // single element and an empty value.
                        string[] tempStrArr = currLine.Split(new[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
                        if (tempStrArr[0] == type)
                            return tempStrArr.Length > 1 ? tempStrArr[1] : String.Empty;
                    }
                }
            }
            // Returned when the stream ends with no line matching the key.
            return String.Empty;
        }

        /// <summary>
        /// The same two-colour pair as the bottom tab buttons. The main background gradient uses
        /// these colours in reverse order.
        /// </summary>
        public Color[] GetTabButtonSelectedColors()
        {
            return new[]
                   {
                       Color.FromArgb(36, 171, 222),
                       Color.FromArgb(7, 16, 57)
                   };
        }

        public Color[] GetTabBottomButtonSelectedColors()
        {
            return new[]
                   {
                       Color.FromArgb(36, 171, 222),
                       Color.FromArgb(7, 16, 57)
                   };
        }

        public Stream GetFile(string FileName)
        {
            // Manifest resource names carry the assembly name as a prefix, so FileName is a
            // dot-separated path inside the assembly, such as "Trade.one_but.gif". A missing
            // resource returns null.
            string name = Assembly.GetExecutingAssembly().GetName().Name;
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(name + "." + FileName);
        }

        public Dictionary<ButtonColorTypes, Color> GetButtonColors()
        {
            return new Dictionary<ButtonColorTypes, Color>
                   {
                       {ButtonColorTypes.Unselected, Color.FromArgb(199, 211, 221)},
                       {ButtonColorTypes.MouseIn, Color.FromArgb(70, 116, 183)},
                       {ButtonColorTypes.Selected, Color.FromArgb(65, 143, 251)},
                       {ButtonColorTypes.MouseDown, Color.FromArgb(65, 143, 200)},
                       {ButtonColorTypes.DisableUnselected, Color.FromArgb(199, 211, 221)},
                       {ButtonColorTypes.DisableSelected, Color.FromArgb(103, 148, 209)},
                       {ButtonColorTypes.ReshProg, Color.FromArgb(141, 163, 184)},
                       {ButtonColorTypes.TreeMapDefaultRefresh, Color.FromArgb(74, 94, 127)}
                   };
        }

        public Image GetImage(string imageName)
        {
            return Image.FromStream(GetFile(imageName));
        }

        public Icon GetIcon(string imageName)
        {
            using (Stream resourceFile = GetFile(imageName))
                return new Icon(resourceFile);
        }

        public IGoldStrategy GetGoldStrategy()
        {
            // The menu category and all three titles come from the same text category with
            // different text types. The notification image is loaded from the embedded resources on
            // every call.
            return new GoldStrategy
                   {
                       DictionaryCategory = ConstTexts.DictionaryCategory.GldOrd,
                       MenuTitle = ConstTexts.Instance.GetTextFor(ConstTexts.TextType.langMenu, ConstTexts.DictionaryCategory.GldOrd),
                       SubMenuTitle = ConstTexts.Instance.GetTextFor(ConstTexts.TextType.Main, ConstTexts.DictionaryCategory.GldOrd),
                       PopupTitle = ConstTexts.Instance.GetTextFor(ConstTexts.TextType.Popup, ConstTexts.DictionaryCategory.GldOrd),
                       NotifColImage = GetImage(@"Trade.one_but.gif")
                   };
        }

        public Color[] GetMainBackgroundGradientColors()
        {
            return new[] {Color.FromArgb(7, 16, 57), Color.FromArgb(36, 171, 222)};
        }

        public Color[] GetMainToolstripGradientColors()
        {
            return new[] {Color.FromArgb(160, 160, 160), Color.FromArgb(60, 60, 60)};
        }

        public Color getForeColorByControlType(Control control)
        {
            // Compares exact types, so classes derived from Label do not match and keep their own
            // ForeColor.
            if (control.GetType() == typeof (Label))
            {
                return Color.White;
            }

            return control.ForeColor;
        }

        public bool HasForiegnCustomErrorCode(int errorCode)
        {
            // Parses the error codes on first use, so this check never sees a null table.
            if (m_ErrorCodes == null)
            {
                LoadErrorCodes();
            }

            return m_ErrorCodes.ContainsKey(errorCode);
        }

        public string GetForiegnCustomErrorCode(int errorCode)
        {
            if (m_ErrorCodes == null)
            {
                LoadErrorCodes();
            }

            // The indexer throws KeyNotFoundException for an unknown code, so callers check
            // HasForiegnCustomErrorCode first.
            return m_ErrorCodes[errorCode];
        }

        public bool IsLanguageSupported(int langCode)
        {
            return true;
        }

        public bool IsDisplayBalance(string recordType, string groupType)
        {
            // Returns true only when the trimmed record type is "1" and the trimmed group type is
            // "2". For example, " 1 " and "2 " give true, while "1" and "3" give false.
            if (recordType.Trim() != "1" || groupType.Trim() != "2")
                return false;
            return true;
        }

        public IAbount GetFormAbout(string userCode, Assembly mainAssembly, Func<char, char> equtiesStateHandler,
                                    Func<char, char> optionsStateHandler)
        {
            return null; 
        }

        public bool IsDateForLmtSupported(string source)
        {
            return false;
        }

        public void OverrideForiegnCustomErrorCodes(string textBlock)
        {
            // Loads the base table first, so the override entries merge on top of it instead of
            // replacing it.
            if (m_ErrorCodes == null)
            {
                LoadErrorCodes();
            }

            var codesDictionary = ParseErrorCodesBlock(textBlock);
            foreach (int key in codesDictionary.Keys)
            {
                // An existing code gets the new message, and a new code is added.
                m_ErrorCodes[key] = codesDictionary[key];
            }
        }

        private void LoadErrorCodes()
        {
            // Goes through GetTextBlock, so a runtime "ErrorCodes" override replaces the embedded
            // file as the base source.
            var textBlock = GetTextBlock("ErrorCodes");
            m_ErrorCodes = ParseErrorCodesBlock(textBlock);
        }

        private static Dictionary<int, string> ParseErrorCodesBlock(string textBlock)
        {
            var dictionary = new Dictionary<int, string>();

            // Splits on '|' and line breaks into one flat list, then reads it in pairs. For
            // example, "101|Msg A\r\n102|Msg B" becomes ["101","Msg A","102","Msg B"] and then
            // {101:"Msg A", 102:"Msg B"}. Line structure is lost, so a '|' inside a message shifts
            // every later pair.
            var splited = textBlock.Split(new[] { '|', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < splited.Length; i += 2)
            {
                // A non-numeric key makes int.Parse throw FormatException, and an odd element
                // count makes the final i + 1 index throw. A repeated code keeps its later
                // message.
                dictionary[int.Parse(splited[i])] = splited[i + 1];
            }
            return dictionary;
        }
        #endregion
    }
}
