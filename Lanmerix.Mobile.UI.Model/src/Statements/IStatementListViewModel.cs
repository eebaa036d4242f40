/*
 * Change-notifying statement list contract: a read-only sequence of StatementViewModel items plus
 * a settable SelectedStatement.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace Lanmerix.Mobile.UI.Model.Statements
{
    public interface IStatementListViewModel : INotifyPropertyChanged
    {
        IEnumerable<StatementViewModel> Statements { get;  }

        StatementViewModel SelectedStatement { get; set; }
    }
}
