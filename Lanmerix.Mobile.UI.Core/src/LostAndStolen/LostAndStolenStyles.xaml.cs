/*
 * Builds a MAUI resource dictionary whose entries come from its XAML markup.
 */
namespace Lanmerix.Mobile.UI.Core.LostAndStolen
{
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Controls.Xaml;

    public partial class LostAndStolenStyles : ResourceDictionary
    {
        public LostAndStolenStyles()
        {
            // Loads those XAML entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
