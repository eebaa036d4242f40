/*
 * Loads loan referrals after base initialisation, inside the base class's loading-progress
 * wrapper, and builds the offer text from the first referral. Apply opens that referral's link
 * only when a referral is loaded and eligibility has been set; Back pops the page.
 */
using System.Windows.Input;
using System.Linq;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model;

public class LoansViewModel : PageViewModelBase
{
	readonly ILanmerixApi api;

	LoanReferral LoanReferral;
	/// <summary>
	/// A referral counts as loaded as soon as LoanReferral is non-null.
	/// </summary>
	bool IsLoanReferralLoaded => LoanReferral != null;

	public bool IsEligibleForLoan { get; set; }
	public string LoanMessage { get; set; }
	public ICommand ApplyCommand { get; set; }
	public ICommand BackCommand { get; }

	public LoansViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api) : base(messenger)
	{
		this.api = api;

		this.ApplyCommand = new DelegateCommand(_ =>
		{
			if (IsLoanReferralLoaded && IsEligibleForLoan)
			{
				platformService.OpenUri(new System.Uri(LoanReferral.LinkUrl));
			}
		});

		this.BackCommand = new DelegateCommand((_) =>
		{
			messenger.Broadcast(new PopViewMessage());
		});
	}

	public override async Task InitAsync()
	{
		await base.InitAsync();
		// Not awaited, so InitAsync returns before the request completes; a fault is only logged.
		LoadLoans().LogIfFaulted();
	}

	async Task LoadLoans()
	{
		await this.TryRequestWithLoadingProgress(this.api, async () =>
		{
			var loanReferrals = (await this.api.GetLoanReferral()).TryGetResult();
			if (loanReferrals.Any())
			{
				IsEligibleForLoan = true;
				// Any further referrals are ignored.
				LoanReferral = loanReferrals.First();

				// Amounts use GBP with the "N0" format, so they show no decimal places; the text
				// also gives the term range and the representative APR.
				LoanMessage = $"Borrow between {Environment.NewLine} {CurrencyFormatter.FormatAmount(LoanReferral.MinAmount, Currency.GBP, "N0")} - {CurrencyFormatter.FormatAmount(LoanReferral.MaxAmount, Currency.GBP, "N0")} " +
				$"over {LoanReferral.MinTermMonths} - {LoanReferral.MaxTermMonths} months{Environment.NewLine} (Representative  APR: {LoanReferral.RepresentativeApr}%)" +
				$"\n Subject to affordability";

				// The properties have plain setters, so this explicit notification is what updates
				// bound views.
				OnPropertyChanged(nameof(IsEligibleForLoan), nameof(LoanMessage));
			}
		});
	}

	public override string AutoTrackedScreenName => "Loans";
}
