/*
 * Gives two doughnut states, Normal and Filled; Normal is the default zero value.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

public enum DoughnutState
{
    Normal,
    Filled
}
