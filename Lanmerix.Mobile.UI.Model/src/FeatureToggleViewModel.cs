/*
 * Lists every build feature as a toggle whose on/off state is read from and written to
 * BuildData.Instance directly. While the page is visible it listens for feature changes, and a
 * change to any feature marked as needing a restart sets a flag. On close, that flag makes the
 * page broadcast an app reload; otherwise it opens one of two accounts views, chosen by the
 * overhaul_account_repayment feature.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Model
{
	public class FeatureToggleViewModel: PageViewModelBase
	{
		/// <summary>
		/// Only ever set to true, so one restart-requiring change forces a reload on close even if
		/// it is later toggled back.
		/// </summary>
		private bool requiresRestart;
		
		public List<ToggleItemViewModel> Items { get; set; } = new ();

		public FeatureToggleViewModel(IMessengerHub messenger) : base(messenger)
		{
			foreach (string feature in BuildData.Instance.Features)
			{
				this.Items.Add(new ToggleItemViewModel { Feature = feature });
			}
			
			this.CloseCommand = new DelegateCommand(_ =>
			{
				if (this.requiresRestart)
				{
					this.Messenger.Broadcast(new ReloadAppMessage());	
				}
				else if (FeatureExtension.IsEnabled(Common.Feature.overhaul_account_repayment))
				{
					this.Messenger.Broadcast(OpenViewMessage.For<Account.AccountsViewModel>());
				}
				else
				{
					this.Messenger.Broadcast(OpenViewMessage.For<Account.AccountsViewModelOld>());
				}
			});
		}
		

		public override Task OnAppearingAsync()
		{
			// Subscribed on appearing and removed on disappearing so the singleton's event does
			// not keep holding this view model.
			BuildData.Instance.FeatureChanged += this.FeatureChanged;
			return base.OnAppearingAsync();
		}
		
		public override Task OnDisappearingAsync()
		{
			BuildData.Instance.FeatureChanged -= this.FeatureChanged;
			return base.OnDisappearingAsync();
		}

		public ICommand CloseCommand { get; set; }

		private void FeatureChanged(object? sender, BuildData.FeatureChangedEventArgs e)
		{
			// A feature with no detail record counts as not needing a restart.
			if (FeatureExtension.GetFeatureDetail(e.FeatureKey)?.RequiresRestart ?? false)
			{
				this.requiresRestart = true;
			}
		}

		public class ToggleItemViewModel
		{
			public string Feature { get; set; }
			
			public bool IsEnabled
			{
				// Reads live state on each get, so the value reflects forced overrides
				// immediately.
				get => BuildData.Instance.IsFeatureEnabled(this.Feature);
				set
				{
					if (value)
					{
						BuildData.Instance.ForceEnableFeature(this.Feature);
					}
					else
					{
						BuildData.Instance.ForceDisableFeature(this.Feature);
					}
				}
			}
		}
	}
}
