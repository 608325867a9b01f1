/*
 * Handles the lifecycle and commit side of the parameter edit grid view model. It looks up
 * per-cell edit values stored in column Tags, hooks the hosting window's message loop, and
 * refreshes unit conversion data when reference-unit info changes. Before ASMX connect, disconnect
 * or delete and before screen close, it asks the user to save project data. The Can* checks all go
 * through ConfirmProjectSave, and the matching completion callbacks remove axis columns through
 * RemoveAxisCol. Commit and release both go through ChangeCommitState, which updates the model,
 * swaps the two button flags and toggles the grid's read-only state, while Dispose detaches
 * handlers and drops references.
 */
using C1.WPF.FlexGrid;
using C1.WPF.FlexGridFilter;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using static NorroBex.Infrastructure.Events.InterprocessComEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Constants;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using NorroBex.Modules.SafetyRelated.ParaGridCellFactorys;
using NorroBex.Modules.SafetyRelated.Views.EditParameterViews;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Collections;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
  #region パラメータ リストビューモデル
  /// <summary>
  /// パラメータ リストビューモデル。
  /// </summary>
  public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
  {
    #region プロパティ

    /// <summary>
    /// パラメータ編集中の値を払い出し
    /// </summary>
    /// <param name="col">列番号</param>
    /// <param name="row">行番号</param>
    /// <returns>編集中の値。見つからない場合はnull</returns>
    private ItemParameterEditValue GetCellParameterInfo(int col, int row)
    {
      // Each column's Tag holds that column's list of edit values, and the row's DataItem picks
      // the entry for the cell by matching ParameterId, ClassFlg and ClassPos together.
      ItemParameterEditValue editValue = null;

      C1FlexGrid grid = FlexGridItem;
      // A missing grid, negative or out-of-range coordinates, a row without an ItemParameterDisp,
      // or a Tag that is not a List<ItemParameterEditValue> all fall through to the null result.
      if (grid != null && col >= 0 && row >= 0
        && grid.Columns.Count > col && grid.Rows.Count > row)
      {
        ItemParameterDisp rowItem = grid.Rows[row].DataItem as ItemParameterDisp;
        if (rowItem != null)
        {
          List<ItemParameterEditValue> editValueDict = grid.Columns[col].Tag as List<ItemParameterEditValue>;
          if (editValueDict != null)
          {
            // Find returns the first match, so if two entries share the same id, class flag and
            // class position, the later ones are never returned.
            editValue = editValueDict.Find((x) =>
            {
              return x.ParameterId == rowItem.ParameterId
                     && x.ClassFlg == rowItem.ClassFlg
                     && x.ClassPos == rowItem.ClassPos;
            });
          }
        }
      }

      return editValue;
    }

    /// <summary>
    /// グリッドを表示しているウィンドウのハンドルを取得し、メッセージフックを登録する
    /// </summary>
    private void SetHwndSource()
    {
      // The hook is registered at most once, and later calls return early while a source is held.
      if (_hwndSource != null)
      {
        return;
      }

      // FromVisual yields null while the grid is not yet connected to a presentation source;
      // _hwndSource then stays null, so a later call can try again.
      _hwndSource = PresentationSource.FromVisual(_flexGridItem) as HwndSource;
      if (_hwndSource == null)
      {
        return;
      }

      ThisSourceHandle = _hwndSource.Handle;
      // ThisSourceHandle is set before hooking, and Dispose removes this same hook and resets the
      // handle to zero.
      _hwndSource.AddHook(WndProc);
    }

    /// <summary>
    /// ウィンドウメッセージ処理
    /// </summary>
    private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
      const int WM_ACTIVATEAPP = 0x001C;

      if (msg == WM_ACTIVATEAPP && wParam.ToInt32() != 0)
      {
        wParam.ToInt32();
      }
      // handled is never set, so every message continues to the window's normal processing
      // whatever this hook sees.
      return IntPtr.Zero;
    }

    /// <summary>
    /// 基準単位情報の更新通知
    /// </summary>
    /// <param name="e">更新された基準単位情報</param>
    private void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e)
    {
      short nCirNo = e.nCirNo;
      short nStationNo = e.nStationNo;
      uint compId = 0xFFFF;

      if (FlexGridItem == null)
      {
        return;
      }

      // The method goes on only when the interprocess service maps the circuit and station pair to
      // an id other than 0xFFFF, the same value compId starts with.
      compId = _interprocComService.GetAxisCompId(nCirNo, nStationNo);
      if (compId == 0xFFFF)
      {
        return;
      }

      // The model is updated first so the per-axis edit list read below already carries the new
      // conversion data.
      _observableParameterModel.UpdateRefUnitInfo(e);

      C1FlexGrid grid = FlexGridItem;
      string bindingName = _observableParameterModel.GetAxisBindingName(compId);
      // If the axis has no column in the grid, for example after RemoveAxisCol, only the model
      // update above takes effect and the rows are not redrawn.
      if (!grid.Columns.Contains(bindingName))
      {
        return;
      }

      List<ItemParameterEditValue> colValues = grid.Columns[bindingName].Tag as List<ItemParameterEditValue>;
      object axisEditData = _observableParameterModel.GetDataModelAxisEditDict(compId);
      List<ItemParameterEditValue> modelValues = axisEditData as List<ItemParameterEditValue>;
      // Copying by index relies on both lists being in the same order; a count mismatch skips the
      // copy but still refreshes the row display below.
      if (colValues != null && modelValues != null && colValues.Count == modelValues.Count)
      {
        //単位換算情報を列のデータへ反映
        for (int i = 0; i < modelValues.Count; i++)
        {
          // Only the formula and the three conversion fields are copied, so the values being
          // edited in the column entries stay as they are.
          colValues[i].Formula = modelValues[i].Formula;
          colValues[i].UnitName_Conversion = modelValues[i].UnitName_Conversion;
          colValues[i].UnitMultiplier_Conversion = modelValues[i].UnitMultiplier_Conversion;
          colValues[i].Unit_Conversion = modelValues[i].Unit_Conversion;
        }
        grid.Columns[bindingName].Tag = colValues;
      }

      // Invalidate(false) follows the row refresh so the grid redraws with the converted units.
      ChangeRowRefUnitDisp();
      FlexGridItem.Invalidate(false);
    }

    /// <summary>
    /// 分解能表示切替スイッチ押下時の処理
    /// </summary>
    /// <param name="bSelectFlg">true:サーボ値あり false:サーボ値なし</param>
    private void rbServoValSelected(bool? bSelectFlg)
    {
      // A null from the switch leaves the current flag unchanged.
      if (!bSelectFlg.HasValue)
      {
        return;
      }

      _ServoValSelectedFlg = bSelectFlg.Value;
    }

    /// <summary>
    /// 編集中データモデル
    /// </summary>
    public IObservableParameterModel ObservableParameterM
    {
      set
      {
        // Setter only; the same model instance is also handed to _gridCell, so both read and write
        // the same edit data.
        _observableParameterModel = value;
        _gridCell._observableParameterModel = value;
      }
    }


    /// <summary>
    /// 画面クローズ通知
    /// </summary>
    public EventHandler ViewCloseHandler { get; set; }

    /// <summary>
    /// メニューコマンド押下通知
    /// </summary>
    public DelegateCommand<int?> MenuCommand { get; set; }

    /// <summary>
    /// メニューボタン活性設定
    /// </summary>
    public ItemMenuEnabled MenuEnabled { get; set; }

    /// <summary>
    /// 自軸選択
    /// </summary>
    public DelegateCommand CategoryUpdateCommand { get; set; }

    /// <summary>
    /// 自軸変更コマンド
    /// </summary>
    public DelegateCommand<ItemParameterCategory> CategorySelectedCommand { get; set; }

    /// <summary>
    /// 指令値/帰還値切替スイッチ押下時のコマンド
    /// </summary>
    public DelegateCommand<bool?> ClassSelectedCommand { get; set; }

    /// <summary>
    /// 10進数/16進数切替スイッチ押下時のコマンド
    /// </summary>
    public DelegateCommand<bool?> ChoiceSelectedCommand { get; set; }

    /// <summary>
    /// 基準単位/安全単位切替スイッチ
    /// </summary>
    public DelegateCommand<bool?> RefUnitSelectedCommand { get; set; }

    /// <summary>
    /// 分解能表示切替スイッチ
    /// </summary>
    public DelegateCommand<bool?> ServoValSelectedCommand { get; set; }

    #endregion プロパティ

    #region "プロジェクト情報セーブ確認処理"

    /// <summary>
    /// プロジェクト情報セーブ確認処理
    /// </summary>
    /// <param name="compIdList">対象コンポーネントIDリスト</param>
    /// <returns>処理を続行する場合true</returns>
    private bool ConfirmProjectSave(List<uint> compIdList)
    {
      // Starts true so that when no listed component needs saving, the caller may proceed without
      // any prompt.
      bool bRetConfirm = true;

      List<string> applyList = new List<string>();
      List<string> nonApplyList = new List<string>();
      string strCompNameList = string.Empty;
      List<uint> targetCompidList = new List<uint>();
      DialogResult procResult = DialogResult.No;
      string tempMsgString = string.Empty;

      // Only ids for which CheckProjectSaveFlg is true and that have a header are collected; a
      // servo name already in applyList is skipped, so two components with the same name appear
      // once and only the first id is kept.
      foreach (uint id in compIdList)
      {
        if (CheckProjectSaveFlg(id))
        {
          ItemParameterHeader item =
               _HeaderItem.FirstOrDefault(x => x.ComponentId == id);
          if (item != null && !applyList.Contains(item.ServoNm))
          {
            applyList.Add(item.ServoNm);
            targetCompidList.Add(id);
          }
        }
      }
      // The prompt is shown only when at least one servo name was collected.
      if (applyList.Count != 0 || nonApplyList.Count != 0)
      {
        string fmtStr = _resourceService.GetResourceString(_resxName, "MB_CONF_PROJECT_SAVE_EXP_ASMX");
        foreach (string str in applyList)
        {
          // Each name is followed by CRLF; servos A and B give "A\r\nB\r\n", which becomes the
          // first argument of the resource format string.
          strCompNameList += str;
          strCompNameList += "\r\n";
        }
        string strMessage = string.Format(fmtStr, strCompNameList);

        tempMsgString = _resourceService.GetResourceString(_resxName, "MB_WARN_INIT_BEFORE_SUMMARY");

        // Yes exports the parameter information and returns the export's result. No lets the
        // operation continue without saving. Any other result, such as Cancel, returns false and
        // stops the caller's operation.
        procResult = _msgboxService.AsmxSafetyShowMsg(strMessage);
        if (procResult == DialogResult.Yes)
        {
          bRetConfirm = ExportPramaterInformation();
        }
        else if (procResult == DialogResult.No)
        {
          // Noは処理中止でOK
          bRetConfirm = true;
        }
        else
        {
          // Cancel時はリターンキャンセル
          bRetConfirm = false;
        }
      }
      return bRetConfirm;
    }
    #endregion

    #region "ASMXイベント処理メソッド"

    /// <summary>
    /// ASMX接続チェック処理
    /// </summary>
    /// <param name="compIdList">対象コンポーネントIDリスト</param>
    /// <returns>接続可能な場合true</returns>
    public bool CanConnect(List<uint> compIdList)
    {
      // Connect, disconnect and delete checks all share the same save prompt, and a false return
      // means the operation should not go ahead.
      return ConfirmProjectSave(compIdList);
    }

    /// <summary>
    /// ASMX接続完了処理
    /// </summary>
    /// <param name="compIdList">対象コンポーネントIDリスト</param>
    public void Connected(List<uint> compIdList)
    {
      // Once the operation has completed, the affected axes' columns are removed from the grid.
      RemoveAxisCol(compIdList);
    }

    /// <summary>
    /// ASMX切断処理
    /// </summary>
    /// <param name="compIdList">対象コンポーネントIDリスト</param>
    /// <returns>切断可能な場合true</returns>
    public bool CanDisconnect(List<uint> compIdList)
    {
      return ConfirmProjectSave(compIdList);
    }

    /// <summary>
    /// ASMX切断完了処理
    /// </summary>
    /// <param name="compIdList">対象コンポーネントIDリスト</param>
    public void Disconnected(List<uint> compIdList)
    {
      RemoveAxisCol(compIdList);
    }

    /// <summary>
    /// ASMX削除処理
    /// </summary>
    /// <param name="compIdList">対象コンポーネントIDリスト</param>
    /// <returns>削除可能な場合true</returns>
    public bool CanDelete(List<uint> compIdList)
    {
      return ConfirmProjectSave(compIdList);
    }

    /// <summary>
    /// ASMX削除完了処理
    /// </summary>
    /// <param name="compIdList">対象コンポーネントIDリスト</param>
    public void Deleted(List<uint> compIdList)
    {
      RemoveAxisCol(compIdList);
    }


    /// <summary>
    /// 画面クローズ可否チェック処理
    /// </summary>
    /// <returns>クローズ可能な場合true</returns>
    public bool CanClose()
    {
      // Header items can repeat a component id, so ids are de-duplicated before the save prompt is
      // built.
      List<uint> axisNoList = new List<uint>();
      foreach (ItemParameterHeader item in _HeaderItem)
      {
        if (axisNoList.Contains(item.ComponentId) == false)
        {
          axisNoList.Add(item.ComponentId);
        }
      }
      return ConfirmProjectSave(axisNoList);
    }

    /// <summary>
    /// 画面クローズ処理
    /// </summary>
    public void Close()
    {
      // Grid and header handlers are detached only when a grid exists, but the axis columns are
      // removed either way.
      if (FlexGridItem != null)
      {
        FlexGridItem.LayoutUpdated -= FlexGridItem_LayoutUpdated;
        this.FlexGridItem.ColumnHeaders.MouseLeave -= new System.Windows.Input.MouseEventHandler(this.ColumnHeaders_MouseLeave);
        this.FlexGridItem.ColumnHeaders.MouseMove -= new System.Windows.Input.MouseEventHandler(this.ColumnHeaders_MouseMove);
        this.FlexGridItem.ColumnHeaders.Loaded -= new RoutedEventHandler(this.ColumnHeaders_Loaded);
        this.FlexGridItem.ColumnHeaders.SizeChanged -= new SizeChangedEventHandler(this.ColumnHeaders_SizeChanged);
        this.FlexGridItem.ResizedColumn -= new EventHandler<CellRangeEventArgs>(this.FlexGridItem_ResizedColumn);
      }

      // Keys are copied into a new list before RemoveAxisCol runs, so the dictionary is not being
      // enumerated while columns and axes are removed.
      List<uint> axisNoList = new List<uint>();
      //格納されてる自軸全てをどっかにぶちこむ
      foreach (uint axisNo in _observableParameterModel.DictAxisInfo.Keys)
      {
        axisNoList.Add(axisNo);
      }
      if (axisNoList.Count > 0)
      {
        RemoveAxisCol(axisNoList);
      }
    }
    #endregion

    #region IDisposable
    /// <summary>
    /// リソースを解放します。
    /// </summary>
    /// <param name="disposing">マネージリソースも解放する場合true</param>
    protected virtual void Dispose(bool disposing)
    {
      // _disposed makes repeated calls do nothing; it is set before cleanup, so a failure part-way
      // never leads to a second attempt.
      if (_disposed)
      {
        return;
      }
      _disposed = true;

      // Managed cleanup runs only from Dispose(); the finalizer passes false, which only marks the
      // object disposed.
      if (disposing)
      {
        // GridEvent削除
        FlexGridItem.SelectionChanging -= FlexGridItem_SelectionChanging;
        FlexGridItem.SelectionChanged -= FlexGridItem_SelectionChanged;
        FlexGridItem.PreviewMouseLeftButtonDown -= FlexGridItem_PreviewMouseLeftButtonDown;
        FlexGridItem.LayoutUpdated -= FlexGridItem_LayoutUpdated;
        FlexGridItem.PrepareCellForEdit -= FlexGridItem_PrepareCellForEdit;
        FlexGridItem.BeginningEdit -= FlexGridItem_BeginningEdit;
        FlexGridItem.CellEditEnding -= FlexGridItem_CellEditEnding;
        FlexGridItem.CellEditEnded -= FlexGridItem_CellEditEnded;
        FlexGridItem.KeyUp -= FlexGridItem_KeyUp;
        FlexGridItem.PreviewKeyDown -= FlexGridItem_PreviewKeyDown;
        //指令/帰還の切替えのスイッチのハンドラを解除
        FlexGridItem.ColumnHeaders.MouseLeave -= this.ColumnHeaders_MouseLeave;
        FlexGridItem.ColumnHeaders.MouseMove -= this.ColumnHeaders_MouseMove;
        FlexGridItem.ColumnHeaders.SizeChanged -= this.ColumnHeaders_SizeChanged;
        FlexGridItem.ColumnHeaders.Loaded -= this.ColumnHeaders_Loaded;
        FlexGridItem.ResizedColumn -= this.FlexGridItem_ResizedColumn;

        //セルファクトリーの解除
        FlexGridItem.CellFactory = null;

        //グリッドのコマンドバインドをコマンドを操作する前にすべて削除
        FlexGridItem.CommandBindings.Clear();

        //セルコンテキストメニューの削除
        if (_CellContextMenuItem != null)
        {
          // Both the context menu item collection and the menu's own Items are emptied before the
          // instance is released.
          _CellContextMenuItem.Clear();
        }
        if (_CellCM != null)
        {
          _CellCM.Items.Clear();
        }

        //フィルタのハンドラ削除
        if (_fGridFilter != null)
        {
          _fGridFilter.EditorClosed -= _fGridFilter_EditorClosed;
          _fGridFilter.EditorOpened -= _fGridFilter_EditorOpened;
        }
        // The filter reference is dropped whether or not it existed, after its editor open and
        // close handlers are removed.
        _fGridFilter = null;

        //プロパティ

        _gridCell = null;

        if (_dispData != null)
        {
          _dispData.Clear();
          _dispData = null;
        }

        //イベントアグリゲータ解除
        _eventAggregator.GetEvent<LocaleChangedEvent>().Unsubscribe(LocaleChanged);
        // Both aggregator subscriptions, for locale changes and reference-unit updates, are
        // removed so neither handler is invoked on this instance again.
        _eventAggregator.GetEvent<UpdateRefUnitInfoEvents>().Unsubscribe(UpdateRefUnitInfo);

        //コマンド解除
        this.loadedCommand = null;
        this.unloadedCommand = null;

        this.ViewCloseHandler = null;
        this.MenuCommand = null;
        this.MenuEnabled = null;

        CategorySelectedCommand = null;
        ClassSelectedCommand = null;
        ChoiceSelectedCommand = null;
        RefUnitSelectedCommand = null;
        ServoValSelectedCommand = null;

        CategoryUpdateCommand = null;

        // The hook added by SetHwndSource is removed here; otherwise the window source would keep
        // calling WndProc on this instance.
        if (_hwndSource != null)
        {
          this._hwndSource.RemoveHook(WndProc);
          this._hwndSource = null;
        }

        this.ThisSourceHandle = System.IntPtr.Zero;

        // The grid reference is cleared last because every step above reads it.
        FlexGridItem = null;
      }
    }

    /// <summary>
    /// ファイナライザ。
    /// </summary>
    ~ParameterEditGridViewModel()
    {
      // Passing false skips all handler and reference cleanup, since that work touches managed
      // objects.
      Dispose(false);
    }

    /// <summary>
    /// リソースを解放します。
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      // Suppressing finalization after a full Dispose keeps the finalizer from running
      // Dispose(false) later.
      GC.SuppressFinalize(this);
    }

    #endregion IDisposable

    #region "パラメータコミット処理"

    /// <summary>
    ///  DBのセレクト言語を取得(コード移設)
    /// </summary>
    private void SetSelectNoDataLocale()
    {
      // A nonzero language value from the resource service is used directly as a culture id.
      int nSelectLanguage = _resourceService.GetSelectLanguage();
      //0以外ならそのまま目的変数に格納
      if (nSelectLanguage != 0)
      {
        _DbSelectLanguage = new CultureInfo(nSelectLanguage, false);
      }
      //0なら
      else
      {
        //スレッドカルチャーから言語情報を抽出し10進数を目的変数に格納
        nSelectLanguage = _resourceService.GetSelectCultureInfo().LCID & 0xFF;   //言語情報の抽出
        // With no selection, the selected culture's LCID is masked to its low byte, e.g. 0x0409 &
        // 0xFF = 0x09, and that value becomes the culture id.
        _DbSelectLanguage = new CultureInfo(nSelectLanguage, false);
      }

      // The text for a grid cell with no selected data is chosen by comparing culture names with
      // the Japanese and Simplified Chinese culture fields; any other name gets the English text.
      if (_DbSelectLanguage != null)
      {
        //データ無選択文言取得
        if (_DbSelectLanguage.Name == _CultureInfoJa.Name)
        {
          _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA_JP");
        }
        else if (_DbSelectLanguage.Name == _CultureInfoZhHans.Name)
        {
          _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA_ZH");
        }
        else
        {
          _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA_EN");
        }
      }
      else
      {
        _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA");
      }
    }

    /// <summary>
    /// パラメータ確定ボタン押下時の処理
    /// </summary>
    private void ClickCommitParameterBtn()
    {
      var result = true;
      List<ItemParameterEditValue> outNonConfirmList = new List<ItemParameterEditValue>();
      // The edited values of all axes are gathered once and used both for the memory check and for
      // the confirmation dialog.
      IList<ItemParameterEditValue> commitPreviewList = GetParamEditValList();
      ObservableCollection<ItemCommitDisp> tmpDisp;

      //確定前メモリのチェック
      if (!_ParameterCommitModel.CheckMatchMemory(_selectItem.CategoryId, _CheckMemoryAxisData, commitPreviewList))
      {
        // A mismatch against _CheckMemoryAxisData shows an error and returns before any commit,
        // leaving the commit state unchanged.
        string mesAxisDataNonConfirmance = _resourceService.GetResourceString(_resxName, "WARNING_PARAMETER_COMMIT_DATA_CORRUPTION");
        _msgboxService.ShowMsg(mesAxisDataNonConfirmance, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        return;
      }

      //総当たり確定チェック
      if (_ParameterCommitModel.CheckNonConfirmance(_selectItem.CategoryId, _observableParameterModel, ref outNonConfirmList))
      {
        //非確定チェック
        string mesNonConfirmance = _resourceService.GetResourceString(_resxName, "WARNING_PARAMETER_COMMIT_NOT_CONFORMANCE");
        // On non-conformance the failing values are listed in a separate dialog, and the commit
        // state is not changed on this path.
        _msgboxService.ShowMsg(mesNonConfirmance, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        _ParameterCommitModel.MakeDispParamList(_selectItem.CategoryId, outNonConfirmList, out tmpDisp);
        ConfirmationNonConformanceView conView = new ConfirmationNonConformanceView(_container);
        conView.DataList = tmpDisp;
        conView.ShowDialog();
      }
      else
      {
        // GetParamEditValList builds a List<ItemParameterEditValue>, which is what the cast here
        // expects.
        _ParameterCommitModel.MakeDispParamList(_selectItem.CategoryId, (List<ItemParameterEditValue>)commitPreviewList, out tmpDisp);
        ConfirmationCommitView view = new ConfirmationCommitView(_container);
        view.detailList = tmpDisp;
        var reSult = view.ShowDialog();
        // Only a dialog result of true commits; false or no result leaves the state as it was.
        if (reSult.HasValue)
        {
          var reValue = reSult.GetValueOrDefault();
          if (reValue && reValue == result)
          {
            //メモリに確定状態を給電
            ChangeCommitState(true);
          }
        }
      }
    }

    /// <summary>
    /// パラメータ確定解除ボタン押下時の処理
    /// </summary>
    private void ClickReleaseCommitParameterBtn()
    {
      // パラメータ確定解除の確認メッセージ
      string mes = _resourceService.GetResourceString(_resxName, "WARNING_PARAMETER_COMMIT_RELEASE");
      // Release happens only on Yes, and No leaves the group committed.
      if (_msgboxService.ShowMsg(mes, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1)
        == DialogResult.Yes)
      {
        //編集中メモリの確定割れフラグを下げる
        ChangeCommitState(false);
      }
    }

    /// <summary>
    /// パラメータグループの確定状態を変更する
    /// </summary>
    /// <param name="commitState">true:確定 false:確定解除</param>
    private void ChangeCommitState(bool commitState)
    {
      //サーボの確定情報を編集中メモリに載せる
      _ParameterCommitModel.ChangeParameterGroupCommitState(ref _selectItem, commitState);

      //ボタンの見た目を変更する
      if (commitState)
      {
        // Committed means commit disabled and release enabled, and the grid becomes read-only
        // below; a release reverses all three.
        CommitBtnEnabled = false;
        ReleaseCommitBtnEnabled = true;
      }
      else
      {
        CommitBtnEnabled = true;
        ReleaseCommitBtnEnabled = false;
      }
      //編集可能状態の変更
      ChangeEditGridEnable(!commitState);
    }

    /// <summary>
    /// 現在表示されているパラメータ情報を返す
    /// </summary>
    /// <returns>編集中のパラメータ情報</returns>
    public IList<ItemParameterEditValue> GetParamEditValList()
    {
      // Stays null when DictAxisInfo is empty or no axis returns a list, so callers get null
      // rather than an empty list.
      List<ItemParameterEditValue> result = null;
      foreach (KeyValuePair<uint, ItemParameterHeader> pair in _observableParameterModel.DictAxisInfo)
      {
        // 自軸情報
        // 編集中データからパラメータのみ抽出
        IList<ItemParameterEditValue> axisList = _observableParameterModel.GetAxisParameterEditedlist(pair.Value);
        if (axisList != null)
        {
          if (result == null)
          {
            result = new List<ItemParameterEditValue>();
          }
          // Values are appended axis by axis in the dictionary's enumeration order.
          result.AddRange(axisList);
        }
      }

      return result;
    }

    /// <summary>
    /// 編集可状態に設定する
    /// </summary>
    /// <param name="isEnable">編集可能にする場合true</param>
    private void ChangeEditGridEnable(bool isEnable)
    {
      // ChangeCommitState passes the inverse of the commit state, so a committed group cannot be
      // edited in the grid.
      FlexGridItem.IsReadOnly = !isEnable;
    }

    /// <summary>
    /// 単位設定に関わるパラメータグループであった場合、確認メッセージを表示状態にする
    /// </summary>
    /// <param name="itemParamCategory">選択中のパラメータグループ</param>
    private void ChangeCautionVisible(ItemParameterCategory itemParamCategory)
    {
      //入力チェック確認メッセージ
      switch ((uint)itemParamCategory.CategoryId)
      {
        //指令単位ディメンション
        case (uint)CategoryNameId.OpeSpec_UserUnit://1504
          // The user-unit group and each of the slot sensor-count groups get their own caution
          // text, and every other group hides the caution.
          CautionVisible = Visibility.Visible;
          CautionUnitSettingText = _resourceService.GetResourceString(_resxName, "MSG_CAUTION_UNIT_SETTING_PARAM_USERUNIT");
          break;

        //機能スロット割り付けセンサ数
        case (uint)CategoryNameId.SLOT_CONNECT_NUM_BASE://1600
        case (uint)CategoryNameId.SLOT_CONNECT_NUM_ENC1://1601
        case (uint)CategoryNameId.SLOT_CONNECT_NUM_ENC2://1602
        case (uint)CategoryNameId.SLOT_CONNECT_NUM_ENC3://1603
        case (uint)CategoryNameId.SLOT_CONNECT_NUM_ENCM://1604
        case (uint)CategoryNameId.SLOT_CONNECT_NUM_APOS://1605
        case (uint)CategoryNameId.SLOT_CONNECT_NUM_VEL://1606
        case (uint)CategoryNameId.SLOT_CONNECT_NUM_TOUT://1607
        case (uint)CategoryNameId.SLOT_CONNECT_NUM_IO://1608
          CautionVisible = Visibility.Visible;
          CautionUnitSettingText = _resourceService.GetResourceString(_resxName, "MSG_CAUTION_UNIT_SETTING_PARAM_SLOT");
          break;

        default:
          // Hidden rather than Collapsed keeps the caution area's layout space when no caution
          // applies.
          CautionVisible = Visibility.Hidden;
          CautionUnitSettingText = string.Empty;
          break;
      }
    }

    /// <summary>
    /// 上位バイトと下位バイトを入れ替える
    /// </summary>
    /// <param name="byteArray">入れ替え対象の値</param>
    /// <returns>入れ替え後の値</returns>
    private int SwapUpperAndLowerByte(int byteArray)
    {
      // Only the low 16 bits take part: 0x1234 gives u = 0x12 and l = 0x3400, so the result is
      // 0x3412, and any bits above bit 15 are dropped.
      int u = ((byteArray >> 8) & 0x00ff);
      int l = ((byteArray << 8) & 0xff00);
      return u + l;
    }

    #endregion

  }
  #endregion


}
