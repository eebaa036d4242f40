/*
 * Holds one titled group of downloadable statements, so a list can show a heading above its items.
 */
using System.Collections.ObjectModel;

namespace Lanmerix.Mobile.UI.Model.Statements
{
    public class DigitalStatementListContainer : ObservableCollection<DigitalStatementViewModel>
    {
        public string Heading { get; set; }

        public DigitalStatementListContainer(string heading)
        {
            Heading = heading;
        }
    }
}
