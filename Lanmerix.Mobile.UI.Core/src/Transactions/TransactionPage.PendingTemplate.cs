/*
 * Builds the row template for pending transactions, where each row is a TransactionTemplate whose
 * amount and indicator colors come from resources looked up on this page first and then on the
 * running application.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using System;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Transactions;

namespace Lanmerix.Mobile.UI.Core.Transactions
{
	public partial class TransactionPage : LanmerixContentPage
	{
        private Func<LanmerixListView<TransactionViewModel>, DataTemplate> LoadDataTemplate()
        {
            return (listView) => new DataTemplate(() =>
            {
                // The DataTemplate factory runs for each row, so every row gets its own template
                // and a fresh resource lookup.
                var template = new TransactionTemplate();
                template.SetValue(TransactionTemplate.AmountColorProperty, GetStaticResource("GlobalColorTextBlack"));
                template.SetValue(TransactionTemplate.IndicatorColorProperty, GetStaticResource("PendingTransactionIndicatorColor"));
                return template;
            });
        }

        /// <summary>
        /// For a key found in both, the page's value wins; a missing key yields null.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
	}
}
