/*
 * Contract for a table-edit menu view model: it takes a model through a write-only setter, exposes
 * a menu command, item-enabled flags and an open mode, and can be closed and disposed.
 */
using NorroBex.Modules.TableEdit.DataItem;
using System;
using System.Windows.Input;

namespace NorroBex.Modules.TableEdit.Interface {
    public interface ITableEditMenuViewModel : IDisposable {

        IObservableTableEditModel ObservableTableEditModel {
            set;
        }

        ICommand MenuCommand {
            get;
            set;
        }

        ItemMenuEnabled MenuEnabled {
            get;
            set;
        }

        int OpenMode {
            get;
            set;
        }

        bool CanClose();

        void Close();
    }
}
