using Android.Content;
using Android.Views;
using Android.Views.Accessibility;

using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;

using Lanmerix.Mobile.Platform.Droid.Extensions;
using Lanmerix.Mobile.UI.Core.Effects;
using Lanmerix.Mobile.UI.Core.Extensions;

using AInterop = Android.Runtime;
using Object = Java.Lang.Object;
using AView = Android.Views.View;

namespace Lanmerix.Mobile.Platform.Droid.Effects
{
    /// <summary>
    /// Installs accessibility delegates while a screen reader's touch exploration is on, and orders
    /// screen-reader traversal for pages.
    /// </summary>
    public class AccessibilityEffect : PlatformEffect
    {
        private AccessibilityStateWatcher accessibilityStateWatcher;
        protected override void OnAttached()
        {

            // The application context is used so the watcher does not hold on to an activity.
            Context context = global::Android.App.Application.Context;
            accessibilityStateWatcher = new AccessibilityStateWatcher(context);
            accessibilityStateWatcher.TouchExplorationStateChanged += OnTouchExplorationStateChanged;
            UpdateAccessibility();
        }

        protected override void OnDetached()
        {
            // Unsubscribes before disposing so no callback arrives on a disposed watcher.
            accessibilityStateWatcher.TouchExplorationStateChanged -= OnTouchExplorationStateChanged;
            accessibilityStateWatcher?.Dispose();
        }

        void OnTouchExplorationStateChanged(object sender, EventArgs e)
        {
            UpdateAccessibility();
        }

        void UpdateAccessibility()
        {
            // Delegates are installed only while touch exploration is on. Turning it off later
            // does not remove them.
            if (accessibilityStateWatcher.IsTouchExplorationEnabled)
            {
                if (Lanmerix.Mobile.UI.Core.Effects.Accessibility.GetGroup(Element) == AccessibilityGroup.GroupChildren)
                {
                    // A grouped container must be focusable so the screen reader stops on it as
                    // one item.
#if ANDROID
                    AView groupView = Container ?? Control;
                    if (groupView != null)
                    {
                        groupView.Focusable = true;
                    }
#endif
                }
#if ANDROID
                Container?.SetAccessibilityDelegate(new ElementAccessibilityDelegate(this.Element));

                // If the Container is null it's probably because the platform is itself a container,
                // and Container doesn't get set in that case.
                Control?.SetAccessibilityDelegate(new ElementAccessibilityDelegate(this.Element));
#endif
            }
        }

        /// <summary>
        /// Links renderers' native views in the computed order using AccessibilityTraversalBefore.
        /// Pages other than ContentPage are ignored.
        /// </summary>
        public static void UpdateAccessibilityOrder(Microsoft.Maui.Controls.Page page)
        {
            if (!(page is ContentPage contentPage))
            {
                return;
            }

            // Views without a renderer are dropped, and each renderer may contribute several
            // native views.
            var accessibilityViewsInOrder = GetDescendantsInAccessibilityOrder(contentPage.Content)
                .Select(x => Microsoft.Maui.Controls.Compatibility.Platform.Android.Platform.GetRenderer(x))
                .Where(r => r != null)
                .SelectMany(renderer => GetAccessibilitySubviews(renderer))
                .ToArray();

            SetAccessibilityOrder(accessibilityViewsInOrder);
        }

        public static IEnumerable<Microsoft.Maui.Controls.View> GetDescendantsInAccessibilityOrder(Microsoft.Maui.Controls.View view)
        {
            // Hidden views and their whole subtree are skipped.
            if (!view.IsVisible)
            {
                yield break;
            }

            if (view is Microsoft.Maui.Controls.ILayoutController layoutController)
            {
                // Descendants are sorted by accessibility index. Views without the effect sort
                // last, and OrderBy keeps the tree order among equal indices.
                var sortedChildren = layoutController
                    .DescendantsOfType<Microsoft.Maui.Controls.View>(child => Lanmerix.Mobile.UI.Core.Effects.Accessibility.GetGroup(child) == AccessibilityGroup.None)
                    .OrderBy(GetAccessibilityIndex);

                foreach (var child in sortedChildren)
                {
                    // Ungrouped children are flattened, so their own descendants join the order in
                    // their place.
                    if (Lanmerix.Mobile.UI.Core.Effects.Accessibility.GetGroup(child) == Lanmerix.Mobile.UI.Core.Effects.AccessibilityGroup.CombineChildLabels)
                    {
                        foreach (var c in GetDescendantsInAccessibilityOrder(child))
                        {
                            yield return c;
                        }
                    }
                    else
                    {
                        var childIsVisible = child.IsVisible;
                        if (childIsVisible)
                        {
                            yield return child;
                        }
                    }
                }

                yield break;
            }

            // A non-layout view is its own single entry.
            yield return view;
        }

