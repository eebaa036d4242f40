/*
 * Tells whether a card flow adds a card, replaces one or does neither; None is the default.
 */
namespace Lanmerix.Mobile.UI.Model;

public enum AddCardMode
{
    None,
    Add,
    Replace
}
