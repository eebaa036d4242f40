/*
 * Abstract base for Payit result view models, each supplying the image URL that the result screen
 * displays.
 */
using System;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;


namespace Lanmerix.Mobile.UI.Model
{
    public abstract class PayitResultViewmodel : PayitPaymentWizardViewModel, IResultBuilder
    {
        public PayitResultViewmodel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
        {
        }

        

        public abstract string ImageUrl { get; }
        /// <summary>
        /// The default completes at once; subclasses can override it to load their data.
        /// </summary>
        public virtual async Task Initialize()
        {
            await Task.FromResult(true);
        }



    }
}
