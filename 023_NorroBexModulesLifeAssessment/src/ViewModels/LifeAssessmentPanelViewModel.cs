/*
 * Shows one axis's life-assessment monitor data on a WPF panel. Each displayed item is looked up
 * by type in the observable model. An item counts as visible when the model returns data for it,
 * and its value is converted to a fixed integer width for binding. Prepare subscribes to every
 * data item so that changes are re-raised under this view model's property names, and outside
 * SigmaV mode it creates a one-second DispatcherTimer stored on the model. The Loaded command
 * retitles the hosting dock pane and asks the model to start polling, and each tick updates the
 * model off the UI thread and then either re-arms or closes. Deleted, Disconnected and Close all
 * lead to RemoveAxis, which tears down the timer, releases the axis's function lock and raises
 * ViewCloseHandler; Dispose detaches the timer and the item handlers once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using System.Windows.Interop;
using System.Windows;
using NorroBex.Modules.LifeAssessment.Views;
using System.ComponentModel;
using NorroBex.Modules.LifeAssessment.Events;
using NorroBex.Modules.LifeAssessment.Interface;
using NorroBex.Modules.LifeAssessment.DataItem;
using System.Windows.Threading;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using System.Threading.Tasks;

namespace NorroBex.Modules.LifeAssessment.ViewModels
{
    /// <summary>
    /// ライフアセスメントパネルビューのデータ連携クラスです。
    /// </summary>
    public class LifeAssessmentPanelViewModel : BindableBase, ILifeAssessmentPanelViewModel, IDisposable
    {
        /// <summary>
        /// イベントを集約する機能を持ったインターフェースの実装を管理します。
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// リソースファイルのデータを取得するサービスを管理します。
        /// </summary>
        private readonly IResourceService _resourceService;

        /// <summary>
        /// Dependency Injection (DI)コンテナを管理します。
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// 関数制御サービスを管理します。
        /// </summary>
        private readonly IFunctionService _funcCallService;

        /// <summary>
        /// 観察対象クラスを管理します。
        /// </summary>
        private IObservableLifeAssessmentModel _observableModel;

        /// <summary>
        /// エラー設定機能を持ったサービスの実装を管理します。
        /// </summary>
        private readonly IErrorService _errorService;

        /// <summary>
        /// メッセージ処理(WndProc)を管理します。
        /// </summary>
        private HwndSource _hwndSource;

        /// <summary>
        /// UI上オーナーウィンドウを表します。
        /// </summary>
        private Window _OwnerWindow;

        /// <summary>
        /// ライフアセスメントパネルビューを管理します。
        /// </summary>
        private LifeAssessmentView _lifeAssessmentView;

        /// <summary>
        /// ライフアセスメントパネルビューを取得・設定します。
        /// </summary>
        LifeAssessmentView ILifeAssessmentPanelViewModel.LifeAssessmentView
        {
            // This is reachable only through the interface. Loaded reads this field, and while it
            // is null Loaded skips all dock-pane retitling and focusing.
            get { return _lifeAssessmentView; }
            // The setter only stores the reference. Nothing is subscribed to the view here, so
            // assigning it after Loaded has run changes nothing until the next Loaded.
            set { _lifeAssessmentView = value; }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="eventAggregator">イベントを集約する機能を持ったインターフェースの実装</param>
        /// <param name="componentService">システム定義コンポーネントに関する機能を持ったインターフェースの実装</param>
        /// <param name="funcCallService">関数制御サービスの実装</param>
        /// <param name="resourceService">リソースファイルのデータを取得するサービスの実装</param>
        /// <param name="container">Unityコンテナ機能の実装</param>
        public LifeAssessmentPanelViewModel(IEventAggregator eventAggregator, IComponentService componentService, IFunctionService funcCallService,
            IResourceService resourceService, IUnityContainer container)
        {
            // The dependencies are kept for the object's lifetime. Every property below also needs
            // _observableModel, which is set later through ObservableModel, not here.
            _eventAggregator = eventAggregator;
            _resourceService = resourceService;
            _container = container;
            _funcCallService = funcCallService;
            // The error service is pulled from the container at construction instead of being
            // passed in, so the container must already have IErrorService registered when this
            // view model is built. OnTimer uses it to report a disconnect code.
            _errorService = container.Resolve<IErrorService>();
            // The close flag starts false. Only CloseView sets it to true, and nothing in this
            // class resets it.
            ViewCloseFlg = false;
        }

        /// <summary>
        /// 拡張モード(LifemonVサーボパック用 or LifeMonSigmaV or LifeMonSigmaX)を返します。
        /// </summary>
        public LifeMonExtensionMode ExtensionMode
        {
            // This reads straight through to the model, so ObservableModel must be assigned before
            // any binding, Prepare or Loaded touches it. Most visibility and timer decisions below
            // branch on this value.
            get { return _observableModel.ExtensionMode; }
        }

        /// <summary>
        /// ライフモニタパネルのサーボパックグループタイトルを返します。
        /// </summary>
        public string ServoPackGroupTitle
        {
            get
            {
                // CACP is tested before SGD72, so a model reporting both gets the converter title.
                // Only when neither flag is set does the plain servo-pack title apply.
                if (_observableModel.IsCACP)
                {
                    // Every title here comes from the same resource set. Only the key differs, and
                    // the text is looked up on each read rather than cached.
                    return _resourceService.GetResourceString("NorroBex.Modules.LifeAssessment.Properties.Resources", "DISPLAYITEM_TITLE_CONVERTER");
                }
                else if (_observableModel.IsSGD72)
                {
                    return _resourceService.GetResourceString("NorroBex.Modules.LifeAssessment.Properties.Resources", "DISPLAYITEM_TITLE_AMPSECTION");
                }
                else
                {
                    return _resourceService.GetResourceString("NorroBex.Modules.LifeAssessment.Properties.Resources", "DISPLAYITEM_TITLE_SERVOPACK");
                }
            }
        }

        /// <summary>
        /// ライフモニタパネルのモータグループタイトルを返します。
        /// </summary>
        public string ServoMotorGroupTitle
        {
            get
            {
                // Only SGD72 changes the motor group title. CACP has no special case here because
                // IsServoMotorVisible hides the motor group for CACP.
                if (_observableModel.IsSGD72)
                {
                    return _resourceService.GetResourceString("NorroBex.Modules.LifeAssessment.Properties.Resources", "DISPLAYITEM_TITLE_MOTORSECTION");
                }
                else
                {
                    return _resourceService.GetResourceString("NorroBex.Modules.LifeAssessment.Properties.Resources", "DISPLAYITEM_TITLE_SERVOMOTOR");
                }
            }
        }

        /// <summary>
        /// ライフモニタパネルのライフモニタ・メンテナンスモニタグループタイトルを返します。
        /// </summary>
        public string LifeMotorGroupTitle
        {
            get
            {
                // SigmaX gets the maintenance-monitor title. Every other extension mode, including
                // SigmaV, falls through to the life-monitor title.
                if (ExtensionMode.Equals(LifeMonExtensionMode.SigmaX))
                {
                    return _resourceService.GetResourceString("NorroBex.Modules.LifeAssessment.Properties.Resources", "DISPLAYITEM_TITLE_MAINTENANCEMONITOR");
                }
                else
                {
                    return _resourceService.GetResourceString("NorroBex.Modules.LifeAssessment.Properties.Resources", "DISPLAYITEM_TITLE_LIFEMONITOR");
                }
            }
        }

        /// <summary>
        /// ライフモニタグループのサーボモータ寿命項目が表示するかどうかを返します。
        /// </summary>
        public bool IsServoMotorLifeVisible
        {
            get
            {
                // The group is shown when at least one of its four life items exists in the model.
                // The || chain stops at the first non-null lookup, so for example a model holding
                // only ServoMotor2Life makes four lookups and returns true.
                return _observableModel.GetData(LifeMonitorItemType.MotorBearingLife) != null ||
                       _observableModel.GetData(LifeMonitorItemType.MotorOilSealLife) != null ||
                       _observableModel.GetData(LifeMonitorItemType.ServoMotor1Life) != null ||
                       _observableModel.GetData(LifeMonitorItemType.ServoMotor2Life) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのモータ項目情報が表示するかどうかを返します。
        /// </summary>
        public bool IsServoMotorVisible
        {
            get
            {
                // The motor items are hidden exactly when the model is CACP, and this does not
                // depend on which data items exist.
                return !_observableModel.IsCACP;
            }
        }

        /// <summary>
        /// ライフモニタパネルのサーボ環境監視項目が表示するかどうかを返します。
        /// </summary>
        public bool IsEnvironmentVisible
        {
            get
            {
                // The environment block is suppressed only in SigmaV mode. SigmaX and the other
                // modes show it whether or not ServoEnv or MotorEnv data exists.
                return !_observableModel.ExtensionMode.Equals(LifeMonExtensionMode.SigmaV);
            }
        }

        /// <summary>
        /// ライフモニタパネルのサーボオーバヒート警告残時間項目が表示するかどうかを返します。
        /// </summary>
        public bool IsServoOverheatMarginVisible
        {
            get
            {
                // Like the other single-item flags below, visibility means the model returned a
                // data object for this type. The item's IsValid or Value is not consulted.
                return _observableModel.GetData(LifeMonitorItemType.ServoOverheatMargin) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのサーボ稼働通算時間項目が表示するかどうかを返します。
        /// </summary>
        public bool IsServoEnergizingTimeVisible
        {
            get
            {
                // The energizing-time row exists only when the model holds a ServoEnergizingTime
                // entry.
                return _observableModel.GetData(LifeMonitorItemType.ServoEnergizingTime) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのサーボエンコーダ通信エラー回数項目が表示するかどうかを返します。
        /// </summary>
        public bool IsServoEncoderCommErrorsVisible
        {
            get
            {
                // Presence alone decides visibility. An entry that is present but not valid still
                // shows its row, and IsValidServoEncoderCommErrors then reports false.
                return _observableModel.GetData(LifeMonitorItemType.ServoEncoderCommErrors) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのサーボMECHATROLINK通信エラー回数項目が表示するかどうかを返します。
        /// </summary>
        public bool IsServoMLinkCommErrosVisible
        {
            get
            {
                // This mirrors the encoder-error row for the MECHATROLINK error count. It is shown
                // only if the model has that entry.
                return _observableModel.GetData(LifeMonitorItemType.ServoMLinkCommErros) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのモータ制動リレー動作回数項目が表示するかどうかを返します。
        /// </summary>
        public bool IsDBRelayLifeVisible
        {
            get
            {
                // The DB relay row depends on the DBRelayLife entry being present. The same entry
                // also feeds IsValidDBRelayLife and DBRelayLifeValue.
                return _observableModel.GetData(LifeMonitorItemType.DBRelayLife) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのモータオーバヒート警告残時間項目が表示するかどうかを返します。
        /// </summary>
        public bool IsMotorOverheatMarginVisible
        {
            get
            {
                // This is true only when a MotorOverheatMargin entry exists. The motor group can
                // still be hidden as a whole by IsServoMotorVisible.
                return _observableModel.GetData(LifeMonitorItemType.MotorOverheatMargin) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのモータLED輝度低下度項目が表示するかどうかを返します。
        /// </summary>
        public bool IsMotorLEDLightIntensityVisible
        {
            get
            {
                // This is shown only when the model carries a MotorLEDLightIntensity entry.
                return _observableModel.GetData(LifeMonitorItemType.MotorLEDLightIntensity) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのモータ通電時間項目が表示するかどうかを返します。
        /// </summary>
        public bool IsMotorPowerSupplyingTimeVisible
        {
            get
            {
                // The power-supplying-time row follows the presence of its entry. Its value is
                // exposed as a uint, unlike most rows here.
                return _observableModel.GetData(LifeMonitorItemType.MotorPowerSupplyingTime) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのモータ通算回転回数項目が表示するかどうかを返します。
        /// </summary>
        public bool IsMotorTotalRotationsVisible
        {
            get
            {
                // The total-rotations row is visible when that entry exists, and its value is also
                // exposed as a uint.
                return _observableModel.GetData(LifeMonitorItemType.MotorTotalRotations) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのモータ主回路検出電圧項目が表示するかどうかを返します。
        /// </summary>
        public bool IsMotorPowerVoltageVisible
        {
            get
            {
                // The power voltage row appears only if the model has a MotorPowerVoltage entry.
                return _observableModel.GetData(LifeMonitorItemType.MotorPowerVoltage) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのモータバッテリ電圧項目が表示するかどうかを返します。
        /// </summary>
        public bool IsMotorBatteryVoltageVisible
        {
            get
            {
                // The battery voltage row appears only if the model has a MotorBatteryVoltage
                // entry.
                return _observableModel.GetData(LifeMonitorItemType.MotorBatteryVoltage) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのモータ軸受寿命項目が表示するかどうかを返します。
        /// </summary>
        public bool IsMotorBearingLifeVisible
        {
            get
            {
                // The bearing-life row depends on its own entry. The same lookup also contributes
                // to IsServoMotorLifeVisible.
                return _observableModel.GetData(LifeMonitorItemType.MotorBearingLife) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルのモータオイルシール寿命項目が表示するかどうかを返します。
        /// </summary>
        public bool IsMotorOilSealLifeVisible
        {
            get
            {
                // The oil-seal row depends on its own entry and is also one of the four inputs to
                // IsServoMotorLifeVisible.
                return _observableModel.GetData(LifeMonitorItemType.MotorOilSealLife) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルの1軸目サーボモータ寿命項目が表示するかどうかを返します。
        /// </summary>
        public bool IsServoMotor1LifeVisible
        {
            get
            {
                // This is true when the first-axis motor life entry exists, and it also feeds
                // IsServoMotorLifeVisible.
                return _observableModel.GetData(LifeMonitorItemType.ServoMotor1Life) != null;
            }
        }

        /// <summary>
        /// ライフモニタパネルの2軸目サーボモータ寿命項目が表示するかどうかを返します。
        /// </summary>
        public bool IsServoMotor2LifeVisible
        {
            get
            {
                // This is true when the second-axis motor life entry exists, and it also feeds
                // IsServoMotorLifeVisible.
                return _observableModel.GetData(LifeMonitorItemType.ServoMotor2Life) != null;
            }
        }

        /// <summary>
        /// 「サーボ環境監視(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidServoEnv
        {
            get
            {
                // Each IsValid… and …Value pair looks up its entry afresh on every read. Neither
                // value is cached, so bindings always see the model's current object.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoEnv);
                if (ldata == null)
                {
                    // A missing entry is reported as not valid rather than throwing, so the UI
                    // treats an absent item the same as an invalid one.
                    return false;
                }

                // Otherwise the entry's own IsValid flag is passed through unchanged.
                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「サーボ環境監視(DeviceDataItem.Value)」返します
        /// </summary>
        public short ServoEnvValue
        {
            get
            {
                // This is the same lookup as IsValidServoEnv. The two are raised separately by
                // LifeAssessmentDataPropertyChanged depending on which property of the entry
                // changed.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoEnv);
                if (ldata == null)
                {
                    // An absent entry reads as 0, which cannot be told apart from a real zero. The
                    // UI has to rely on IsValidServoEnv or visibility to make that distinction.
                    return 0;
                }

                // Convert.ToInt16 narrows the stored value to a signed 16-bit number and throws
                // OverflowException outside -32768..32767. For example, 40000 throws while -5
                // passes through.
                return Convert.ToInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「モータ環境監視(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidMotorEnv
        {
            get
            {
                // The motor environment flag follows the same pattern as the servo one: it is
                // false when absent and otherwise the entry's IsValid.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorEnv);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「モータ環境監視」返します
        /// </summary>
        public short MotorEnvValue
        {
            get
            {
                // The lookup is repeated rather than shared with IsValidMotorEnv, so each binding
                // read hits the model independently.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorEnv);
                if (ldata == null)
                {
                    return 0;
                }

                // The value is narrowed to Int16 like ServoEnvValue. Anything outside the signed
                // 16-bit range makes Convert throw instead of wrapping.
                return Convert.ToInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「ファン寿命(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidFanLife
        {
            get
            {
                // The fan life validity is false when the model has no FanLife entry.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.FanLife);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「ファン寿命」返します
        /// </summary>
        public ushort FanLifeValue
        {
            get
            {
                // Fan life is exposed unsigned, so the Convert call below accepts 0..65535.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.FanLife);
                if (ldata == null)
                {
                    return 0;
                }

                // Convert.ToUInt16 rejects negative values and values above 65535 with
                // OverflowException. For example, -1 throws, while 100 is returned as 100.
                return Convert.ToUInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「コンデンサ寿命(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidCondenserLife
        {
            get
            {
                // The condenser life validity follows the absent-means-false rule.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.CondenserLife);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「コンデンサ寿命」返します
        /// </summary>
        public ushort CondenserLifeValue
        {
            get
            {
                // Condenser life is another unsigned 16-bit reading. An absent entry gives 0.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.CondenserLife);
                if (ldata == null)
                {
                    return 0;
                }

                // Convert.ToUInt16 applies the same 0..65535 range check as fan life.
                return Convert.ToUInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「主回路/制御電源リレー寿命(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidRelayLife
        {
            get
            {
                // The relay life validity follows the same pattern.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.RelayLife);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「主回路/制御電源リレー寿命」返します
        /// </summary>
        public ushort RelayLifeValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.RelayLife);
                if (ldata == null)
                {
                    return 0;
                }

                // Relay life is narrowed to UInt16, with an overflow exception outside 0..65535.
                return Convert.ToUInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「モータ制動ダイナミックブレーキ動作回数(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidDBRelayLife
        {
            get
            {
                // The dynamic-brake relay entry backs both this flag and IsDBRelayLifeVisible.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.DBRelayLife);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「モータ制動ダイナミックブレーキ動作回数」返します
        /// </summary>
        public ushort DBRelayLifeValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.DBRelayLife);
                if (ldata == null)
                {
                    return 0;
                }

                // The DB relay count is unsigned 16-bit. An absent entry returns 0 before any
                // conversion is attempted.
                return Convert.ToUInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「サーボモータ寿命(1軸目)(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidServoMotor1Life
        {
            get
            {
                // The first-axis motor life validity is false when the entry is missing.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoMotor1Life);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「サーボモータ寿命(1軸目)」返します
        /// </summary>
        public ushort ServoMotor1LifeValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoMotor1Life);
                if (ldata == null)
                {
                    return 0;
                }

                // The first-axis life is narrowed with Convert.ToUInt16, with the same range check
                // as the other life values.
                return Convert.ToUInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「サーボモータ寿命(2軸目)(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidServoMotor2Life
        {
            get
            {
                // The second-axis motor life validity is false when the entry is missing.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoMotor2Life);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「サーボモータ寿命(2軸目)」返します
        /// </summary>
        public ushort ServoMotor2LifeValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoMotor2Life);
                if (ldata == null)
                {
                    return 0;
                }

                // The second-axis life uses the same unsigned 16-bit conversion as the first axis.
                return Convert.ToUInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「サーボオーバヒート警告残時間(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidServoOverheatMargin
        {
            get
            {
                // The servo overheat margin validity follows the absent-means-false rule.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoOverheatMargin);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「サーボオーバヒート警告残時間」返します
        /// </summary>
        public short ServoOverheatMarginValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoOverheatMargin);
                if (ldata == null)
                {
                    return 0;
                }

                // The overheat margin is signed, so Convert.ToInt16 accepts negative values. A
                // stored -10, for example, comes back as -10, whereas the life values would throw
                // on it.
                return Convert.ToInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「サーボ稼働通算時間(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidServoEnergizingTime
        {
            get
            {
                // The servo energizing time validity is false when the entry is absent.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoEnergizingTime);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「サーボ稼働通算時間」返します
        /// </summary>
        public uint ServoEnergizingTimeValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoEnergizingTime);
                if (ldata == null)
                {
                    return 0;
                }

                // Energizing time is widened to UInt32 (0..4294967295), so counts above 65535 such
                // as 70000 convert without overflow. Negative values still throw.
                return Convert.ToUInt32(ldata.Value);
            }
        }

        /// <summary>
        /// 「サーボエンコーダ通信エラー回数(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidServoEncoderCommErrors
        {
            get
            {
                // The encoder error validity is false when the entry is absent.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoEncoderCommErrors);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「サーボエンコーダ通信エラー回数」返します
        /// </summary>
        public ushort ServoEncoderCommErrorsValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoEncoderCommErrors);
                if (ldata == null)
                {
                    return 0;
                }

                // The error count is narrowed to UInt16. A count of 65536 or more would throw
                // OverflowException.
                return Convert.ToUInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「サーボMECHATROLINK通信エラー回数(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidServoMLinkCommErros
        {
            get
            {
                // The MECHATROLINK error validity follows the same rule. The entry type keeps its
                // spelling ServoMLinkCommErros.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoMLinkCommErros);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「サーボMECHATROLINK通信エラー回数」返します
        /// </summary>
        public ushort ServoMLinkCommErrosValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.ServoMLinkCommErros);
                if (ldata == null)
                {
                    return 0;
                }

                // This uses the same unsigned 16-bit narrowing as the encoder error count.
                return Convert.ToUInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「モータオーバヒート警告残時間(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidMotorOverheatMargin
        {
            get
            {
                // The motor overheat margin validity is false when the entry is absent.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorOverheatMargin);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「モータオーバヒート警告残時間」返します
        /// </summary>
        public short MotorOverheatMarginValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorOverheatMargin);
                if (ldata == null)
                {
                    return 0;
                }

                // The motor overheat margin is signed 16-bit, matching the servo overheat margin.
                return Convert.ToInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「モータ通電時間(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidMotorPowerSupplyingTime
        {
            get
            {
                // The motor power-supplying time validity is false when the entry is absent.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorPowerSupplyingTime);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「モータ通電時間」返します
        /// </summary>
        public uint MotorPowerSupplyingTimeValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorPowerSupplyingTime);
                if (ldata == null)
                {
                    return 0;
                }

                // This is converted to UInt32 like ServoEnergizingTimeValue, so large hour counts
                // fit.
                return Convert.ToUInt32(ldata.Value);
            }
        }

        /// <summary>
        /// 「モータLED輝度低下度(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidMotorLEDLightIntensity
        {
            get
            {
                // The LED intensity validity is false when the entry is absent.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorLEDLightIntensity);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「モータLED輝度低下度」返します
        /// </summary>
        public ushort MotorLEDLightIntensityValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorLEDLightIntensity);
                if (ldata == null)
                {
                    return 0;
                }

                // LED intensity is narrowed to UInt16.
                return Convert.ToUInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「モータ通算回転回数(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidMotorTotalRotations
        {
            get
            {
                // The total rotations validity is false when the entry is absent.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorTotalRotations);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「モータ通算回転回数」返します
        /// </summary>
        public uint MotorTotalRotationsValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorTotalRotations);
                if (ldata == null)
                {
                    return 0;
                }

                // Total rotations use UInt32, the widest conversion in this class, and still throw
                // above 4294967295.
                return Convert.ToUInt32(ldata.Value);
            }
        }

        /// <summary>
        /// 「モータ主回路検出電圧(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidMotorPowerVoltage
        {
            get
            {
                // The power voltage validity is false when the entry is absent.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorPowerVoltage);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「モータ主回路検出電圧」返します
        /// </summary>
        public short MotorPowerVoltageValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorPowerVoltage);
                if (ldata == null)
                {
                    return 0;
                }

                // Power voltage is converted to signed Int16.
                return Convert.ToInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「モータバッテリ電圧(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidMotorBatteryVoltage
        {
            get
            {
                // The battery voltage validity is false when the entry is absent.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorBatteryVoltage);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「モータバッテリ電圧」返します
        /// </summary>
        public short MotorBatteryVoltageValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorBatteryVoltage);
                if (ldata == null)
                {
                    return 0;
                }

                // Battery voltage is also signed Int16, matching MotorPowerVoltageValue.
                return Convert.ToInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「モータ軸受寿命(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidMotorBearingLife
        {
            get
            {
                // The bearing life validity is false when the entry is absent.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorBearingLife);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「モータ軸受寿命」返します
        /// </summary>
        public ushort MotorBearingLifeValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorBearingLife);
                if (ldata == null)
                {
                    return 0;
                }

                // Bearing life is narrowed to UInt16.
                return Convert.ToUInt16(ldata.Value);
            }
        }

        /// <summary>
        /// 「モータオイルシール寿命(DeviceDataItem.IsValid)」が何らかのエラーの有無状態を返します
        /// </summary>
        public bool IsValidMotorOilSealLife
        {
            get
            {
                // The oil seal life validity is false when the entry is absent.
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorOilSealLife);
                if (ldata == null)
                {
                    return false;
                }

                return ldata.IsValid;
            }
        }

        /// <summary>
        /// 「モータオイルシール寿命」返します
        /// </summary>
        public ushort MotorOilSealLifeValue
        {
            get
            {
                LifeAssessmentMonitorData ldata = _observableModel.GetData(LifeMonitorItemType.MotorOilSealLife);
                if (ldata == null)
                {
                    return 0;
                }

                // Oil seal life is narrowed to UInt16, the last of the life readings.
                return Convert.ToUInt16(ldata.Value);
            }
        }

        /// <summary>
        /// ライフアセスメントパネルビュー被観察対象クラスを設定します。
        /// </summary>
        public IObservableLifeAssessmentModel ObservableModel
        {
            // The property is write-only and raises no change notification. It must be assigned
            // before Prepare, Loaded or any binding read, because nearly every getter dereferences
            // _observableModel.
            set { _observableModel = value; }
        }

        /// <summary>
        /// ライフアセスメントパネルビュークローズ確認フラグ
        /// </summary>
        public bool ViewCloseFlg { get; set; }

        /// <summary>
        /// DelegateCommandを取得、設定します。
        /// </summary>
        private DelegateCommand loadedCommand;

        /// <summary>
        /// Loadedのバインドコマンドを返します。
        /// </summary>
        public ICommand LoadedCommand
        {
            // The command is built lazily on first read, so every binding gets the same instance
            // until Dispose clears the field, after which a later read builds a new one.
            get
            {
                if (loadedCommand == null)
                {
                    // CanLoaded always returns true, so the command is never disabled.
                    loadedCommand = new DelegateCommand(Loaded, CanLoaded);
                }
                return loadedCommand;
            }
        }

        /// <summary>
        /// DelegateCommandを取得、設定します。
        /// </summary>
        private DelegateCommand unloadedCommand;

        /// <summary>
        /// Unloadedのバインドコマンドを返します。
        /// </summary>
        public ICommand UnloadedCommand
        {
            // This lazily creates the Unloaded command, following the same pattern as
            // LoadedCommand.
            get
            {
                if (unloadedCommand == null)
                {
                    // CanUnloaded also always returns true.
                    unloadedCommand = new DelegateCommand(Unloaded, CanUnloaded);
                }
                return unloadedCommand;
            }
        }

        /// <summary>
        /// ライフアセスメントパネルビュークローズイベントハンドラ
        /// </summary>
        public EventHandler ViewCloseHandler { get; set; }

        /// <summary>
        /// コンポーネント削除の前に発生します。
        /// </summary>
        /// <param name="compIdList">コンポーネントリスト</param>
        /// <returns>コンポーネント削除可否結果</returns>
        public bool CanDelete(List<uint> compIdList)
        {
            // Deletion is never vetoed here. Any cleanup happens afterwards in Deleted.
            return true;
        }

        /// <summary>
        /// コンポーネント削除の後に発生します。
        /// </summary>
        /// <param name="compIdList">コンポーネントリスト</param>
        public void Deleted(List<uint> compIdList)
        {
            // Deletion acts only if the list includes this panel's axis. Deleting other components
            // leaves the panel untouched.
            RemoveAxis(compIdList);
        }

        /// <summary>
        /// コンポーネント削除が可能かどうか返します。
        /// </summary>
        /// <returns>削除可否</returns>
        public bool CanClose()
        {
            // Closing is never vetoed by this view model.
            return true;
        }
        
        /// <summary>
        /// コンポーネントの接続が切れたときに発生します。
        /// </summary>
        /// <param name="compIdList">コンポーネントリスト</param>
        public void Disconnected(List<uint> compIdList)
        {
            // A disconnect is handled exactly like a deletion. If the lost components include this
            // axis, the timer is torn down and the view closed.
            RemoveAxis(compIdList);
        }

        /// <summary>
        /// 対象軸のビューを閉じます。
        /// </summary>
        public void Close()
        {
            // A one-element list holding this axis's own id makes RemoveAxis's Contains check
            // succeed, so Close always performs the full teardown.
            List<uint> idList = new List<uint>();
            idList.Add(_observableModel.AxisComponentId);
            RemoveAxis(idList);
        }

        /// <summary>
        /// 表示データの構築を行い、処理に必要なサービスやイベントの登録をします。
        /// </summary>
        public void Prepare()
        {
            // Every data item the model returns at this moment gets the handler. Items added to
            // the model later are not subscribed, and Dispose removes exactly these subscriptions.
            _observableModel.GetDataList().ForEach(item => { item.PropertyChanged += LifeAssessmentDataPropertyChanged; });
            // SigmaV mode gets no polling timer. Loaded and Unloaded repeat this same mode check
            // before touching the timer.
            if (!this.ExtensionMode.Equals(LifeMonExtensionMode.SigmaV))
            {
                // DispatcherTimer binds to the dispatcher of the thread that constructs it, so
                // Prepare must run on the UI thread. Send is the highest dispatcher priority, so
                // ticks run ahead of other queued UI work.
                _observableModel.Timer = new DispatcherTimer(DispatcherPriority.Send);
                // The timer is set to poll once per second. The interval is counted only while the
                // timer is running, and OnTimer stops it during each update, so updates never
                // overlap.
                _observableModel.Timer.Interval = TimeSpan.FromSeconds(1); 
                _observableModel.Timer.Tick += OnTimer;
                // The timer is created stopped. Polling begins only when Loaded calls the model's
                // StartTimer.
                _observableModel.Timer.IsEnabled = false;
            }
        }

        /// <summary>
        /// タイマー時間ごと
        /// </summary>
        /// <param name="sender">DispatcherTimer</param>
        /// <param name="e">イベント引数</param>
        private async void OnTimer(object sender, EventArgs e)
        {
            // The sender is cast so this handler can stop and restart the exact timer that fired.
            // If the cast fails, the update still runs but nothing is restarted.
            DispatcherTimer dispatcherTimer = sender as DispatcherTimer;
            if (dispatcherTimer != null)
            {
                // The timer stops before the update, so a slow UpdateData cannot let another tick
                // start a second concurrent update. For example, a 3-second update still yields
                // one update at a time.
                dispatcherTimer.Stop();
            }

            // UpdateData runs on a thread-pool thread to keep the UI responsive. Any
            // PropertyChanged raised during the update therefore fires from that worker thread.
            await Task.Run(() =>
            {
                if (_observableModel != null)
                {
                    // The false argument is passed through to the model unchanged, and this class
                    // never calls UpdateData with any other value.
                    _observableModel.UpdateData(false);
                }
            });
            // After the await, the async void handler resumes on the dispatcher thread that raised
            // the tick, so restarting the timer and closing the view happen on the UI thread.
            if (_observableModel != null)
            {
                // Polling re-arms only while the model still reports a connection. This makes the
                // ticks a chain of one-shot updates rather than a free-running clock.
                if ((dispatcherTimer != null) && (_observableModel.IsDisConnectFlag == false))
                {
                    dispatcherTimer.Start();
                }
                else if (_observableModel.IsDisConnectFlag)
                {
                    // On disconnect, the model's error code is recorded first, then Close tears
                    // down the timer and function lock and raises ViewCloseHandler. The timer
                    // stays stopped because Start is not reached.
                    _errorService.SetError(_observableModel.DisconnectErrorCode);
                    Close();
                }
            }
        }

        /// <summary>
        /// ライフアセスメントモニタデータのプロパティを監視
        /// </summary>
        /// <param name="sender">ライフアセスメントモニタデータ</param>
        /// <param name="e">イベント引数</param>
        private void LifeAssessmentDataPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only LifeAssessmentMonitorData senders are handled. Anything else is ignored.
            LifeAssessmentMonitorData ldata = sender as LifeAssessmentMonitorData;
            if (ldata == null)
            {
                return;
            }
            // The handler dispatches on the item's type and then on the changed property name.
            // Only "IsValid" and "Value" are forwarded, and item types without a branch here are
            // ignored. Visibility and title properties are never raised by this handler.
            if (ldata.Type.Equals(LifeMonitorItemType.ServoEnv))
            {
                // A change to an entry's IsValid re-raises the matching IsValid… property, so
                // bindings re-read it through the getter above.
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidServoEnv);
                }
                else if (e.PropertyName == "Value")
                {
                    // A Value change re-raises the converted property, so the binding pulls the
                    // freshly narrowed number through ServoEnvValue.
                    this.OnPropertyChanged(() => this.ServoEnvValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.MotorEnv))
            {
                if (e.PropertyName == "IsValid")
                {
                    // The motor environment branch maps IsValid to IsValidMotorEnv.
                    this.OnPropertyChanged(() => this.IsValidMotorEnv);
                }
                else if (e.PropertyName == "Value")
                {
                    // The motor environment branch maps Value to MotorEnvValue.
                    this.OnPropertyChanged(() => this.MotorEnvValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.FanLife))
            {
                if (e.PropertyName == "IsValid")
                {
                    // For FanLife the property names follow the same IsValidX / XValue pattern as
                    // the other branches.
                    this.OnPropertyChanged(() => this.IsValidFanLife);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.FanLifeValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.CondenserLife))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidCondenserLife);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.CondenserLifeValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.RelayLife))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidRelayLife);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.RelayLifeValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.DBRelayLife))
            {
                if (e.PropertyName == "IsValid")
                {
                    // For DBRelayLife the property names are IsValidDBRelayLife and
                    // DBRelayLifeValue.
                    this.OnPropertyChanged(() => this.IsValidDBRelayLife);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.DBRelayLifeValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.ServoMotor1Life))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidServoMotor1Life);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.ServoMotor1LifeValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.ServoMotor2Life))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidServoMotor2Life);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.ServoMotor2LifeValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.ServoOverheatMargin))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidServoOverheatMargin);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.ServoOverheatMarginValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.ServoEnergizingTime))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidServoEnergizingTime);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.ServoEnergizingTimeValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.ServoEncoderCommErrors))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidServoEncoderCommErrors);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.ServoEncoderCommErrorsValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.ServoMLinkCommErros))
            {
                if (e.PropertyName == "IsValid")
                {
                    // The MECHATROLINK names here must match the Erros spelling used by the
                    // properties, because the expression form derives the raised name from the
                    // referenced member.
                    this.OnPropertyChanged(() => this.IsValidServoMLinkCommErros);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.ServoMLinkCommErrosValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.MotorOverheatMargin))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidMotorOverheatMargin);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.MotorOverheatMarginValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.MotorPowerSupplyingTime))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidMotorPowerSupplyingTime);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.MotorPowerSupplyingTimeValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.MotorLEDLightIntensity))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidMotorLEDLightIntensity);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.MotorLEDLightIntensityValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.MotorTotalRotations))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidMotorTotalRotations);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.MotorTotalRotationsValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.MotorPowerVoltage))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidMotorPowerVoltage);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.MotorPowerVoltageValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.MotorBatteryVoltage))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidMotorBatteryVoltage);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.MotorBatteryVoltageValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.MotorBearingLife))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidMotorBearingLife);
                }
                else if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged(() => this.MotorBearingLifeValue);
                }
            }
            else if (ldata.Type.Equals(LifeMonitorItemType.MotorOilSealLife))
            {
                if (e.PropertyName == "IsValid")
                {
                    this.OnPropertyChanged(() => this.IsValidMotorOilSealLife);
                }
                else if (e.PropertyName == "Value")
                {
                    // The oil seal branch is the last one. A change on any item type not listed
                    // above raises nothing.
                    this.OnPropertyChanged(() => this.MotorOilSealLifeValue);
                }
            }
        }

        /// <summary>
        /// アンロード可能か。
        /// </summary>
        /// <returns>true</returns>
        private bool CanUnloaded()
        {
            // Unloading is never blocked.
            return true;
        }

        /// <summary>
        /// ビュー切替ボタンアンロード処理
        /// </summary>
        private void Unloaded()
        {
            // The WndProc hook is removed only if a window source was recorded. Clearing the field
            // lets repeated Unloaded calls skip this block.
            if (_hwndSource != null)
            {
                _hwndSource.RemoveHook(WndProc);
                _hwndSource = null;
            }
            // After Dispose the model's timer is not touched. SigmaV has no timer to stop, so it
            // is skipped as well.
            if ((!_disposed) && (!_observableModel.ExtensionMode.Equals(LifeMonExtensionMode.SigmaV)))
            {
                _observableModel.StopTimer();
            }
        }

        /// <summary>
        /// ロード可能か。
        /// </summary>
        /// <returns>true</returns>
        private bool CanLoaded()
        {
            return true;
        }

        /// <summary>
        /// ビュー切替ボタンロード処理
        /// </summary>
        private void Loaded()
        {
            // The application's main window is the default owner. It is replaced below if the view
            // turns out to live in a floating window.
            _OwnerWindow = System.Windows.Application.Current.MainWindow;
            if (_lifeAssessmentView != null)
            {
                // Retitling and owner lookup happen only when the view's direct parent is a
                // DockingManager. Otherwise the method goes straight to focusing and starting the
                // timer.
                DockingManager dockMgr = _lifeAssessmentView.Parent as DockingManager;
                if (dockMgr != null)
                {
                    // Viewのタイトル変更(ビューのタイトルで「ライフアセスメントwindowタイトル + axisnameタイトル」になるように)
                    //「axisname」をViewModelのTitleより取得
                    foreach (LayoutAnchorable layoutAnchorable in (dockMgr.LayoutRootPanel).Model.Descendents().OfType<LayoutAnchorable>().ToList())
                    {
                        // The anchorable hosting this view is found by comparing its Content with
                        // the view instance.
                        if (layoutAnchorable.Content.Equals(_lifeAssessmentView))
                        {
                            // axisnameタイトル
                            LifeAssessmentViewModel vm = _lifeAssessmentView.DataContext as LifeAssessmentViewModel;
                            // The axis name comes from the view's DataContext. If that is not a
                            // LifeAssessmentViewModel, the pane keeps its existing title.
                            if (vm != null)
                            {
                                // ライフアセスメントwindowタイトル
                                layoutAnchorable.Title = _resourceService.GetResourceString("NorroBex.Modules.LifeAssessment.Properties.Resources", "LIFEASSESSMENT_WINDOW_TITLE") + " " + vm.Title;
                                // The view's title mirrors the pane title built above, which is
                                // the window title and the axis title joined by one space. For
                                // example, titles T and A give "T A".
                                _lifeAssessmentView.Title = layoutAnchorable.Title;
                            }
                        }
                    }
                    // UpdateLayoutでレイアウトの再描画をする
                    foreach (LayoutFloatingWindowControl layoutFloatingWindowControl in dockMgr.FloatingWindows)
                    {
                        // Only anchorable floating windows are searched. Other floating window
                        // kinds cannot become the owner.
                        LayoutAnchorableFloatingWindow floatingWindow = layoutFloatingWindowControl.Model as LayoutAnchorableFloatingWindow;
                        if (floatingWindow != null)
                        {
                            foreach (LayoutAnchorable layoutAnchorable in floatingWindow.Descendents().OfType<LayoutAnchorable>().ToList())
                            {
                                if (layoutAnchorable.Content.Equals(_lifeAssessmentView))
                                {
                                    // The floating window control that contains this view becomes
                                    // the owner. If several contain it, the last one found wins.
                                    _OwnerWindow = layoutFloatingWindowControl;
                                }
                            }
                        }

                    }
                    // UpdateLayout forces a synchronous layout pass, so the changed titles are
                    // measured and drawn immediately.
                    dockMgr.UpdateLayout();
                }
            }
            if (_lifeAssessmentView != null)
            {
                // The view is focused whenever it exists, even when no DockingManager parent was
                // found.
                _lifeAssessmentView.Focus();
            }
            // Polling starts only outside SigmaV and while the model is still connected. Reloading
            // a disconnected panel leaves its timer stopped.
            if (!this.ExtensionMode.Equals(LifeMonExtensionMode.SigmaV) && _observableModel.IsDisConnectFlag==false)
            {
                _observableModel.StartTimer();
            }
        }

        /// <summary>
        /// 切断された主軸のビューを閉じます。
        /// </summary>
        /// <param name="idList">コンポーネントIDリスト</param>
        private void RemoveAxis(List<uint> idList)
        {
            // Teardown applies only if this panel's axis is in the list. For example, ids {3, 7}
            // with AxisComponentId 7 close the view, while {3} alone leaves it running.
            if (idList.Contains(this._observableModel.AxisComponentId))
            {
                // The model is asked to stop first. The stored timer is then also stopped,
                // unhooked and dropped, so no pending tick can call OnTimer again and Dispose
                // finds nothing left to detach.
                this._observableModel.StopTimer();
                if (this._observableModel.Timer != null)
                {
                    this._observableModel.Timer.Stop();
                    this._observableModel.Timer.Tick -= OnTimer;
                    this._observableModel.Timer = null;
                }

                // The axis's function lock is released before exiting the function, both keyed by
                // the life-assessment function id and this axis.
                _funcCallService.FunctionUnlock(SigmaFuncExecuteID.LifeAssessment, this._observableModel.AxisComponentId);

                _funcCallService.FuncExit(SigmaFuncExecuteID.LifeAssessment, this._observableModel.AxisComponentId);

                // Closing the view comes last, after the timer and function state are released, so
                // the close handler runs against an already quiesced model.
                CloseView();
            }
        }

        /// <summary>
        /// ライフアセスメントビューを閉じる
        /// </summary>
        private void CloseView()
        {
            // The flag is set before the handler runs, so the handler and anything it triggers
            // already see ViewCloseFlg as true.
            this.ViewCloseFlg = true;
            if (this.ViewCloseHandler != null)
            {
                // The handler is called with null sender and args, so it must not depend on
                // either.
                this.ViewCloseHandler(null, null);
            }
        }

        /// <summary>
        /// ウィンドウメッセージを処理します。
        /// </summary>
        /// <param name="hwnd">対象のウィンドウハンドル</param>
        /// <param name="msg">受信したメッセージ</param>
        /// <param name="wParam">追加情報</param>
        /// <param name="lParam">追加情報</param>
        /// <param name="handled">メッセージが処理された場合はtrue</param>
        /// <returns>常にIntPtr.Zero</returns>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The method returns zero without setting handled, so every message continues to
            // default processing.
            return IntPtr.Zero;
        }

        #region Disposeメソッド

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~LifeAssessmentPanelViewModel()
        {
            // 内部で必要な処理を記述する場合を除き必ず false を指定
            // 二重呼び出しされた場合は処理されない
            Dispose(false);
        }
        /// <summary>
        /// Disposeメソッド(このメソッドを外部に公開して、呼出し側で直接開放できるようにする)
        /// </summary>
        public void Dispose()
        {
            // Passing true also releases managed state. The finalizer passes false, which only
            // sets _disposed.
            Dispose(true);
            // Disposeされた場合、ガベージコレクタのFinalize処理を抑止する。
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposed
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// 開放処理
        /// </summary>
        /// <param name="disposing">true:破棄</param>
        protected virtual void Dispose(bool disposing)
        {
            // 二重呼び出しされた場合は即リターン
            if (_disposed == true)
            {
                // A second call returns immediately, so calling Dispose twice, or finalizing after
                // Dispose, is harmless.
                return;
            }
            // The flag is set before any cleanup. A later Unloaded checks it to avoid touching the
            // model's timer.
            _disposed = true;
            // Managed objects are touched only on the explicit Dispose path. Finalization must not
            // reach into other objects that may already be collected.
            if (disposing)
            {
                // 内部で保有するマネージ リソースの解放をする
                if (_observableModel != null)
                {
                    // The timer is stopped and unhooked only if RemoveAxis has not already done
                    // so. In SigmaV mode there is no timer to clean up.
                    if (this._observableModel.Timer != null)
                    {
                        this._observableModel.Timer.Stop();
                        this._observableModel.Timer.Tick -= OnTimer;
                        this._observableModel.Timer = null;
                    }
                    // This unsubscribes the handler from the items the model returns now, undoing
                    // Prepare's subscriptions for the same list.
                    _observableModel.GetDataList().ForEach(item => { item.PropertyChanged -= LifeAssessmentDataPropertyChanged; });
                }
                // Dropping the commands and the close handler lets the view and the handler's
                // target be collected even if this object stays referenced.
                loadedCommand = null;
                unloadedCommand = null;
                ViewCloseHandler = null;
            }
        }
        #endregion Disposeメソッド
    }
}
