/*
 * Keypads report key presses through KeyPressed, which stays null until something subscribes.
 */
using System;

namespace Lanmerix.Mobile.UI.Core.Controls;

public interface IKeyPad
{
    event EventHandler<KeypadPressedEventArgs>? KeyPressed;
}
