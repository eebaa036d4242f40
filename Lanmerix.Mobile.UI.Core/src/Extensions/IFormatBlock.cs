/*
 * Implementers act on a MAUI Span through Toggle, and each implementer decides what toggling
 * changes.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Extensions;

public interface IFormatBlock
{
    void Toggle(Span span);
}
