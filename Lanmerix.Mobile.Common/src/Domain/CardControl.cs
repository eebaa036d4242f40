namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// Freeze state of the card: CardRestricted true means frozen.
    /// </summary>
    public class CardControl
    {
        public bool? CardRestricted { get; set; }
    }
}
