/*
 * Pins the edge rules the adapters rest on: trimming in IsDisplayBalance, comments and blanks in
 * text files, exceptions for unknown blocks and error codes, logging of missing files and empty
 * ConstTexts results. NightThemeTests runs an edition in a separate application domain configured
 * by Night.config, since Theme keeps one instance per domain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using NUnit.Framework;
using Torvano.Client.Framework.Utils;
using Torvano.Client.Interfaces;
using SelriVoAdapter = Torvano.Client.Resources.SelriVo.ResourcesAdapter;
using GlobesAdapter = Torvano.Client.Resources.Globes.ResourcesAdapter;

namespace Torvano.Client.Tests
{
    /// <summary>The rules and error paths the jobs rest on.</summary>
    [TestFixture]
    public class RuleTests
    {
        [Test]
        public void DisplayBalanceTrimsAndNeedsRecordOneAndGroupTwo()
        {
            IResourceAdapter adapter = new SelriVoAdapter();

            // Both arguments count only after trimming; a true result needs record 1 together with
            // group 2.
            Assert.That(adapter.IsDisplayBalance(" 1 ", "2 "), Is.True);
            Assert.That(adapter.IsDisplayBalance("1", "3"), Is.False);
            Assert.That(adapter.IsDisplayBalance("2", "2"), Is.False);
        }

        [Test]
        public void TextFieldSkipsCommentsAndBlanksAndTakesTheFirstMatch()
        {
            IResourceAdapter adapter = new SelriVoAdapter();

            // "#" matches no key because comment lines are skipped, and the Title check below
            // expects the first matching line to win.
            Assert.That(adapter.GetTextField("#", 1), Is.Empty);
            Assert.That(adapter.GetTextField("Welcome", 1), Is.EqualTo("ברוכים הבאים"));
            Assert.That(adapter.GetTextField("Title", 1), Is.EqualTo("מסחר"));
            Assert.That(adapter.GetTextField("Unknown", 2), Is.Empty);
        }

        [TestCaseSource(typeof(AdapterTests), nameof(AdapterTests.Editions))]
        public void UnknownTextBlockThrows(IResourceAdapter adapter)
        {
            // An unknown block type is expected to surface as ArgumentNullException, not as the
            // empty string GetTextField gives.
            Assert.Throws<ArgumentNullException>(() => adapter.GetTextBlock("Unknown"));
        }

        [Test]
        public void ErrorCodesOverrideSetBeforeFirstUseReplacesTheBaseTable()
        {
            var adapter = new SelriVoAdapter();
            // Set before any error-code call, the override replaces the whole base table, so 101
            // is gone and looking it up throws KeyNotFoundException rather than returning empty.
            adapter.OverrideTextBlock("ErrorCodes", "200|Only this");

            Assert.That(adapter.HasForiegnCustomErrorCode(101), Is.False);
            Assert.That(adapter.GetForiegnCustomErrorCode(200), Is.EqualTo("Only this"));
            Assert.Throws<KeyNotFoundException>(() => adapter.GetForiegnCustomErrorCode(101));
        }

        [Test]
        public void MissingFileIsNullAndLogged()
        {
            var appender = new MemoryAppender();
            // The MemoryAppender captures events logged in the repository of the adapter's
            // assembly; the expected message names the Default theme.
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(GlobesAdapter).Assembly), appender);

            Assert.That(new GlobesAdapter().GetFile("Texts.Missing.txt"), Is.Null);
            Assert.That(appender.GetEvents().Select(e => e.RenderedMessage), Has.Member("No file Texts.Missing.txt on theme Default"));
        }

        [Test]
        public void UnknownConstTextIsEmpty()
        {
            // Category 13 and text type 1 form the key "13|1"; its absence gives String.Empty.
            Assert.That(ConstTexts.Instance.GetTextFor(1, 13), Is.Empty);
        }
    }

    /// <summary>Globes under the shipped Night theme, chosen by the Theme setting of Night.config.</summary>
    [TestFixture]
    public class NightThemeTests
    {
        /// <summary>
        /// Theme.Instance builds the Night theme inside the new domain. The result comes back
        /// through SetData and GetData, and the finally block unloads the domain even when the work
        /// throws.
        /// </summary>
        private static object InNightTheme(CrossAppDomainDelegate work)
        {
            string directory = TestContext.CurrentContext.TestDirectory;
            var setup = new AppDomainSetup { ApplicationBase = directory, ConfigurationFile = Path.Combine(directory, "Night.config") };
            AppDomain domain = AppDomain.CreateDomain("Night", null, setup);
            try
            {
                domain.DoCallBack(work);
                return domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Test]
        public void FilePrefersTheThemeVariantAndFallsBackToThePlainName()
        {
            var texts = (string[])InNightTheme(() => AppDomain.CurrentDomain.SetData("result",
                new[] { new GlobesAdapter().GetTextField("Title", 2), new GlobesAdapter().GetTextField("Title", 1) }));

            // The English title is expected from the Night variant, the Hebrew one from the plain
            // file.
            Assert.That(texts, Is.EqualTo(new[] { "Globes Trade by Night", "גלובס טרייד" }));
        }

        [Test]
        public void GradientsTakeTheThemeGradientElseItsColour()
        {
            var colours = (System.Drawing.Color[][])InNightTheme(() => AppDomain.CurrentDomain.SetData("result",
                new[] { new GlobesAdapter().GetMainBackgroundGradientColors(), new GlobesAdapter().GetMainToolstripGradientColors() }));

            Assert.That(colours[0].Select(System.Drawing.ColorTranslator.ToHtml), Is.EqualTo(new[] { "#101820", "#2F4F6F" }));
            // The toolstrip is expected as a single colour, the background above as a two-colour
            // gradient.
            Assert.That(colours[1].Select(System.Drawing.ColorTranslator.ToHtml), Is.EqualTo(new[] { "#202020" }));
        }
    }
}
