using System.Drawing;
using Torvano.Client.Framework.Utils;

namespace Torvano.Client.Interfaces
{
    /// <summary>Which parts the window shown after login displays.</summary>
    public interface ILoginResponseWindowStrategy
    {
        bool IsShowComissions { get; }
        bool IsShowDisclaimer { get; }
    }

    public interface IShowFNTakeProfitStrategy
    {
        bool IsShowFNTakeProfit { get; }
    }

    /// <summary>The gold order menu entry: its text category, titles and notification image.</summary>
    public interface IGoldStrategy
    {
        ConstTexts.DictionaryCategory DictionaryCategory { get; }
        string MenuTitle { get; }
        string SubMenuTitle { get; }
        string PopupTitle { get; }
        Image NotifColImage { get; }
    }

    /// <summary>An edition's about form; neither edition supplies one.</summary>
    public interface IAbount
    {
    }

    public enum MyAccountMainFormTabs
    {
        BondPayments,
        Balances,
        Transactions
    }

    /// <summary>Keys of an edition's button colours; each edition fills its own eight.</summary>
    public enum ButtonColorTypes
    {
        Normal,
        MouseOver,
        Checked,
        CheckedMouseOver,
        TopToolStripItemBorder,
        TopToolStripItemMouseOverBackColor,
        TopToolStripItemMouseDownBackColor,
        TopToolStripItemSelectedColor,
        Unselected,
        MouseIn,
        Selected,
        MouseDown,
        DisableUnselected,
        DisableSelected,
        ReshProg,
        TreeMapDefaultRefresh
    }
}
