/*
 * Does the client host's part for one edition: loads Torvano.Client.Resources.<edition>, creates
 * its ResourcesAdapter as an IResourceAdapter and prints the adapter's answers. Arguments:
 * edition [text key] [language code] [error code] [record type] [group type]; a first argument
 * naming a .config file runs the rest in an application domain with that configuration.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Torvano.Client.Interfaces;

namespace Torvano.Client.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // A first argument ending in ".config" reruns this assembly's Main with the remaining
            // arguments in a new application domain configured by that file, and returns its exit
            // code. Statics such as Theme's instance start fresh there, so that file's Theme
            // setting takes effect. At least one argument is required.
            if (args[0].EndsWith(".config"))
            {
                var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = args[0] };
                return AppDomain.CreateDomain(args[0], null, setup).ExecuteAssembly(Assembly.GetExecutingAssembly().Location, args.Skip(1).ToArray());
            }

            string edition = args[0];
            string key = Arg(args, 1, "Title");
            // int.Parse throws FormatException on a non-numeric argument, ending the run before
            // any output.
            int language = int.Parse(Arg(args, 2, "2"));
            int errorCode = int.Parse(Arg(args, 3, "101"));
            // The defaults keep their spaces, the same case RuleTests expects IsDisplayBalance to
            // trim and accept.
            string recordType = Arg(args, 4, " 1 "), groupType = Arg(args, 5, "2 ");

            var assembly = Assembly.Load("Torvano.Client.Resources." + edition);
            // The type name is the assembly's simple name plus ".ResourcesAdapter", e.g. edition
            // SelriVo gives Torvano.Client.Resources.SelriVo.ResourcesAdapter. A missing type
            // makes CreateInstance throw on null, and a type not implementing IResourceAdapter
            // fails the cast.
            var adapter = (IResourceAdapter)Activator.CreateInstance(assembly.GetType(assembly.GetName().Name + ".ResourcesAdapter"));

            // Non-null only for that edition. It picks the image name and gates the members
            // printed at the end, which the interface does not declare.
            var selriVo = adapter as Resources.SelriVo.ResourcesAdapter;

            // Every parameterless bool method of the interface counts as a flag, so flags added
            // there are printed without changes here.
            foreach (var flag in typeof(IResourceAdapter).GetMethods().Where(m => m.ReturnType == typeof(bool) && m.GetParameters().Length == 0))
                Print(flag.Name, flag.Invoke(adapter, null));
            Print("IsLanguageSupported(" + language + ")", adapter.IsLanguageSupported(language));
            Print("IsDateForLmtSupported(\"TASE\")", adapter.IsDateForLmtSupported("TASE"));
            Print("GetOpenEquityErrorCode(" + errorCode + ")", "\"" + adapter.GetOpenEquityErrorCode(errorCode) + "\"");
            Print("GetAccountFilters", string.Join(", ", adapter.GetAccountFilters()));
            Print("GetMyAccountTabs", string.Join(", ", adapter.GetMyAccountTabs()));
            Print("IsDisplayBalance(\"" + recordType + "\", \"" + groupType + "\")", adapter.IsDisplayBalance(recordType, groupType));
            var login = adapter.GetLoginResponseWindowStrategy();
            Print("LoginResponseWindow", "IsShowComissions=" + login.IsShowComissions + " IsShowDisclaimer=" + login.IsShowDisclaimer);
            Print("ShowFNTakeProfit", adapter.GetShowFNTakeProfit().IsShowFNTakeProfit);
            Print("GetCashRemainderText", adapter.GetCashRemainderText());
            var gold = adapter.GetGoldStrategy();
            Print("GoldStrategy", gold.DictionaryCategory + " / " + gold.MenuTitle + " / " + gold.SubMenuTitle + " / " + gold.PopupTitle + " / image " + gold.NotifColImage.Size);
            Print("GetTextBlock(\"DiffText\")", adapter.GetTextBlock("DiffText").Length + " chars");
            // Language 1 is RES_LANG_CODE.LANG_CODE_HEBREW and is always printed beside the
            // requested language.
            Print("GetTextField(\"" + key + "\", 1)", adapter.GetTextField(key, 1));
            Print("GetTextField(\"" + key + "\", " + language + ")", adapter.GetTextField(key, language));
            // The editions ship different trade images; these are the same names the tests load
            // per edition.
            string image = selriVo != null ? "Trade.one_but.gif" : "Trade.gto.gif";
            Print("GetImage(\"" + image + "\")", adapter.GetImage(image).Size);
            Print("GetIcon(\"Images.Main.ico\")", adapter.GetIcon("Images.Main.ico").Size);
            Print("GetButtonColors", string.Join(", ", adapter.GetButtonColors().Select(c => c.Key + "=" + Hex(c.Value))));
            Print("GetTabButtonSelectedColors", Hexes(adapter.GetTabButtonSelectedColors()));
            Print("GetTabBottomButtonSelectedColors", Hexes(adapter.GetTabBottomButtonSelectedColors()));
            Print("GetMainBackgroundGradientColors", Hexes(adapter.GetMainBackgroundGradientColors()));
            Print("GetMainToolstripGradientColors", Hexes(adapter.GetMainToolstripGradientColors()));
            // The two controls show both cases the tests check: a Label gets a fixed colour, a
            // LinkLabel keeps its own ForeColor.
            Print("getForeColorByControlType(Label)", Hex(adapter.getForeColorByControlType(new Label())));
            Print("getForeColorByControlType(LinkLabel)", Hex(adapter.getForeColorByControlType(new LinkLabel())));

            if (selriVo != null)
            {
                Print("GetDefaultLayout", selriVo.GetDefaultLayout());
                Print("HasForiegnCustomErrorCode(" + errorCode + ")", adapter.HasForiegnCustomErrorCode(errorCode));
                Print("GetForiegnCustomErrorCode(" + errorCode + ")", selriVo.GetForiegnCustomErrorCode(errorCode));
            }
            return 0;
        }

        private static string Arg(string[] args, int index, string defaultValue)
        {
            // Missing trailing arguments take their defaults; given ones are used as typed, spaces
            // included.
            return args.Length > index ? args[index] : defaultValue;
        }

        private static void Print(string label, object value)
        {
            Console.WriteLine(label + ": " + value);
        }

        private static string Hex(Color color)
        {
            // Rebuilding from the ARGB value drops a known colour's name, so ToHtml gives hex:
            // Color.White prints "#FFFFFF" rather than "White".
            return ColorTranslator.ToHtml(Color.FromArgb(color.ToArgb()));
        }

        private static string Hexes(Color[] colors)
        {
            // Example: tab colours (36,171,222) then (7,16,57) print "#24ABDE -> #071039".
            return string.Join(" -> ", colors.Select(Hex));
        }
    }
}
