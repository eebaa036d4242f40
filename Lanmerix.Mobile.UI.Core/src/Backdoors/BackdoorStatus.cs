/*
 * Names three status values for backdoor code: None, Running and Failed.
 */
namespace Lanmerix.Mobile.UI.Core.Backdoors;

public enum BackdoorStatus
{
    None,
    Running,
    Failed
}
