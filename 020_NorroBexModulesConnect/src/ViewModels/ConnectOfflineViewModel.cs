/*
 * View model for the offline servo connection dialog. MakeServoInfo builds the list of selectable
 * servopack models from the servo interface, merging models that share a servo and option ID. The
 * add and cancel commands are bound once, on first access, according to the application's
 * execution mode. In the normal mode, add takes the axis data from the detail view model and adds
 * a servopack to the project. In MPE mode, Mpfnc_SetMpAxisInfo must come first: it stores the
 * communication IDs and may read the axis info from the device, and the complete command then
 * returns the result through the interprocess service. _bSetCompMPE connects that complete command
 * to Mpfnc_SetComp, and the view closes itself when CloseWindow becomes true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.InterprocessComEvents;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Modules.Connect.Events.OfflineEvents;
using NorroBex.Modules.Connect.Interfaces;



#pragma warning disable CS1634
#pragma warning disable CS1591
#pragma warning disable CS0219 // 已赋值变量未使用
#pragma warning disable CS0169 // 从不使用的字段
#pragma warning disable CS0649

namespace NorroBex.Modules.Connect.ViewModels
{
	/// <summary>
	/// ConnectOfflineViewModel
	/// </summary>
	internal class ConnectOfflineViewModel : BindableBase, IConnectOfflineViewModel, IKeyDownService
	{
		/// <summary>
		/// The container is kept because several collaborators are resolved from it when needed
		/// rather than injected, such as the servo-selection and detail view models and the product
		/// info service.
		/// </summary>
		private readonly IUnityContainer _container;
		private readonly IEventAggregator eventAggregator;
		private readonly IComponentService componentService;
		private readonly IFunctionServo functionServo;
		private readonly IFunctionProject functionProject;
		private readonly IResourceService _resourceService;
		private readonly IMessageBoxService messageBoxService;
		private readonly ILaunchService _launchService;
		private readonly IInterprocessComService _interprocComService;
		private readonly IFunctionConnect _functionConnect;
		private readonly IProgressWindowService _pwService;
		private readonly IAsmxComponentService _AsmxComponentService;

		/// <summary>
		/// Success code that the result of GetConnectAxisInfo is compared against in
		/// InitReadDetailInfo.
		/// </summary>
		private const uint YE_OK = 0;

		/// <summary>
		/// Rebuilt by MakeServoInfo, with one entry per distinct ServoID/OptionID pair.
		/// </summary>
		private List<ConnectServoViewInfo> _servoInfos;

		/// <summary>
		/// Folder against which the servo image file names from the model info are resolved in
		/// GetImage.
		/// </summary>
		private string _strDatPath;

		/// <summary>
		/// Stays -1 until a SelectBaseServoEvents message arrives, and is read back through
		/// GetSelectServoIndex.
		/// </summary>
		private int m_nSelectServo = -1;

		/// <summary>
		/// Re-entry guard for AddServoCommand, cleared in its finally block.
		/// </summary>
		private bool _bAddServo = false;

		/// <summary>
		/// Set only after the MPE complete command has sent its result; Mpfnc_SetComp reads it to
		/// decide whether to send a Cancel, then clears it.
		/// </summary>
		private bool _bSetCompMPE = false;

		/// <summary>
		/// Set by Mpfnc_SetMpAxisInfo; a nonzero value is treated as online throughout the MPE
		/// handling.
		/// </summary>
		public int m_nCMID;
		public uint m_ulType;
		public uint m_nCommType;

		private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

		private string _dispAddButtonName;

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConnectOfflineViewModel(IUnityContainer container, IEventAggregator eventAggregator,
						IComponentService componentService, IFunctionServo functionServo,
						IFunctionProject functionProject, IResourceService resourceService,
						IMessageBoxService messageBoxService)
		{
			_container = container;
			this.eventAggregator = eventAggregator;
			this.componentService = componentService;
			this.functionServo = functionServo;
			this.functionProject = functionProject;
			_resourceService = resourceService;
			this.messageBoxService = messageBoxService;
			// サービスの取得
			_launchService = container.Resolve<ILaunchService>();
			_interprocComService = container.Resolve<IInterprocessComService>();
			_functionConnect = container.Resolve<IFunctionConnect>();
			_pwService = _container.Resolve<IProgressWindowService>();
			_AsmxComponentService = container.Resolve<IAsmxComponentService>();

			// イベントのサブスクライブ
			eventAggregator.GetEvent<SelectBaseServoEvents>().Subscribe(SelectBaseServo);
			eventAggregator.GetEvent<SetViewModeEvents>().Subscribe(OnSetViewMode);

			// datパスを取得する。
			IApplicationInfoService service = _container.Resolve<IApplicationInfoService>();
			_strDatPath = service.GetDatabaseDatPath();

			// Mpfnctパラメータ設定イベントのサブスクライブ
			eventAggregator.GetEvent<SetMpAxisInfoEvents>().Subscribe(Mpfnc_SetMpAxisInfo);

			// Builds the servo list at construction, so GetServoInfos has a list as soon as the
			// view model exists.
			InitialView(-1);
		}
		#endregion // コンストラクタ

		#region IKeyDownService メンバ

		private DelegateCommand<object> _keyDownCommand;
		public ICommand KeyDownCommand
		{
			get
			{
				if (_keyDownCommand == null)
				{
					_keyDownCommand = new DelegateCommand<object>(KeyDown);
				}
				return _keyDownCommand;
			}
		}


		public void KeyDown(object obj)
		{
			KeyControlData data = (KeyControlData)obj;
			// Only F1 is handled; it opens help with the file and topic carried in the key data.
			if (data.arg.Key == Key.F1)
			{
				_launchService.HelpExecute(data.HelpFileName, data.HelpIdName);
			}
		}

		#endregion

		#region IConnectOfflineViewModel メンバ

		public UserControl View { get; set; }
		private bool closeWindow = false;

		public bool CloseWindow
		{
			get { return closeWindow; }
			set { SetProperty(ref closeWindow, value); }
		}

		#region メソッド

		public string DispAddButtonName
		{
			get
			{
				// Evaluated on every read, so the caption follows the current execution mode.
				if (_interprocComService.AppExecMode == AppExecMode.MPE)
				{
					_dispAddButtonName = _resourceService.GetResourceString(strResouceName, "Offline_OKButton");
				}
				else
				{
					_dispAddButtonName = _resourceService.GetResourceString(strResouceName, "Offline_AddButton");
				}
				return _dispAddButtonName;
			}
		}
		private void InitialView(int nSelectServo)
		{
			MakeServoInfo();
		}
		
		public ICommand BtnAddServoCommand
		{
			get
			{
				if (btnAddServoCommand == null)
				{
					// The handler is picked once, on first access, and cached. The mode at that
					// moment decides whether the command returns axis info to the calling process
					// (MPE) or adds a servopack to the project.
					if (_interprocComService.AppExecMode == AppExecMode.MPE)
					{
						btnAddServoCommand = new DelegateCommand(Mpfnc_AxisInfoSetComplete);
					}
					else
					{
						btnAddServoCommand = new DelegateCommand(AddServoCommand);
					}
				}
				return btnAddServoCommand;
			}
		}
		DelegateCommand btnAddServoCommand;

		public DelegateCommand BtnCancelCommand
		{
			get
			{
				if (btnCancelCommand == null)
				{
					if (_interprocComService.AppExecMode == AppExecMode.MPE)
					{
						btnCancelCommand = new DelegateCommand(Mpfnc_AxisInfoSetCancel);
					}
					else
					{
						btnCancelCommand = new DelegateCommand(CancelCommand);
					}
				}
				return btnCancelCommand;
			}
		}
		DelegateCommand btnCancelCommand;

		#region メソッド

		private void AddServoCommand()
		{
			uint uSlot;
			// A second call is ignored while one is still running.
			if (_bAddServo == true)
			{
				return;
			}
			_bAddServo = true;
			Mouse.OverrideCursor = Cursors.Wait;
			try
			{
				// 追加するサーボ情報を保存するリスト
				List<EvlavanServoAXIS_INFO> infoMotors = new List<EvlavanServoAXIS_INFO>();

				// 入力チェック
				if (!CheckInputData(ref infoMotors))
				{
					// This return still runs the finally block, so the cursor and the guard are
					// reset on every exit path.
					return;
				}
				List<ComponentInfo> newComponents = new List<ComponentInfo>();

				//全体の情報(AXIS_INFO)をComponentInfoのリストに並べる
				List<ComponentInfo> infoList = new List<ComponentInfo>();
				for (uSlot = 0; uSlot < infoMotors.Count; uSlot++)
				{
					ComponentInfo info1 = new ComponentInfo();
					info1.MDLConInfo.AxisInfo = infoMotors[(int)uSlot];
					infoList.Add(info1);
				}

				// 1つめはサーボパック用の情報
				newComponents.Add(infoList[0]);

				// 残りは全軸分の情報
				newComponents.AddRange(infoList);

				//サーボパックの追加
				int nLastInsertCompId = -1;
				if (functionProject.AddServoPack(newComponents, ref nLastInsertCompId, false) == false)
				{
					return;
				}

				// The window closes only when AddServoPack succeeded; on failure it stays open.
				CloseWindow = true;
			}
			finally
			{
				Mouse.OverrideCursor = null;
				_bAddServo = false;
			}
		}

		private void CancelCommand()
        {
			CloseWindow = true;
		}

		#endregion メソッド

		public void SelectBaseServo(int nSelectIndex)
		{
			m_nSelectServo = nSelectIndex;
		}
		#endregion // IConnectOffline メンバ

		#region 入力チェック

		/// <summary>
		/// 入力チェック
		/// 必要なサーボ情報を格納する
		/// </summary>
		private bool CheckInputData(ref List<EvlavanServoAXIS_INFO> out_infoMotors)
		{
			bool bRet = false;
			// DetailOptionの設定チェック
			if (!CheckDetailOptionSetting()) // 許可するオプション使用状況をチェック
			{
				string msg = _resourceService.GetResourceString(strResouceName, "Offline_ErrorMesage3");
				messageBoxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				return bRet;
			}

			if (GetAxisInfo(ref out_infoMotors) == false) // 入力された軸情報を取得する
			{
				string msg = _resourceService.GetResourceString(strResouceName, "Offline_ErrorMesage1");
				messageBoxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				return bRet;
			}

			// 選択可能な最大サーボユニット数になっていないかチェック
			if (!functionProject.CheckAddComponentNum(out_infoMotors.Count))
			{
				string msg = String.Format(_resourceService.GetResourceString(strResouceName, "Offline_ErrorMesage2"), 16);
				messageBoxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				return bRet;
			}

			bRet = true;

			return bRet;
		}

		private bool GetAxisInfo(ref List<EvlavanServoAXIS_INFO> axisInfo)
		{
			// The detail view model resolved from the container produces the axis data; a false
			// result is reported as the first error message.
			return _container.Resolve<IConnectOfflineSelectDetailViewModel>().MakeAxisInfo(ref axisInfo);
		}

		#endregion // 入力チェック

		private void OnSetViewMode(int nMode)
		{
			// The mode value is cast to ViewMode; nothing happens before View is assigned.
			if (View != null)
			{
				((IConnectOfflineView)View).SetViewMode((ViewMode)nMode);
			}
		}

		//選択されたサーボを基にサーボ情報の作成を行う
		public void MakeServoInfo()
		{
			ushort nServopackNum = 0;
			
			_servoInfos = new List<ConnectServoViewInfo>();
			// Both interface calls report success with a nonzero result; a zero at either step
			// leaves the list empty.
			if (functionServo.YeGetOffServopackInfoNumberIF(ref nServopackNum) != 0)
			{
				// Every element is created before the call, so the array passed by reference holds
				// an object in each slot.
				EvlavanServoOFF_MODEL_INFO[] info = new EvlavanServoOFF_MODEL_INFO[nServopackNum];
				for (uint i = 0; i < nServopackNum; i++)
				{
					info[i] = new EvlavanServoOFF_MODEL_INFO();
				}

				if (functionServo.YeGetOffServopackInfoIF(ref info) != 0)
				{
					for (uint i = 0; i < nServopackNum; i++)
					{
						int j;
						// Models with the same ServoID and OptionID are merged into one entry.
						// Only the control-type bits are combined; the other fields keep the first
						// model's values.
						for (j = 0; j < _servoInfos.Count; j++)
						{
							if (_servoInfos[j].ServoID == info[i].lServoID &&
								_servoInfos[j].OptionID == info[i].lOptionID)
							{
								_servoInfos[j].SVControlType = ChangeSVControlType(_servoInfos[j].SVControlType, info[i]);
								break;
							}
						}

						if (j >= _servoInfos.Count)
						{
							ConnectServoViewInfo servo = new ConnectServoViewInfo();
							servo.Index = _servoInfos.Count;
							servo.ServoID = info[i].lServoID;
							servo.OptionID = info[i].lOptionID;
							servo.SeriesID = info[i].lSeriesID;
							servo.Series = info[i].strSeriesName;
							servo.BasicName = info[i].strSrvBasicName;
							servo.InterfaceName = info[i].strSrvIFName;
							servo.Name = info[i].strSrvFormatName;
                            servo.Comment = info[i].strSrvFormInfo;
							// Makes sure the comment spans at least two lines, for example "ABC"
							// becomes "ABC\n".
							if (servo.Comment.IndexOf("\n") == -1)
							{
								servo.Comment += "\n";
							}
							servo.OptionSupport = info[i].nOptionSupport;
							servo.MotorNum = info[i].lSrvAxisNum;

							// In MPE mode every entry is shown as a single-axis model, whatever
							// lSrvAxisNum says.
							if (_interprocComService.AppExecMode == AppExecMode.MPE)
							{
								servo.MotorNum = 1;
							}

							servo.SVControlType = ChangeSVControlType(0, info[i]);

							if (servo.MotorNum == 1)
							{
								servo.MotorNumStr = _resourceService.GetResourceString(strResouceName, "Offline_ServoInfoMotorNumSingle");
							}
							else
							{
								servo.MotorNumStr = String.Format(_resourceService.GetResourceString(strResouceName, "Offline_ServoInfoMotorNumMulti"), servo.MotorNum);
							}

							// 同じファイル名のビットマップがあったら、それを使うように。
							servo.Bitmap = GetImage(info[i].strSrvImageFile, -1);

							// 軸に合わせた小さい画像を用意。
							if (info[i].nLinearFlag == 0)
							{
								servo.MotorTypeBitmap = GetImageSource("Motor_Rotary.png");
							}
							else
							{
								servo.MotorTypeBitmap = GetImageSource("Motor_Linear.png");
							}

							if ((info[i].nType & 0x20) != 0)
							{
								servo.MotorTypeBitmap = GetImageSource("Motor_Rotary.png");
							} else {
								if ((info[i].nType & 0x10) != 0)
								{
									servo.MotorTypeBitmap = GetImageSource("Motor_Non.png");
								}
							}

							_servoInfos.Add(servo);
						}
					}
				}
			}
		}

		private const int SV_CTRLTYPMSK_ROTE = 0x00000200;
		private const int SV_CTRLTYPMSK_LINEAR = 0x00000400;
		private const int SV_CTRLTYPMSK_DD = 0x00000800;

        /// <summary>
        /// Starting from 0 with nLinearFlag 0 gives 0x200|0x800 = 0xA00; merging a second model
        /// with nLinearFlag 1 then gives 0xE00.
        /// </summary>
        public uint ChangeSVControlType(uint controltype, EvlavanServoOFF_MODEL_INFO modelInfo)
        {

            if (modelInfo.nLinearFlag == 0)
            {
                controltype |= SV_CTRLTYPMSK_ROTE;
                controltype |= SV_CTRLTYPMSK_DD;
            }
            else
            {
                controltype |= SV_CTRLTYPMSK_LINEAR;
            }

            // The 0x20 and 0x10 bits replace the accumulated value rather than adding to it, so
            // bits merged from earlier models are dropped.
            if ((modelInfo.nType & 0x20) != 0)
            {
                controltype = SV_CTRLTYPMSK_ROTE;
            } else
            {
                if ((modelInfo.nType & 0x10) != 0)
				{
                    controltype = 0;
                }
            }

            return controltype;
		}

		private System.Windows.Media.Imaging.BitmapImage GetImage(string strImage, int nPixelWidth)
		{
			string strOpenPath = "";

			// An empty name falls back to the product's dummy image path; if none is found, the
			// path stays empty.
			if (String.IsNullOrEmpty(strImage))
			{
				// ダミーを取得しましょう。取れなかったら空です。
				_container.Resolve<IProductInfoService>().GetServoImagePath(uint.MaxValue, ref strOpenPath);
			}
			else
			{
				strOpenPath = _strDatPath + "\\" + strImage;

				if (System.IO.File.Exists(strOpenPath) == false)
				{
					// ダミーを取得しましょう。取れなかったら空です。
					// 再帰
					return GetImage("", nPixelWidth);
				}
			}

			// Returns null when no usable path was found, and the caller stores that null as the
			// bitmap.
			if (String.IsNullOrEmpty(strOpenPath))
			{
				return null;
			}

			System.Windows.Media.Imaging.BitmapImage img = new System.Windows.Media.Imaging.BitmapImage();
			img.BeginInit();
			img.UriSource = new Uri(strOpenPath);
			if (nPixelWidth > 0)
			{
				img.DecodePixelWidth = nPixelWidth;
			}
			img.EndInit();

			return img;
		}

		private ImageSource GetImageSource(string imageName)
		{
			ImageSourceConverter converter = new ImageSourceConverter();
			// Pack URI into the Images folder of the module assembly, so the file must exist there
			// as a resource.
			string strPath = string.Format("pack://application:,,,/NorroBex.Modules.Connect;component/Images/{0}", imageName);
			return (ImageSource)converter.ConvertFromString(strPath);
		}

		//選択されたサーボの取得をする
		public List<ConnectServoViewInfo> GetServoInfos()
		{
			// Returns the live list, not a copy; a later MakeServoInfo assigns a new list and does
			// not change one that was already returned.
			return _servoInfos;
		}

		//選択されたサーボのインデックスの取得をする
		public int GetSelectServoIndex()
		{
			return m_nSelectServo;
		}
		#endregion

		#region interProcessComunication
        /// <summary>
        /// サーボパック基本情報詳細設定
        /// </summary>
        private void Mpfnc_AxisInfoSetComplete()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			try
			{
				string strMsg;
				// The confirmation text differs between online and offline, and only a Yes answer
				// continues.
				if (m_nCMID != 0)
				{
					strMsg = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_MsgSvpDeleteConfirmOnlone");
				}
				else
				{
					strMsg = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_MsgSvpDeleteConfirmOfflone");
				}
				if (messageBoxService.ShowMsg(strMsg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
				{
					return;
				}

				// サーボパックの情報を取得する。
				EvlavanServoAXIS_INFO axisInfo = Mpfnc_GetMPAxisInfo();
				// Null when the input check fails or no axis data was produced; the window then
				// stays open.
				if (axisInfo == null)
				{
					return;
				}

				_interprocComService.SendSvpDetailInfoSetEnd(axisInfo, SetCommandInfo.Complete);
				// Marks completion so that Mpfnc_SetComp does not send a Cancel afterwards.
				_bSetCompMPE = true;
				CloseWindow = true;
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}

		private EvlavanServoAXIS_INFO Mpfnc_GetMPAxisInfo()
		{
			EvlavanServoAXIS_INFO info = null;

			List<EvlavanServoAXIS_INFO> AxisInfos = new List<EvlavanServoAXIS_INFO>();

            if (CheckInputData(ref AxisInfos) == true)
            {
				// Only the first axis entry is used.
				if (AxisInfos.Count != 0)
				{
					info = AxisInfos[0];

					// A version of 65535 is replaced by the latest version the servo interface
					// reports, or by 0 when that lookup returns 0.
					if (info.version == 65535)
					{
						uint nVersion = 0;
						info.version = 0;
						if (functionServo.YeGetServoLatestVersionIF(info.servo, info.option, ref nVersion) != 0)
						{
							info.version = nVersion;
						}
					}

					for (int i = 0; i < info.clsOption.Length; i++)
					{
						// The same replacement applies to option versions, but only for options
						// whose nType is 3.
						if (info.clsOption[i].nType == 3 && info.clsOption[i].op_version == 65535)
						{
							uint nVersion = 0;
							info.clsOption[i].op_version = 0;
							if (functionServo.YeGetFeedbackOpLatestVersionIF(info.clsOption[i].option, ref nVersion) != 0)
							{
								info.clsOption[i].op_version = nVersion;
							}
						}
					}
				}
			}
			return info;
		}
		/// <summary>
		/// サーボパラメータ詳細設定キャンセル
		/// </summary>
		private void Mpfnc_AxisInfoSetCancel()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			try
			{
				// Closing without setting _bSetCompMPE makes Mpfnc_SetComp report Cancel.
				CloseWindow = true;
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// Mpfnctパラメータ表示
		/// </summary>
		public void Mpfnc_SetMpAxisInfo(SetMpAxisInfoEventArgs arg)
		{
			// 解析処理じゃなかったらはいりませんよー。
			if (_interprocComService.AppExecMode != AppExecMode.MPE)
			{
				// The event is ignored outside MPE mode.
				return;
			}

			// cmid、タイプ
			m_nCMID = arg.nCMID;
			m_ulType = arg.ulType;
			m_nCommType = arg.nPanelFlag;

			// サーボ選択
			IConnectOfflineSelectServoViewModel ExployerVM = _container.Resolve<IConnectOfflineSelectServoViewModel>();
			// The selection view model receives the arguments before the detail view model's
			// online flag is set.
			ExployerVM.SetMpAxisInfo(arg);

			// サーボ詳細情報
			IConnectOfflineSelectDetailViewModel DetailViewModel = _container.Resolve<IConnectOfflineSelectDetailViewModel>();

			if (arg.nCMID != 0)
			{
				// オンラインだったらオンラインフラグをON
				DetailViewModel.IsOnline = true;
				// When online, the detail values are read again from the device; if that fails,
				// the window closes as a cancel.
				if (InitReadDetailInfo() == false)
				{
					Mpfnc_AxisInfoSetCancel();
					return;
				}
			}
			else
			{
				// オフラインフラグON
				DetailViewModel.IsOnline = false;
			}
		}

		/// <summary>
		/// 軸設定が完了したか
		/// </summary>
		public void Mpfnc_SetComp()
		{
			if (_interprocComService.AppExecMode == AppExecMode.MPE)
			{
				// Sends Cancel unless the complete command sent a result since the last call, then
				// resets the flag so the next session starts as not completed.
				if (_bSetCompMPE == false)
				{
					_interprocComService.SendSvpDetailInfoSetEnd(null, SetCommandInfo.Cancel);
				}
				_bSetCompMPE = false;
			}
		}

		/// <summary>
		/// オンラインの場合は軸情報詳細の初期値を取得し直す。
		/// </summary>
		private bool InitReadDetailInfo()
		{
			bool bRet = false;

			// 取得の確認。
			if (m_ulType == 0 || m_nCommType == 1)
			{
				string strMsg = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_MsgIDReadConfirm");
				if (messageBoxService.ShowMsg(strMsg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
				{
					return bRet;
				}
			}

			// プログレスウィンドウやーやー
			_pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, "", false, false, false);
			_pwService.ShowProgressWindow();

			// サーボパックの情報を取得する。
			EvlavanServoAXIS_INFO AxisInfo = Mpfnc_GetMPAxisInfo();

			// A null axis info also skips the read and falls through to close the progress window
			// and show the error.
			if (AxisInfo != null && m_nCMID != 0)
			{
				// IDをキャッチするためのパラメータを取得する。
				EvlavanServoMP_OPEN_INFO info = new EvlavanServoMP_OPEN_INFO();
				ushort bpCode = 0;
				_functionConnect.SetMpOpenInfoByCMID(ref info, m_nCMID, ref bpCode, false);
				// The circuit comes from bits 8 to 15 and the station is the low byte plus one:
				// axis_no 0x0203 gives nCirNo 2 and nStationNo 4.
				info.nCirNo = (short)((AxisInfo.axis_no >> 8) & 0xFF);
				info.nStationNo = (short)((AxisInfo.axis_no & 0xFF) + 1);
				info.nAxisNo = (short)(AxisInfo.axis);

				info.nUnitNo = 1;
				info.nAxisRangeStart = 3;
				info.nAxisRangeEnd = 3;
				info.ulType = m_ulType;
				info.nMasterType = 1;
				uint compId = _interprocComService.GetAxisCompId(info.nCirNo, info.nStationNo);

				// The copy is taken before the call below overwrites AxisInfo through ref, so the
				// selected model's servo and control type remain available for comparison.
				EvlavanServoAXIS_INFO axisinfo = (EvlavanServoAXIS_INFO)AxisInfo.Clone();

				// 現在選択しているサーボでキャッチ。
				if (_functionConnect.GetConnectAxisInfo(m_nCMID, compId, info, ref AxisInfo) == YE_OK && AxisInfo.servo == axisinfo.servo)
				{
					bool bMatch = false;
					// A direct-drive selection accepts direct drive or rotary, linear accepts only
					// linear, and rotary accepts rotary or direct drive; a selection with none of
					// these bits never matches.
					if ((axisinfo.sv_control_type & 0x00000800) != 0)
					{
						// ダイレクトドライブ
						bMatch = (AxisInfo.sv_control_type & 0x00000800) != 0 || (AxisInfo.sv_control_type & 0x00000200) != 0;
					}
					else if ((axisinfo.sv_control_type & 0x00000400) != 0)
					{
						// リニアモード
						bMatch = (AxisInfo.sv_control_type & 0x00000400) != 0;
					}
					else if ((axisinfo.sv_control_type & 0x00000200) != 0)
					{
						// ロータリーモード
						bMatch = (AxisInfo.sv_control_type & 0x00000200) != 0 || (AxisInfo.sv_control_type & 0x00000800) != 0;
					}

					if (bMatch)
					{
						// ID読込結果の保存。
						AxisInfo.axis_no = axisinfo.axis_no;

						// サーボ選択
						IConnectOfflineSelectServoViewModel ExployerVM = _container.Resolve<IConnectOfflineSelectServoViewModel>();
						ExployerVM.UpdateMpAxisInfo(AxisInfo);

						// サーボ詳細情報
						IConnectOfflineSelectDetailViewModel DetailViewModel = _container.Resolve<IConnectOfflineSelectDetailViewModel>();
						DetailViewModel.UpdateMpAxisInfo();

						bRet = true;
					}
				}
			}

			// プログレスウィンドウ終了やーやー
			_pwService.CloseProgressWindow(1);

            if (!bRet)
            {
				string strMsg = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_ReadDetailInfoFail_MPE");
				messageBoxService.ShowMsg(strMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
			}

			return bRet;
		}

		#endregion
		/// <summary>
		/// DetailOptionの設定チェック
		/// </summary>
		private bool CheckDetailOptionSetting()
        {
			// Returns true, so the option check in CheckInputData passes.
			bool bRet = true;
			return bRet;
		}
	}
}
