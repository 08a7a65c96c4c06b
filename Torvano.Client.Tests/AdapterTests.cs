/*
 * Checks both editions against the IResourceAdapter contract: per-edition answers for flags,
 * filters and tabs; shared answers for strategies, texts, files and colours; and how text blocks
 * and error codes take overrides. Editions holds one adapter per edition and also serves as a
 * TestCaseSource for RuleTests. Tests taking an edition call Create for a fresh adapter, so
 * overrides made in one test never reach the shared instances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using Torvano.Client.Framework.Utils;
using Torvano.Client.Interfaces;
using SelriVoAdapter = Torvano.Client.Resources.SelriVo.ResourcesAdapter;
using GlobesAdapter = Torvano.Client.Resources.Globes.ResourcesAdapter;

namespace Torvano.Client.Tests
{
    /// <summary>Each job of both editions, through a ResourcesAdapter created as the host creates it.</summary>
    [TestFixture]
    public class AdapterTests
    {
        /// <summary>
        /// Index 0 is the SelriVo edition and index 1 the other; the integer TestCase arguments
        /// below rely on this order.
        /// </summary>
        internal static readonly IResourceAdapter[] Editions = { new SelriVoAdapter(), new GlobesAdapter() };

        private static IResourceAdapter Create(IResourceAdapter edition)
        {
            // Creating from the runtime type mirrors the host's Activator call and needs a public
            // parameterless constructor.
            return (IResourceAdapter)Activator.CreateInstance(edition.GetType());
        }

        [Test]
        public void FeatureFlagsDifferBetweenEditions()
        {
            IResourceAdapter selriVo = new SelriVoAdapter(), globes = new GlobesAdapter();

            // Each of the four flags is expected to be the opposite in the other edition.
            Assert.That(new[] { selriVo.HasAlgoTrade(), selriVo.HasMarketMenu(), selriVo.HasLiteLaunchBar(), selriVo.HasDefaultLayout() }, Is.EqualTo(new[] { true, false, true, true }));
            Assert.That(new[] { globes.HasAlgoTrade(), globes.HasMarketMenu(), globes.HasLiteLaunchBar(), globes.HasDefaultLayout() }, Is.EqualTo(new[] { false, true, false, false }));
        }

        [Test]
        public void AccountFiltersAndTabs()
        {
            IResourceAdapter selriVo = new SelriVoAdapter(), globes = new GlobesAdapter();

            Assert.That(selriVo.GetAccountFilters(), Is.EqualTo(new[] { "Name", "TelCodeID" }));
            // Enum.GetValues yields BondPayments, Balances, Transactions in declaration order, so
            // both editions are expected to give the same three tabs in the same order.
            Assert.That(selriVo.GetMyAccountTabs(), Is.EqualTo(Enum.GetValues(typeof(MyAccountMainFormTabs))));
            Assert.That(globes.GetAccountFilters(), Is.EqualTo(new[] { "Account", "Name" }));
            Assert.That(globes.GetMyAccountTabs(), Is.EqualTo(new[] { MyAccountMainFormTabs.BondPayments, MyAccountMainFormTabs.Balances, MyAccountMainFormTabs.Transactions }));
        }

        [TestCaseSource(nameof(Editions))]
        public void StrategiesAndCashRemainder(IResourceAdapter edition)
        {
            var adapter = Create(edition);
            var login = adapter.GetLoginResponseWindowStrategy();
            var gold = adapter.GetGoldStrategy();

            // All three must be true for both editions; any false fails the single combined
            // assertion.
            Assert.That(login.IsShowComissions && login.IsShowDisclaimer && adapter.GetShowFNTakeProfit().IsShowFNTakeProfit);
            Assert.That(gold.DictionaryCategory, Is.EqualTo(ConstTexts.DictionaryCategory.GldOrd));
            Assert.That(new[] { gold.MenuTitle, gold.SubMenuTitle, gold.PopupTitle }, Is.EqualTo(new[] { "Gold Orders", "New Gold Order", "Gold Order Update" }));
            Assert.That(gold.NotifColImage.Size, Is.EqualTo(new Size(16, 16)));
            Assert.That(adapter.GetCashRemainderText(), Is.EqualTo("Cash remainder"));
        }

        [TestCaseSource(nameof(Editions))]
        public void TextBlockComesFromTheFileUnlessOverridden(IResourceAdapter edition)
        {
            var adapter = Create(edition);

            Assert.That(adapter.GetTextBlock("DiffText.ENG"), Does.StartWith("# English texts"));
            // Overriding changes the adapter's state, which is why this test works on an instance
            // from Create.
            adapter.OverrideTextBlock("DiffText.ENG", "replaced");
            Assert.That(adapter.GetTextBlock("DiffText.ENG"), Is.EqualTo("replaced"));
        }

        [Test]
        public void TextFieldReadsTheFileOfTheLanguage()
        {
            IResourceAdapter selriVo = new SelriVoAdapter(), globes = new GlobesAdapter();

            Assert.That(selriVo.GetTextField("Title", 1), Is.EqualTo("מסחר"));
            Assert.That(selriVo.GetTextField("Title", 2), Is.EqualTo("Trading"));
            // LANG_CODE_HEBREW is 1, the code the first edition is queried with as a literal.
            Assert.That(globes.GetTextField("Title", (int)RES_LANG_CODE.LANG_CODE_HEBREW), Is.EqualTo("גלובס טרייד"));
            Assert.That(globes.GetTextField("Title", 2), Is.EqualTo("Globes Trade"));
            // A key missing from the language file yields an empty string, not null or an
            // exception.
            Assert.That(selriVo.GetTextField("Subtitle", 2), Is.Empty);
            Assert.That(globes.GetTextField("Subtitle", 2), Is.Empty);
        }

        [TestCase(0, "Trade.one_but.gif")]
        [TestCase(1, "Trade.gto.gif")]
        public void FilesImagesAndIcons(int edition, string image)
        {
            var adapter = Create(Editions[edition]);

            Assert.That(adapter.GetFile("Texts.DiffText.txt").Length, Is.GreaterThan(0));
            Assert.That(adapter.GetImage(image).Size, Is.EqualTo(new Size(16, 16)));
            Assert.That(adapter.GetIcon("Images.Main.ico").Size, Is.EqualTo(new Size(16, 16)));
        }

        /// <summary>
        /// Each edition keys its eight colours by a different half of the sixteen ButtonColorTypes.
        /// Index 0 uses the last eight, Unselected through TreeMapDefaultRefresh. Index 1 uses the
        /// first eight, Normal through TopToolStripItemSelectedColor. Each case passes its half's
        /// first and last key.
        /// </summary>
        [TestCase(0, ButtonColorTypes.Unselected, ButtonColorTypes.TreeMapDefaultRefresh)]
        [TestCase(1, ButtonColorTypes.Normal, ButtonColorTypes.TopToolStripItemSelectedColor)]
        public void Colours(int edition, ButtonColorTypes first, ButtonColorTypes last)
        {
            var adapter = Create(Editions[edition]);
            var buttons = adapter.GetButtonColors();
            Color light = Color.FromArgb(36, 171, 222), dark = Color.FromArgb(7, 16, 57);

            Assert.That(buttons.Count, Is.EqualTo(8));
            Assert.That(new[] { buttons[first], buttons[last] }, Is.EqualTo(new[] { Color.FromArgb(199, 211, 221), Color.FromArgb(74, 94, 127) }));
            // Both tab arrays run light then dark, while the main background gradient runs dark
            // then light.
            Assert.That(adapter.GetTabButtonSelectedColors().Concat(adapter.GetTabBottomButtonSelectedColors()), Is.EqualTo(new[] { light, dark, light, dark }));
            Assert.That(adapter.GetMainBackgroundGradientColors(), Is.EqualTo(new[] { dark, light }));
            Assert.That(adapter.GetMainToolstripGradientColors(), Is.EqualTo(new[] { Color.FromArgb(160, 160, 160), Color.FromArgb(60, 60, 60) }));
            Assert.That(adapter.getForeColorByControlType(new Label()), Is.EqualTo(Color.White));
            // Red is set beforehand so the test can tell that a LinkLabel keeps its own ForeColor,
            // unlike the White given to a Label.
            Assert.That(adapter.getForeColorByControlType(new LinkLabel { ForeColor = Color.Red }), Is.EqualTo(Color.Red));
        }

        [Test]
        public void ErrorCodesComeFromTheBlockAndOverridesMergeOverIt()
        {
            var adapter = new SelriVoAdapter();

            Assert.That(adapter.HasForiegnCustomErrorCode(101) && !adapter.HasForiegnCustomErrorCode(103));
            Assert.That(adapter.GetForiegnCustomErrorCode(101), Is.EqualTo("Order rejected by the foreign exchange"));
            // This override merges into the table line by line: 101 is replaced, 102 keeps its
            // base text and 103 is added. RuleTests covers an override made before first use,
            // which replaces the table instead.
            adapter.OverrideForiegnCustomErrorCodes("101|Rejected\r\n103|New");
            Assert.That(new[] { adapter.GetForiegnCustomErrorCode(101), adapter.GetForiegnCustomErrorCode(102), adapter.GetForiegnCustomErrorCode(103) },
                Is.EqualTo(new[] { "Rejected", "Foreign market is closed", "New" }));
        }
    }
}
