/*
 * Gives a behavior a typed reference to its control and keeps the behavior's binding context equal
 * to that control's, so the behavior's own bindings resolve against the control's view model.
 */
using System;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Behaviors;

public abstract class BehaviorBase<T> : Behavior<T> where T : BindableObject
{
    public T AssociatedObject { get; private set; }

    protected override void OnAttachedTo(T bindable)
    {
        base.OnAttachedTo(bindable);

        // This must come before setting BindingContext, because that assignment runs the override
        // below, which reads AssociatedObject.
        AssociatedObject = bindable;

        if (bindable.BindingContext != null)
            BindingContext = bindable.BindingContext;

        bindable.BindingContextChanged += OnBindingContextChanged;
    }

    protected override void OnDetachingFrom(T bindable)
    {
        base.OnDetachingFrom(bindable);
        bindable.BindingContextChanged -= OnBindingContextChanged;
        AssociatedObject = null;
    }

    void OnBindingContextChanged(object sender, EventArgs e)
    {
        OnBindingContextChanged();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        BindingContext = AssociatedObject.BindingContext;
    }
}
