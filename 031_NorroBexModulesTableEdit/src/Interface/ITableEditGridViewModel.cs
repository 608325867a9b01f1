using Microsoft.Practices.Prism.Commands;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Views;
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.TableEdit.Interface {
    /// <summary>
    /// Contract for the grid screen that loads a servo table and handles connecting, disconnecting
    /// and deleting components; disposable, so the implementer may hold resources to release.
    /// </summary>
    public interface ITableEditGridViewModel : IDisposable {

        /// <summary>
        /// Write-only, so the model can be handed in but never read back through this interface.
        /// </summary>
        IObservableTableEditModel ObservableTableEditModel {
            set;
        }

        TableEditView TableEditView {
            get;
            set;
        }

        TableEditViewerView TableEditViewerView {
            get;
            set;
        }

        /// <summary>
        /// Handler to invoke when the view is to close; ViewCloseFlg holds the closing state
        /// alongside it.
        /// </summary>
        EventHandler ViewCloseHandler {
            get;
            set;
        }

        bool ViewCloseFlg {
            get;
            set;
        }

        /// <summary>
        /// The command parameter is nullable, so an implementation must allow for a null menu
        /// value.
        /// </summary>
        DelegateCommand<int?> MenuCommand {
            get;
            set;
        }

        ItemMenuEnabled MenuEnabled {
            get;
            set;
        }

        DelegateCommand CategoryUpdateCommand {
            get;
            set;
        }
        /// <summary>
        /// Takes a nullable bool, so a null selection state can reach the handler.
        /// </summary>
        DelegateCommand<bool?> ClassSelectedCommand {
            get;
            set;
        }

        DelegateCommand<bool?> ChoiceSelectedCommand {
            get;
            set;
        }

        /// <summary>
        /// Plain int with no range given here; both screens expose the same property.
        /// </summary>
        int OpenMode {
            get;
            set;
        }

        /// <summary>
        /// 編集対象として指定されたサーボコンポーネントIdを設定する
        /// （初期値(デフォルト軸)が設定される）
        /// </summary>
        long SetGridInit(uint servoCmpId);

        /// <summary>
        /// データを画面に表示する
        /// </summary>
        void SetTableEditData();

        /// <summary>
        /// コンポーネントIdに対応するコンポーネントが接続可能な状態かどうか
        /// </summary>
        /// <param name="compIdList">
        /// サーボコンポーネントのId
        /// </param>
        /// <returns>
        /// true：接続可能
        /// false：接続不可能
        /// </returns>
        bool CanConnect(List<uint> compIdList);

        /// <summary>
        /// コンポーネントIdで指定された軸に接続した状態にする
        /// </summary>
        /// <param name="compIdList">
        /// サーボコンポーネントのId
        /// </param>
        void Connected(List<uint> compIdList);

        /// <summary>
        /// コンポーネントIdに対応するコンポーネントが切断可能な状態かどうか
        /// </summary>
        /// <param name="compIdList">
        /// サーボコンポーネントのId
        /// </param>
        /// <returns>
        /// true：切断可能
        /// false：切断不可能
        /// </returns>
        bool CanDisconnect(List<uint> compIdList);

        /// <summary>
        /// コンポーネントIdで指定された軸を切断した状態にする
        /// </summary>
        /// <param name="compIdList">
        /// サーボコンポーネントのId
        /// </param>
        void Disconnected(List<uint> compIdList);

        /// <summary>
        /// コンポーネントIdに対応するコンポーネントが削除可能な状態かどうか
        /// </summary>
        /// <param name="compIdList">
        /// サーボコンポーネントのId
        /// </param>
        /// <returns>
        /// true：削除可能
        /// false：削除不可能
        /// </returns>
        bool CanDelete(List<uint> compIdList);

        /// <summary>
        /// 接続確認を行い、接続しているならば切断し、そのあとコンポーネントを削除する
        /// </summary>
        /// <param name="compIdList">
        /// サーボコンポーネントのId
        /// </param>
        void Deleted(List<uint> compIdList);

        /// <summary>
        /// Ask this first; Close is meant to follow only when it returns true.
        /// </summary>
        bool CanClose();

        void Close();
    }
}