        static IEnumerable<AView> GetAccessibilitySubviews(IVisualElementRenderer renderer)
        {
            if (renderer == null)
            {
                yield break;
            }

            if (!renderer.Element.IsVisible)
            {
                yield break;
            }

            // The renderer's own view counts only if it has a description or text to read.
            if (IsAccessibilityView(renderer.View))
            {
                yield return renderer.View;
            }

            bool isMyChildAccessibilityView = Lanmerix.Mobile.UI.Core.Effects.Accessibility.GetGroup(renderer.Element) != AccessibilityGroup.None;

            bool isRendererALayout = renderer.Element is Microsoft.Maui.ILayout;

            // Grouped or ungrouped elements and layouts stop here, so their native descendants are
            // not added twice.
            if (isMyChildAccessibilityView || isRendererALayout)
            {
                yield break;
            }

            if (renderer.View is ViewGroup viewGroup)
            {
                var accessibilityViewDescendants = viewGroup.DescendantsOfType<AView>()
                    .Where(view => IsAccessibilityView(view));

                foreach (var view in accessibilityViewDescendants)
                {
                    yield return view;
                }
            }
        }

        /// <summary>
        /// Builds a fresh node info just to check whether the view has anything to read.
        /// </summary>
        static bool IsAccessibilityView(AView view)
        {
            var accessibilityNodeInfo = view.CreateAccessibilityNodeInfo();
            return !string.IsNullOrEmpty(accessibilityNodeInfo.ContentDescription)
                || !string.IsNullOrEmpty(accessibilityNodeInfo.Text);
        }

        static void SetAccessibilityOrder(AView[] views)
        {
            // Fewer than two views means there is nothing to chain.
            if (views.Length < 2)
            {
                return;
            }

            // Each view points to the next. For example, [A,B,C] sets A before B and B before C;
            // the last view gets no link.
            for (int n = 0; n < views.Length - 1; n++)
            {
                var view = views[n];
                var nextView = views[n + 1];

                // A null entry ends the chain, and the views after it stay unlinked.
                if (nextView == null)
                {
                    break;
                }

                // -1 is View.NoId. A real id is needed because traversal links by id.
                if (nextView.Id == -1)
                {
                    nextView.Id = AView.GenerateViewId();
                }

                view.AccessibilityTraversalBefore = nextView.Id;
            }
        }

        static int GetAccessibilityIndex(Element element)
        {
            // Effect-less elements get int.MaxValue so they sort after every indexed element.
            if (element.Effects.OfType<AccessibilityEffect>().FirstOrDefault() == null)
            {
                // If the effect is not found, we locate this element at the end of the list
                return int.MaxValue;
            }
            return Lanmerix.Mobile.UI.Core.Effects.Accessibility.GetIndex(element);
        }

        static void LogViewTree(IEnumerable<Microsoft.Maui.Controls.View> descendants)
        {
        }

        /// <summary>
        /// Rewrites the content description a screen reader announces for one element.
        /// </summary>
        class ElementAccessibilityDelegate : AView.AccessibilityDelegate
        {
            readonly Element element;
            public ElementAccessibilityDelegate(Element element)
            {
                this.element = element;
            }

            bool ShouldCombineLabels =>
                // Makes for example a text entry lose its label
                element is Microsoft.Maui.Controls.ILayoutController && Lanmerix.Mobile.UI.Core.Effects.Accessibility.GetGroup(element) == AccessibilityGroup.GroupChildren;

            public override void OnInitializeAccessibilityNodeInfo(AView host, global::Android.Views.Accessibility.AccessibilityNodeInfo info)
            {
                base.OnInitializeAccessibilityNodeInfo(host, info);
                if (ShouldCombineLabels)
                {
                    // Replacing instead of adding makes any view read only its string.
                    info.ContentDescription =  GetChildLabelText();
                }
                else if (NeedsAutomationIdRemoving(info))
                {
                    // When there is no automation name, the description is cleared so the default
                    // reading of the view applies.
                    var name = AutomationProperties.GetName(element);
                    if (AutomationProperties.GetName(element) != null)
                    {
                        // Replacing the default AutomationId with accessibility.Named
                        info.ContentDescription = name;
                    }
                    else
                    {
                        // Clearing the Content Description results in the whole PlatformView being read aloud.
                        info.ContentDescription = null;
                    }
                }              
            }

            string GetChildLabelText()
            {
                // Visible labels are joined in index order with spaces. For example, "Balance" and
                // "$20" are read as "Balance $20".
                IEnumerable<string> labels = (element as Microsoft.Maui.Controls.ILayoutController).DescendantsOfType<Microsoft.Maui.Controls.Label>()
                    .Where(label => label.IsVisible)
                    .Select(label => new { label, index = AccessibilityEffect.GetAccessibilityIndex(label) })
                    .OrderBy(a => a.index)
                    .Select(b => b.label.Text);

                return string.Join(" ", labels);
            }

            bool NeedsAutomationIdRemoving(global::Android.Views.Accessibility.AccessibilityNodeInfo info)
            {
                // A null description is treated as empty so Contains does not throw.
                if ((info.ContentDescription  == element.AutomationId) || ((info.ContentDescription ?? "").Contains("_Container")))
                {
                    // This is expected on 'ContentView's in native code, but shows up at the beginning of screens.
                    return true;
                }
                return false;
            }
        }
    }
}
