/*
 * Wraps a web view so that each navigation's URL is passed to a bound command, which can also
 * cancel that navigation, and runs a second bound command when a caller reports an external
 * browser was opened. The three bindable properties are the only state, and the constructor
 * attaches the navigation handler once.
 */
using System.Windows.Input;
using Microsoft.Maui.Controls;


namespace Lanmerix.Mobile.UI.Core.Controls
{
    public class PayItWebView : WebView
    {
        public static readonly BindableProperty NavigatingCommandProperty = BindableProperty.Create(
            propertyName: "NavigatingCommand",
            returnType: typeof(ICommand),
            declaringType: typeof(PayItWebView),
            defaultBindingMode: BindingMode.TwoWay);

        public ICommand NavigatingCommand
        {
            set => SetValue(NavigatingCommandProperty, value);
            get => (ICommand)GetValue(NavigatingCommandProperty);
        }

        /// <summary>
        /// This only takes effect when NavigatingCommand is set and can execute; otherwise
        /// navigation goes ahead even if this is true.
        /// </summary>
        public static readonly BindableProperty DenyNavigationProperty = BindableProperty.Create(
            propertyName: "DenyNavigation",
            returnType: typeof(bool),
            declaringType: typeof(PayItWebView),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay);

        public bool DenyNavigation
        {
            set => SetValue(DenyNavigationProperty, value);
            get => (bool)GetValue(DenyNavigationProperty);
        }

        public static readonly BindableProperty OpenedExternalBrowserCommandProperty = BindableProperty.Create(
            propertyName: "OpenedExternalBrowserCommand",
            returnType: typeof(ICommand),
            declaringType: typeof(PayItWebView),
            defaultBindingMode: BindingMode.TwoWay);

        public ICommand? OpenedExternalBrowserCommand
        {
            set => SetValue(OpenedExternalBrowserCommandProperty, value);
            get => (ICommand?)GetValue(OpenedExternalBrowserCommandProperty);
        }

        public PayItWebView()
        {
            Navigating += (sender, e) =>
            {
                // An empty URL, a missing command, or CanExecute returning false skips the block,
                // so e.Cancel is left unchanged.
                if (!string.IsNullOrEmpty(e.Url) && NavigatingCommand?.CanExecute(null) == true)
                {
                    // Cancel is set from DenyNavigation before the command runs, so if the command
                    // changes DenyNavigation, only later navigations are affected.
                    e.Cancel = DenyNavigation;

                    NavigatingCommand.Execute(e.Url);
                }
            };
        }

        /// <summary>
        /// Does nothing when no command is bound, and the command is always given null.
        /// </summary>
        public void DidOpenInExternalBrowser()
        {
            if (OpenedExternalBrowserCommand != null)
            {
                OpenedExternalBrowserCommand.Execute(null);
            }
        }
    }
}
