/*
 * Records where Snoop was called from: a transaction, the more menu or a pop-up.
 */
namespace Lanmerix.Mobile.UI.Model;

public enum SnoopCalledFrom
{
    Transaction,
    MoreMenu,
    PopUp
}
