/*
 * Three-valued completion status, YES, NO or UNAVAILABLE, where YES is the default.
 */
namespace Lanmerix.Mobile.UI.Model;

public enum MethodUrlCompletion
{
    YES,
    NO,
    UNAVAILABLE
}
