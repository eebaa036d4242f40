/*
 * Hosts a sequence of wizard pages in one content page, showing one page and its header at a time
 * and sliding between them when the bound WizardViewModel asks for a step through
 * IWizardNavigator. Any change to Pages rebuilds the content and header containers, hides every
 * page but the first, and re-hooks the first ScrollView found in each page. Scrolling that view
 * sets the opacity of a gradient overlay, and each page switch fades the gradient out. A step can
 * also be lifted into a pushed sleeve page and later put back at its old position, or a separate
 * page can be pushed as a subscreen.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Lanmerix.Mobile.UI.Core.Extensions;
using Lanmerix.Mobile.UI.Model;
using Color = Microsoft.Maui.Graphics.Color;
using Page = Microsoft.Maui.Controls.Page;

namespace Lanmerix.Mobile.UI.Core.Controls;

[ContentProperty(nameof(Pages))]
public partial class WizardContainer : LanmerixContentPage, IWizardNavigator
{
    /// <summary>
    /// Backs ProgressBehavior; OnPropertyChanged reacts to this property's name by showing or
    /// hiding the progress row.
    /// </summary>
    public static readonly BindableProperty ProgressBehaviorProperty =
        BindableProperty.Create(nameof(ProgressBehavior), typeof(WizardProgressBehavior), typeof(WizardPage),
            defaultValue: WizardProgressBehavior.IncludeAll, defaultBindingMode: BindingMode.OneWay);

    private WizardPage currentPage;
    /// <summary>
    /// Set by ShowStepInSleeve and read by PopSleeve, so ShowStepInSleeve has to run first.
    /// </summary>
    private WizardSleeve sleeve;
    private int sleeveIndex;
    private WizardPage sleevePage;
    
    /// <summary>
    /// Kept so UpdateTrackedScrollViews can unhook these views before rescanning, leaving no
    /// handler on views of removed pages.
    /// </summary>
    private List<ScrollView> trackedScrollViews = new List<ScrollView>();

    /// <summary>
    ///     Determines whether the progress bar includes all pages, excludes the last page or is not displayed at all.
    ///     Default is IncludeAll.
    /// </summary>
    public WizardProgressBehavior ProgressBehavior
    {
        get => (WizardProgressBehavior)GetValue(ProgressBehaviorProperty);
        set
        {
            SetValue(ProgressBehaviorProperty, value);
            OnPropertyChanged(nameof(StepCount));
        }
    }

    /// <summary>
    /// With NoProgress the bar's row collapses to height 0 and the gradient is hidden; otherwise
    /// the bar shows in a 30-unit row.
    /// </summary>
    private void UpdateIsProgressVisible()
    {
        if (ProgressBehavior == WizardProgressBehavior.NoProgress)
        {
            wizardContainerProgressBar.IsVisible = false;
            wizardContainerProgressBarRow.Height = 0;
            wizardContainerGradient.IsVisible = false;
        }
        else
        {
            wizardContainerProgressBar.IsVisible = true;
            wizardContainerProgressBarRow.Height = 30;
        }
    }

    /// <summary>
    ///     Readonly step count shown in the wizard progress bar.
    /// </summary>
    public int StepCount
    {
        get
        {
            if (ViewModel == null)
            {
                return 0;
            }

            // With SkipLastPage the last page isn't counted, so 5 pages give 4 steps.
            return ProgressBehavior == WizardProgressBehavior.SkipLastPage ? ViewModel.PageCount - 1 : ViewModel.PageCount;
        }
    }

    /// <summary>
    /// A binding context of another type makes this cast throw.
    /// </summary>
    private WizardViewModel ViewModel => (WizardViewModel)BindingContext;

    public ObservableCollection<WizardPage> Pages { get; } = new();

    protected WizardPage CurrentPage { get => currentPage; set => currentPage = value; }

    public WizardContainer()
    {
        InitializeComponent();

        // The gradient runs from the page background colour to full transparency.
        var clear = new Color(1, 1, 1, 0);
        wizardContainerGradient.Colors = new[] { BackgroundColor, clear };

        Pages.CollectionChanged += Pages_CollectionChanged;
        UpdatePages();
        UpdateIsProgressVisible();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        // Registers this container as the new view model's navigator; StepCount is raised again
        // because it reads the page count from the view model.
        ViewModel.SetNavigator(this);
        OnPropertyChanged(nameof(StepCount));
    }
    
    protected override void OnPropertyChanged(string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        if (propertyName == nameof(ProgressBehavior))
        {
            UpdateIsProgressVisible();
        }
    }

    protected override void SetDefaultFocus()
    {
        if (CurrentPage == null)
        {
            return;
        }
        CurrentPage.SetDefaultFocus();
    }

    Task IWizardNavigator.GotoStep<T>(T step)
    {
        var page = PageForStep(step);
        // Direction comes from positions in Pages: moving from index 3 to 1 slides backwards, and
        // moving to an equal or higher index slides forwards.
        var direction = Pages.IndexOf(page) < Pages.IndexOf(CurrentPage)
            ? Extensions.AnimationExtensions.Direction.Backwards
            : Extensions.AnimationExtensions.Direction.Forwards;
        return GotoPage(page, direction);
    }

    private async Task GotoPage(WizardPage newPage, Extensions.AnimationExtensions.Direction direction)
    {
        newPage.ForceLayout();

        // The page slide, header slide and gradient fade run together; CurrentPage is swapped only
        // after all three finish.
        await Task.WhenAll(CurrentPage.SlideTo(newPage, direction),
            CurrentPage.Header.SlideTo(newPage.Header, direction), wizardContainerGradient.FadeTo(0));

        newPage.SetDefaultFocus();
        CurrentPage.OnDisappearing();
        CurrentPage = newPage;
    }

    public async Task ShowStepInSleeve<T>(T step)
    {
        sleevePage = PageForStep(step);
        // The index is saved before removal so that PopSleeve can reinsert the page at the same
        // position.
        sleeveIndex = wizardContainerContent.Children.IndexOf(sleevePage);
        wizardContainerContent.Children.Remove(sleevePage);

        sleeve = new WizardSleeve(ViewModel, sleevePage);
        sleevePage.ForceLayout();
        await Navigation.PushAsync(sleeve);
    }

    public Task ShowSubscreen(object subscreen)
    {
        if (subscreen is null)
        {
            throw new ArgumentNullException(nameof(subscreen));
        }

        if (subscreen is not WizardPage wizardPage)
        {
            throw new InvalidOperationException("subscreen must be a WizardPage");
        }
        
        return this.Navigation.PushAsync(new WizardSubscreenContainer(ViewModel, wizardPage));
    }

    public async Task PopSleeve()
    {
        await Navigation.PopAsync();
        // The sleeve hands the page back before it rejoins the content container.
        sleeve.ResetWizardPage();
        wizardContainerContent.Children.Insert(sleeveIndex, sleevePage);
    }

    public async Task PopSubscreen()
    {
        await Navigation.PopAsync();
    }

    private WizardPage<T> PageForStep<T>(T step)
    {
        // Every page is cast to WizardPage<T>, and the first whose Step equals the argument is
        // returned, or null if none matches.
        return Pages.Cast<WizardPage<T>>().FirstOrDefault(x => x.Step.Equals(step));
    }

    private void Pages_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        UpdatePages();
    }

    private void UpdatePages()
    {
        // Rebuilds from scratch on any collection change, so CurrentPage resets to the first page
        // even if another page was showing.
        wizardContainerContent.Children.Clear();
        wizardContainerHeaderContainer.Children.Clear();
        if (!Pages.Any())
        {
            return;
        }

        foreach (var page in Pages)
        {
            wizardContainerContent.Children.Add(page);
            wizardContainerHeaderContainer.Children.Add(page.Header);

            page.IsVisible = false;
            page.Header.IsVisible = false;
        }
        
        CurrentPage = Pages[0];
        CurrentPage.IsVisible = true;
        CurrentPage.Header.IsVisible = true;
        
        UpdateTrackedScrollViews();
    }

    private void UpdateTrackedScrollViews()
    {
        foreach (var scrollView in trackedScrollViews)
        {
            scrollView.PropertyChanged -= ScrollViewPropertyChanged;
        }

        trackedScrollViews.Clear();

        foreach (var page in Pages)
        {
            // Only the first ScrollView found in each page drives the gradient.
            var scrollView = page.DescendantsOfType<ScrollView>().FirstOrDefault();
            if (scrollView == null)
            {
                continue;
            }
            
            scrollView.PropertyChanged += ScrollViewPropertyChanged;
            trackedScrollViews.Add(scrollView);
        }
    }
    
    private void ScrollViewPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ScrollView.ScrollY))
        {
            var scrollView = (ScrollView)sender;
            wizardContainerGradient.Opacity = FadeOpacity(scrollView.ScrollY);
        }
    }
    
    /// <summary>
    /// Opacity rises linearly across the gradient's height: with a 40-unit gradient, an offset of
    /// 10 gives 0.25, offsets below 1 give 0, and offsets of 40 or more give 1.
    /// </summary>
    private double FadeOpacity(double scrollOffset)
    {
        var fadeHeight = wizardContainerGradient.Height;

        if (scrollOffset < 1)
        {
            return 0;
        }

        if (scrollOffset > 0 && scrollOffset < fadeHeight)
        {
            return scrollOffset / fadeHeight;
        }

        return 1;
    }
}
