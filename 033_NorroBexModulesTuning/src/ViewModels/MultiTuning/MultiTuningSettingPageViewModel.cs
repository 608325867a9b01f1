/*
 * Runs the per-axis settings step of a multi-axis tuning wizard page. A filtered collection view
 * over the shared model's axis list shows only the target axes. On first arrival one SettingData
 * is created per target axis, and modal condition dialogs are opened for one row or for all axes
 * at once. Navigation hooks attach and detach a PropertyChanged handler on each visible row, and
 * that handler keeps a single target row marked for directive input. Next writes the tuning mode
 * and, for Pattern1, model-following parameters per axis; Prev and Cancel restore parameters, and
 * Prev also ends the tuning session and clears the per-axis data.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using NorroBex.Modules.Tuning.Views.MultiTuning;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Forms;
using Cursor = System.Windows.Forms.Cursor;

namespace NorroBex.Modules.Tuning.ViewModels.MultiTuning
{
  /// <summary>
  /// The fixed flag overrides below keep Next, Prev and Cancel visible and Next enabled, while
  /// Complete stays disabled on this page.
  /// </summary>
  public class MultiTuningSettingPageViewModel : MultiTuningPageViewModel, IMultiTuningSettingPageViewModel
  {
    #region メンバ

    /// <summary>リソース名</summary>
    private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";
    /// <summary>コレクションビュー</summary>
    protected CollectionView _collectionView;
    /// <summary>メッセージダイアログサービス</summary>
    protected IMessageBoxService _msgboxService;

    #endregion

    #region プロパティ

    /// <summary>
    /// Nextボタン有効フラグ
    /// </summary>
    public override bool IsEnabledNext { get { return true; } }

    /// <summary>
    /// Complete有効フラグ
    /// </summary>
    public override bool IsEnabledComplete { get { return false; } }

    /// <summary>
    /// Nextボタン表示フラグ
    /// </summary>
    public override bool IsVisibleNext { get { return true; } }

    /// <summary>
    /// Prevボタン表示フラグ
    /// </summary>
    public override bool IsVisiblePrev { get { return true; } }

    /// <summary>
    /// キャンセル表示フラグ
    /// </summary>
    public override bool IsVisibleCancel { get { return true; } }

    /// <summary>設定対象軸用ビュー</summary>
    public CollectionView AxisSettingCollectionView
    {
      // Null until Prepare runs with a non-null AxisSettings list; OnMoveTo, OnMoveFrom and the
      // dialog methods all read rows through this view.
      get { return this._collectionView; }
    }

    /// <summary>
    /// 動作モード
    /// </summary>
    public string Mode
    {
      get
      {
        // For example, Pattern2 with a non-Directive setting fills the resource format with the
        // Pattern2 label and the nondirective label; a mode outside the three patterns leaves the
        // first argument empty.
        string strMode = String.Empty;
        if (this._observableModel.Mode == MultiTuningMode.Pattern1)
        {
          strMode = this._resourceService.GetResourceString(_resxName, "MULTITUNING_SELECTMODE_PATTERN1_LABEL");
        }
        else if (this._observableModel.Mode == MultiTuningMode.Pattern2)
        {
          strMode = this._resourceService.GetResourceString(_resxName, "MULTITUNING_SELECTMODE_PATTERN2_LABEL");
        }
        else if (this._observableModel.Mode == MultiTuningMode.Pattern3)
        {
          strMode = this._resourceService.GetResourceString(_resxName, "MULTITUNING_SELECTMODE_PATTERN3_LABEL");
        }

        string strDrective = String.Empty;
        // Any directive value other than Directive falls to the nondirective label.
        if (this._observableModel.Directive == DirectiveMode.Directive)
        {
          strDrective = this._resourceService.GetResourceString(_resxName, "MULTITUNING_DIRECTIVEMODE_DIRECTIVE_LABEL");
        }
        else
        {
          strDrective = this._resourceService.GetResourceString(_resxName, "MULTITUNING_DIRECTIVEMODE_NONDIRECTIVE_LABEL");
        }

        return String.Format(this._resourceService.GetResourceString(_resxName, "MULTITUNING_SELECTION_MODE"), strMode, strDrective);
      }
    }

    /// <summary>
    /// 個別設定出来るフラグ
    /// </summary>
    public bool CanIndividuallySetting 
    {
      get
      {
        // Pattern3 allows individual settings in either directive mode, Pattern2 only in Directive
        // mode, and Pattern1 never.
        if (this._observableModel.Mode == MultiTuningMode.Pattern3)
        {
          return true;
        }
        else if (this._observableModel.Mode == MultiTuningMode.Pattern2 && this._observableModel.Directive == DirectiveMode.Directive)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// 指定指令の入力をできるか
    /// </summary>
    public bool CanDirectiveInput
    {
      get
      {
        // Only Pattern1 lets the user pick which axis takes the directive input.
        if (this._observableModel.Mode == MultiTuningMode.Pattern1)
        {
          return true;
        }
        return false;
      }
    }

    #endregion

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="eventAggregator"></param>
    /// <param name="componentService"></param>
    /// <param name="funcCallService"></param>
    /// <param name="resourceService"></param>
    /// <param name="container"></param>
    public MultiTuningSettingPageViewModel(
      IEventAggregator eventAggregator,
      IComponentService componentService,
      IFunctionService funcCallService,
      IResourceService resourceService,
      IUnityContainer container
      )
      : base(eventAggregator, componentService, funcCallService, resourceService, container)
    {
      // The message box service is resolved from the container here rather than passed in, and is
      // used for the Prev and Next prompts.
      this._msgboxService = this._container.Resolve<IMessageBoxService>();
    }

    /// <summary>
    /// 準備処理
    /// </summary>
    public override void Prepare()
    {
      // Returning early leaves _collectionView unchanged, so it stays null on a fresh instance.
      if (this._observableModel.AxisSettings == null)
      {
        return;
      }
      // The view wraps the model's own list, so the rows are the same MultiTuningAxisSetting
      // objects the model holds and edits made through the view reach the model.
      this._collectionView = new ListCollectionView(this._observableModel.AxisSettings);
    }

    /// <summary>
    /// 遷移した時に呼ばれる
    /// </summary>
    protected override void OnMoveTo(NavigationContext navigationContext)
    {
      // An empty dictionary means the data has to be built, either on first arrival or after Prev
      // cleared it; otherwise existing settings are kept when the page is shown again.
      if (this._observableModel.AxisSettingDatas.Count <= 0)
      {
        foreach (MultiTuningAxisSetting axisSetting in this._observableModel.AxisSettings)
        {
          if (axisSetting.IsTarget)
          {
            // One SettingData per target axis, keyed by AxisID; the later methods index
            // AxisSettingDatas by AxisID and rely on every target having an entry.
            var setting = new SettingData(this._container);
            setting.axisID = axisSetting.AxisID;
            setting.autoAdjustModel.SetAxisCompID(axisSetting.AxisID);
            this._observableModel.AxisSettingDatas.Add(axisSetting.AxisID, setting);
            // Every target starts without directive input, so the Pattern1 step below leaves
            // exactly the first target selected.
            axisSetting.IsDirectiveInput = false;
          }
        }

        // 同期制御の場合、対象軸の「指定指令を入力」欄をONにする。
        if (this._observableModel.Mode == MultiTuningMode.Pattern1)
        {
          // Picks the first target axis in list order.
          this._observableModel.AxisSettings.Where(e => e.IsTarget).FirstOrDefault().IsDirectiveInput = true;
        }
      }

      // コレクションビューで対象軸の行のみ表示する設定
      this._collectionView.Filter = x => ( x as MultiTuningAxisSetting ).IsTarget;

      // Subscribing after the filter is set means only target rows get the handler; OnMoveFrom and
      // Dispose unsubscribe over the same filtered view.
      foreach (var obj in this._collectionView)
      {
        ( obj as MultiTuningAxisSetting ).PropertyChanged += MultiTuningSettingPropertyChanged;
      }

      // Raised by hand because neither property has a setter that notifies, and the mode or target
      // set may have changed on an earlier page.
      this.OnPropertyChanged("Mode");
      this.OnPropertyChanged("AxisSettingCollectionView");
    }

    /// <summary>
    /// 画面から離れるときに呼ばれる
    /// </summary>
    protected override void OnMoveFrom(NavigationContext navigationContext)
    {
      // Mirrors the subscription in OnMoveTo so repeated navigation does not stack duplicate
      // handlers on the same rows.
      foreach (var obj in this._collectionView)
      {
        ( obj as MultiTuningAxisSetting ).PropertyChanged -= MultiTuningSettingPropertyChanged;
      }
    }

    /// <summary>
    /// Prevが実行できる条件を判定する
    /// </summary>
    public override bool CanExecutePrev()
    {
      // If any target row is configured, the user is asked once: Yes leaves the loop and
      // continues, No cancels the move back. The default button is No.
      foreach (var axisSetting in this._observableModel.AxisSettings)
      {
        if (axisSetting.IsTarget && axisSetting.IsConfigured)
        {
          if (this._msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MULTITUNING_SETTING_PREVWARNING_MSG"),
            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
          {
            break;
          }
          return false;
        }
      }

      foreach (var axisSetting in this._observableModel.AxisSettings)
      {
        // 設定したままで戻った場合は"指定指令を使用"のチェックは外す。
        if (axisSetting.IsTarget && axisSetting.IsDirectiveInput)
        {
          // The handler is detached while clearing, because ChangeInputAxis would otherwise run
          // for this axis and set its flag straight back to true.
          axisSetting.PropertyChanged -= MultiTuningSettingPropertyChanged;
          axisSetting.IsDirectiveInput = false;
          axisSetting.PropertyChanged += MultiTuningSettingPropertyChanged;
          break;
        }
      }

      //パラメータの書込み
      this.ReturnParamValue();

      //チューニングの終了
      if (DirectiveMode.Directive == this._observableModel.Directive)
      {
        // The session is ended according to the directive mode, matching the execution type chosen
        // in ReturnParamValue.
        this._observableModel.EndAatex();
      }
      else
      {
        this._observableModel.EndAdvTune();
      }

      //コントロールの未設定状態にしておく
      foreach (MultiTuningAxisSetting axisSetting in this._collectionView)
      {
        // Together with clearing the dictionary, this makes the next OnMoveTo rebuild fresh
        // SettingData, with every row shown as unconfigured.
        axisSetting.IsConfigured = false;
      }

      this._observableModel.AxisSettingDatas.Clear();

      return true;
    }

    /// <summary>
    /// Next/Completeボタンが実行できる条件を判定する
    /// </summary>
    public override bool CanExecuteNext()
    {
      // Next is blocked while any target row is unconfigured, and a single message is shown
      // however many rows are missing.
      foreach (var axisSetting in this._observableModel.AxisSettings)
      {
        if (axisSetting.IsTarget && !axisSetting.IsConfigured)
        {
          //異常なコントロールが1つでも存在していたら異常が発生している表示
          this._msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MULTITUNING_SETTING_EXISTNOTSET_MSG"),
            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
          return false;
        }
      }

      foreach (MultiTuningAxisSetting axisSetting in this._observableModel.AxisSettings)
      {
        // Only target axes that report CanSetTuningMode get the mode written.
        if (axisSetting.IsTarget && axisSetting.CanSetTuningMode)
        {
          this._observableModel.ModelFunc.SetMultiTuningSetting(axisSetting.AxisID, this._observableModel.Mode);

          // 同期制御の場合はレベルに応じてモデル追従制御を設定する
          if (this._observableModel.Mode == MultiTuningMode.Pattern1)
          {
            // Trace: level 2 writes follow value 0 and control type 0, level 3 writes follow value
            // 0 and control type 1, and other levels write neither. A false result stops Next at
            // once, and axes handled earlier keep their writes.
            var setting = this._observableModel.AxisSettingDatas[axisSetting.AxisID];

            if (2 == setting.IC.m_conditionAatex.level || 3 == setting.IC.m_conditionAatex.level)
            {
              if (!this._observableModel.ModelFunc.SetModelFollowPrmValue(axisSetting.AxisID, 0))
              {
                return false;
              }
            }

            if (2 == setting.IC.m_conditionAatex.level)
            {
              if (!this._observableModel.ModelFunc.SetModelFollowingControlTypePrmValue(axisSetting.AxisID, 0))
              {
                return false;
              }
            }
            else if (3 == setting.IC.m_conditionAatex.level)
            {
              if (!this._observableModel.ModelFunc.SetModelFollowingControlTypePrmValue(axisSetting.AxisID, 1))
              {
                return false;
              }
            }
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Cancelが実行できる条件を判定する
    /// </summary>
    public override bool CanExecuteCancel()
    {
      // Unlike Prev, Cancel only restores parameters; it neither ends tuning nor clears the
      // per-axis data.
      this.ReturnParamValue();
      return true;
    }

    /// <summary>
    /// 軸設定のイベントハンドラメソッド
    /// </summary>
    public void OnAxisSetting(int rowNo)
    {
      // rowNo 0 stands for all axes; a nonzero row in Pattern2 opens the move dialog instead of
      // the condition dialog.
      if ((0 != rowNo) && (MultiTuningMode.Pattern2  == this._observableModel.Mode))
      {
        AxisMoveSetting(rowNo);
        return;
      }

      MultiTuningAxisSetting setting = null;

      if (0 == rowNo)
      {
        // For the all-axes case, the first visible row supplies the axis id, model and IC for the
        // dialog. Other rows are 1-based, so rowNo 2 reads index 1.
        setting = this._collectionView.GetItemAt(0) as MultiTuningAxisSetting;
      }
      else
      {
        setting = this._collectionView.GetItemAt(rowNo - 1) as MultiTuningAxisSetting;
      }
      if (setting == null)
      {
        //一致な行に達していない
        return;
      }

      var targetdata = this._observableModel.AxisSettingDatas[setting.AxisID];
      using (var settingViewModel = new ucAutoAdjustCondCommWithoutViewModel(this._container, targetdata.axisID, targetdata.autoAdjustModel,targetdata.IC))
      {
        if (0 == rowNo)
        {
          // The all-axes dialog receives every SettingData in the dictionary, while a single row
          // gets a list holding only its own entry.
          settingViewModel.SettingDatas = new List<SettingData>(this._observableModel.AxisSettingDatas.Values);
        }
        else
        {
          var axisSettingData = new List<SettingData>();
          axisSettingData.Add(this._observableModel.AxisSettingDatas[setting.AxisID]);
          settingViewModel.SettingDatas = axisSettingData;
        }
        var settingView = new ucAutoAdjustCondCommWithout(settingViewModel);
        //初期化
        bool ans;
        bool pcheck;
        if (this._observableModel.Directive == DirectiveMode.Directive)
        {
          // In Directive mode, pcheck is true only for the all-axes dialog when
          // CheckMotorTypeMatch is not true; in the other mode every all-axes call sets it.
          // Directive mode initializes with 22, the other mode with 21.
          if (this._observableModel.CheckMotorTypeMatch() != true && rowNo==0)
          {
            pcheck = true;
          }
          else
          {
            pcheck = false;
          }
          ans = settingViewModel.SetInit(22, settingView, pcheck);
        }
        else
        {
          if (0 == rowNo)
          {
            pcheck = true;
          }
          else
          {
            pcheck = false;
          }
          ans = settingViewModel.SetInit(21, settingView, pcheck);
        }
        // A failed initialization returns before the popup, so row IsConfigured values are not
        // refreshed.
        if (ans == false)
        {
          return;
        }

        var title = this._resourceService.GetResourceString(_resxName, "LABEL_BASIC_SETTING") + ":";
        if (rowNo == 0)
        {
          title += this._resourceService.GetResourceString(_resxName, "MULTITUNING_SETTINGALLDLG_TITLE");
        }
        else
        {
          title += setting.AxisName;
        }
        // ShowDialog blocks until the popup closes, and setting the owner keeps it modal over the
        // page's window.
        using (var popup = new ucPopupBaseWindow(title, settingView, this._container, false))
        {
          popup.Owner = this.GetOwnerWindow();
          popup.ShowDialog();
        }

        // 行にIsConfiguredの状態を反映
        foreach (MultiTuningAxisSetting axisSetting in this._collectionView)
        {
          // Copies IsConfigured from each SettingData back to every visible row, because the
          // all-axes dialog can change several axes at once.
          SettingData data = this._observableModel.AxisSettingDatas[axisSetting.AxisID];
          axisSetting.IsConfigured = data.IsConfigured;
        }
      }
    }

    /// <summary>
    /// 軸設定のイベントハンドラメソッド
    /// </summary>
    /// <param name="rowNo"></param>
    public void AxisMoveSetting(int rowNo)
    {
      MultiTuningAxisSetting setting = null;
      // rowNo is 1-based here; OnAxisSetting only calls this for nonzero rows.
      setting = this._collectionView.GetItemAt(rowNo - 1) as MultiTuningAxisSetting;
      if (setting == null)
      {
        //一致な行に達していない
        return;
      }

      var targetdata = this._observableModel.AxisSettingDatas[setting.AxisID];
      using (var settingViewModel = new ucAutoAdjustMoveViewModel(this._container, targetdata.axisID, targetdata.autoAdjustModel,targetdata.IC))
      {
        var axisSettingData = new List<SettingData>();
        axisSettingData.Add(this._observableModel.AxisSettingDatas[setting.AxisID]);
        // The move dialog always works on the single axis of the chosen row.
        settingViewModel.SettingDatas = axisSettingData;

        var settingView = new ucAutoAdjustMove(settingViewModel);
        //初期化
        if (!settingViewModel.SetInit(settingView))
        {
          return;
        }

        var title = this._resourceService.GetResourceString(_resxName, "LABEL_BASIC_SETTING") + ":";
        title += setting.AxisName;
        using (var popup = new ucPopupBaseWindow(title, settingView, this._container, false))
        {
          popup.Owner = this.GetOwnerWindow();
          popup.ShowDialog();
        }

      }
    }

    #region privateメソッド

    /// <summary>
    /// パラメータの値を戻す
    /// </summary>
    private bool ReturnParamValue()
    {
      //ビジー状態に設定
      bool result = true;
      // The old cursor is restored in finally, so the wait cursor is cleared even if a parameter
      // call throws.
      Cursor oldCursor = null;
      try
      {
        oldCursor = Cursor.Current;
        Cursor.Current = Cursors.WaitCursor;

        // The execution type depends only on the directive mode and is passed unchanged to every
        // axis call.
        ushort wExecutionType = 0;
        if (this._observableModel.Directive == DirectiveMode.Directive)
        {
          wExecutionType = 0x8D74; //強度役は常に同期指令型
        }
        else
        {
          wExecutionType = 0x8D6D; //非同期型と同期制御型
        }

        foreach (var setting in this._observableModel.AxisSettings)
        {
          if (setting.IsTarget)
          {
            var targetdata = this._observableModel.AxisSettingDatas[setting.AxisID];
            // Only configured axes whose initial setting flag is set are restored. The flag is
            // cleared afterwards, so a later call such as Prev after Cancel skips axes already
            // restored.
            if (targetdata.IsConfigured && targetdata.IC.m_AutoAjustInitSetting)
            {
              if (!this._observableModel.ModelFunc.ReturnParamValue(setting.AxisID, targetdata.IC, true, wExecutionType, this._observableModel.Mode, setting.IsDirectiveInput))
              {
                // 途中で失敗後はエラーあり、後のループは不要
                result = false;
                // After a failure the remaining axes are left untouched, axes restored earlier
                // keep their cleared flags, and false is returned.
                break;
              }
              targetdata.IC.m_AutoAjustInitSetting = false;
            }
          }
        }
      }
      finally
      {
        Cursor.Current = oldCursor;
      }
      return result;
    }

    /// <summary>
    /// サーボ選択部分のイベントハンドラー
    /// </summary>
    private void MultiTuningSettingPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // Any change to IsDirectiveInput, including a user clearing it, makes that axis the input,
      // so clearing the only checked row sets it back to true.
      MultiTuningAxisSetting obj = ( MultiTuningAxisSetting )sender;
      if (e.PropertyName == "IsDirectiveInput")
      {
        this.ChangeInputAxis(obj.AxisID);
      }
    }

    /// <summary>
    /// 入力サーボの切り替え
    /// </summary>
    /// <param name="axisID"></param>
    private void ChangeInputAxis(uint axisID)
    {
      // Walks the filtered view, so only visible target rows are changed.
      foreach (var obj in this._collectionView)
      {
        //まずイベントを切る
        var target = ( obj as MultiTuningAxisSetting );
        if (target.IsTarget)
        {
          // Detached first so the writes below do not re-enter this handler for each row.
          target.PropertyChanged -= MultiTuningSettingPropertyChanged;

          if (target.AxisID != axisID)
          {
            target.IsDirectiveInput = false;
          }
          else
          {
            target.IsDirectiveInput = true;
          }

          //次にイベントを付け直す
          target.PropertyChanged += MultiTuningSettingPropertyChanged;
        }
      }
    }
    #endregion

    #region IDisposableMembers

    protected override void Dispose(bool disposing)
    {
      // _disposed comes from the base class and makes repeated Dispose calls return immediately.
      if (_disposed)
      {
        return;
      }

      if (disposing)
      {
        // The view is null when Prepare never built it, so there are no handlers to detach.
        if (this._collectionView != null)
        {
          foreach (var obj in this._collectionView)
          {
            ( obj as MultiTuningAxisSetting ).PropertyChanged -= MultiTuningSettingPropertyChanged;
          }
        }
      }

      // Base cleanup runs after the row handlers are removed.
      base.Dispose(disposing);
    }
    #endregion
  }
}
