/*
 * Sets up a page whose tick image is tinted white, re-enables sharing and the copy button whenever
 * it appears, and briefly shows a copied indicator after each LinkCopied event from its view
 * model.
 */
using System.Threading.Tasks;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core;

public partial class MemberGetMemberPage
{
    MemberGetMemberViewModel? ViewModel => BindingContext as MemberGetMemberViewModel;
    
    readonly Size ANIMATION_SIZE = new(320.0, 568.0);

    public MemberGetMemberPage()
    {
        InitializeComponent();

        TickImage.Behaviors.Add(new IconTintColorBehavior() { TintColor = Colors.White });
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // The binding context must already be a MemberGetMemberViewModel, or this throws.
        ViewModel!.EnableShareCommand();

        copyButton.IsEnabled = true;
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        // The returned task is not awaited but handed to Logger.LogIfFaulted.
        ViewModel!.LinkCopied += (_, _) => Logger.LogIfFaulted(ShowCopied(), nameof(OnBindingContextChanged));
    }

    async Task ShowCopied()
    {
        copiedButton.Opacity = 1.0;

        // The indicator stays fully visible for one second, then fades out over half a second.
        await Task.Delay(1000);

        await copiedButton.FadeTo(0.0, 500);
    }
}
