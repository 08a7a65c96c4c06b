/*
 * Declares what the client host asks of an edition's resources: parameterless bool flags that
 * switch features and menu entries, strategy objects, and lookups for texts, files, images, icons
 * and colours. The host loads an edition assembly and creates its ResourcesAdapter through this
 * interface. It then prints every parameterless bool method here as a flag, found by reflection.
 * Texts come in two forms: whole blocks by type, which OverrideTextBlock can replace, and single
 * fields by key and language code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Torvano.Client.Interfaces
{
    /// <summary>
    /// What the client asks of an edition's resources assembly: feature and menu flags, account
    /// views, strategies, texts, embedded files, images, icons and colours.
    /// </summary>
    public interface IResourceAdapter
    {
        /// <summary>
        /// The tests expect a later GetTextBlock of the same type to return the new text. They also
        /// expect an "ErrorCodes" override made before any error-code call to replace the error
        /// table.
        /// </summary>
        void OverrideTextBlock(string type, string textBlock);
        bool AllowDerivativesInEquitiesBook();
        string GetCashRemainderText();
        string GetOpenEquityErrorCode(int errorCode);
        bool HasForiegnCustomDetails(int code);
        bool IsUpdateClickChargeDetails();
        bool HasTreeMap();
        IEnumerable<string> GetAccountFilters();
        bool HasDefaultLayout();
        ILoginResponseWindowStrategy GetLoginResponseWindowStrategy();
        IShowFNTakeProfitStrategy GetShowFNTakeProfit();
        IEnumerable<MyAccountMainFormTabs> GetMyAccountTabs();
        bool IsProtfolioManadatory();
        bool IsNewEquitySupported();
        bool ShowSideBarTree();
        bool HasAdvancedTrade();
        bool HasTrade();
        bool HasAlgoTrade();
        bool HasPanic();
        bool HasCopyExcelCode();
        bool HasExcelMenuItems();
        bool HasPersonalTablesMenuItem();
        bool HasPasNoaMenuItem();
        bool HasCompareIndicesMenuItem();
        bool HasLaunchBarSetupMenuItem();
        bool HasMultiIndicesGraphMenuItem();
        bool HasMarketMenu();
        bool HasForeignMenu();
        bool HasAccountMenu();
        bool HasHelpMenu();
        bool HasTradeTables();
        bool HasOrderGraphs();
        bool HasStrategyCenter();
        bool HasStocskExchangeDayTrader();
        bool HasFuturesExchangeDayTrader();
        bool HasClickTradeEquities();
        bool HasClickTradeDerivatives();
        bool HasChat();
        bool HasAdvancedStockTrading();
        bool HasOrderBasket();
        bool HasIceberg();
        bool HasLiteLaunchBar();
        bool HasStandardCalc();
        bool HasMiniSystemConfig();
        bool HasWizard();
        bool HasActiveTrader();
        bool RelocateTechAnalysis();
        bool RelocateOnlineBalance();
        bool HasBondPayment();
        bool HasExternalLinksInMenu();
        bool ShowInUSDCheckbox();
        bool ExtraDataInAccountView();
        /// <summary>
        /// Both editions are tested to throw ArgumentNullException for a type with no block, unlike
        /// GetTextField, which gives an empty string for an unknown key.
        /// </summary>
        string GetTextBlock(string type);
        /// <summary>
        /// Language code 1 is RES_LANG_CODE.LANG_CODE_HEBREW; the tests expect blank and "#" lines
        /// skipped and the first matching key taken.
        /// </summary>
        string GetTextField(string type, int langaugeCode);
        Stream GetFile(string fileName);
        Dictionary<ButtonColorTypes, Color> GetButtonColors();
        Color[] GetTabButtonSelectedColors();
        Color[] GetTabBottomButtonSelectedColors();
        Image GetImage(string imageName);
        Icon GetIcon(string imageName);
        IGoldStrategy GetGoldStrategy();
        Color[] GetMainBackgroundGradientColors();
        Color[] GetMainToolstripGradientColors();
        Color getForeColorByControlType(Control control);
        bool HasForiegnCustomErrorCode(int errorCode);
        bool IsLanguageSupported(int langCode);
        bool IsDisplayBalance(string recordType, string groupType);
        IAbount GetFormAbout(string userCode, Assembly mainAssembly, Func<char, char> equtiesStateHandler, Func<char, char> optionsStateHandler);
        bool IsDateForLmtSupported(string source);
    }
}
