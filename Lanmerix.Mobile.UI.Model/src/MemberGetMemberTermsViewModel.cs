/*
 * Shows the bundled memberGetMemberTerms.html page under a localized title. Back pops the view and
 * posts a ReferAFriend activity record at the same time, and the command completes only when both
 * tasks finish.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model;

public class MemberGetMemberTermsViewModel : LocalWebViewModel
{
	private readonly ILanmerixApi api;

	public MemberGetMemberTermsViewModel(IPlatformService platform, IMessengerHub messenger, ILanmerixApi api) : base(platform, messenger)
	{
		this.api = api;
	}

	public override string ResourceFilename => "memberGetMemberTerms.html";
	public override string Title => Strings.MgmTermsTitle;
	public override string AutoTrackedScreenName => "MemberGetMemberTerms";

	public ICommand BackCommand =>
		new LockingAsyncCommand(_ => Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()),
			api.PostMiActivity(new Activity {Category = "ReferAFriend", Screen="TermsAndConditions-ReferAFriend", Component = "Back", Action = "Click"})));
}
