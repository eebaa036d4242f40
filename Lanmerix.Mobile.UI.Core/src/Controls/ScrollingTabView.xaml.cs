/*
 * Shows a horizontally scrolling row of tabs, one per entry in ItemsSource, where the entry equal
 * by reference to SelectedItem is drawn with SelectedItemTemplate and every other entry with
 * ItemTemplate. A change to any of the four bindable properties, or to the binding context,
 * rebuilds every tab through PopulateAsync, which waits for layout, then updates the fades and
 * scrolls to the selected tab. A tap runs ChangeItem, which sets SelectedItem while raising the
 * isChangingItem flag so the property callback skips the full rebuild, then swaps only the old and
 * new tab views, raises SelectedItemChanged and scrolls. The left and right fades change opacity
 * with the scroll distance from each end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Extensions;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ScrollingTabView : Grid
{
    public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(
        "SelectedItem",
        typeof(object),
        typeof(ItemsView<ScrollingTabView>),
        null,
        BindingMode.TwoWay,
        null,
        (bindable, oldValue, newValue) =>
        {
            var view = (ScrollingTabView)bindable;
            // A tap-driven change replaces only the affected tabs itself, so the full rebuild is
            // skipped, but a first selection made from null still rebuilds everything.
            if (oldValue != null && view.isChangingItem)
                return;

            UpdateView(view);
        });

    public object SelectedItem
    {
        get { return GetValue(SelectedItemProperty); }
        set { SetValue(SelectedItemProperty, value); }
    }


    public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
        "ItemsSource",
        typeof(IEnumerable),
        typeof(ItemsView<ScrollingTabView>),
        null,
        BindingMode.OneWay,
        null,
        (bindable, oldValue, newValue) =>
        {
            UpdateView((ScrollingTabView)bindable);
        });

    public IEnumerable ItemsSource
    {
        get { return (IEnumerable)GetValue(ItemsSourceProperty); }
        set { SetValue(ItemsSourceProperty, value); }
    }

    public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
        "ItemTemplate",
        typeof(DataTemplate),
        typeof(ScrollingTabView),
        null,
        BindingMode.OneWay,
        null,
        (bindable, oldValue, newValue) =>
        {
            UpdateView((ScrollingTabView)bindable);
        });

    public DataTemplate ItemTemplate
    {
        get { return (DataTemplate)GetValue(ItemTemplateProperty); }
        set { SetValue(ItemTemplateProperty, value); }
    }

    public static readonly BindableProperty SelectedItemTemplateProperty = BindableProperty.Create(
        "SelectedItemTemplate",
        typeof(DataTemplate),
        typeof(ScrollingTabView),
        null,
        BindingMode.OneWay,
        null,
        (bindable, oldValue, newValue) =>
        {
            UpdateView((ScrollingTabView)bindable);
        });

    public DataTemplate SelectedItemTemplate
    {
        get { return (DataTemplate)GetValue(SelectedItemTemplateProperty); }
        set { SetValue(SelectedItemTemplateProperty, value); }
    }

    /// <summary>
    /// This is a plain delegate field, and ChangeItem alone invokes it, so a SelectedItem set
    /// through a binding does not raise it.
    /// </summary>
    public EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged;

    private bool isChangingItem;

    public ScrollingTabView()
    {
        InitializeComponent();

        var clear = new Color(1, 1, 1, 0);
        var white = new Color(1, 1, 1, 1);

        // Each gradient runs from opaque white at the outer edge to transparent, so tabs fade
        // toward white at the edge.
        leftFade.Colors = new[] { white, clear };
        rightFade.Colors = new[] { clear, white };

        scrollView.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == "ScrollX")
                UpdateFades();
        };
    }

    private void UpdateFades()
    {
        leftFade.Opacity = FadeOpacity(scrollView.ScrollX);
        rightFade.Opacity = FadeOpacity(scrollView.ScrollXFromEnd);
    }

    /// <summary>
    /// Maps the distance from one end to an opacity: below 1 gives 0, a distance from 1 up to 100
    /// ramps linearly (40 gives 0.4), and 100 or more gives 1.
    /// </summary>
    private double FadeOpacity(double scrollOffset)
    {
        if (scrollOffset < 1)
            return 0;

        if (scrollOffset > 0 && scrollOffset < 100)
            return scrollOffset / 100.0;

        return 1;
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        PopulateAsync().LogIfFaulted();
    }

    private static void UpdateView(ScrollingTabView view)
    {
        view.PopulateAsync().LogIfFaulted();
    }

    private async Task PopulateAsync()
    {
        // Nothing is built until all three are set, so the order of assignment does not matter,
        // because each later assignment triggers a rebuild.
        if (ItemTemplate == null || SelectedItemTemplate == null || ItemsSource == null)
            return;

        itemsStack.Children.Clear();

        var tasksToWaitFor = new List<Task>();
        View selectedTab = null;
        foreach (var item in ItemsSource)
        {
            var view = ViewForItem(item);
            // The layout tasks are gathered so that the fades and the scroll position are computed
            // only after every tab has been laid out.
            tasksToWaitFor.Add(view.DidLayoutAsync());
            itemsStack.Children.Add(view);

            // Selection is matched by reference, so an equal but distinct object does not mark a
            // tab as selected.
            if (item == SelectedItem)
                selectedTab = view;
        }

        await Task.WhenAll(tasksToWaitFor);
        UpdateFades();

        if (selectedTab != null)
            await scrollView.ScrollIntoViewAsync(selectedTab, animated: false);
    }

    private async Task ChangeItem(object oldItem, object newItem)
    {
        // A tap on the tab that is already selected does nothing.
        if (oldItem == newItem)
            return;

        // The property callback runs synchronously inside SetValue, so the flag is seen there and
        // is cleared even if the assignment throws.
        isChangingItem = true;
        try
        {
            SelectedItem = newItem;
        }
        finally
        {
            isChangingItem = false;
        }

        // Re-create the tabs for the old and new selections
        if (oldItem != null)
            RecreateTabForItem(oldItem);

        RecreateTabForItem(newItem);

        var newTab = TabForItem(newItem);

        if (newTab == null)
        {
            Logger.Warn($"ChangeItem: Couldn't find tab for {newItem}");
            return;
        }

        SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(newItem, itemsStack.Children.IndexOf(newTab)));

        await scrollView.ScrollIntoViewAsync(TabForItem(newItem), true);
        UpdateFades();
    }

    private void RecreateTabForItem(object item)
    {
        var tab = TabForItem(item);
        var index = itemsStack.Children.IndexOf(tab);
        if (index == -1)
        {
            Logger.Warn($"RecreateTabForItem: Couldn't recreate tab for {item}: tab not found");
            return;
        }

        // The new view goes in at the same index, which keeps the tab order, and it is built from
        // the existing tab's binding context.
        itemsStack.Children[index] = ViewForItem(tab.BindingContext);
    }

    private View TabForItem(object item) => itemsStack.Children.OfType<View>().FirstOrDefault(x => x.BindingContext == item);
    /// <summary>
    /// Each access creates a new command, so every tab gets its own, with the tapped item passed as
    /// the parameter.
    /// </summary>
    private ICommand ItemTappedCommand =>
        new AsyncCommand(item => ChangeItem(SelectedItem, item));

    private View ViewForItem(object item)
    {
        // Both templates must produce a View, or this cast throws.
        View view = (View)((SelectedItem == item) ? SelectedItemTemplate.CreateContent() : ItemTemplate.CreateContent());
        view.BindingContext = item;
        view.GestureRecognizers.Add(new TapGestureRecognizer
        {
            Command = ItemTappedCommand,
            CommandParameter = item,
        });
        return view;
    }
}
