/*
 * Statement period with explicit values: Monthly is zero and so the default, Annual is one.
 */
namespace Lanmerix.Mobile.UI.Model.Statements
{
    public enum StatementPeriod
    {
        Monthly = 0,

        Annual = 1
    }
}
