/*
 * Shows an error as a centred vertical stack: image, bold title, message, a smaller operation id
 * line and a try-again button. The constructor builds the children once and binds each to one of
 * the view's own bindable properties, with the view itself as the binding source. A page therefore
 * sets ImageSource, Title, Message, OperationId and RetryCommand on this view, and the children
 * follow. None of these properties has a default, so each starts as null.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A full-area error: image, title, message, the failed request's id and a try-again button that
/// runs RetryCommand.
/// </summary>
public class LargeErrorView : StackLayout
{
    public static readonly BindableProperty ImageSourceProperty =
        BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(LargeErrorView));

    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(LargeErrorView));

    public static readonly BindableProperty MessageProperty =
        BindableProperty.Create(nameof(Message), typeof(string), typeof(LargeErrorView));

    public static readonly BindableProperty OperationIdProperty =
        BindableProperty.Create(nameof(OperationId), typeof(string), typeof(LargeErrorView));

    public static readonly BindableProperty RetryCommandProperty =
        BindableProperty.Create(nameof(RetryCommand), typeof(ICommand), typeof(LargeErrorView));

    public LargeErrorView()
    {
        // Spacing of 16 separates the five children; the padding is 32 on the left and right and
        // none above or below.
        Spacing = 16;
        Padding = new Thickness(32, 0);
        var image = new Image { HorizontalOptions = LayoutOptions.Center };
        image.SetBinding(Image.SourceProperty, new Binding(nameof(ImageSource), source: this));
        var title = new Label { HorizontalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold };
        title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
        var message = new Label { HorizontalTextAlignment = TextAlignment.Center };
        message.SetBinding(Label.TextProperty, new Binding(nameof(Message), source: this));
        var operationId = new Label { HorizontalTextAlignment = TextAlignment.Center, FontSize = 12 };
        operationId.SetBinding(Label.TextProperty, new Binding(nameof(OperationId), source: this));
        // The button text is set once from the shared strings and is not bound, so it cannot be
        // changed per page.
        var retry = new Button { Text = Strings.TryAgainButton };
        // While RetryCommand is null the button has no command to run.
        retry.SetBinding(Button.CommandProperty, new Binding(nameof(RetryCommand), source: this));
        // The order of these additions is the order on screen, top to bottom.
        Children.Add(image);
        Children.Add(title);
        Children.Add(message);
        Children.Add(operationId);
        Children.Add(retry);
    }

    public ImageSource ImageSource
    {
        get => (ImageSource)GetValue(ImageSourceProperty);
        set => SetValue(ImageSourceProperty, value);
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string Message
    {
        get => (string)GetValue(MessageProperty);
        set => SetValue(MessageProperty, value);
    }

    public string OperationId
    {
        get => (string)GetValue(OperationIdProperty);
        set => SetValue(OperationIdProperty, value);
    }

    public ICommand RetryCommand
    {
        get => (ICommand)GetValue(RetryCommandProperty);
        set => SetValue(RetryCommandProperty, value);
    }
}
