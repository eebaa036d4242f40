/*
 * Holds one downloadable statement row: its display text, its raw date string and its period.
 */
namespace Lanmerix.Mobile.UI.Model.Statements
{
    public class DigitalStatementViewModel
    {
        public string DateDisplay { get; set; }
        public string StatementDate {get; set;}
        public StatementPeriod StatementPeriod {get; set;}
    }
}
