/*
 * Names the affordability page to return to, if any; None is zero and the default.
 */
namespace Lanmerix.Mobile.UI.Model.Affordability
{
    public enum ReturnPage
    {
        None,
        BreakdownSummaryPage,
        BreakdownSummaryTotalPage
    }
}
