/*
 * Lays out a horizontal row with fixed side padding and no spacing, and turns a tap anywhere on it
 * into a notification. The tap gesture calls FireClicked, which raises Clicked and then runs the
 * bound Command with CommandParameter.
 */
using System;
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    public class FormCell : StackLayout
    {
        private const double DefaultHeightRequest = 43;

        public FormCell()
        {
            Orientation = StackOrientation.Horizontal;

            // An unset HeightRequest is -1, so a negative value means no height was given and the
            // 43 default applies.
            if (HeightRequest < 0.0)
            {
                HeightRequest = DefaultHeightRequest;
            }

            Padding = new Thickness(16, 0);
            Spacing = 0;

            // A null color means none was assigned, so white is used only in that case.
            if (BackgroundColor is null)
            {
                BackgroundColor = Colors.White;
            }

            // This gesture command ignores its own parameter; FireClicked passes the cell's
            // CommandParameter instead.
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(_ => { FireClicked(); })
            });
        }

        #region Controls

        public event EventHandler Clicked;

        protected void FireClicked()
        {
            // Event handlers run before the Command, so both fire on each tap; a null Command just
            // skips the second step.
            Clicked?.Invoke(this, EventArgs.Empty);

            if (Command != null)
            {
                Command.Execute(CommandParameter);
            }
        }

        #endregion

        #region Properties

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ActionCell));

        public ICommand Command
        {
            get => (ICommand) GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ActionCell));

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        #endregion
    }
}
