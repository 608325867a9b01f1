/*
 * Backs the offline servo selection panel. At construction it takes the servo catalogue from the
 * offline connect view model, builds a series filter combo from it, and exposes the servos of the
 * chosen series as ServoList. Changing SelectedID rebuilds ServoList. Choosing SelectServo
 * publishes the chosen index and, for a non-null choice, a switch to the servo view mode.
 * SetMpAxisInfo lets an MP axis request preselect a row by servo ID and stores that axis info,
 * which GetMPEServoInfo hands back later.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.Interfaces;
using NorroBex.Modules.Connect.Events;
using System.Collections.Generic;
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Net.NetworkInformation;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Data;

namespace NorroBex.Modules.Connect.ViewModels
{
    class SubOfflineSelectServoViewModel : BindableBase, IConnectOfflineSelectServoViewModel
    {
        #region 定数
        /// <summary>
        /// Motor type codes. GetMotorType puts only the rotary, direct-drive and linear codes into
        /// its table.
        /// </summary>
        private const UInt32 MOTOR_TYPE_ROTARY = 0x0000; // ロータリ
        private const UInt32 MOTOR_TYPE_LINEAR = 0x0001; // リニア                                                 
        private const UInt32 MOTOR_TYPE_DD = 0x0002; // 直接駆動
        private const UInt32 MOTOR_TYPE_ROTARY_INDEXER = 0x0010; // ロータリインデックスタイプ
        private const UInt32 MOTOR_TYPE_LINEAR_INDEXER = 0x0011; // リニアインデックスタイプ

        private const UInt32 MOTOR_TYPE_ALL = 0xffff; //全てのモーター

        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";
        #endregion
        #region 変数
        readonly private IUnityContainer _container;
        readonly private IEventAggregator eventAggregator;
        readonly private IFunctionServo functionServo;
        readonly private IInterprocessComService _interprocComService;

        private IResourceService _resourceService;

        /// <summary>
        /// Full servo catalogue. ServoList is a filtered view of it, and GetSelectServoInfo indexes
        /// into it by ConnectServoViewInfo.Index.
        /// </summary>
        private List<ConnectServoViewInfo> _servoInfos;

        /// <summary>
        /// Axis info from the last matching SetMpAxisInfo call or from UpdateMpAxisInfo. It stays
        /// null until one of them runs.
        /// </summary>
        private EvlavanServoAXIS_INFO _servoMPEInfos;    // サーボ情報(MP2300Si移行分)

        private List<ConnectComboInfo> _servoSeries;
        private List<ConnectServoViewInfo> _ServoList;
        
        /// <summary>
        /// Series filter: 0 means all series, any other value is a SeriesID.
        /// </summary>
        private int _SelectedID;
        private ConnectServoViewInfo _SelectServo;

        DelegateCommand listSelectServoCommand;
        #endregion

        #region 生成
        public SubOfflineSelectServoViewModel(IUnityContainer container, IEventAggregator eventAggregator, IFunctionServo functionServo, IResourceService resourceService)
        {
            _container = container;
            this.eventAggregator = eventAggregator;
            this.functionServo = functionServo;
            // Resolved here so that SetMpAxisInfo can check the application execution mode later.
            _interprocComService = container.Resolve<IInterprocessComService>();

            _resourceService = resourceService;

            var offlineConnectVM = _container.Resolve<IConnectOfflineViewModel>();
            // The catalogue must be in place before InitializeData, which reads it to build both
            // the series combo and the servo list.
            _servoInfos = offlineConnectVM.GetServoInfos();

            InitializeData();
        }
        #endregion

        #region プロパティ

        public UserControl View { get; set; }

        public List<ConnectComboInfo> ServoSeries
        {
            get { return _servoSeries; }
            set
            {
                if (_servoSeries == value)
                    return;
                _servoSeries = value;
                OnPropertyChanged("ServoSeries");
            }
        }

        public List<ConnectServoViewInfo> ServoList
        {
            get { return _ServoList; }
            set
            {
                // There is no equality check, so assigning a freshly built list always raises the
                // change notification.
                _ServoList = value;
                OnPropertyChanged("ServoList");
            }
        }

        public int SelectedID
        {
            get
            {
                return _SelectedID;
            }
            set
            {
                if (_SelectedID == value)
                    return;
                _SelectedID = value;
                // The list is rebuilt before the notification, so listeners of SelectedID already
                // see the filtered ServoList.
                MakeServoListInfo();
                OnPropertyChanged("SelectedID");
            }
        }

        public ConnectServoViewInfo SelectServo
        {
            get
            {
                return _SelectServo;
            }
            set
            {
                _SelectServo = value;
                OnPropertyChanged("SelectServo");
                // A cleared selection is published as index -1. The view-mode event follows only
                // for a real selection.
                int nServoIndex = -1;
                if (_SelectServo != null)
                    nServoIndex = _SelectServo.Index;
                eventAggregator.GetEvent<NorroBex.Modules.Connect.Events.OfflineEvents.SelectBaseServoEvents>().Publish(nServoIndex);
                if (_SelectServo != null)
                    eventAggregator.GetEvent<NorroBex.Modules.Connect.Events.OfflineEvents.SetViewModeEvents>().Publish((int)ViewMode.Servo);
            }
        }
        #endregion

        #region コマンド
        public ICommand ListSelectServoCommand
        {
            get
            {
                // Created on the first read and reused after that.
                if (listSelectServoCommand == null)
                    listSelectServoCommand = new DelegateCommand(SelectServoCommand);
                return listSelectServoCommand;
            }
        }
        #endregion

        #region 初期化
        public void InitializeData()
        {
            // SortedList keys on SeriesID, so the combo entries come out in ascending ID order. A
            // series shared by several servos appears once, under the name of its first servo; for
            // example, series IDs 3, 1, 3 give entries 1 and 3.
            var datatable = new SortedList<uint, string>();
            foreach (ConnectServoViewInfo servoInfo in _servoInfos)
            {
                if (!datatable.ContainsKey(servoInfo.SeriesID))
                {
                    datatable.Add(servoInfo.SeriesID, servoInfo.Series);
                }
            }

            var listSeries = new List<ConnectComboInfo>();
            // The first entry, id 0, stands for all series and matches the 0 filter in
            // MakeServoListInfo.
            listSeries.Add(new ConnectComboInfo() { id = 0, Name = _resourceService.GetResourceString(strResouceName, "OfflineSelectServo_ComboAll") });
            foreach (KeyValuePair<uint, string> pair in datatable)
            {
                listSeries.Add(new ConnectComboInfo() { id = (int)pair.Key, Name = pair.Value });
            }

            ServoSeries = listSeries;
            // _SelectedID already holds 0 on the first run, so this setter returns early without
            // rebuilding the list. The explicit MakeServoListInfo call below covers that case.
            SelectedID = 0;

            MakeServoListInfo();
        }
        #endregion

        #region イベント
        private void SelectServoCommand()
        {

        }
        #endregion

        #region モータタイプ
        public bool GetMotorType(out DataSet MotorTypes)
        {
            var datatable = new DataTable("MotorTypeTbl");
            // create data set.
            MotorTypes = new DataSet("MotorTypes");
            MotorTypes.Tables.Add(datatable);
            datatable.Columns.Add("Type", System.Type.GetType("System.UInt16"));
            datatable.Columns.Add("Name", System.Type.GetType("System.String"));
            // Type is the primary key, so adding a second row with the same code would throw a
            // ConstraintException.
            datatable.PrimaryKey = new DataColumn[] { datatable.Columns["Type"] };
            DataRow dr = datatable.NewRow();

            dr["Type"] = MOTOR_TYPE_ROTARY;
            dr["Name"] = _resourceService.GetResourceString(strResouceName,"OfflineSelectServo_MotorTypeRotary");
            datatable.Rows.Add(dr);
            dr = datatable.NewRow();
            dr["Type"] = MOTOR_TYPE_DD;
            dr["Name"] = _resourceService.GetResourceString(strResouceName,"OfflineSelectServo_MotorTypeDD");
            datatable.Rows.Add(dr);
            dr = datatable.NewRow();
            dr["Type"] = MOTOR_TYPE_LINEAR;
            dr["Name"] = _resourceService.GetResourceString(strResouceName,"OfflineSelectServo_MotorTypeLiner");
            datatable.Rows.Add(dr);
            // Always returns true, with the three rows added in rotary, direct-drive, linear
            // order.
            return (true);
        }
        #endregion

        #region サーボセレクト処理
        /// <summary>
        /// Queries the servopack count and ID lists for one motor kind, appends one entry per pack
        /// to servoInfo and passes the count back in nServoNum. A nonzero return from each servo
        /// call means success. It returns true once both the count call and the ID list call
        /// succeed, even if the name loop stops early.
        /// </summary>
        private bool getServopackInfo(ushort nMotorKind, ref List<ConnectServoViewInfo> servoInfo,ref ushort nServoNum)
        {
            // サーボパック情報
            bool flgReturn = false;
            if (functionServo.YeGetGroupServopackNumberIF(nMotorKind, ref nServoNum) != 0)
            {
                // The arrays are sized by the count because the ID-list call fills them in place
                // through ref.
                UInt32[] anApID = new UInt32[nServoNum];
                UInt32[] anOpID = new UInt32[nServoNum];
                for (int idx = 0; idx < nServoNum; idx++)
                {
                    anApID[idx] = 0;
                    anOpID[idx] = 0;
                }
                if (functionServo.YeGetGroupServopackIdListIF(nMotorKind, ref anApID, ref anOpID) != 0)
                {
                    for (int idx = 0; idx < nServoNum; idx++)
                    {
                        string str = "";
                        string strComment = "";
                        UInt32 uCapacityPos = 0;
                        // A zero return stops the loop, and the entries already added stay in
                        // servoInfo.
                        if (functionServo.YeGetServopackNameIF(anApID[idx], 0xffffffff, anOpID[idx], ref str, ref strComment, ref uCapacityPos) == 0)
                            break;
                        // UseMotorsFlg is 0x0001 >> nMotorKind, which gives 1 for kind 0 and 0 for
                        // any larger kind; for example, kind 1 gives 0x0001 >> 1 = 0.
                        servoInfo.Add(new ConnectServoViewInfo()
                        {
                            Series = _resourceService.GetResourceString(strResouceName,"OfflineSelectServo_Sigma7"),
                            ServoID = anApID[idx], // APサーボID
                            OptionID = anOpID[idx],
                            Name = str, 
                            Comment = strComment,  // サーボパックコメント
                            UseMotorsFlg = (uint)(0x0001 >> nMotorKind),
                            MotorNum = 1, // 1
                            nCapacityPos = uCapacityPos,
                            Type = "",
                            Symbol = "",
                            Detail = "",
                            Bitmap = GetImage("SV_SGD7S.png",50),
                        });
                    }
                    flgReturn = true;
                }
            }
            return (flgReturn);
        }
        #endregion

        #region 画像

        /// <summary>
        /// Loads an image from this assembly's Images folder through a relative pack URI.
        /// DecodePixelWidth, set between BeginInit and EndInit, makes WPF decode the image at that
        /// width and scale the height to keep the aspect ratio, e.g. 50 pixels for the servopack
        /// icon.
        /// </summary>
        private BitmapImage GetImage(string strImage,int nPixelWidth)
        {
            string strpackurl = string.Format("/NorroBex.Modules.Connect;component/Images/{0}", strImage);
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.UriSource = new Uri(strpackurl, UriKind.Relative);
            bitmapImage.DecodePixelWidth = nPixelWidth;
            bitmapImage.EndInit();
            return bitmapImage;
        }
        #endregion

        #region サーボ情報

        /// <summary>
        /// Keeps servos whose SeriesID matches SelectedID (all of them when it is 0) and whose
        /// MotorNum is above zero, in catalogue order.
        /// </summary>
        private void MakeServoListInfo()
        {
            // サーボリストの作成
            List<ConnectServoViewInfo> lsInfo = new List<ConnectServoViewInfo>();
            foreach (ConnectServoViewInfo mi in _servoInfos)
            {
                if (SelectedID == 0 || SelectedID == mi.SeriesID)
                {
                    if (mi.MotorNum > 0)
                    {
                        ConnectServoViewInfo selInfo = new ConnectServoViewInfo();
                        // The new instance is replaced at once, so the list holds the same objects
                        // as _servoInfos and edits made through ServoList show in the catalogue
                        // too.
                        selInfo = mi;
                        lsInfo.Add(selInfo);
                    }
                }
            }

            ServoList = lsInfo;

        }
        #endregion

        #region サーボ Getter
        public ConnectServoViewInfo GetSelectServoInfo()
        {
            ConnectServoViewInfo selInfo = null;
            if (_servoInfos != null && _SelectServo != null)
                selInfo = _servoInfos[_SelectServo.Index];

            return selInfo;

        }

        public EvlavanServoAXIS_INFO GetMPEServoInfo()
        {

            EvlavanServoAXIS_INFO selInfo = null;
            if (_servoMPEInfos != null)
                selInfo = _servoMPEInfos;

            return selInfo;
        }
        #endregion

        #region MP移行メソッド
        public void SetMpAxisInfo(SetMpAxisInfoEventArgs arg)
        {
            AppExecMode mode = _interprocComService.AppExecMode;

            // Only offline mode preselects a servo. In any other mode the call changes nothing.
            if (mode == AppExecMode.Offline)
            {
                // The search runs over the filtered ServoList, so a servo hidden by the current
                // series filter is not matched and its axis info is not stored.
                for (int idx = 0; idx < ServoList.Count; ++idx)
                {
                    // MPサーボ呼び出しから来るサーボ番号をマシンセレクト画面上で検索し、一致したらデフォルト選択して抜ける
                    if (ServoList[idx].ServoID == arg.MpAxisinfo.servo)
                    {
                        // サーボ情報を保持
                        _servoMPEInfos = arg.MpAxisinfo;

                        // MPサーボ呼び出しから来るサーボ番号に対応するマシンセレクト画面の行を選択状態にする
                        SelectServo = ServoList[idx];

                        return;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Replaces the stored axis info without touching the selection or publishing events,
        /// unlike SetMpAxisInfo.
        /// </summary>
        public void UpdateMpAxisInfo(EvlavanServoAXIS_INFO in_MPAxisInfo)
        {
            _servoMPEInfos = in_MPAxisInfo;
        }
    }
}
