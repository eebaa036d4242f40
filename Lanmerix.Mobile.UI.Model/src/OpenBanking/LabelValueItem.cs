/*
 * Holds one label and its value as a bindable pair; each setter goes through SetProperty so a
 * change can be reported to bound views.
 */
namespace Lanmerix.Mobile.UI.Model.OpenBanking
{
    public class LabelValueItem : ViewModelBase
    {
        private string label;

        public string Label
        {
            get { return label; }
            set { SetProperty(ref label, value); }
        }

        private string value;

        public string Value
        {
            get { return this.value; }
            set { SetProperty(ref this.value, value); }
        }
    }
}
