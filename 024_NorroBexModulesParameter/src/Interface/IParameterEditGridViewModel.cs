/*
 * Declares a disposable view-model contract for a parameter edit grid. It exposes Prism
 * DelegateCommand and ICommand properties that a view can bind to. It also pairs query and action
 * methods (CanConnect/Connected, CanDisconnect/Disconnected, CanDelete/Deleted, CanClose/Close),
 * each taking a list of component ids except the close pair.
 */
using Microsoft.Practices.Prism.Commands;
using NorroBex.Infrastructure.Events;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Views;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace NorroBex.Modules.Parameter.Interface
{
    public interface IParameterEditGridViewModel : IDisposable
    {
        /// <summary>
        /// This property has only a setter, so the model can be injected through this interface but
        /// not read back.
        /// </summary>
        IObservableParameterModel ObservableParameterM { set; }
        ParameterView ParmView { get; set; }
        EventHandler ViewCloseHandler { get; set; }
        bool ViewCloseFlg { get; set; }

        /// <summary>
        /// The nullable int? parameter lets a binding invoke the command with null.
        /// </summary>
        DelegateCommand<int?> MenuCommand { get; set; }

        ItemMenuEnabled MenuEnabled { get; set; }

        DelegateCommand CategoryUpdateCommand { get; set; }
        DelegateCommand<ItemParameterCategory> CategorySelectedCommand { get; set; }
        DelegateCommand<bool?> ClassSelectedCommand { get; set; }
        DelegateCommand<bool?> ChoiceSelectedCommand { get; set; }
        DelegateCommand<bool?> RefUnitSelectedCommand { get; set; }

        DelegateCommand<bool?> CtrlValSelectedCommand { get; set; }
        ICommand SetCtrlValOnIsCheckedCommand { get; set; }

        DelegateCommand<bool?> ServoValSelectedCommand { get; set; }
        ICommand SetServoValOnIsCheckedCommand { get; set; }

        DelegateCommand<bool?> BothValSelectedCommand { get; set; }
        ICommand SetBothValOnIsCheckedCommand { get; set; }

        DelegateCommand<int?> ValSelectedCommand { get; set; }
        /// <summary>
        /// CopyCheckCommand is get-only, unlike the other command properties, which have setters.
        /// </summary>
        ICommand CopyCheckCommand { get; }
        /// <summary>
        /// Because this is a bool?, it can carry a third, null state besides checked and unchecked.
        /// </summary>
        bool? CopyHeadIsChecked { get; set; }

        DelegateCommand<bool?> CompSelectedCommand { get; set; }
        ICommand SetCompDiffIsCheckedCommand { get; set; }
        int OpenMode { get; set; }

        void SetAxisCol();

        bool CanConnect(List<uint> compIdList);
        void Connected(List<uint> compIdList);
        bool CanDisconnect(List<uint> compIdList);
        void Disconnected(List<uint> compIdList);

        bool CanDelete(List<uint> compIdList);
        void Deleted(List<uint> compIdList);
        bool CanClose();
        void Close();

        void IOCategorySelected(uint[] ioIdList);
        void Assistant_Menu_Servo_Edit_Read();
        /// <summary>
        /// Unlike the void read method above, this write method takes a component id and returns a
        /// long.
        /// </summary>
        long Assistant_Menu_Servo_Edit_Write(uint compornentId);
        void AssistantSetAxisValue(uint compornentId);

        DelegateCommand<int?> SelectOutOfRangeCommand { get; set; }

        int GetHeaderItemCompState(uint targetCompId);

        EventHandler InitializeButtonChangeHandler { get; set; }
    }
}
