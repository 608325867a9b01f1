/*
 * Backs the servo search result screen: the Update methods turn raw search arrays into rows of
 * Axis in datas, merging runs of consecutive entries that share an axis into one multi-line row
 * and deciding which rows cannot be checked. The user ticks rows directly or through the
 * three-state header, and the connect command validates the selection and, depending on the start
 * type stored by the last Update call, publishes a compare, open, add-axis or connect event. The
 * communication type and start type recorded during an update drive the title, the axis column
 * header, the USB warning and the close behaviour. The temp folder path used by the compare, open
 * and close paths is stored only when the HD entry point runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.InterprocessComEvents;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Infrastructure.Interfaces.ComponentInfo;
using static NorroBex.Modules.Connect.Events.OnlineEvents;
using NorroBex.Modules.Connect.Interfaces;
using NorroBex.Modules.Connect.Views;
using UserControl = System.Windows.Controls.UserControl;
using IComponent = NorroBex.Infrastructure.Interfaces.IComponent;

namespace NorroBex.Modules.Connect.ViewModels
{
    /// <summary>
    /// Holds the rows of one search together with the state the buttons read later, so the Update
    /// methods must run before the connect or close commands can act on anything.
    /// </summary>
    class SubOnlineResultServoViewModel : IConnectViewModel, INotifyPropertyChanged
    {
        private readonly IEventAggregator eventAggregator;
        private readonly IComponentService componentService;
        /// <summary>
        /// Starts as communicationInitialize and is assigned at the end of each Update method.
        /// TitleText, ColumnAxisNumber and ShowUsbWarning are computed from it, so it has to be
        /// assigned before UpdateDetectAxisInfoDisp raises their change notifications. The USB and
        /// Ethernet overloads store a fixed type here, whatever selectType they receive.
        /// </summary>
        private SelectType SelectCommunicationType;
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly IFunctionProject _functionProject;
        private readonly IUnityContainer _container;
        private readonly IProductInfoService _productInfoService;
        private readonly IInterprocessComService _interprocessComService;
        /// <summary>
        /// Assigned only by UpdateDetectAxisInfoHD. The MPEHDCompare and MPEHDOpen paths pass it on
        /// in their event arguments, and CloseServoCommand deletes and recreates that folder, so
        /// those start types depend on the HD entry point having run first.
        /// </summary>
        private string _strTempPath;
        private readonly IFunctionConnect _functionConnect;
        /// <summary>
        /// Recorded at the start of every Update method, before any row is built, because
        /// CheckCirNoAxisNo reads it while rows are being built. ConnectServoCommand,
        /// CloseServoCommand and UpdateDetectAxisInfoDisp branch on it afterwards.
        /// </summary>
        private StartTypes _starttype;

        /// <summary>
        /// One entry per displayed row. A row can stand for several search entries: Index keeps the
        /// first search position and AxisCount keeps how many entries were merged. Each Update
        /// method clears the collection and fills it again.
        /// </summary>
        public ObservableCollection<Axis> datas { get; set; }

        /// <summary>
        /// Resource set name passed with every key to GetResourceString in this class.
        /// </summary>
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

        /// <summary>
        /// Resolves the product info, connect and interprocess services from the container next to
        /// the injected services, then sets the view defaults. In MPE_HD execution mode the
        /// reconnect button is hidden, the remarks and ShowCoopYMW7 items are shown, and the OK
        /// button takes the offline caption instead of the connect caption.
        /// </summary>
        public SubOnlineResultServoViewModel(IUnityContainer container, IEventAggregator eventAggregator, IComponentService componentService,
            IResourceService resourceService, IMessageBoxService messageBoxService, IFunctionProject functionProject)
        {
            _container = container;
            this.eventAggregator = eventAggregator;
            this.componentService = componentService;
            SelectCommunicationType = SelectType.communicationInitialize;
            _resourceService = resourceService;
            _messageBoxService = messageBoxService;
            _functionProject = functionProject;
            _productInfoService = _container.Resolve<IProductInfoService>();
            _functionConnect = _container.Resolve<IFunctionConnect>();
            ShoweReconect = Visibility.Visible;
            IsRemarks = Visibility.Hidden;
            OKText = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_ConnectBtn");
            ShowCoopYMW7 = Visibility.Hidden;
            IsHeaderEnabled = true;
            HeaderChkVisibility = Visibility.Visible;

            _interprocessComService = container.Resolve<IInterprocessComService>();
            if (_interprocessComService.AppExecMode == AppExecMode.MPE_HD)
            {
                ShoweReconect = Visibility.Hidden;
                IsRemarks = Visibility.Visible;
                OKText = _resourceService.GetResourceString(strResouceName, "Offline_OKButton");
                ShowCoopYMW7 = Visibility.Visible;
            }

            datas = new ObservableCollection<Axis>();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the handler into a local before the null check, so a subscriber removed between
        /// the check and the call cannot lead to a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public UserControl View { get; set; }

        #region 再取得
        private DelegateCommand btnReSearchServoCommand;
        /// <summary>
        /// Created on first access and reused afterwards, so every binding sees the same command
        /// instance.
        /// </summary>
        public ICommand BtnReSearchServoCommand
        {
            get { return btnReSearchServoCommand ?? (btnReSearchServoCommand = new DelegateCommand(ReSearchServoCommand)); }
        }

        /// <summary>
        /// This property and the three after it are plain auto-properties without change
        /// notification, so the view only sees the values set in the constructor.
        /// </summary>
        public Visibility ShoweReconect { get; set; }

        public Visibility IsRemarks { get; set; }

        public string OKText { get; set; }

        public Visibility ShowCoopYMW7 { get; set; }

        /// <summary>
        /// Recomputed from SelectCommunicationType on every read; the view only refreshes it when
        /// UpdateDetectAxisInfoDisp raises ShowUsbWarning.
        /// </summary>
        public Visibility ShowUsbWarning
        {
            get
            {
                if (SelectCommunicationType == SelectType.communicationUSB)
                {
                    return Visibility.Visible;
                }
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Only publishes SetViewModeEvents with 0; the subscriber switches the screen, and no
        /// state in this class changes.
        /// </summary>
        private void ReSearchServoCommand()
        {
            eventAggregator.GetEvent<SetViewModeEvents>().
                Publish(0);
        }
        #endregion 再取得

        #region 接続
        private DelegateCommand btnConnectServoCommand;
        /// <summary>
        /// Lazily created like the other commands; it runs ConnectServoCommand.
        /// </summary>
        public ICommand BtnConnectServoCommand
        {
            get { return btnConnectServoCommand ?? (btnConnectServoCommand = new DelegateCommand(ConnectServoCommand)); }
        }

        /// <summary>
        /// Collects the Index of every checked row and refuses an empty selection, then branches on
        /// _starttype. Edit requires exactly one row and then falls through to ConnectServoEvents.
        /// The three MPEHD start types each publish their own event and return. Any other start
        /// type first checks the axis limit and then publishes ConnectServoEvents.
        /// </summary>
        private void ConnectServoCommand()
        {
            // Holds the first search index of each checked row in display order; this list becomes
            // the payload of ConnectServoEvents.
            ArrayList arrayList = new ArrayList();
            foreach (Axis axis in datas)
            {
                if (axis.Check == true)
                {
                    arrayList.Add(axis.Index);
                }
            }

            if (arrayList.Count == 0)
            {
                _messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "OnlineResultServo_NotSelected"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // Edit accepts exactly one row; after that check it continues to the
            // ConnectServoEvents publish at the end of the method.
            if (_starttype == StartTypes.Edit)
            {
                if (arrayList.Count != 1)
                {
                    _messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "OnlineResultServo_SelectOnlyOne"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            else if (_starttype == StartTypes.MPEHDCompare)
            {
                // Compare also accepts a single row, but it builds its own event from the row's
                // AxisNo text instead of the index list.
                if (arrayList.Count != 1)
                {
                    _messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "OnlineResultServo_SelectOnlyOne"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
                // ServoAxisInfoList and TypeList are filled in parallel, one element per checked
                // row, so the subscriber pairs them by position.
                CompareProjectFileEventsArgs bpS = new CompareProjectFileEventsArgs();
                bpS.strTempFolderPath = _strTempPath;
                bpS.ServoAxisInfoList = new List<SW_AXISNO_CONTAIN_ADDAXISNO[]>();
                bpS.TypeList = new List<int>();

                foreach (Axis axis in datas)
                {
                    if (axis.Check == true)
                    {
                        // Each checked row becomes one array with one element per line of its
                        // AxisNo text; nAddAxisNo stays -1 when the row has only one line.
                        SW_AXISNO_CONTAIN_ADDAXISNO[] ServoInfo;
                        SW_AXISNO_CONTAIN_ADDAXISNO SInfo = new SW_AXISNO_CONTAIN_ADDAXISNO();
                        SInfo.nAddAxisNo = -1;
                        SInfo.nCirNo = Convert.ToInt32(axis.CirNo);
                        // AxisNo lines are separated by '\n', as built by the Update methods when
                        // entries are merged.
                        string[] ServoAxisNo = axis.AxisNo.Split('\n');
                        int count = ServoAxisNo.Length;
                        ServoInfo = new SW_AXISNO_CONTAIN_ADDAXISNO[count];
                        if (count > 1)
                        {
                            for (int i = 0; i < count; ++i)
                            {
                                // Example: the line "01(02-03)" gives the station "01", read as
                                // hex, which is 1, and the additional axis "03", read by
                                // Convert.ToInt32 in base 10, which is 3.
                                SInfo.nStationNo = Convert.ToInt32(ServoAxisNo[i].Split('(')[0], 16);
                                SInfo.nAddAxisNo = Convert.ToInt32(ServoAxisNo[i].Split('(')[1].Split('-')[1].Replace(")", ""));
                                ServoInfo[i] = SInfo;
                            }
                            //AddAxisNo昇順に並び変える
                            for (int i = 0; i < ServoInfo.Length - 1; i++)
                            {
                                for (int j = ServoInfo.Length - 1; j > i; j--)
                                {
                                    // Bubble sort by nAddAxisNo: each pass moves the smallest
                                    // remaining value to the front, so values 2, 0, 1 end as 0, 1,
                                    // 2. Equal values keep their order, because only a strictly
                                    // greater left neighbour is swapped.
                                    if (ServoInfo[j - 1].nAddAxisNo > ServoInfo[j].nAddAxisNo)
                                    {
                                        SW_AXISNO_CONTAIN_ADDAXISNO tmp = ServoInfo[j - 1];
                                        ServoInfo[j - 1] = ServoInfo[j];
                                        ServoInfo[j] = tmp;
                                    }
                                }
                            }
                            bpS.ServoAxisInfoList.Add(ServoInfo);
                        }
                        else
                        {
                            // A single-line AxisNo such as "01(02)" yields station 1 and keeps
                            // nAddAxisNo at -1.
                            SInfo.nStationNo = Convert.ToInt32(ServoAxisNo[0].Split('(')[0], 16);

                            ServoInfo[0] = SInfo;
                            bpS.ServoAxisInfoList.Add(ServoInfo);
                        }
                        // Type comes from the row's Type, which the MP overload fills from ulType;
                        // it is added once per row, so it lines up with ServoAxisInfoList.
                        bpS.TypeList.Add(Convert.ToInt32(axis.Type));
                    }
                }
                eventAggregator.GetEvent<CompareProjectFileEvents>().Publish(bpS);
                return;
            }
            else if (_starttype == StartTypes.MPEHDOpen)
            {
                // Builds five parallel lists, one element per checked row in display order; the
                // subscriber has to read them index by index.
                OpenProjectFileForViewerEventsArgs bpS = new OpenProjectFileForViewerEventsArgs();
                bpS.strTempFolderPath = _strTempPath;
                bpS.CirNoList = new List<int>();
                bpS.AxisNoList = new List<int>();
                bpS.TypeList = new List<int>();
                bpS.Type2List = new List<int>();
                bpS.LogicalNameList = new List<string>();

                foreach (Axis axis in datas)
                {
                    if (axis.Check == true)
                    {
                        bpS.CirNoList.Add(Convert.ToInt32(axis.CirNo));
                        // Only the text before '(' is used here, read as hex: "01(02-00)" gives 1.
                        bpS.AxisNoList.Add(Convert.ToInt32(axis.AxisNo.Split('(')[0], 16));
                        bpS.TypeList.Add(Convert.ToInt32(axis.Type));
                        // Strips the placeholder from the row itself, not only from the event
                        // data, so the row's LogicalAxisName stays changed after this call. The
                        // part after the first ':' is then sent: "Axis#0103:Feed" gives "Feed",
                        // and "Axis#0103:-----" becomes "Axis#0103:" and gives an empty string.
                        if (axis.LogicalAxisName.Contains("-----"))
                        {
                            axis.LogicalAxisName = axis.LogicalAxisName.Replace("-----", "");
                        }
                        bpS.LogicalNameList.Add(string.IsNullOrEmpty(axis.LogicalAxisName) ? "" : axis.LogicalAxisName.Split(':')[1]);
                        // 1 when the axis text carries an extension address, as in "01(02-00)",
                        // and 0 for "01(02)".
                        if (axis.AxisNo.Contains("-"))
                        {
                            bpS.Type2List.Add(1);
                        }
                        else
                        {
                            bpS.Type2List.Add(0);
                        }
                    }
                }
                eventAggregator.GetEvent<OpenProjectFileForViewerEvents>().Publish(bpS);
                return;
            }
            else if (_starttype == StartTypes.MPEHDAdd)
            {
                //com.Data伝送ロック用イベント発行
                eventAggregator.GetEvent<SendAddAxisReqEvents>().Publish(new EventArgs());

                // Sends one add-axis request per checked row, after the lock event above. The
                // values are cut out of AxisNo assuming the "SS(AA…" layout: for "01(02-03)" the
                // axis is characters 3–4 read as hex, 2, the extension is the two characters after
                // the first '-' read as hex, 3, and the station is the text before '(' read as
                // hex, 1. Without a '-' the extension is 0.
                foreach (Axis axis in datas)
                {
                    if (axis.Check == true)
                    {
                        //2軸目以降はStationNoが異なるのでEdit軸情報画面新規登録イベント発行
                        _interprocessComService.SendAddAxisReq(Convert.ToInt32(axis.CirNo), Convert.ToInt32(axis.AxisNo.Substring(3, 2), 16),
                            axis.AxisNo.Contains("-") ? Convert.ToInt32(axis.AxisNo.Split('-')[1].Substring(0, 2), 16) : 0,
                            Convert.ToInt32(axis.AxisNo.Split('(')[0], 16));
                    }
                }
                // Unlike Edit, the add path never reaches ConnectServoEvents.
                return;
            }
            else
            {
                //製品情報最大描く数
                int nSelectAxisCount = GetSelectAxisCount();
                //現在の制御軸と選択軸数も含む
                if (!_functionProject.CheckAddComponentNum(nSelectAxisCount))
                {
                    // Shown when CheckAddComponentNum rejects the total from GetSelectAxisCount;
                    // nothing is published in that case.
                    _messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "OnlineResultServo_ConnectMaxOver"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            // Reached only by Edit with exactly one row, and by start types outside the three
            // MPEHD ones once the limit check passes.
            eventAggregator.GetEvent<ConnectServoEvents>().Publish(arrayList);

        }

        /// <summary>
        /// 選択された制御軸の数を計算する
        /// </summary>
        /// <returns></returns>
        private int GetSelectAxisCount()
        {
            // Adds up AxisCount over the checked rows instead of counting rows: two checked rows
            // holding 2 and 1 merged entries give 3.
            int nSelectAxisCount = 0;

            foreach (Axis axis in datas)
            {
                if (axis.Check == false)
                {
                    continue;
                }
                nSelectAxisCount += axis.AxisCount;
            }
            return nSelectAxisCount;
        }
        #endregion 接続

        #region 閉じる
        private DelegateCommand btnCloseServoCommand;
        public ICommand BtnCloseServoCommand
        {
            get { return btnCloseServoCommand ?? (btnCloseServoCommand = new DelegateCommand(CloseServoCommand)); }
        }

        /// <summary>
        /// For MPEHDOpen and MPEHDCompare the temp folder is emptied by deleting it recursively and
        /// creating it again; Directory.Delete throws when the folder does not exist, so
        /// _strTempPath must name an existing folder at this point. SetViewModeEvents is then
        /// published with 3 for every start type.
        /// </summary>
        private void CloseServoCommand()
        {
            if (_starttype == StartTypes.MPEHDOpen || _starttype == StartTypes.MPEHDCompare)
            {
                //枝番ファイル削除
                Directory.Delete(_strTempPath, true); 
                Directory.CreateDirectory(_strTempPath);
            }

            eventAggregator.GetEvent<SetViewModeEvents>().Publish(3);
        }
        #endregion 閉じる

        /// <summary>
        /// Three-state header value: true when all enabled rows are checked, false when none are,
        /// null when the rows are mixed.
        /// </summary>
        private bool? _IsHeaderChecked = false;
        public bool? IsHeaderChecked
        {
            get { return _IsHeaderChecked; }
            set
            {
                // When the header is currently null and listChck is false, the assigned value is
                // ignored and the header becomes true, so the step after a mixed state checks all
                // enabled rows.
                if (_IsHeaderChecked == null && listChck == false)
                {
                    _IsHeaderChecked = true;
                }
                else
                {
                    _IsHeaderChecked = value;
                }
                if (datas == null)
                {
                    return;
                }

                // Only rows with IsEnable true are changed; disabled rows keep their Check value.
                // Each changed row raises its own Check notification.
                if (_IsHeaderChecked == true)
                {
                    foreach (Axis axis in datas.Where(x => x.Check == false && x.IsEnable == true))
                    {
                        axis.Check = true;
                        axis.OnPropertyChanged("Check");
                    }
                }
                else if (_IsHeaderChecked == false)
                {
                    foreach (Axis axis in datas.Where(x => x.Check == true && x.IsEnable == true))
                    {
                        axis.Check = false;
                        axis.OnPropertyChanged("Check");
                    }
                }

                // The header is then recomputed from the enabled rows only: both checked and
                // unchecked rows give null, only unchecked rows give false, only checked rows give
                // true. With no enabled rows none of the conditions holds and the value chosen
                // above stays. Example: three enabled rows with one of them checked end as null.
                IEnumerable<Axis> _currentNull = datas.Where(x => x.Check == false && x.IsEnable == true);
                IEnumerable<Axis> _currentTrue = datas.Where(x => x.Check == true && x.IsEnable == true);


                if (_currentTrue.Count() > 0 && _currentNull.Count() > 0)
                {
                    _IsHeaderChecked = null;
                }
                if (_currentTrue.Count() == 0 && _currentNull.Count() > 0)
                {
                    _IsHeaderChecked = false;
                }
                if (_currentTrue.Count() > 0 && _currentNull.Count() == 0)
                {
                    _IsHeaderChecked = true;
                }
                // Cleared on every assignment, so a listChck of true only affects the single
                // assignment that follows it.
                listChck = false;
                OnPropertyChanged("IsHeaderChecked");
            }
        }

        /// <summary>
        /// When true, the next assignment to IsHeaderChecked is taken as given even if the header
        /// is currently null. This class only ever resets it to false.
        /// </summary>
        public bool listChck = false;

        private bool _IsHeaderEnabled = false;
        /// <summary>
        /// Set true in the constructor; the only other assignment in this class sets it false, for
        /// MPEHDCompare in the MP overload.
        /// </summary>
        public bool IsHeaderEnabled
        {
            get { return _IsHeaderEnabled; }
            set
            {
                _IsHeaderEnabled = value;
                OnPropertyChanged("IsHeaderEnabled");
            }
        }

        private Visibility _HeaderChkVisibility;
        /// <summary>
        /// Set to Visible in the constructor; it raises its change notification on every
        /// assignment.
        /// </summary>
        public Visibility HeaderChkVisibility
        {
            get { return _HeaderChkVisibility; }
            set
            {
                _HeaderChkVisibility = value;
                OnPropertyChanged("HeaderChkVisibility");
            }
        }



        /// <summary>
        /// Stores the temp folder path first, because the compare, open and close paths read it
        /// later, then hands everything else to the MP overload.
        /// </summary>
        public void UpdateDetectAxisInfoHD(string strTempPath, EvlavanServoMP_OPEN_INFO[] MPOpenInfo, EvlavanServoAXIS_INFO[] info, EvlavanServoAXIS_NAME[] axisName, string[] stationComment,
            ushort[] nSerchStatus, StartTypes starttype, CMDeviceTypeNum cmdevType, SelectType selectType)
        {
            _strTempPath = strTempPath;
            UpdateDetectAxisInfo(MPOpenInfo, info, axisName, stationComment, nSerchStatus, starttype, cmdevType, selectType);
        }

        /// <summary>
        /// Builds rows from USB search data, where each info entry wraps its axis data in
        /// info[i].axis. A row is disabled when its serial number already belongs to a registered
        /// component, when the servo is reported as "UNSUPPORTED", or when the connection is in
        /// use.
        /// </summary>
        public void UpdateDetectAxisInfo(EvlavanServoDETECT_INFO[] info, ushort[] nSerchStatus, StartTypes starttype, SelectType selectType)

        {
            int i;
            int j;
            int nSAxisIndex;
            int nAxisCount;
            bool bFirstFlg;
            bool bCheckDisable;
            ushort usDAxis;
            string strAxisNo;
            string strServoMotor;
            string strAxisName;
            string strStationComment;
            string strOption;
            const string DefaultStationNO = "00";
            List<string> serialList;

            // Stored before anything else so the later commands act on the start type of this
            // search.
            _starttype = starttype;
            //すでに ソフトウェアに登録されているサーボアンプ
            serialList = GetConnectedServoSerialList();

            // The previous rows are dropped before the rebuild.
            datas.Clear();
            // nSerchStatus marks which positions of info hold a detected servo; zero positions are
            // skipped and also end any merge. i is advanced inside the merge loop, so once the
            // loop ends i points at the last merged entry and the for increment moves past the
            // whole group.
            for (i = 0; i < nSerchStatus.Length; i++)
            {
                if (nSerchStatus[i] != 0)
                {
                    nSAxisIndex = i;
                    nAxisCount = 1;
                    usDAxis = info[i].axis.axis;
                    // For series ID 7 the text for a single entry is node ID and axis, both
                    // two-digit hex: node 0x0A and axis 1 give "0A-01". This text is replaced if
                    // later entries are merged into the row.
                    if (7 == info[i].axis.lSeriesID)
                    {
                        strAxisNo = string.Format("{0}-{1}", info[i].lNodeID.ToString("X2"), info[i].axis.axis.ToString("X2"));
                    }
                    else
                    {
                        strAxisNo = info[i].axis.axis.ToString("X2");
                    }

                    // Empty strings are shown as the "-----" placeholder, here and in the other
                    // columns.
                    if (info[i].axis.motor_str == "")
                    {
                        strServoMotor = "-----";
                    }
                    else
                    {
                        strServoMotor = info[i].axis.motor_str;
                    }

                    if (info[i].axis_name == "")
                    {
                        strAxisName = "-----";
                    }
                    else
                    {
                        strAxisName = info[i].axis_name;
                    }

                    strStationComment = "-----";

                    strOption = "";
                    // Options are joined with commas: two options "A" and "B" give "A,B"; none
                    // gives "-----".
                    for (j = 0; j < info[i].axis.nOptionNum; j++)
                    {
                        if (j != 0)
                        {
                            strOption += ",";
                        }
                        strOption += info[i].axis.clsOption[j].option_str;
                    }
                    if (strOption == "")
                    {
                        strOption = "-----";
                    }


                    // Following entries join this row while their status is non-zero, their axis
                    // equals the first entry's axis, and their extension address is higher than
                    // the previous entry's; after i++ info[i] is the previous entry. Example: axes
                    // 1, 1, 2 with extension addresses 0, 1, 0 give one row "01-00\n01-01" with
                    // AxisCount 2, then a separate row for axis 2.
                    bFirstFlg = true;
                    for (j = (i + 1); j < nSerchStatus.Length; j++)
                    {
                        if (nSerchStatus[j] == 0)
                        {
                            break;
                        }
                        if (usDAxis != info[j].axis.axis)
                        {
                            break;
                        }
                        if (info[i].axis.exaddr >= info[j].axis.exaddr)
                        {
                            break;
                        }
                        // On the first merge the first line is rewritten with its extension
                        // address: "00(01-00)" for the station-based types, "01-00" for USB and
                        // the rest.
                        if (bFirstFlg)
                        {
                            switch (selectType)
                            {
                                case SelectType.communicationCM:
                                case SelectType.communicationPCI:
                                case SelectType.communicationRemotePCI:
                                case SelectType.communicationPCIExpress:
                                case SelectType.communicationRemotePCIExpress:
                                    strAxisNo = string.Format("{0}({1}-{2})", DefaultStationNO, info[i].axis.axis.ToString("X2"), info[i].axis.exaddr.ToString("X2"));
                                    break;
                                case SelectType.communicationUSB:
                                default:
                                    strAxisNo = string.Format("{0}-{1}", info[i].axis.axis.ToString("X2"), info[i].axis.exaddr.ToString("X2"));
                                    break;
                            }
                            bFirstFlg = false;
                        }
                        // Each merged entry adds one line to every multi-line column, so the lines
                        // of AxisNo, ServoMotor, AxisName and StationComment stay aligned.
                        switch (selectType)
                        {
                            case SelectType.communicationCM:
                            case SelectType.communicationPCI:
                            case SelectType.communicationRemotePCI:
                            case SelectType.communicationPCIExpress:
                            case SelectType.communicationRemotePCIExpress:
                                strAxisNo = string.Format("{0}\n{1}({2}-{3})", strAxisNo, DefaultStationNO, info[j].axis.axis.ToString("X2"),
                                    info[j].axis.exaddr.ToString("X2"));
                                break;
                            case SelectType.communicationUSB:
                            default:
                                strAxisNo = string.Format("{0}\n{1}-{2}", strAxisNo, info[j].axis.axis.ToString("X2"), info[j].axis.exaddr.ToString("X2"));
                                break;
                        }
                        strServoMotor += "\n";
                        if (info[j].axis.motor_str == "")
                        {
                            strServoMotor += "-----";
                        }
                        else
                        {
                            strServoMotor += info[j].axis.motor_str;
                        }

                        strAxisName += "\n";
                        if (info[j].axis_name == "")
                        {
                            strAxisName += "-----";
                        }
                        else
                        {
                            strAxisName += info[j].axis_name;
                        }

                        strStationComment += "\n";
                        strStationComment += "-----";
                        nAxisCount++;
                        // Keeps i on the last merged entry, so the next comparison is made against
                        // that entry and the outer loop resumes after the group.
                        i++;
                    }
                    // A row that merged nothing is wrapped in station "00" only for CM, PCI and
                    // RemotePCI: axis 1 gives "00(01)"; other types keep "01".
                    if (bFirstFlg)
                    {
                        switch (selectType)
                        {
                            case SelectType.communicationCM:
                            case SelectType.communicationPCI:
                            case SelectType.communicationRemotePCI:
                                strAxisNo = string.Format("{0}({1})", DefaultStationNO, strAxisNo);
                                break;
                            default:
                                break;
                        }
                    }

                    // Uses info[i], which is the last entry of a merged group, so the serial check
                    // and the values below come from that entry.
                    bCheckDisable = serialList.IndexOf(info[i].axis.cSerialNo) == -1 ? false : true;

                    if (info[i].axis.servo_str == "UNSUPPORTED")
                    {
                        bCheckDisable = true;
                    }

                    bool isInUse = false;
                    // Only USB asks IsInUseConnection here; every other type leaves isInUse false.
                    switch (selectType)
                    {
                        case SelectType.communicationUSB:
                            {
                                isInUse = _functionConnect.IsInUseConnection(null, info[i].axis, 0, DeviceTypeNum.DEVICE_USB);
                                if (isInUse)
                                {
                                    bCheckDisable = true;
                                }
                                break;
                            }
                        case SelectType.communicationEthernetDirect:
                            {
                                break;
                            }
                        case SelectType.communicationEthernetDirect_SVD:
                            break;
                        case SelectType.communicationCM:
                            break;
                        case SelectType.communicationPCI:
                            break;
                        case SelectType.communicationRemoteCM:
                            break;
                        case SelectType.communicationRemotePCI:
                            break;
                        case SelectType.communicationPCIExpress:
                            break;
                        case SelectType.communicationRemotePCIExpress:
                            break;
                        case SelectType.communicationHD:
                            break;
                        case SelectType.communicationPLC:
                            break;
                        default:
                            break;
                    }

                    // Index is the first search position of the row, while ServoName, SerialNo and
                    // SeriesID come from info[i], the group's last entry. CirNo is the "---"
                    // placeholder.
                    datas.Add(new Axis()
                    {
                        CheckDisable = bCheckDisable,
                        Index = nSAxisIndex,
                        AxisCount = nAxisCount,
                        Check = false,
                        CirNo = "---",
                        AxisNo = strAxisNo,
                        ServoName = info[i].axis.servo_str,
                        ServoMotor = strServoMotor,
                        Option = strOption,
                        AxisName = strAxisName,
                        StationComment = strStationComment,
                        SerialNo = info[i].axis.cSerialNo,
                        SeriesID = info[i].axis.lSeriesID,
                        IsInUse = isInUse
                    });
                }
            }
            // Always records USB, whatever selectType was passed, so the title, column header and
            // warning show the USB variants.
            SelectCommunicationType = SelectType.communicationUSB;
            UpdateDetectAxisInfoDisp();
        }

        /// <summary>
        /// Builds rows from controller search data that comes with parallel MPOpenInfo, axisName
        /// and stationComment arrays indexed like info. Compared with the USB overload it adds the
        /// circuit number, the station number, HD logical names and remarks, and it disables rows
        /// by circuit and axis match, servo state and in-use state.
        /// </summary>
        public void UpdateDetectAxisInfo(EvlavanServoMP_OPEN_INFO[] MPOpenInfo, EvlavanServoAXIS_INFO[] info, EvlavanServoAXIS_NAME[] axisName, string[] stationComment,
            ushort[] nSerchStatus, StartTypes starttype, CMDeviceTypeNum cmdevType, SelectType selectType)

        {
            int i;
            int j;
            int nSAxisIndex;
            int nAxisCount;
            bool bFirstFlg;
            bool bCheckDisable;
            ushort usDAxis;
            string strAxisNo;
            string strServoMotor;
            string strAxisName;
            string strStationComment;
            string strOption;
            string CirNo;
            string sRemarks = "";
            string logicalName = "";
            string DefaultStationNO = "00";
            const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

            _starttype = starttype;
            // Compare mode locks the header checkbox, so selection happens row by row.
            if (_starttype == StartTypes.MPEHDCompare)
            {
                IsHeaderEnabled = false;
            }

            // The previous rows are dropped before the rebuild.
            datas.Clear();

            for (i = 0; i < nSerchStatus.Length; i++)
            {
                if (nSerchStatus[i] != 0)
                {
                    nSAxisIndex = i;
                    nAxisCount = 1;
                    usDAxis = info[i].axis;
                    strAxisNo = info[i].axis.ToString("X2");

                    if (info[i].motor_str == "")
                    {
                        strServoMotor = "-----";
                    }
                    else
                    {
                        strServoMotor = info[i].motor_str;
                    }

                    if (axisName[i].axis_name == "")
                    {
                        strAxisName = "-----";
                    }
                    else
                    {
                        strAxisName = axisName[i].axis_name;
                    }

                    if (stationComment[i] == "")
                    {
                        strStationComment = "-----";
                    }
                    else
                    {
                        strStationComment = stationComment[i];
                    }

                    // The circuit number is bits 8–15 of axis_no, shown in decimal: axis_no 0x0305
                    // gives "3".
                    CirNo = ((info[i].axis_no >> 8) & 0xFF).ToString("D");
                    // Logical names are built only for HD: circuit 1, station 3 and no name give
                    // "Axis#0103:-----". For other types the value stays empty, because selectType
                    // is the same for the whole call.
                    if (selectType == SelectType.communicationHD)
                    {
                        if (info[i].logicalName == "")
                        {
                            logicalName = string.Format("Axis#{0:D2}{1}:{2}", Convert.ToInt32(CirNo), MPOpenInfo[i].nStationNo.ToString("D2"), "-----");
                        }
                        else
                        {
                            logicalName = string.Format("Axis#{0:D2}{1}:{2}", Convert.ToInt32(CirNo), MPOpenInfo[i].nStationNo.ToString("D2"), info[i].logicalName);
                        }
                    }
                    // The station of this row's first entry, in two-digit hex, used later when a
                    // single-entry row is wrapped.
                    DefaultStationNO = MPOpenInfo[i].nStationNo.ToString("X2");
                    strOption = "";
                    for (j = 0; j < info[i].nOptionNum; j++)
                    {
                        if (j != 0)
                        {
                            strOption += ",";
                        }
                        strOption += info[i].clsOption[j].option_str;
                    }
                    if (strOption == "")
                    {
                        strOption = "-----";
                    }


                    // bHD2軸 marks a row that belongs to a pair of entries even when the entries
                    // are not merged, which decides whether its extension address is shown.
                    bFirstFlg = true;
                    bool bHD2軸 = false;
                    for (j = (i + 1); j < nSerchStatus.Length; j++)
                    {
                        if (nSerchStatus[j] == 0)
                        {
                            break;
                        }
                        // An entry whose axis matches the next entry, or whose own extension
                        // address is non-zero, marks the pair. For HD the loop stops right there,
                        // so HD never merges entries into one row.
                        if ((usDAxis == info[j].axis) || info[i].exaddr > 0)
                        {
                            bHD2軸 = true;
                            if (selectType == SelectType.communicationHD)
                            {
                                break;
                            }
                        }
                        if (usDAxis != info[j].axis)
                        {
                            break;
                        }
                        // A first entry with series ID 7 never merges with the entries after it.
                        if (info[i].exaddr >= info[j].exaddr || info[i].lSeriesID == 7)
                        {
                            break;
                        }
                        if (bFirstFlg)
                        {
                            switch (selectType)
                            {
                                case SelectType.communicationCM:
                                case SelectType.communicationPCI:
                                case SelectType.communicationRemotePCI:
                                case SelectType.communicationEthernetDirect_SVD:
                                case SelectType.communicationPCIExpress:
                                case SelectType.communicationRemotePCIExpress:
                                case SelectType.communicationHD:
                                    // Unlike the other overloads, the first line uses the entry's
                                    // real station number in hex instead of "00".
                                    strAxisNo = string.Format("{0}({1}-{2})", MPOpenInfo[i].nStationNo.ToString("X2"), info[i].axis.ToString("X2"), info[i].exaddr.ToString("X2"));
                                    break;
                                case SelectType.communicationUSB:
                                default:
                                    strAxisNo = string.Format("{0}-{1}", info[i].axis.ToString("X2"), info[i].exaddr.ToString("X2"));
                                    break;
                            }
                            bFirstFlg = false;
                        }
                        switch (selectType)
                        {
                            case SelectType.communicationCM:
                            case SelectType.communicationPCI:
                            case SelectType.communicationRemotePCI:
                            case SelectType.communicationEthernetDirect_SVD:
                            case SelectType.communicationPCIExpress:
                            case SelectType.communicationRemotePCIExpress:
                            case SelectType.communicationHD:
                                // Each appended line uses the station number of its own entry.
                                strAxisNo = string.Format("{0}\n{1}({2}-{3})", strAxisNo, MPOpenInfo[j].nStationNo.ToString("X2"), info[j].axis.ToString("X2"),
                                    info[j].exaddr.ToString("X2"));
                                break;
                            case SelectType.communicationUSB:
                            default:
                                strAxisNo = string.Format("{0}\n{1}-{2}", strAxisNo, info[j].axis.ToString("X2"), info[j].exaddr.ToString("X2"));
                                break;
                        }
                        strServoMotor += "\n";
                        if (info[j].motor_str == "")
                        {
                            strServoMotor += "-----";
                        }
                        else
                        {
                            strServoMotor += info[j].motor_str;
                        }

                        strAxisName += "\n";
                        if (axisName[j].axis_name == "")
                        {
                            strAxisName += "-----";
                        }
                        else
                        {
                            strAxisName += axisName[j].axis_name;
                        }

                        strStationComment += "\n";
                        if (stationComment[j] == "")
                        {
                            strStationComment += "-----";
                        }
                        else
                        {
                            strStationComment += stationComment[j];
                        }
                        // HD logical names get one line per merged entry, in the same "Axis#"
                        // layout as the first.
                        if (selectType == SelectType.communicationHD)
                        {
                            logicalName += "\n";
                            if (info[j].logicalName == "")
                            {
                                logicalName += string.Format("Axis#{0:D2}{1}:{2}", Convert.ToInt32(CirNo), MPOpenInfo[j].nStationNo.ToString("D2"), "-----");
                            }
                            else
                            {
                                logicalName += string.Format("Axis#{0:D2}{1}:{2}", Convert.ToInt32(CirNo), MPOpenInfo[j].nStationNo.ToString("D2"), info[j].logicalName);
                            }
                        }
                        nAxisCount++;
                        i++;
                    }
                    // In MPE_HD mode, when the inner loop reached the end of the array (including
                    // when it never ran because this was the last entry), two last entries of the
                    // whole array sharing an axis also mark the pair. Example under HD: two
                    // entries, both axis 1, extension 0 and 1, station 1; the first is flagged in
                    // the loop, the second here, giving "01(01-00)" and "01(01-01)".
                    if(_interprocessComService.AppExecMode == AppExecMode.MPE_HD && ((j == nSerchStatus.Length) && (j - 2 >= 0) && (info[j - 2].axis == info[j - 1].axis)))//サーボが2つつながってる
                    {                      
                            bHD2軸 = true;                    
                    }
                    if (bFirstFlg)
                    {

                        // Formats rows that merged nothing: station-based types show "SS(AA-EE)"
                        // when part of a pair and "SS(AA)" otherwise, with SS from
                        // DefaultStationNO.
                        switch (selectType)
                        {
                            case SelectType.communicationUSB:
                                break;
                            case SelectType.communicationCM:
                            case SelectType.communicationPCI:
                            case SelectType.communicationRemotePCI:
                            case SelectType.communicationEthernetDirect_SVD:
                            case SelectType.communicationPCIExpress:
                            case SelectType.communicationRemotePCIExpress:
                            case SelectType.communicationHD:
                                if (bHD2軸)
                                {
                                    strAxisNo = string.Format("{0}({1}-{2})", MPOpenInfo[i].nStationNo.ToString("X2"), info[i].axis.ToString("X2"), info[i].exaddr.ToString("X2"));
                                }
                                else
                                {
                                    strAxisNo = string.Format("{0}({1})", DefaultStationNO, strAxisNo);
                                }
                                break;
                            // PLC shows the extension address only for series ID 7: axis 1 with
                            // extension 0 gives "01-00".
                            case SelectType.communicationPLC:
                                if (info[i].lSeriesID == 7)
                                {
                                    strAxisNo = string.Format("{0}-{1}", strAxisNo, info[i].exaddr.ToString("X2"));
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    // The circuit and axis come from the MPOpenInfo of the group's last entry; the
                    // result depends on _starttype, which was set at the top of this method.
                    bCheckDisable = CheckCirNoAxisNo(MPOpenInfo[i].nCirNo, MPOpenInfo[i].nAxisNo);

                    sRemarks = "";
                    // Any servo_state other than 1, or an "UNSUPPORTED" servo, goes through the
                    // start-type rules below, which can disable the row or add a remark.
                    if (info[i].servo_state != 1 || info[i].servo_str == "UNSUPPORTED")
                    {
                        sRemarks = "";
                        switch (_starttype)
                        {
                            case StartTypes.MPEHDAdd:
                                // Bits 16–23 of servo_state are compared with 0x06: a state of
                                // 0x00060000 gives 6. For MPEHDAdd only that value keeps the row's
                                // earlier enabled state.
                                if ((info[i].servo_state >> 16 & 0xFF) != 0x06)
                                {
                                    bCheckDisable = true;
                                }
                                break;
                            case StartTypes.MPEHDOpen:
                            case StartTypes.MPEHDCompare:
                                // Open and compare always disable such a row; the remark is added
                                // only when bits 16–23 equal 0x06.
                                bCheckDisable = true;
                                if ((info[i].servo_state >> 16 & 0xFF) == 0x06)
                                {
                                    sRemarks = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_Remarks_NonParameter");
                                }
                                break;
                            default:
                                bCheckDisable = true;
                                break;
                        }
                    }

                    bool isInUse = false;
                    bool isTargetCommunicationType = true;
                    // Chooses whether the row is checked for an existing connection: the
                    // controller, PLC, PCI and Ethernet types are checked, while USB, HD and any
                    // unlisted type are not.
                    switch (selectType)
                    {
                        // 使用中チェック対象通信タイプの場合
                        case SelectType.communicationCM:
                        case SelectType.communicationPCI:
                        case SelectType.communicationPLC:
                        case SelectType.communicationRemotePCI:
                        case SelectType.communicationEthernetDirect:
                        case SelectType.communicationEthernetDirect_SVD:
                        case SelectType.communicationPCIExpress:
                        case SelectType.communicationRemotePCIExpress:
                            isTargetCommunicationType = true;
                            break;
                        // 使用中チェック対象外の場合
                        case SelectType.communicationUSB:
                        case SelectType.communicationHD:
                        default:
                            isTargetCommunicationType = false;
                            break;
                    }
                    // 使用中チェック対象通信タイプの場合
                    if (isTargetCommunicationType == true)
                    {
                        // A connection in use disables the row in addition to the earlier rules;
                        // it never enables a row.
                        isInUse = _functionConnect.IsInUseConnection(MPOpenInfo[i], info[i], cmdevType, DeviceTypeNum.DEVICE_MP);
                        if (isInUse)
                        {
                            bCheckDisable = true;
                        }
                    }

                    // Adds the circuit number, ulType, remarks and logical name, which the other
                    // overloads leave unset.
                    datas.Add(new Axis()
                    {
                        CheckDisable = bCheckDisable,
                        Index = nSAxisIndex,
                        AxisCount = nAxisCount,
                        Check = false,
                        CirNo = CirNo,
                        AxisNo = strAxisNo,
                        ServoName = info[i].servo_str,
                        ServoMotor = strServoMotor,
                        Option = strOption,
                        AxisName = strAxisName,
                        StationComment = strStationComment,
                        SerialNo = info[i].cSerialNo,
                        SeriesID = info[i].lSeriesID,
                        Type = MPOpenInfo[i].ulType,
                        Remarks = sRemarks,
                        LogicalAxisName = logicalName,
                        IsInUse = isInUse
                    });
                }
            }

            // Unlike the USB and Ethernet overloads, the caller's type is stored as given.
            SelectCommunicationType = selectType;
            UpdateDetectAxisInfoDisp();
        }

        /// <summary>
        /// Builds rows from Ethernet search data in the same way as the MP overload, but with the
        /// station fixed at "00", no circuit number and no logical name. A row is disabled when a
        /// registered component already uses its IP address, when the servo is "UNSUPPORTED", or,
        /// for EthernetDirect, when the connection is in use.
        /// </summary>
        public void UpdateDetectEthernetAxisInfo(EvlavanServoMP_OPEN_INFO[] EthernetOpenInfo, EvlavanServoAXIS_INFO[] info, EvlavanServoAXIS_NAME[] axisName, string[] stationComment,
            ushort[] nSerchStatus, StartTypes starttype, CMDeviceTypeNum cmdevType, SelectType selectType)
        {
            int i;
            int j;
            int nSAxisIndex;
            int nAxisCount;
            bool bFirstFlg;
            bool bCheckDisable;
            ushort usDAxis;
            string strAxisNo;
            string strServoMotor;
            string strAxisName;
            string strStationComment;
            string strOption;
            const string DefaultStationNo = "00";

            List<string> serialList;

            _starttype = starttype;
            //すでに ソフトウェアに登録されているサーボアンプ
            serialList = GetConnectedServoSerialList();

            // The previous rows are dropped before the rebuild.
            datas.Clear();
            for (i = 0; i < nSerchStatus.Length; i++)
            {
                if (nSerchStatus[i] != 0)
                {
                    nSAxisIndex = i;
                    nAxisCount = 1;
                    usDAxis = info[i].axis;
                    strAxisNo = info[i].axis.ToString("X2");

                    if (info[i].motor_str == "")
                    {
                        strServoMotor = "-----";
                    }
                    else
                    {
                        strServoMotor = info[i].motor_str;
                    }

                    if (axisName[i].axis_name == "")
                    {
                        strAxisName = "-----";
                    }
                    else
                    {
                        strAxisName = axisName[i].axis_name;
                    }

                    strStationComment = "-----";

                    strOption = "";
                    for (j = 0; j < info[i].nOptionNum; j++)
                    {
                        if (j != 0)
                        {
                            strOption += ",";
                        }
                        strOption += info[i].clsOption[j].option_str;
                    }
                    if (strOption == "")
                    {
                        strOption = "-----";
                    }

                    bFirstFlg = true;
                    // Same merge rule as the USB overload: same axis and a rising extension
                    // address; i is advanced so the group is skipped by the outer loop.
                    for (j = (i + 1); j < nSerchStatus.Length; j++)
                    {
                        if (nSerchStatus[j] == 0)
                        {
                            break;
                        }
                        if (usDAxis != info[j].axis)
                        {
                            break;
                        }
                        if (info[i].exaddr >= info[j].exaddr)
                        {
                            break;
                        }
                        // The first merge rewrites the first line with station "00" for the
                        // station-based types and as "AA-EE" otherwise.
                        if (bFirstFlg)
                        {
                            switch (selectType)
                            {
                                case SelectType.communicationCM:
                                case SelectType.communicationPCI:
                                case SelectType.communicationRemotePCI:
                                case SelectType.communicationPCIExpress:
                                case SelectType.communicationRemotePCIExpress:
                                    strAxisNo = string.Format("{0}({1}-{2})", DefaultStationNo, info[i].axis.ToString("X2"), info[i].exaddr.ToString("X2"));
                                    break;
                                case SelectType.communicationUSB:
                                default:
                                    strAxisNo = string.Format("{0}-{1}", info[i].axis.ToString("X2"), info[i].exaddr.ToString("X2"));
                                    break;
                            }
                            bFirstFlg = false;
                        }
                        switch (selectType)
                        {
                            case SelectType.communicationCM:
                            case SelectType.communicationPCI:
                            case SelectType.communicationRemotePCI:
                            case SelectType.communicationPCIExpress:
                            case SelectType.communicationRemotePCIExpress:
                                strAxisNo = string.Format("{0}\n{1}({2}-{3})", strAxisNo, DefaultStationNo, info[j].axis.ToString("X2"),
                                    info[j].exaddr.ToString("X2"));
                                break;
                            case SelectType.communicationUSB:
                            default:
                                strAxisNo = string.Format("{0}\n{1}-{2}", strAxisNo, info[j].axis.ToString("X2"), info[j].exaddr.ToString("X2"));
                                break;
                        }
                        strServoMotor += "\n";
                        if (info[j].motor_str == "")
                        {
                            strServoMotor += "-----";
                        }
                        else
                        {
                            strServoMotor += info[j].motor_str;
                        }

                        strAxisName += "\n";
                        if (axisName[j].axis_name == "")
                        {
                            strAxisName += "-----";
                        }
                        else
                        {
                            strAxisName += axisName[j].axis_name;
                        }

                        strStationComment += "\n";
                        strStationComment += "-----";
                        nAxisCount++;
                        i++;
                    }
                    // A row that merged nothing is wrapped as "00(AA)" only for the station-based
                    // types listed; USB and Ethernet keep the plain hex axis.
                    if (bFirstFlg)
                    {
                        switch (selectType)
                        {
                            case SelectType.communicationUSB:
                                break;
                            case SelectType.communicationCM:
                            case SelectType.communicationPCI:
                            case SelectType.communicationRemotePCI:
                            case SelectType.communicationPCIExpress:
                            case SelectType.communicationRemotePCIExpress:
                                strAxisNo = string.Format("{0}({1})", DefaultStationNo, strAxisNo);
                                break;
                            default:
                                break;
                        }
                    }

                    //製品情報にシリアル番号が無くても許可
                    bCheckDisable = CheckIPAddress(EthernetOpenInfo[i].IPAddress);

                    // "UNSUPPORTED" disables the row regardless of the IP result above.
                    if (info[i].servo_str == "UNSUPPORTED")
                    {
                        bCheckDisable = true;
                    }

                    bool isInUse = false;
                    // Only EthernetDirect asks IsInUseConnection; the other types leave isInUse
                    // false.
                    switch (selectType)
                    {
                        case SelectType.communicationEthernetDirect:
                            isInUse = _functionConnect.IsInUseConnection(EthernetOpenInfo[i], info[i], cmdevType, DeviceTypeNum.DEVICE_MP);
                            if (isInUse)
                            {
                                bCheckDisable = true;
                            }
                            break;
                        case SelectType.communicationUSB:
                            break;
                        case SelectType.communicationCM:
                            break;
                        case SelectType.communicationPCI:
                            break;
                        case SelectType.communicationRemoteCM:
                            break;
                        case SelectType.communicationRemotePCI:
                            break;
                        case SelectType.communicationEthernetDirect_SVD:
                            break;
                        case SelectType.communicationPCIExpress:
                            break;
                        case SelectType.communicationRemotePCIExpress:
                            break;
                        case SelectType.communicationHD:
                            break;
                        case SelectType.communicationPLC:
                            break;
                        default:
                            break;
                    }

                    // As in the other overloads, Index is the group's first position and the servo
                    // name, serial and series come from its last entry.
                    datas.Add(new Axis()
                    {
                        CheckDisable = bCheckDisable,
                        Index = nSAxisIndex,
                        AxisCount = nAxisCount,
                        Check = false,
                        CirNo = "---",
                        AxisNo = strAxisNo,
                        ServoName = info[i].servo_str,
                        ServoMotor = strServoMotor,
                        Option = strOption,
                        AxisName = strAxisName,
                        StationComment = strStationComment,
                        SerialNo = info[i].cSerialNo,
                        SeriesID = info[i].lSeriesID,
                        IsInUse = isInUse
                    });
                }
            }

            // Always records EthernetDirect, whatever selectType was passed, so the Ethernet title
            // and the PLC-style column header are shown.
            SelectCommunicationType = SelectType.communicationEthernetDirect;
            UpdateDetectAxisInfoDisp();
        }


        //シリアル番号取得
        /// <summary>
        /// すでに ソフトウェアに登録されているサーボアンプ
        /// </summary>
        private List<string> GetConnectedServoSerialList()
        {
            IComponent tempComponent;
            EvlavanServoAXIS_INFO servoAxisInfo;

            // Walks every component id returned for uint.MaxValue and keeps the non-empty serial
            // numbers. An exception partway stops the walk and returns what was collected so far,
            // so callers get a shorter list instead of an error.
            List<string> serialList = new List<string>();
            try
            {
                //既に接続しているサーボ情報が存在する場合はそれぞれのサーボの情報を参照して再度リストを作る
                List<uint> comIds = componentService.GetComponentList(uint.MaxValue);
                foreach (uint item in comIds)
                {
                    tempComponent = componentService.GetComponent(item);
                    servoAxisInfo = tempComponent.GetAxisInfo();
                    if (servoAxisInfo.cSerialNo != "")
                    {
                        serialList.Add(servoAxisInfo.cSerialNo);
                    }
                }
            }
            catch
            {

            }
            return serialList;
        }


        /// <summary>
        /// Runs after every rebuild: resets the header, applies automatic selection, raises the
        /// computed properties and reports an empty result.
        /// </summary>
        private void UpdateDetectAxisInfoDisp()
        {
            // Goes through the IsHeaderChecked setter, so the enabled-row rules and the listChck
            // reset apply here as well.
            IsHeaderChecked = false;
            // A single enabled row is checked automatically, so the user can connect at once.
            if (datas.Count == 1 && datas[0].CheckDisable == false)
            {
                datas[0].Check = true;
            }
            // For PLC outside Edit, the first enabled rows are checked automatically up to 16:
            // with 20 enabled rows, the first 16 in display order are checked and the rest stay
            // clear.
            if ((SelectCommunicationType == SelectType.communicationPLC) && (_starttype != StartTypes.Edit))
            {
                int nSelectCount = 0;
                for (int i = 0; i < datas.Count; i++)
                {
                    if (datas[i].CheckDisable == false)
                    {
                        datas[i].Check = true;
                        nSelectCount++;
                    }
                    if (nSelectCount >= 16)
                    {
                        break;
                    }
                }
            }

            // Raised here because TitleText, ColumnAxisNumber and ShowUsbWarning are computed from
            // SelectCommunicationType, which the caller sets just before this method.
            OnPropertyChanged("datas");
            OnPropertyChanged("TitleText");
            OnPropertyChanged("ColumnAxisNumber");
            OnPropertyChanged("ShowUsbWarning");
            // An empty result still updates the view first, then shows the not-found message.
            if (datas.Count == 0)
                _messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "OnlineResultServo_ServoNotFound"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

        }

        /// <summary>
        /// Chosen by SelectCommunicationType: PCI and PCIExpress share one title, as do the two
        /// remote PCI types and the two Ethernet types. RemoteCM and any unlisted type leave the
        /// title empty.
        /// </summary>
        public string TitleText
        {
            get
            {
                const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";
                string strTitle = "";
                switch (SelectCommunicationType)
                {
                    case SelectType.communicationUSB:
                        strTitle = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_WindowTitleUSB");
                        break;
                    case SelectType.communicationCM:
                        strTitle = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_WindowTitleController");
                        break;
                    case SelectType.communicationPCI:
                        strTitle = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_WindowTitlePCI");
                        break;
                    case SelectType.communicationRemotePCI:
                        strTitle = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_WindowTitleRemotePCI");
                        break;
                    case SelectType.communicationPLC:
                        strTitle = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_WindowTitlePLC");
                        break;
                    case SelectType.communicationEthernetDirect:
                    case SelectType.communicationEthernetDirect_SVD:
                        strTitle = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_WindowTitleEthernet");
                        break;
                    case SelectType.communicationPCIExpress:
                        strTitle = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_WindowTitlePCI");
                        break;
                    case SelectType.communicationRemotePCIExpress:
                        strTitle = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_WindowTitleRemotePCI");
                        break;
                    case SelectType.communicationHD:
                        strTitle = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_WindowTitleAixsSelectDlg");
                        break;
                }
                return strTitle;
            }
        }

        /// <summary>
        /// Matches the AxisNo formats: the station-based types, whose text looks like "SS(AA)",
        /// share one header, while USB and all other types get the PLC header.
        /// </summary>
        public string ColumnAxisNumber
        {
            get
            {
                const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";
                string strTitle = "";
                switch (SelectCommunicationType)
                {
                    case SelectType.communicationCM:
                    case SelectType.communicationPCI:
                    case SelectType.communicationRemotePCI:
                    case SelectType.communicationEthernetDirect_SVD:
                    case SelectType.communicationPCIExpress:
                    case SelectType.communicationRemotePCIExpress:
                    case SelectType.communicationHD:
                        strTitle = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_ColumnAxisNumber");
                        break;
                    case SelectType.communicationUSB:
                    default:
                        strTitle = _resourceService.GetResourceString(strResouceName, "OnlineResultServo_ColumnAxisNumberPLC");
                        break;
                }
                return strTitle;
            }
        }

        /// <summary>
        /// CNoとAxisNoから、同一制御軸を判別する
        /// </summary>
        /// <param name="cirNo"></param>
        /// <param name="axisNo"></param>
        private bool CheckCirNoAxisNo(short cirNo, short axisNo)
        {
            // Stays false unless a matching component is found; an exception before that also
            // returns false.
            bool bIsSameAxis = false;
            try
            {
                //入力したサーボアンプ情報（解析できていないサーボも含む）から、情報を取得し、制御軸が同じかチェック
                List<uint> comIds = componentService.GetComponentList(uint.MaxValue);

                // Components that come back null are skipped.
                foreach (uint item in comIds)
                {
                    IComponent tempComponent = componentService.GetComponent(item);
                    if (tempComponent != null)
                    {
                        EvlavanServoMP_OPEN_INFO MpOpenInfo = tempComponent.GetMpOpenInfo();

                        //サーボ追加
                        if (_starttype == StartTypes.MPEHDAdd)
                        {
                            EvlavanServoAXIS_INFO servoAxisInfo = tempComponent.GetAxisInfo();
                            // For MPEHDAdd a component matches when bits 8–15 of its axis_no equal
                            // the circuit and its axis equals the axis: axis_no 0x0203 with axis 3
                            // matches circuit 2, axis 3.
                            if ((servoAxisInfo.axis_no >> 8 & 0xff) == cirNo &&
                                servoAxisInfo.axis == axisNo)
                            {
                                bIsSameAxis = true;
                                break;
                            }
                        }
                        else if (_starttype == StartTypes.MPEHDCompare || _starttype == StartTypes.MPEHDOpen)
                        {
                            // For compare and open the search stops at the first non-null
                            // component, so this check never disables a row for those start types.
                            break;
                        }
                        else if (MpOpenInfo.nCirNo == cirNo && MpOpenInfo.nAxisNo == axisNo)
                        {
                            // In Edit, a matching component that is offline ends the search with
                            // false, leaving the row selectable; an online one, or any match under
                            // other start types, returns true.
                            if (_starttype == StartTypes.Edit)
                            {
                                if (tempComponent.GetIsOnline() == false)
                                {
                                    break;
                                }
                            }
                            bIsSameAxis = true;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            return bIsSameAxis;
        }

        /// <summary>
        /// Returns true when any registered component's MpOpenInfo carries the same IP address
        /// string. The loop stops at the first match, and an exception during the walk leaves the
        /// result false.
        /// </summary>
        private bool CheckIPAddress(string sIp)
        {
            bool bIsSameIp = false;
            try
            {
                //IPアドレスで、制御軸を識別するためシリアル番号を取る必要がない
                List<uint> comIds = componentService.GetComponentList(uint.MaxValue);

                foreach (uint item in comIds)
                {
                    IComponent tempComponent = componentService.GetComponent(item);
                    if (tempComponent != null && tempComponent.GetMpOpenInfo().IPAddress.Equals(sIp))
                    {
                        bIsSameIp = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            return bIsSameIp;
        }
    }
}
