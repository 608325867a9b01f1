/*
 * Contract for the edit grid's disposable view model. It receives a monitor model and its view,
 * and exposes menu, category and selection commands plus a way to switch the active axis column.
 * It also answers paired Can checks and matching notifications for connecting, disconnecting,
 * deleting and closing, the first three keyed by component ID lists.
 */
using System;
using System.Security.Permissions;
using NorroBex.Modules.CDOMonitor.DataItem;
using Microsoft.Practices.Prism.Commands;
using NorroBex.Modules.CDOMonitor.Views;
using System.Collections.Generic;

namespace NorroBex.Modules.CDOMonitor.Interface
{
    /// <summary>
    /// CDOMonitor編集グリッドのViewModelインターフェース
    /// </summary>
    public interface ICDOMonitorEditGridViewModel : IDisposable
    {
        IObservableCDOMonitorModel ObservableParameterM { set; }
        CDOMonitorView ParmView { get; set; }

        EventHandler ViewCloseHandler { get; set; }

        bool ViewCloseFlg { set; get; }

        /// <summary>
        /// The nullable int parameter lets a binding invoke the command without an argument;
        /// MenuItemID's int values, such as 0 for copy and 1 for paste, fit this type.
        /// </summary>
        DelegateCommand<int?> MenuCommand { get; set; }
        ItemMenuEnabled MenuEnabled { get; set; }
        DelegateCommand CategoryUpdateCommand { get; set; }
        DelegateCommand<ItemParameterCategory> CategorySelectedCommand { get; set; }
        DelegateCommand<bool?> ClassSelectedCommand { get; set; }
        DelegateCommand<bool?> ChoiceSelectedCommand { get; set; }

        int OpenMode { get; set; }

        /// <summary>
        /// アクティブセンター軸列切替
        /// </summary>
        void SetAxisCol();
        /// <summary>
        /// Each Can method takes the same kind of component ID list as the notification it pairs
        /// with.
        /// </summary>
        bool CanConnect(List<uint> compIdList);
        void Connected(List<uint> compIdList);
        bool CanDisconnect(List<uint> compIdList);
        void Disconnected(List<uint> compIdList);
        bool CanDelete(List<uint> compIdList);
        void Deleted(List<uint> compIdList);
        bool CanClose();
        void Close();
    }
}
