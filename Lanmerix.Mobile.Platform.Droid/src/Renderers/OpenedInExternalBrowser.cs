/*
 * Declares a delegate type for parameterless handlers that return nothing.
 */
namespace Lanmerix.Mobile.Platform.Droid.Renderers;

public delegate void OpenedInExternalBrowser();
