/*
 * Code-behind that builds a XAML-defined page on a LanmerixContentPage base.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Microsoft.Maui;

namespace Lanmerix.Mobile.UI.Core;

public partial class TakeFivePage : LanmerixContentPage
{
   public TakeFivePage()
   {
   	// Loads the page's XAML layout when the page is constructed.
   	InitializeComponent();
   }
}
