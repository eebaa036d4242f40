// Stand-in for CommunityToolkit.Maui.Behaviors.IconTintColorBehavior (CommunityToolkit.Maui package):
// the colour an image's icon is tinted with. The phone stand-in shows no pixels, so the tint is only kept.
namespace CommunityToolkit.Maui.Behaviors;

public class IconTintColorBehavior : Behavior<View>
{
    public static readonly BindableProperty TintColorProperty =
        BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(IconTintColorBehavior));

    public Color? TintColor
    {
        get => (Color?)GetValue(TintColorProperty);
        set => SetValue(TintColorProperty, value);
    }
}
