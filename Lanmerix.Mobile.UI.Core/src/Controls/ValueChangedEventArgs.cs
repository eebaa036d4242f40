/*
 * Event data that carries one integer, the value after the change.
 */
using System;

namespace Lanmerix.Mobile.UI.Core.Controls;

public class ValueChangedEventArgs : EventArgs
{
    public int NewValue { get; set; }
}
