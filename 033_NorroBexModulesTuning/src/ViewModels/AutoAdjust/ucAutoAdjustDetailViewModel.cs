/*
 * Backs the auto-adjust detail popup. SetInit calls GetDetailInfoValue, which reads parameters
 * 1344, 1378, 1377, 1314 and 267 through the data model into bindable values, limits and labels,
 * and SetInit then snapshots the editable ones. On Apply, IsInputCheck validates the stored
 * NumericTextBox controls, CheckIsEdit compares against the snapshots to raise IsNeedAjustReflect
 * and IsNeedServoOff, WriteDetailValue sends only changed values to the servo, and
 * CommandPopupClose closes the popup. Description buttons open one owned window per description
 * id, tracked in lstView until closing. SetInit must run before Apply, or the missing control list
 * makes validation fail.
 */
using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Interface;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;

namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
	public class ucAutoAdjustDetailViewModel : AutoAdjustBaseViewModel, IPopupContents, System.IDisposable
	{
		#region リソース
		/// <summary>用語リソースファイルの名称</summary>
		private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";
		#endregion

		#region 内部変数
		private ItemCom IC;
		/// <summary>
		/// Set to true by CheckIsEdit only when the I/P control check differs from its loaded
		/// state; set back to false by SetInit and OnCloseDetail.
		/// </summary>
		public bool IsNeedServoOff = false;			//λ
		/// <summary>
		/// Set to true by CheckIsEdit when any of the four edited values differs from its snapshot;
		/// cleared by SetInit and OnCloseDetail, so closing without applying reports no change.
		/// </summary>
		public bool IsNeedAjustReflect = false;		//λ
		private List<Control> m_ctrlList;

		/// <summary>
		/// Matched against Control.Name in SetControlPropaty and IsInputCheck to tell the gain
		/// field from the overshoot field; the view's controls must carry exactly these names.
		/// </summary>
		private string m_NameGain = "uiNumTxtGain";
		private string m_NameOverShoot = "uiNumTxtOverShoot";

		/// <summary>
		/// Raw values for parameter 267: on reading, only an exact 0 counts as unchecked and any
		/// other value as checked; on writing, only these two values are sent.
		/// </summary>
		private uint IP_CONTROL_OFF = 0x00000000;					//【I/P制御】無効状態
		private uint IP_CONTROL_ON  = 0x00000010;					//【I/P制御】有効状態
		/// <summary>
		/// Snapshot taken in SetInit; CheckIsEdit and WriteDetailValue format it with F1 and
		/// compare the text, e.g. 12.5 gives "12.5", so GainLimitVal must keep the same one-decimal
		/// form to count as unchanged.
		/// </summary>
		private double m_InitGainLimitVal;			//ゲイン上限値:初期値
		private double _GainLimitMax;
		private double _GainLimitMin;
		/// <summary>
		/// The snapshot defaults 100 and 0 hold only until SetInit overwrites them with the loaded
		/// values.
		/// </summary>
		private int m_InitAjstMarginVal = 100;		//調整余裕度:初期値
		private int m_InitOverShootVal = 0;			//オーバーシュート許容値:初期値
		private int _OverShootVal;
		private int _OverShootMax;
		private int _OverShootMin;
		private bool m_InitIsCheckedIPControl;		//I/P制御:初期値
		private bool _IsCheckedIPControl;
		private bool _IsCheckedLoadControl;

		#endregion

		#region プロパティ
		/// <summary>
		/// Kept as text with one decimal: a raw parameter value of 125 becomes "12.5", and
		/// WriteDetailValue multiplies by 10 to get the raw value back.
		/// </summary>
		private string _GainLimitVal = "0";
		/// <summary>
		/// ゲイン上限値[0.1Hz]
		/// </summary>
		public string GainLimitVal
		{
			get { return _GainLimitVal; }
			set { SetProperty(ref _GainLimitVal, value); }
		}

		private string _GainLimitUnit = string.Empty;
		/// <summary>
		/// ゲイン上限値単位()
		/// </summary>
		public string GainLimitUnit
		{
			get { return _GainLimitUnit; }
			set { SetProperty(ref _GainLimitUnit, value); }
		}

		/// <summary>
		/// ゲイン上限値:最大値
		/// </summary>
		public double GainLimitMax
		{
			get { return _GainLimitMax; }
			set { SetProperty(ref _GainLimitMax, value); }
		}

		/// <summary>
		/// ゲイン上限値:最小値
		/// </summary>
		public double GainLimitMin
		{
			get { return _GainLimitMin; }
			set { SetProperty(ref _GainLimitMin, value); }
		}

		private int _AjstMarginVal = 100;
		/// <summary>
		/// 調整余裕度[%]
		/// </summary>
		public int AjstMarginVal
		{
			get { return _AjstMarginVal; }
			set { SetProperty(ref _AjstMarginVal, value); }
		}

		private string _AjstMarginMaxMin = string.Empty;
		public string AjstMarginMaxMin
		{
			get { return _AjstMarginMaxMin; }
			set { SetProperty(ref _AjstMarginMaxMin, value); }
		}

		private string _AjstMarginUnit = string.Empty;
		/// <summary>
		/// 調整余裕度単位()
		/// </summary>
		public string AjstMarginUnit
		{
			get { return _AjstMarginUnit; }
			set { SetProperty(ref _AjstMarginUnit, value); }
		}

		/// <summary>
		/// オーバーシュート許容値[%]
		/// </summary>
		public int OverShootVal {
			get { return _OverShootVal; }
			set {
				SetProperty(ref _OverShootVal, value);
				//計算：30→0.3倍
				if (_OverShootVal.ToString() == string.Empty)
				{
					return;
				}
				// Recomputes the tolerance from whatever PositionCompletionBandVal holds at that
				// moment: overshoot 30 with band 200 gives 200 * 0.30 = 60.
				double cClacVal = double.Parse(OverShootVal.ToString()) / 100;
				this.OverShootToleranceVal = double.Parse(PositionCompletionBandVal.ToString()) * cClacVal;
			}
		}



		private string _OverShootUnit = string.Empty;
		/// <summary>
		/// オーバーシュート許容値:単位
		/// </summary>
		public string OverShootUnit
		{
			get { return _OverShootUnit; }
			set { SetProperty(ref _OverShootUnit, value); }
		}

		/// <summary>
		/// オーバーシュート許容値:最大値
		/// </summary>
		public int OverShootMax
		{
			get { return _OverShootMax; }
			set { SetProperty(ref _OverShootMax, value); }
		}

		/// <summary>
		/// オーバーシュート許容値:最小値
		/// </summary>
		public int OverShootMin
		{
			get { return _OverShootMin; }
			set { SetProperty(ref _OverShootMin, value); }
		}

		/// <summary>
		/// I/P制御:チェック
		/// </summary>
		public bool IsCheckedIPControl
		{
			get { return _IsCheckedIPControl; }
			set { SetProperty(ref _IsCheckedIPControl, value); }
		}

		/// <summary>
		/// 負荷トルク/ロータイナーシャ推定オブザーバ:チェック
		/// </summary>
		public bool IsCheckedLoadControl
		{
			get { return _IsCheckedLoadControl; }
			set { SetProperty(ref _IsCheckedLoadControl, value); }
		}

		private string _GainLimitLabel = string.Empty;
		/// <summary>
		/// ゲイン上限値:ラベル
		/// </summary>
		public string GainLimitLabel
		{
			get { return _GainLimitLabel; }
			set { SetProperty(ref _GainLimitLabel, value); }
		}

		private string _AjstMarginLabel = string.Empty;
		/// <summary>
		/// 調整余裕度:ラベル
		/// </summary>
		public string AjstMarginLabel
		{
			get { return _AjstMarginLabel; }
			set { SetProperty(ref _AjstMarginLabel, value); }
		}

		private string _OverShootLabel = string.Empty;
		/// <summary>
		/// オーバーシュート許容値:ラベル
		/// </summary>
		public string OverShootLabel
		{
			get { return _OverShootLabel; }
			set { SetProperty(ref _OverShootLabel, value); }
		}

		private string _IPControlLabel = string.Empty;
		/// <summary>
		/// I/P制御:ラベル
		/// </summary>
		public string IPControlLabel
		{
			get { return _IPControlLabel; }
			set { SetProperty(ref _IPControlLabel, value); }
		}

		private string _GainLimitMaxMin = string.Empty;
		/// <summary>
		/// ゲイン上限値:入力範囲
		/// </summary>
		public string GainLimitMaxMin
		{
			get { return _GainLimitMaxMin; }
			set { SetProperty(ref _GainLimitMaxMin, value); }
		}

		private string _OverShootMaxMin = string.Empty;
		/// <summary>
		/// オーバーシュート許容値:入力範囲
		/// </summary>
		public string OverShootMaxMin
		{
			get { return _OverShootMaxMin; }
			set { SetProperty(ref _OverShootMaxMin, value); }
		}

		private string _GainLimitPrmId = string.Empty;
		/// <summary>
		/// ゲイン上限値:パラメータ番号
		/// </summary>
		public string GainLimitPrmId
		{
			get { return _GainLimitPrmId; }
			set { SetProperty(ref _GainLimitPrmId, value); }
		}

		private string _AjstMarginPrmId = string.Empty;
		/// <summary>
		/// 調整余裕度:パラメータ番号
		/// </summary>
		public string AjstMarginPrmId
		{
			get { return _AjstMarginPrmId; }
			set { SetProperty(ref _AjstMarginPrmId, value); }
		}

		private string _OverShootPrmId = string.Empty;
		/// <summary>
		/// オーバーシュート許容値:パラメータ番号
		/// </summary>
		public string OverShootPrmId
		{
			get { return _OverShootPrmId; }
			set { SetProperty(ref _OverShootPrmId, value); }
		}

		/// <summary>
		/// Derived value only: set from OverShootVal and PositionCompletionBandVal and never
		/// written to the servo.
		/// </summary>
		private double _OverShootToleranceVal = 0;
		/// <summary>
		/// オーバーシュート許容値:OverShootToleranceVal
		/// </summary>
		public double OverShootToleranceVal
		{
			get { return _OverShootToleranceVal; }
			set { SetProperty(ref _OverShootToleranceVal, value); }
		}

		/// <summary>
		/// Setting this does not refresh OverShootToleranceVal; that happens only when OverShootVal
		/// is set or at the end of the band read in GetDetailInfoValue.
		/// </summary>
		private int _PositionCompletionBandVal = 0;
		/// <summary>
		/// オーバーシュート許容値（計算用）:PositionCompletionBandVal
		/// </summary>
		public int PositionCompletionBandVal
		{
			get { return _PositionCompletionBandVal; }
			set { SetProperty(ref _PositionCompletionBandVal, value); }
		}

		private string _PositionCompletionBandUnit = string.Empty;
		/// <summary>
		/// 位置決め完了幅:単位
		/// </summary>
		public string PositionCompletionBandUnit
		{
			get { return _PositionCompletionBandUnit; }
			set { SetProperty(ref _PositionCompletionBandUnit, value); }
		}


		/// <summary>
		/// These defaults are replaced by the limits of parameter 1378 in GetDetailInfoValue.
		/// </summary>
		private int _AjstMarginMax = 10;
		/// <summary>
		/// 調整余裕度、最大
		/// </summary>
		public int AjstMarginMax
		{
			get { return _AjstMarginMax; }
			set { SetProperty(ref _AjstMarginMax, value); }
		}

		private int _AjstMarginMin = 100;
		/// <summary>
		/// 調整余裕度、最小
		/// </summary>
		public int AjstMarginMin
		{
			get { return _AjstMarginMin; }
			set { SetProperty(ref _AjstMarginMin, value); }
		}

		private bool _GainLimitMinusApproval = true;		//負を入力できる示すフラグ
		/// <summary>
		/// ゲイン上限値に負を"入力"可能かどうかを取得する&フラグをセットする
		/// </summary>
		public bool GainLimitMinusApproval
		{
			get { return _GainLimitMinusApproval; }
			set { SetProperty(ref _GainLimitMinusApproval, value); }
		}

		private int _GainLimitDecimalDigit;
		/// <summary>
		/// ゲイン上限値の小数桁数を取得する&セットする
		/// </summary>
		public int GainLimitDecimalDigit
		{
			get { return _GainLimitDecimalDigit; }
			set { SetProperty(ref _GainLimitDecimalDigit, value); }
		}


		private bool _OverShootMinusApproval = true;		//負を入力できる示すフラグ
		/// <summary>
		/// オーバーシュート許容値に負を"入力"可能かどうかを取得する&フラグをセットする
		/// </summary>
		public bool OverShootMinusApproval
		{
			get { return _OverShootMinusApproval; }
			set { SetProperty(ref _OverShootMinusApproval, value); }
		}

		//ボタン////////////////////////////////
		//適用
		private DelegateCommand _CommandApplyDetail;
		//閉じる
		private DelegateCommand _CommandCloseDetail;
		/// <summary>
		/// 適用
		/// </summary>
		public ICommand CommandApplyDetail { get { if (_CommandApplyDetail == null) { _CommandApplyDetail = new DelegateCommand(OnApplyDetail); } return _CommandApplyDetail; } }
		/// <summary>
		/// 閉じる
		/// </summary>
		public ICommand CommandCloseDetail { get { if (_CommandCloseDetail == null) { _CommandCloseDetail = new DelegateCommand(OnCloseDetail); } return _CommandCloseDetail; } }

		//説明事項ボタン
		private DelegateCommand<string> _CommandDescription;
		/// <summary>
		/// 説明事項ボタン処理
		/// </summary>
		public ICommand CommandDescription { get { if (_CommandDescription == null) { _CommandDescription = new DelegateCommand<string>(OnDescription); } return _CommandDescription; } }

		/// <summary>
		/// SWP_PopupWindowから渡ってくるイベント元のコマンド名(受け皿)
		/// </summary>
		public ICommand CommandPopupClose { get; set; }

		//詳細(説明ポップアップウィンドウ)
		public class clsPopUpWindow
		{
			/// <summary>
			/// Pairs an open description window with the id it shows, so OnDescription can refuse a
			/// second window for the same id and Pop_Closing can find the entry to drop.
			/// </summary>
			public ucPopupBaseWindow view;
			public string DescriptId;
			public clsPopUpWindow()
			{
				view = null;
				DescriptId = string.Empty;
			}
		}
		/// <summary>
		/// Set to null by DeleteDescriptData and Dispose; OnDescription creates a new list when it
		/// finds null.
		/// </summary>
		public List<clsPopUpWindow> lstView = new List<clsPopUpWindow>();
		// Pop 位置指定対応memo
		public Window ParentPopWindow { get; set; }
		// Pop 位置指定対応memo
		List<string> lstDescript = new List<string>();
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ucAutoAdjustDetailViewModel(IUnityContainer container, uint axisCompID, AutoAdjustWizardModel dataM, ItemCom ic)
		{
			m_container = container;
			m_resourceService = m_container.Resolve<IResourceService>();
			m_functionServo = m_container.Resolve<IFunctionServo>();
			m_msgboxService = m_container.Resolve<IMessageBoxService>();
			m_errorService = m_container.Resolve<IErrorService>();

			m_AxisCompID = axisCompID;
			m_DataModel = dataM;

			IC = ic;
		}

		/// <summary>
		/// Must run before Apply: it stores the control list IsInputCheck walks and the snapshots
		/// CheckIsEdit and WriteDetailValue compare against. If parameter 1344 cannot be read it
		/// returns early, so on a first call m_ctrlList stays null, IsInputCheck returns false and
		/// Apply does nothing.
		/// </summary>
		public void SetInit(List<Control> ctrlList)
		{
			//初期化
			IsNeedAjustReflect = false;
			IsNeedServoOff = false;

			if (GetDetailInfoValue() != true)
				return;

			//更新用にコントロールリストをセット
			m_ctrlList = ctrlList;

			//初期値を退避
			m_InitGainLimitVal = double.Parse(GainLimitVal);
			m_InitAjstMarginVal = AjstMarginVal;
			m_InitOverShootVal = OverShootVal;
			m_InitIsCheckedIPControl = IsCheckedIPControl;
		}

		/// <summary>
		/// 編集値のチェック
		/// </summary>
		private bool CheckIsEdit()
		{
			// OnApplyDetail ignores the return value and uses only the flags. Flags are only ever
			// set to true here; they return to false only in SetInit or OnCloseDetail.
			bool bRet = false;
			//ゲイン上限値
			if (m_InitGainLimitVal.ToString("F1") != GainLimitVal)
			{
				IsNeedAjustReflect = true;
				bRet = true;
			}
			//調整余裕度
			if (m_InitAjstMarginVal != AjstMarginVal)
			{
				IsNeedAjustReflect = true;
				bRet = true;
			}
			//オーバーシュート許容値
			if (m_InitOverShootVal.Equals(OverShootVal) != true)
			{
				IsNeedAjustReflect = true;
				bRet = true;
			}
			//IPコントロール
			if (m_InitIsCheckedIPControl != IsCheckedIPControl)
			{
				// Only the I/P change also raises the servo-off flag; the three numeric values
				// raise the reflect flag alone.
				IsNeedAjustReflect = true;
				IsNeedServoOff = true;
				bRet = true;
			}

			return bRet;
		}

		/// <summary>
		/// コントロールの倫理設定
		/// </summary>
		private void SetControlPropaty()
		{
			// Copies limits from the loaded parameters onto each control whose exact type is
			// NumericTextBox: gain limits as decimals with one decimal digit, overshoot limits as
			// integers, and negative entry allowed only when the minimum is below zero. It then
			// shows the current value, the gain formatted with F1.
			long sMaxVal = 0;		//入力最大値
			long sMinVal = 0;		//入力最小値
			decimal numMaxValue = new decimal();		//入力最大値
			decimal numMinValue = new decimal();		//入力最小値

			foreach (Control control in m_ctrlList)
			{
				NumericTextBox numericTextBox;

				if (!control.GetType().Equals(typeof(NumericTextBox)))    //ComboBoxの場合は次のオブジェクトへ
				{
					continue;
				}

				numericTextBox = (NumericTextBox)control;

				if (control.Name == m_NameGain)
				{
					numMaxValue = decimal.Parse(GainLimitMax.ToString());
					numMinValue = decimal.Parse(GainLimitMin.ToString());
					numericTextBox.SetMaxValue(numMaxValue);
					numericTextBox.SetMinValue(numMinValue);
					numericTextBox.MinusApproval = false;			//MinuEnableプロパティ情報セット
					if (numMinValue < (decimal)0.0)
					{
						numericTextBox.MinusApproval = true;			//MinuEnableプロパティ情報セット
					}
					numericTextBox.DecimalDigit = 1;			//小数桁数指定
				}
				else if (control.Name == m_NameOverShoot)
				{
					sMaxVal = OverShootMax;
					sMinVal = OverShootMin;
					numericTextBox.SetMaxValue(sMaxVal);
					numericTextBox.SetMinValue(sMinVal);
					numericTextBox.MinusApproval = false;			//MinuEnableプロパティ情報セット
					if (sMinVal < 0)
					{
						numericTextBox.MinusApproval = true;			//MinuEnableプロパティ情報セット
					}
				}
			
				//初期値
				if (control.Name == m_NameGain)
				{
					numericTextBox.Text = double.Parse(GainLimitVal).ToString("F1");
				}
				else if (control.Name == m_NameOverShoot)
				{
					numericTextBox.Text = OverShootVal.ToString();
				}
			}
		}

		/// <summary>
		/// 入力チェック
		/// </summary>
		private bool IsInputCheck()
		{
			// Returns false when SetInit has not stored a control list. Otherwise it checks every
			// control except ComboBoxes in list order and stops at the first failure: it shows a
			// warning with the field label and the control's min and max, selects and focuses the
			// text, and returns false.
			bool bRet = false;
			bool bCheckFlg = true;
			string sMsg = string.Empty;
			string sName = string.Empty;
			NumericTextBox numericTextBox = null;

			if (m_ctrlList == null)
			{
				return bRet;
			}

			foreach (Control control in m_ctrlList)
			{
				if (control.GetType().Equals(typeof(ComboBox)))    //ComboBoxの場合は次のオブジェクトへ
				{
					continue;
				}

				numericTextBox = (NumericTextBox)control;

				//インスタンス(自分自身)の入力チェック
				if (numericTextBox.InputCheck(numericTextBox.Text) != true)
				{
					// If a failing control has neither name, the label keeps its previous value,
					// which is empty on the first failure.
					if (numericTextBox.Name == m_NameGain)
					{
						sName = m_resourceService.GetResourceString(_resxName, "LABEL_GAIN_LIMIT");
					}
					else if (numericTextBox.Name == m_NameOverShoot)
					{
						sName = m_resourceService.GetResourceString(_resxName, "LABEL_OVERSHOOT_TOLERANCE");
					}

					sMsg = m_resourceService.GetResourceString(_resxName, "MSG_PRGJOG_ERR");
					sMsg = string.Format(sMsg, sName, numericTextBox.MinValue, numericTextBox.MaxValue);
					m_msgboxService.ShowMsg(sMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
					numericTextBox.SelectAll();
					numericTextBox.Focus();
					bCheckFlg = false;
					break;
				}
			}

			//OK判定
			if (bCheckFlg)
			{
				bRet = true;
			}

			return bRet;
		}


		/// <summary>
		/// Validation comes first, then the change flags, then the write; the popup closes only if
		/// every write succeeded, so a failed write leaves it open with the flags already raised.
		/// </summary>
		private void OnApplyDetail()
		{
			//入力チェック
			if (IsInputCheck() != true) {
				return;
			}

			//編集内容を確認し、編集内容が異なればフラグを立てる
			CheckIsEdit();

			//各値へ書き込む
			if (WriteDetailValue() != true)
			{
				return;
			}

			if (this.CommandPopupClose != null) {
				this.CommandPopupClose.Execute(null);
			}
		}

		private void OnCloseDetail()
		{
			// Cancelling clears both flags so nothing is reported as changed.
			IsNeedAjustReflect = false;
			IsNeedServoOff = false;

			if (this.CommandPopupClose != null) {
				this.CommandPopupClose.Execute(null);
			}
		}

		/// <summary>
		/// 説明事項ボタンクリックイベント
		/// </summary>
		/// <param name="obj">CommandParameterのボタン種別</param>
		private void OnDescription(string obj)
		{
			//一つでも引数が無い場合は処理しない
			if (string.IsNullOrEmpty(obj))
			{
				// Opens one modeless description window per id; a click on an id whose window is
				// still in lstView returns without opening another.
				return;
			}

			string wTitle = string.Empty;
			string wDescript = string.Empty;

			if (lstView == null)
			{
				lstView = new List<clsPopUpWindow>();
			}

			//説明事項画面が既に開かれた状態だったら、説明画面を開かない
			// Pop 位置指定対応memo
			foreach (clsPopUpWindow wClsView in lstView)
			{
				if (wClsView.DescriptId == obj)
				{
					return;
				}
			}

			//説明事項画面表示
			{
				// An unknown id leaves title and text empty, so the window still opens, with empty
				// parentheses in its title.
				GetDescriptInfo(obj, ref wTitle, ref wDescript);

				wTitle = m_resourceService.GetResourceString(_resxName, "MSG_DESCRIPTION") + "(" + wTitle + ")";
				ucDetailDescriptionView wucView = new ucDetailDescriptionView(new ucDetailDescriptionViewModel(m_container, wDescript, obj, IC));
				ucPopupBaseWindow wWindow = new ucPopupBaseWindow(wTitle, wucView, m_container, true);
				// Owning the window by ParentPopWindow keeps it in front of that window and
				// centers it on that window.
				wWindow.Owner = this.ParentPopWindow;
				wWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

				//説明事項画面情報保持
				// Pop 位置指定対応memo
				clsPopUpWindow wView = new clsPopUpWindow();
				wView.view = wWindow;
				wView.DescriptId = obj;
				lstView.Add(wView);

				// The closing handler removes the list entry so the same description can be opened
				// again.
				wWindow.Closing += new CancelEventHandler(Pop_Closing);
				wWindow.Show();
			}
		}

		private void Pop_Closing(object sender, CancelEventArgs e)
		{
			//説明事項画面情報削除
			//データ格納した際に最後の行が削除できないと思われるので、対象項目を検索する
			//→Pop 位置指定対応memo
			clsPopUpWindow cView = null;
			foreach(clsPopUpWindow wView in lstView)
			{
				// The entry is found through IC.m_delDescrptId, not through sender, so that id
				// must already be set when the window closes; if nothing matches, Remove gets null
				// and removes nothing.
				if (wView.DescriptId == IC.m_delDescrptId)
				{
					cView = wView;
					break;
				}
			}
			lstView.Remove(cView);
			// Cleared so the next closing starts from an empty id.
			IC.m_delDescrptId = string.Empty;
		}

		/// <summary>
		/// ポップアップ「×」を押した時の処理（不要）
		/// </summary>
		bool IPopupContents.PopupClose()
		{
			return false;
		}

		/// <summary>
		/// 説明を取得
		/// </summary>
		/// <param name="descriptNo"></param>
		/// <param name="title"></param>
		/// <param name="descript"></param>
		private void GetDescriptInfo(string descriptNo, ref string title, ref string descript)
		{
			// Ids "1" to "4" select gain, margin, overshoot and I/P; for "2" the title is the
			// parameter name stored in AjstMarginLabel rather than a resource string. Any other id
			// leaves both values unchanged.
			switch (descriptNo)
			{
				case "1":
					title = m_resourceService.GetResourceString(_resxName, "LABEL_GAIN_LIMIT");
					descript = m_resourceService.GetResourceString(_resxName, "LABEL_GAIN_DESIGNATION");
					break;
				case "2":
					title = AjstMarginLabel;
					descript = m_resourceService.GetResourceString(_resxName, "LABEL_MARGIN_DESIGNATION");
					break;
				case "3":
					title = m_resourceService.GetResourceString(_resxName, "LABEL_OVERSHOOT_TOLERANCE");
					descript = m_resourceService.GetResourceString(_resxName, "LABEL_OVERSHOOT_DESIGNATION");
					break;
				case "4":
					title = m_resourceService.GetResourceString(_resxName, "LABEL_IP_CONTROL");
					descript = m_resourceService.GetResourceString(_resxName, "LABEL_IP_DESIGNATION");
					break;
			}
		}


		/// <summary>
		/// 初期情報取得
		/// </summary>
		private bool GetDetailInfoValue()
		{
			// Success depends only on reading parameter 1344; the reads of 1378, 1377, 1314 and
			// 267 run inside that branch, and their return values are not checked.
			bool bRet = false;
			EvlavanServoPRMINFO prmInfo = null;					//パラメータ情報
			uint uValue = 0;									//パラメータ

			//ゲイン上限値
			prmInfo = new EvlavanServoPRMINFO();
			if (m_DataModel.GetPrmInfo(m_AxisCompID, 1344u, ref prmInfo))
			{
				//最大・最小
				GainLimitMax = prmInfo.max * 0.1;
				GainLimitMin = prmInfo.min * 0.1;

				//値
				m_DataModel.GetPrmInfoValue(prmInfo.id, ref uValue);
				GainLimitVal = (uValue * 0.1).ToString("F1");

				//パラメータ番号
				GainLimitPrmId = "(" + prmInfo.prm_number + ")";
				//単位
				GainLimitUnit = "[" + prmInfo.unit_name + "]";
				//入力最大/最小条件
				GainLimitMaxMin = "(" + (prmInfo.min * 0.1) + " - " + (prmInfo.max * 0.1) + ")";
				GainLimitMinusApproval = false;
				if (GainLimitMin < (double)0.0)
				{
					GainLimitMinusApproval = true;			//MinuEnableプロパティ情報セット
				}
				GainLimitDecimalDigit = 1;			//小数桁数指定

				//調整余裕度
				prmInfo = new EvlavanServoPRMINFO();
				m_DataModel.GetPrmInfo(m_AxisCompID, 1378u, ref prmInfo);
				{
					//値
					m_DataModel.GetPrmInfoValue(prmInfo.id, ref uValue);

					// The raw unsigned value goes straight into the int properties; the margin and
					// overshoot limits likewise use the raw min and max with no scaling.
					AjstMarginVal = (int)uValue;
					//PrmID
					AjstMarginPrmId = "(" + prmInfo.prm_number + ")";
					//単位
					AjstMarginUnit = "[" + prmInfo.unit_name + "]";

					//最大・最小
					AjstMarginMax = prmInfo.max;
					AjstMarginMin = prmInfo.min;
					AjstMarginLabel = prmInfo.prm_name;
					AjstMarginMaxMin = "(" + prmInfo.min + " - " + prmInfo.max + ")";
				}

				//オーバーシュート
				prmInfo = new EvlavanServoPRMINFO();
				m_DataModel.GetPrmInfo(m_AxisCompID, 1377u, ref prmInfo);
				{
					//最大・最小
					OverShootMax = prmInfo.max;
					OverShootMin = prmInfo.min;
					//値
					m_DataModel.GetPrmInfoValue(prmInfo.id, ref uValue);
					// Set before the band of parameter 1314 is read, so the tolerance computed by
					// the setter here uses the old band; it is computed again below once the band
					// is known.
					OverShootVal = (int)uValue;

					//PrmID
					OverShootPrmId = "(" + prmInfo.prm_number + ")";
					//単位
					OverShootUnit = "[" + prmInfo.unit_name + "]";
					//入力最大/最小条件
					OverShootMaxMin = "(" + prmInfo.min + " - " + prmInfo.max + ")";
					OverShootMinusApproval = false;
					if (OverShootMin < (double)0.0)
					{
						OverShootMinusApproval = true;			//MinuEnableプロパティ情報セット
					}
				}

				//位置決め完了値
				prmInfo = new EvlavanServoPRMINFO();
				m_DataModel.GetPrmInfo(m_AxisCompID, 1314u, ref prmInfo);
				{
					//値
					m_DataModel.GetPrmInfoValue(prmInfo.id, ref uValue);
					PositionCompletionBandVal = (int)uValue;

					//単位
					PositionCompletionBandUnit = "[" + prmInfo.unit_name + "]";

					//計算：30→0.3倍
					double cClacVal = double.Parse(OverShootVal.ToString()) / 100;
					this.OverShootToleranceVal = double.Parse(PositionCompletionBandVal.ToString()) * cClacVal;
				}


				//I/P制御
				prmInfo = new EvlavanServoPRMINFO();
				m_DataModel.GetPrmInfo(m_AxisCompID, 267u, ref prmInfo);
				{
					m_DataModel.GetPrmInfoValue(prmInfo.id, ref uValue);

					//I/P制御
					IsCheckedIPControl = true;			//[有効]
					// Any raw value other than exactly 0 leaves the box checked.
					if (uValue == IP_CONTROL_OFF)
					{
						IsCheckedIPControl = false;		//[無効]
					}
				}
				bRet = true;
			}
			return bRet;
		}

		/// <summary>
		/// 書き込み
		/// </summary>
		private bool WriteDetailValue()
		{
			// Goes through the list in this order and writes only the parameters whose value
			// changed. A write counts as success only when YeSetPrmValueIF returns 1; on the first
			// failure the last error code goes to the error service for this axis and the method
			// stops, so earlier writes stay done and later ones are not tried.
			List<ushort> lstNumPrm = new List<ushort>() {
                    1344,		//ゲイン設定
					1377,		//オーバーシュート
					1378,		//調整余裕度
					267		//指令制御
			};

			bool bRet = false;
			uint wValue = 0;
			uint wPrmNum = 0;

			foreach (ushort wPrm in lstNumPrm)
			{
				wPrmNum = wPrm;
				switch (wPrm)
				{
					//ゲイン上限値[0.1Hz]
					case 1344:
						//値に変化があった場合のみ、更新（byte or ushort型のみ対応）
						if (GainLimitVal == m_InitGainLimitVal.ToString("F1"))
							continue;

						// Text back to raw tenths: "12.5" * 10 = 125; the cast to uint drops any
						// fraction.
						wValue = (uint)(double.Parse(GainLimitVal) * 10);
						break;

					//オーバーシュート許容値[%]
					case 1377:
						//値に変化があった場合のみ、更新（byte or ushort型のみ対応）
						if (OverShootVal == m_InitOverShootVal)
							continue;

						wValue = (uint)OverShootVal;
						break;

					//調整余裕度[%]
					case 1378:
						//値に変化があった場合のみ、更新（byte or ushort型のみ対応）
						if (AjstMarginVal == m_InitAjstMarginVal)
							continue;

						wValue = (uint)AjstMarginVal;
						break;

					//I/P制御
					case 267:
						//値に変化があった場合のみ、更新（byte or ushort型のみ対応）
						if (IsCheckedIPControl == m_InitIsCheckedIPControl)
							continue;

						// Starts as unchecked and switches to the checked value only when the box
						// is ticked.
						wValue = IP_CONTROL_OFF;		//[無効]
						if (IsCheckedIPControl)
							wValue = IP_CONTROL_ON;		//[有効]
						break;
				}

				if (m_functionServo.YeSetPrmValueIF(m_AxisCompID, 0x00000000, wPrmNum, wValue) != 1u)
				{
					uint errorCode = 0;
					m_functionServo.YeGetLastErrorIF(ref errorCode);
					m_errorService.SetError(m_AxisCompID, errorCode);
					return bRet;
				}
			}

			bRet = true;
			return bRet;
		}


		/// <summary>
		/// 説明事項画面情報をクリアする
		/// </summary>
		public void DeleteDescriptData()
		{
			// Drops only the reference: windows already open stay open, and OnDescription builds a
			// new list on its next use.
			this.lstView = null;
		}


		#endregion

		#region IDisposable Support
		private bool disposedValue = false;    // 重複する呼び出しを検出するには
		#endregion

		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					// Releases only the description list; open description windows are not closed.
					this.lstView = null;
				}
				disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}
	}
}
