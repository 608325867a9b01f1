/*
 * Drives a scheduler screen where the user builds a list of rows, each pairing an operation,
 * servo, motor and settings file, and then runs them in list order on a background task. The
 * operation, servo and axis choices come from SchedulerMainModel, which also performs the tuning
 * call for each row. Start locks the buttons, resets every row to state 10 and hands SettingList
 * to RunSchedule, which marks each row 20 while it runs and 30 or 40 when it is done. The worker
 * and OnPause share one CancellationTokenSource, and the worker checks it only between rows. Axis
 * component IDs can be added or removed at any time; each change rebuilds the motor list and tries
 * to keep the current selection.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Xceed.Wpf.AvalonDock;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using C1.WPF.FlexGrid;
using System.Windows.Forms;
using System.Windows.Controls;
using System.IO;
using System.Xml;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Xml.XPath;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Events;
using NorroBex.Modules.Tuning.Models;
using NorroBex.Modules.Tuning.DataItem;
using static NorroBex.Modules.Tuning.Events.SchedulerEvents;
using NorroBex.Modules.Tuning.DataItem.SettingFileXML;

namespace NorroBex.Modules.Tuning.ViewModels
{
	/// <summary>
	/// SetProperty from BindableBase raises PropertyChanged only when the stored value changes, and
	/// every bindable property below relies on it to refresh the view.
	/// </summary>
	public class SchedulerMainViewModel : BindableBase, IDisposable
	{
		/// <summary>
		/// Base name of the resource set passed to every GetResourceString call, for the dialog
		/// title, the file filter and the option labels.
		/// </summary>
		private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";
		private readonly IUnityContainer _container;
		private readonly IResourceService _resourceService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IComponentService _componentService;
		private readonly IInterprocessComService _interprocComService;
		private readonly IProductInfoService _productInfoService;
		private readonly IFunctionServo _functionServo;

		/// <summary>
		/// Holds the same list object the constructor received, so AddAxisComponentID and
		/// RemoveAxisComponentID also change the caller's list; new rows and the motor list are
		/// built from its current contents.
		/// </summary>
		private List<uint> m_AxisCompIDList;
		private SchedulerMainModel m_DataM;
		/// <summary>
		/// Each ScheduleStart replaces this; OnPause cancels whichever source is current and does
		/// nothing while it is still null before the first run.
		/// </summary>
		private CancellationTokenSource m_TokenSource; //!< Cancelオブジェクト
		private ObservableCollection<ItemSchedulerSetting> _SettingList = new ObservableCollection<ItemSchedulerSetting>();		//!< スケジューラ設定一覧
		public ObservableCollection<ItemSchedulerSetting> SettingList
		{
			get { return _SettingList; }
			set { SetProperty(ref _SettingList, value); }
		}

		private ItemSchedulerSetting _SelectSettingRow;		//!< 選択されているスケジューラ設定行
		public ItemSchedulerSetting SelectSettingRow
		{
			get { return _SelectSettingRow; }
			set
			{
				// A null assignment is ignored, so the previous row stays selected and keeps its
				// IsRowSelect flag.
				if (value == null)
				{
					return;
				}
				SetProperty(ref _SelectSettingRow, value);

				// Rows equal to the new selection get IsRowSelect true and all others false, so
				// the highlight follows the selection; RunSchedule writes the backing field
				// directly and skips this loop.
				foreach (var item in SettingList)
				{
					if (_SelectSettingRow.Equals(item))
					{
						item.IsRowSelect = true;
					}
					else
					{
						item.IsRowSelect = false;
					}
				}
			}
		}

		private List<ItemOperation> _OpelationList = new List<ItemOperation>();		//!< 動作一覧
		public List<ItemOperation> OpelationList
		{
			get { return _OpelationList; }
			set { SetProperty(ref _OpelationList, value); }
		}

		private ItemOperation _SelectOPE;	//!< 選択されている動作
		public ItemOperation SelectOPE
		{
			get { return _SelectOPE; }
			set
			{
				// An equal value returns before SetProperty; a null current value always falls
				// through to it.
				if (_SelectOPE != null && _SelectOPE.Equals(value))
					return;
				SetProperty(ref _SelectOPE, value);
			}
		}

		private List<ItemAxis> _TargetMotorList = new List<ItemAxis>();		//!< 対象モーター一覧
		public List<ItemAxis> TargetMotorList
		{
			get { return _TargetMotorList; }
			set { SetProperty(ref _TargetMotorList, value); }
		}

		private ItemAxis _SelectMotor;		//!< 選択されている対象モーター
		public ItemAxis SelectMotor
		{
			get { return _SelectMotor; }
			set { SetProperty(ref _SelectMotor, value); }
		}

		private bool _EnabledAddDel = true;
		public bool EnabledAddDel
		{
			get { return _EnabledAddDel; }
			set { SetProperty(ref _EnabledAddDel, value); }
		}

		private bool _EnabledAdd = true;
		public bool EnabledAdd
		{
			get { return _EnabledAdd; }
			set { SetProperty(ref _EnabledAdd, value); }
		}

		/// <summary>
		/// Starts false because the constructor adds only one row, and deleting is enabled only
		/// when there are two or more.
		/// </summary>
		private bool _EnabledDel = false;
		public bool EnabledDel
		{
			get { return _EnabledDel; }
			set { SetProperty(ref _EnabledDel, value); }
		}

		private bool _EnabledStart = true;
		public bool EnabledStart
		{
			get { return _EnabledStart; }
			set { SetProperty(ref _EnabledStart, value); }
		}

		private bool _EnabledPause = false;
		public bool EnabledPause
		{
			get { return _EnabledPause; }
			set { SetProperty(ref _EnabledPause, value); }
		}

		private bool _EnabledEnd = true;
		public bool EnabledEnd
		{
			get { return _EnabledEnd; }
			set { SetProperty(ref _EnabledEnd, value); }
		}

		/// <summary>
		/// Each command is created on first read and cached, so the view always binds the same
		/// instance.
		/// </summary>
		private DelegateCommand _CommandAdd;
		public ICommand CommandAdd
		{
			get
			{
				if (_CommandAdd == null)
				{
					_CommandAdd = new DelegateCommand(AddSetting);
				}
				return _CommandAdd;
			}
		}

		private DelegateCommand _CommandSameAdd;
		public ICommand CommandSameAdd
		{
			get
			{
				if (_CommandSameAdd == null)
				{
					_CommandSameAdd = new DelegateCommand(AddSameSetting);
				}
				return _CommandSameAdd;
			}
		}

		private DelegateCommand _CommandDel;
		public ICommand CommandDel
		{
			get
			{
				if (_CommandDel == null)
				{
					_CommandDel = new DelegateCommand(DelSetting);
				}
				return _CommandDel;
			}
		}

		private DelegateCommand _CommandStart;
		public ICommand CommandStart
		{
			get
			{
				if (_CommandStart == null)
				{
					_CommandStart = new DelegateCommand(OnStart);
				}
				return _CommandStart;
			}
		}

		private DelegateCommand _CommandPause;
		public ICommand CommandPause
		{
			get
			{
				if (_CommandPause == null)
				{
					_CommandPause = new DelegateCommand(OnPause);
				}
				return _CommandPause;
			}
		}

		private DelegateCommand _CommandEnd;
		public ICommand CommandEnd
		{
			get
			{
				if (_CommandEnd == null)
				{
					_CommandEnd = new DelegateCommand(OnEnd);
				}
				return _CommandEnd;
			}
		}

		#region コンストラクタ
		/// <summary>
		/// The model must exist before AddNewRow runs, because the starting row takes its
		/// operation, servo and motor lists from it.
		/// </summary>
		public SchedulerMainViewModel(IUnityContainer container, List<uint> axisCompID)
		{
			_container = container;

			//サービス取得
			_resourceService = this._container.Resolve<IResourceService>();
			_eventAggregator = this._container.Resolve<IEventAggregator>();
			_componentService = this._container.Resolve<IComponentService>();
			_interprocComService = this._container.Resolve<IInterprocessComService>();
			_productInfoService = this._container.Resolve<IProductInfoService>();
			_functionServo = this._container.Resolve<IFunctionServo>();
			m_AxisCompIDList = axisCompID;
			m_DataM = new SchedulerMainModel(_container);

			//動作
			OpelationList = m_DataM.CreateOperation();

			// An empty list leaves SelectOPE null, just as an empty motor list below leaves
			// SelectMotor null.
			if (OpelationList.Count > 0)
			{
				SelectOPE = OpelationList[0];
			}

			//対象モーター
			TargetMotorList = m_DataM.CreateAllAxisList(m_AxisCompIDList);
			if (TargetMotorList.Count > 0)
			{
				SelectMotor = TargetMotorList[0];
			}

			// 設定行追加
			AddNewRow();
		}
		#endregion

		/// <summary>
		/// A duplicate ID is not added a second time, but the motor list is rebuilt in every case.
		/// </summary>
		public void AddAxisComponentID(uint axisCompId)
		{
			// The list is null only when the constructor received null; it is created on the first
			// add.
			if (m_AxisCompIDList == null)
			{
				m_AxisCompIDList = new List<uint>();
			}
			if (!m_AxisCompIDList.Exists(x => x == axisCompId))
			{
				m_AxisCompIDList.Add(axisCompId);
			}
			ReCreateTargetAxisList();
		}

		public void RemoveAxisComponentID(uint axisCompId)
		{
			// Removing an ID that is not in the list changes nothing except the rebuild.
			if (m_AxisCompIDList != null && m_AxisCompIDList.Exists(x => x == axisCompId))
			{
				m_AxisCompIDList.Remove(axisCompId);
			}
			ReCreateTargetAxisList();
		}

		/// <summary>
		/// Keeps the selected motor by component ID across the rebuild: with ID 5 selected and IDs
		/// {3, 5} remaining, 5 is selected again; if 5 was removed, the first entry (3) is chosen.
		/// </summary>
		private void ReCreateTargetAxisList()
		{
			//先にコンポーネントIDを一旦保持
			bool hadMotor = SelectMotor != null;
			uint oldID = hadMotor ? SelectMotor.AxisComponentId : 0;
			TargetMotorList = m_DataM.CreateAllAxisList(m_AxisCompIDList);
			//いなければ先頭を選択
			if (TargetMotorList == null || TargetMotorList.Count == 0)
			{
				// An empty or null result returns here and leaves SelectMotor as it was, pointing
				// at an item from the old list.
				return;
			}
			if (hadMotor && TargetMotorList.Exists(x => x.AxisComponentId == oldID))
			{
				SelectMotor = TargetMotorList.FirstOrDefault(x => x.AxisComponentId == oldID);
			}
			else
			{
				SelectMotor = TargetMotorList[0];
			}
		}

		#region 追加
		/// <summary>
		/// After the row is added, delete is enabled only when two or more rows exist, so a single
		/// row cannot be deleted through the button.
		/// </summary>
		private void AddSetting()
		{
			//1行追加
			AddNewRow();
			//2行以上で削除許可
			if (SettingList.Count > 1)
			{
				EnabledDel = true;
			}
			else
			{
				EnabledDel = false;
			}
		}
		#endregion

		#region 動作に同じ追加
		/// <summary>
		/// Works like AddSetting, but the new row also copies the selected row's operation,
		/// settings file and start and end options.
		/// </summary>
		private void AddSameSetting()
		{
			//1行追加
			AddNewRowSameSetting();
			//2行以上で削除許可
			if (SettingList.Count > 1)
			{
				EnabledDel = true;
			}
			else
			{
				EnabledDel = false;
			}
		}
		#endregion

		#region 削除
		/// <summary>
		/// Removes the selected row and then selects the first remaining row.
		/// </summary>
		private void DelSetting()
		{
			if (SelectSettingRow == null)
			{
				return;
			}

			ItemSchedulerSetting wkItem = SelectSettingRow;
			SettingList.Remove(wkItem);
			// Clears the removed row's commands, whose delegates point back at methods of this
			// view model.
			wkItem.CommandFileSelect = null;
			wkItem.CommandHistory = null;
			wkItem.CommandSetting = null;
			wkItem = null;

			SelectSettingRow = SettingList[0];

			//2行以上で削除許可
			if (SettingList.Count > 1)
			{
				EnabledDel = true;
			}
			else
			{
				EnabledDel = false;
			}
		}
		#endregion

		#region 開始ボタン押下
		/// <summary>
		/// Buttons are locked and every row is reset to state 10 before the background run starts,
		/// so earlier results are cleared first.
		/// </summary>
		private void OnStart()
		{
			//ボタンの有効/無効を切り替え
			ChangeBtnEnabled(true);

			// The highlight is removed while the run is in progress; ScheduleStart restores it
			// when the task ends.
			SelectSettingRow.IsRowSelect = false;
			//状態初期化
			foreach (ItemSchedulerSetting item in SettingList)
			{
				item.SetState(_resourceService, 10);
			}
			//開始処理開始
			ScheduleStart();
		}
		#endregion

		#region 一時停止ボタン押下
		/// <summary>
		/// Pause only requests cancellation. The current row still finishes, including its 2 s
		/// wait, and the buttons return to idle once the worker has stopped.
		/// </summary>
		private void OnPause()
		{
			// Pause is disabled at once so it cannot be pressed again while the current row
			// finishes.
			EnabledPause = false;
			//動作をキャンセル
			if (m_TokenSource != null)
			{
				m_TokenSource.Cancel();
			}
			SelectSettingRow.IsRowSelect = true;
		}
		#endregion

		#region 終了ボタン押下
		/// <summary>
		/// Publishes SchedulerEndEvent with a null payload; this view model takes no other action
		/// on End.
		/// </summary>
		private void OnEnd()
		{
			//自身で登録した終了通知発行
			_eventAggregator.GetEvent<SchedulerEndEvent>().Publish(null);
		}
		#endregion

		#region 設定行追加
		/// <summary>設定行追加処理</summary>
		private void AddNewRow()
		{
			//最低限の設定項目を追加
			ItemSchedulerSetting wkItem = new ItemSchedulerSetting();

			// Each row gets its own lists from a separate call to the model, and the first
			// operation is preselected.
			wkItem.OpelationList = m_DataM.CreateOperation();

			if (wkItem.OpelationList.Count > 0)
			{
				wkItem.SelectOPE = wkItem.OpelationList[0];
			}

			wkItem.TargetServoList = m_DataM.CreateTargetServo(m_AxisCompIDList);
			if (wkItem.TargetServoList.Count > 0)
			{
				wkItem.SelectServo = wkItem.TargetServoList[0];
				// The motor choices are the selected servo's ReserveAxesInfo; when there is no
				// servo, TargetMotorList and SelectMotor are not set here.
				wkItem.TargetMotorList = new ObservableCollection<ItemAxis>(wkItem.SelectServo.ReserveAxesInfo);
				if (wkItem.TargetMotorList.Count > 0)
				{
					wkItem.SelectMotor = wkItem.TargetMotorList[0];
				}
			}

			// The row's buttons call back into this view model and pass the row itself as the
			// command parameter.
			wkItem.CommandFileSelect = new DelegateCommand<ItemSchedulerSetting>(SelectSettingFile);
			wkItem.CommandHistory = new DelegateCommand<ItemSchedulerSetting>(SelectSettingHistory);
			wkItem.CommandSetting = new DelegateCommand<ItemSchedulerSetting>(ChangeSetting);
			// CreateOptions fills the start and end option lists and also selects an entry in
			// each.
			CreateOptions(wkItem);
			//設定一覧の末尾に追加
			SettingList.Add(wkItem);
			//追加したのを選択行とする
			SelectSettingRow = wkItem;
		}

		private void AddNewRowSameSetting()
		{
			//最低限の設定項目を追加
			ItemSchedulerSetting wkItem = new ItemSchedulerSetting();

			wkItem.OpelationList = m_DataM.CreateOperation();

			wkItem.TargetServoList = m_DataM.CreateTargetServo(m_AxisCompIDList);
			if (wkItem.TargetServoList.Count > 0)
			{
				wkItem.SelectServo = wkItem.TargetServoList[0];
				wkItem.TargetMotorList = new ObservableCollection<ItemAxis>(wkItem.SelectServo.ReserveAxesInfo);
				if (wkItem.TargetMotorList.Count > 0)
				{
					wkItem.SelectMotor = wkItem.TargetMotorList[0];
				}
			}

			wkItem.CommandFileSelect = new DelegateCommand<ItemSchedulerSetting>(SelectSettingFile);
			wkItem.CommandHistory = new DelegateCommand<ItemSchedulerSetting>(SelectSettingHistory);
			wkItem.CommandSetting = new DelegateCommand<ItemSchedulerSetting>(ChangeSetting);
			// Options are created before the copy below, because the copied start and end options
			// are looked up in these new lists.
			CreateOptions(wkItem);

			// With no selected row, the first operation is used. Otherwise the operation and
			// options are matched by ID in the new row's own lists, giving null when no ID
			// matches, and the file name and path are copied as strings. For example, a selected
			// row on operation 22 gives a new row whose own entry with ID 22 is selected.
			if (SelectSettingRow == null)
			{
				wkItem.SelectOPE = wkItem.OpelationList[0];
			}
			else
			{
				wkItem.SelectOPE = wkItem.OpelationList.FirstOrDefault(x => x.OperationID == SelectSettingRow.SelectOPE.OperationID);
				wkItem.SettingFileNm = SelectSettingRow.SettingFileNm;
				wkItem.SettingFilePath = SelectSettingRow.SettingFilePath;
				wkItem.SelectStartID = wkItem.OptionStartList.FirstOrDefault(x => x.OptionID == SelectSettingRow.SelectStartID.OptionID);
				wkItem.SelectEndID = wkItem.OptionEndList.FirstOrDefault(x => x.OptionID == SelectSettingRow.SelectEndID.OptionID);
			}
			//設定一覧の末尾に追加
			SettingList.Add(wkItem);
			//追加したのを選択行とする
			SelectSettingRow = wkItem;
		}
		#endregion

		#region 設定ファイル選択
		/// <summary>
		/// The path is stored only when the dialog returns OK and the file exists; cancelling
		/// leaves the row's file unchanged.
		/// </summary>
		private void SelectSettingFile(ItemSchedulerSetting item)
		{
			if (item == null)
			{
				return;
			}
			//選択ダイアログ表示
			string sFilePath = string.Empty;
			if (ShowFileOpenDialog(item, ref sFilePath))
			{
				if (File.Exists(sFilePath))
				{
					item.SettingFileNm = Path.GetFileName(sFilePath);
					item.SettingFilePath = sFilePath;
				}
			}
		}
		#endregion

		#region 設定ファイル履歴選択
		private void SelectSettingHistory(ItemSchedulerSetting item)
		{
		}
		#endregion

		#region 設定変更
		private void ChangeSetting(ItemSchedulerSetting item)
		{
		}
		#endregion

		#region 動作詳細項目一覧作成
		/// <summary>
		/// Each row gets exactly one start option (ID 1) and one end option (ID 101), both
		/// preselected, with labels read from the resources.
		/// </summary>
		private void CreateOptions(ItemSchedulerSetting item)
		{
			List<ItemOptionComb> wkOptionStartList = new List<ItemOptionComb>();
			List<ItemOptionComb> wkOptionEndList = new List<ItemOptionComb>();

			//とりあえず開始選択肢とセットにする
			ItemOptionComb wkItemStart = new ItemOptionComb();
			ItemOptionComb wkItemEnd = new ItemOptionComb();
			wkItemStart.OptionNm = _resourceService.GetResourceString(_resxName, "START_MOTION_IMMEDIATELY");
			wkItemStart.OptionID = 1;
			wkOptionStartList.Add(wkItemStart);

			wkItemEnd.OptionNm = _resourceService.GetResourceString(_resxName, "END_MOTION_NEXT");
			wkItemEnd.OptionID = 101;
			wkOptionEndList.Add(wkItemEnd);

			//見つかったオブジェクトに詳細オプション設定
			item.OptionStartList = wkOptionStartList;
			item.SelectStartID = item.OptionStartList[0];
			item.OptionEndList = wkOptionEndList;
			item.SelectEndID = item.OptionEndList[0];
		}
		#endregion

		#region ファイル選択ダイアログ表示
		private bool ShowFileOpenDialog(ItemSchedulerSetting item, ref string filePath)
		{
			bool bOK = false;

			//設定ファイル選択
			var wkDialog = new OpenFileDialog();
			string wkFilter = string.Empty;
			// Only operation 22 has a file filter; for any other operation the method returns
			// false before a dialog is shown, so no file can be chosen.
			switch (item.SelectOPE.OperationID)
			{
				case 22:
					// The resource string is used as a format string, with ".adtc" as its
					// argument.
					wkFilter = string.Format(_resourceService.GetResourceString(_resxName, "FILE_DIALOG_FILTER_AUTO_WITHOUT"), ".adtc");
					break;

				default:
					//上記以外は終了
					return false;
			}

			wkDialog.Title = _resourceService.GetResourceString(_resxName, "SC_DVHEAD_SETTINGINFO");
			wkDialog.Filter = wkFilter;
			// RestoreDirectory puts the process's current directory back after the dialog closes.
			wkDialog.RestoreDirectory = true;

			if (wkDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				bOK = true;
				filePath = wkDialog.FileName;
			}

			return bOK;
		}
		#endregion

		#region ボタン有効/無効の切り替え
		/// <summary>ボタン有効/無効の切り替え</summary>
		/// <param name="bStart">true:開始button押下時</param>
		private void ChangeBtnEnabled(bool bStart)
		{
			// The two branches are exact opposites across the same four flags; EnabledAdd and
			// EnabledDel are not touched here.
			if (bStart)
			{
				//operation中
				//追加削除を無効化
				EnabledAddDel = false;
				//開始を無効化
				EnabledStart = false;
				//終了を無効化
				EnabledEnd = false;
				//一時停止を有効化
				EnabledPause = true;
			}
			else
			{
				//idle
				//追加削除を有効化
				EnabledAddDel = true;
				//開始を有効化
				EnabledStart = true;
				//終了を有効化
				EnabledEnd = true;
				//一時停止を無効化
				EnabledPause = false;
			}
		}
		#endregion

		/// <summary>
		/// Both CanChangeType and CanClose return true unconditionally.
		/// </summary>
		public bool CanChangeType()
		{
			bool bRet = false;
			bRet = true;
			return bRet;
		}

		public bool CanClose()
		{
			bool bRet = false;
			bRet = true;
			return bRet;
		}

		/// <summary>操作開始</summary>
		private async void ScheduleStart()
		{
			//キャンセルオブジェクト作成
			m_TokenSource = new CancellationTokenSource();
			// A new source for each run means a pause affects only this run; the token is taken
			// once so that the worker and Task.Run use the same one.
			CancellationToken cancelToken = m_TokenSource.Token;

			// 指定された処理を非同期で実行する
			await Task.Run(() =>
			{
				//operation中にする
				RunSchedule(cancelToken);
				return;
			}, cancelToken);

			// Runs after the worker returns, whether it finished every row or stopped on
			// cancellation; the await resumes on the captured context, so these bound properties
			// are set there.
			ChangeBtnEnabled(false);
			SelectSettingRow.IsRowSelect = true;
		}

		#region スケジュール実行
		/// <summary>
		/// Runs on a thread-pool thread and checks cancellation before a row starts and after its
		/// state is set, so a row that has begun always completes. Example: with 3 rows and a pause
		/// during row 2, row 2 finishes and is marked, and row 3 stays at state 10.
		/// </summary>
		private void RunSchedule(CancellationToken token)
		{
			//実行
			foreach (var item in SettingList)
			{
				//結果を一旦失敗と仮定
				bool bRunSuccess = false;

				//キャンセルチェック
				if (token.IsCancellationRequested == true)
				{
					return;
				}

				//実行中の行を選択行とする
				_SelectSettingRow = item;

				//状態を実行中にする
				item.SetState(_resourceService, 20);
				// Any exception, including one from a malformed settings file, is swallowed and
				// leaves bRunSuccess false, so the row ends in state 40; a missing file also ends
				// in 40.
				try
				{
					//設定ファイルパス取得
					string sFilePath = item.SettingFilePath;
					if (File.Exists(sFilePath) == true)
					{
						//動作開始
						switch (item.SelectOPE.OperationID)
						{
							// Operation 22 is the only one executed; every other operation is
							// recorded as a failure.
							case 22:
								bRunSuccess = SettingAutoAdjustWithout(item, sFilePath);
								break;
							default:
								break;
						}
					}
				}
				catch
				{
				}
				finally
				{
				}

                //通常時と同じ2秒で実行してみる
                Thread.Sleep(2000);

                //実行結果に応じて状態を終了状態に切り替え
                if (bRunSuccess)
				{
					item.SetState(_resourceService, 30);
				}
				else
				{
					item.SetState(_resourceService, 40);
				}
				//キャンセルチェック
				if (token.IsCancellationRequested == true)
				{
					return;
				}
			}
		}
		#endregion

		#region 自動調整（分解能なし）実行
		/// <summary>
		/// Reads the row's .adtc file into SettingFileAutoAdjustWithout and runs the tuning on the
		/// row's motor with it. A malformed file throws, and the caller then records a failure.
		/// </summary>
		private bool SettingAutoAdjustWithout(ItemSchedulerSetting item, string sFilePath)
		{
			// Stays false unless the model call runs; the reader below prohibits DTDs and has no
			// resolver, so a file containing a DTD throws and no external resources are loaded.
			bool bRet = false;

			//設定ファイルxml変換クラス
			SettingFileAutoAdjustWithout selSettings = null;
			//シリアライザ作成（設定ファイル用で自動調整と共通）
			XmlSerializer serializer = new XmlSerializer(typeof(SettingFileAutoAdjustWithout));
			//選択したファイルを読込
			using(StreamReader sr = new StreamReader(sFilePath))
			using (XmlReader xr = XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
			{
				//オブジェクトにデシリアライズ
				selSettings = serializer.Deserialize(xr) as SettingFileAutoAdjustWithout;
			}
			// A null deserialization result or a row without a motor returns false without calling
			// the model.
			if (selSettings != null && item.SelectMotor != null)
			{
				//実行
				bRet = m_DataM.RunAutoAdjustWithout(item.SelectMotor.AxisComponentId, selSettings);
			}

			return bRet;
		}
		#endregion

		#region 後処理
		#region IDisposable Support
		/// <summary>
		/// Disposableパターンの実装
		/// </summary>
		private bool disposedValue = false;

		/// <summary>
		/// 呼び出し側において明示的な解放処理を行った場合に呼び出される
		/// </summary>
		/// <param name="disposing">
		/// True: 明示的な解放処理
		/// </param>
		protected virtual void Dispose(bool disposing)
		{
			// Only records that disposal happened; nothing is released, and later calls have no
			// further effect.
			if (!disposedValue)
			{
				disposedValue = true;
			}
		}

		/// <summary>
		/// 明示的にDispose処理を実行した場合。
		/// Disposeメソッド実行時、Dispose(bool disposing)メソッドを呼び出し、
		/// Dispose(bool disposing)メソッドで解放処理を行う。
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}
		#endregion
		#endregion
	}
}
