using System.Collections.ObjectModel;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Registration;

/// <summary>
/// A registration step: the registration progress bar (Progress is the step: 0 activation, 1
/// passcode, 2 card check, 3 done) above the one of InnerViews that the view model's
/// CurrentViewIndex names.
/// </summary>
public class RegistrationBasePage : LanmerixContentPage
{
    public static readonly BindableProperty ProgressProperty =
        BindableProperty.Create(nameof(Progress), typeof(int), typeof(RegistrationBasePage), 0);

    public static readonly BindableProperty InnerViewsProperty =
        BindableProperty.Create(nameof(InnerViews), typeof(Collection<View>), typeof(RegistrationBasePage),
            defaultValueCreator: bindable =>
            {
                var views = new ObservableCollection<View>();
                views.CollectionChanged += (_, _) => ((RegistrationBasePage)bindable).ShowCurrentView();
                return views;
            });

    public static readonly BindableProperty CurrentViewIndexProperty =
        BindableProperty.Create(nameof(CurrentViewIndex), typeof(int), typeof(RegistrationBasePage), 0,
            propertyChanged: (bindable, _, _) => ((RegistrationBasePage)bindable).ShowCurrentView());

    private readonly ContentView currentView = new() { VerticalOptions = LayoutOptions.FillAndExpand };

    public RegistrationBasePage()
    {
        var progressBar = new Controls.ProgressBar { StepCount = 3 };
        progressBar.SetDynamicResource(Controls.ProgressBar.StepCompletedColorProperty, "GlobalBrandCallToActionColor");
        progressBar.SetDynamicResource(Controls.ProgressBar.StepActiveColorProperty, "GlobalColorTextBranded");
        progressBar.SetDynamicResource(Controls.ProgressBar.StepNotCompletedColorProperty, "GlobalBrandFormBackgroundColorOpaque");
        progressBar.SetBinding(Controls.ProgressBar.CurrentStepProperty, new Binding(nameof(Progress), source: this));
        this.SetBinding(CurrentViewIndexProperty, "CurrentViewIndex");
        InnerContent = new StackLayout { Spacing = 0, Children = { progressBar, currentView } };
    }

    public int Progress
    {
        get => (int)GetValue(ProgressProperty);
        set => SetValue(ProgressProperty, value);
    }

    public Collection<View> InnerViews => (Collection<View>)GetValue(InnerViewsProperty);

    public int CurrentViewIndex
    {
        get => (int)GetValue(CurrentViewIndexProperty);
        set => SetValue(CurrentViewIndexProperty, value);
    }

    /// <summary>
    /// The wizard has its view switch it to each step it moves to.
    /// </summary>
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        // Each step keeps the context while it is swapped out, so an entry keeps its text and style.
        foreach (var view in InnerViews)
            view.BindingContext = BindingContext;
        if (BindingContext is Model.RegistrationWizardViewModel wizard)
            wizard.ChangeView = index =>
            {
                CurrentViewIndex = index;
                return Task.CompletedTask;
            };
    }

    private void ShowCurrentView()
    {
        var views = InnerViews;
        currentView.Content = CurrentViewIndex >= 0 && CurrentViewIndex < views.Count ? views[CurrentViewIndex] : null;
    }
}
