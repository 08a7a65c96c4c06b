/*
 * Settable property bags behind the read-only strategy interfaces: whoever creates one fills its
 * values and hands it out as the interface, so consumers see only the getters.
 */
using System.Drawing;
using Torvano.Client.Framework.Utils;
using Torvano.Client.Interfaces;

namespace Torvano.Client.Framework.Personalizition
{
    public class LoginResponseWindowStrategy : ILoginResponseWindowStrategy
    {
        public bool IsShowComissions { get; set; }
        public bool IsShowDisclaimer { get; set; }
    }

    public class ShowFNTakeProfitStrategy : IShowFNTakeProfitStrategy
    {
        public bool IsShowFNTakeProfit { get; set; }
    }

    public class GoldStrategy : IGoldStrategy
    {
        public ConstTexts.DictionaryCategory DictionaryCategory { get; set; }
        public string MenuTitle { get; set; }
        public string SubMenuTitle { get; set; }
        public string PopupTitle { get; set; }
        public Image NotifColImage { get; set; }
    }
}
