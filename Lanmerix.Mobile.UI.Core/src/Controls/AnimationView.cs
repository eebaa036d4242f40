namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A Lottie animation, played by the platform renderer: Animation names the file, Progress follows
/// playback (0 to 1) and can be set to seek; Play and Pause ask the renderer, which reports IsPlaying
/// and the animation's Duration back.
/// </summary>
public class AnimationView : View
{
    public static readonly BindableProperty AnimationProperty =
        BindableProperty.Create(nameof(Animation), typeof(string), typeof(AnimationView));

    public static readonly BindableProperty ProgressProperty =
        BindableProperty.Create(nameof(Progress), typeof(float), typeof(AnimationView), 0f, BindingMode.TwoWay);

    public static readonly BindableProperty LoopProperty =
        BindableProperty.Create(nameof(Loop), typeof(bool), typeof(AnimationView), false);

    public static readonly BindableProperty AutoPlayProperty =
        BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(AnimationView), false);

    public event EventHandler OnPlay;

    public event EventHandler OnPause;

    public string Animation
    {
        get => (string)GetValue(AnimationProperty);
        set => SetValue(AnimationProperty, value);
    }

    public float Progress
    {
        get => (float)GetValue(ProgressProperty);
        set => SetValue(ProgressProperty, value);
    }

    public bool Loop
    {
        get => (bool)GetValue(LoopProperty);
        set => SetValue(LoopProperty, value);
    }

    public bool AutoPlay
    {
        get => (bool)GetValue(AutoPlayProperty);
        set => SetValue(AutoPlayProperty, value);
    }

    public TimeSpan Duration { get; set; }

    public bool IsPlaying { get; set; }

    public void Play() => OnPlay?.Invoke(this, EventArgs.Empty);

    public void Pause() => OnPause?.Invoke(this, EventArgs.Empty);
}
