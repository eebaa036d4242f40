/*
 * Gathers names of .dat files and keys, plus an RSA key size, as compile-time constants; data
 * saved under one of these names is found again only under the same text.
 */
namespace Lanmerix.Mobile.Common
{
    public class StorageConstants
    {
        public const string MoreMenuFlagsFile = "MoreMenuFlags.dat";
        public const string PersistentDebtIsNewKey = "PersistentDebtVisited";
        public const string ReviewPaymentRequestsIsNewKey = "ReviewPaymentRequestsVisited";
        public const string SolreTixFilename = "SolreTixTest.dat";
        public const string SolreTixIsVisibleKey = "DisplayVehicleFinanceScreen";
        public const string SolreTixIsNewKey = "VehicleFinanceIsNew";
        public const string PersistentDebtPopupFile = "PersistentDebtPopup.dat";
        /// <summary>
        /// Holds the same text as CLIPopupKey, so the two cannot tell entries apart within one
        /// store.
        /// </summary>
        public const string PersistentDebtPopupKey = "PopupSeen";
        public const string StepUpViewingsFilename = "StepUpViewings.dat";
        public const string StepUpViewingsKey = "viewings";

        public const string CLIPopupFile = "CLIPopupFile.dat";
        public const string CLIPopupKey = "PopupSeen";
        public const string CliOfferReferenceKey = "CliOfferReferenceKey";
        public const string CliOfferExpiryKey = "CliOfferExpiryKey";

        public const string RsaKeyFile = "RSAKey.dat";
        public const string RsaPublicKey = "RsaPublicKey";
        public const string RsaPrivateKey = "RsaPrivateKey";
        /// <summary>
        /// A key size in bits; as a const it is compiled into every assembly that uses it, so
        /// changing it requires rebuilding those assemblies.
        /// </summary>
        public const int RsaKeyLength = 2048;
    }
}
