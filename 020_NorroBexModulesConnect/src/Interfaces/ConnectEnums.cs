/*
 * Holds the enumerations that the connect screens share for connection method, start mode, view
 * mode, device icon, scroll direction, search result, link and protocol kinds, network events,
 * axis motor kind, servo series and component ids. Several enums give one number more than one
 * name. Those names are aliases, so only the number counts when a value is compared, stored or
 * switched on.
 */
namespace NorroBex.Modules.Connect.Interfaces
{
    /// <summary>
    /// 通信方式
    /// </summary>
    public enum SelectType
    {
        /// <summary>
        /// These five names all equal 0, so communicationEthernet compares equal to
        /// communicationInitialize and Unselected. A switch cannot have separate case labels for
        /// them, and ToString on 0 may yield any of the five names.
        /// </summary>
        communicationInitialize = 0,    // 未選択（オンライン接続なし）
        Unselected = communicationInitialize,
        none = communicationInitialize,
        communicationNull = communicationInitialize,
        communicationEthernet = communicationInitialize,
        /// <summary>
        /// Numbering resumes after 0, so communicationUSB is 1 and the rest count up in order to
        /// communicationHD at 11.
        /// </summary>
        communicationUSB,
        communicationCM,
        communicationRemoteCM,
        communicationPCI,
        communicationRemotePCI,
        communicationPCIExpress,
        communicationRemotePCIExpress,
        communicationPLC,
        communicationEthernetDirect,
        communicationEthernetDirect_SVD,
        communicationHD,
    }

    /// <summary>
    /// 画面の起動方法
    /// </summary>
    public enum StartTypes
    {
        New,
        Edit,
        PlugAndPlay,
        MPEHDOpen,
        MPEHDCompare,
        MPEHDAdd,
    }

    /// <summary>
    /// 表示モード（SetViewModeEventsの値）
    /// </summary>
    public enum ViewMode
    {
        /// <summary>
        /// Online and offline modes share numbers: ViewModeInitial and SelectListView are both 0,
        /// and ViewModeOnlineResult and Servo are both 1. A test such as mode == ViewMode.Servo is
        /// therefore also true for ViewModeOnlineResult, and 2 has no name.
        /// </summary>
        ViewModeInitial = 0,        // オンライン：接続方式選択
        ViewModeOnlineResult = 1,   // オンライン：検索結果
        ViewModeClose = 3,          // 画面を閉じる
        SelectListView = 0,         // オフライン：サーボ選択
        Servo = 1,                  // オフライン：サーボ詳細設定
    }

    /// <summary>
    /// 接続機器（アイコンアニメーション用）
    /// </summary>
    public enum SelectDevice
    {
        /// <summary>
        /// Values run from 0 to 10. Values 1 to 10 match the SelectType numbers of communicationUSB
        /// through communicationEthernetDirect_SVD, with SelectDeviceMP at communicationCM's 2, and
        /// nothing here matches communicationHD's 11.
        /// </summary>
        SelectDeviceInitial,
        SelectDeviceUSB,
        SelectDeviceMP,
        SelectDeviceRemoteCM,
        SelectDevicePCI,
        SelectDeviceRemotePCI,
        SelectDevicePCIExpress,
        SelectDeviceRemotePCIExpress,
        SelectDevicePLC,
        SelectDeviceEthernetDirect,
        SelectDeviceEthernetDirect_SVD,
    }

    /// <summary>
    /// 局番のスクロール方向
    /// </summary>
    public enum Scroll
    {
        None,
        LineLeft,
        LineRight,
    }

    /// <summary>
    /// 検索結果
    /// </summary>
    public enum BLResult : uint
    {
        BL_NORMAL = 0,
        BL_ERR_GENERAL = 1,
    }

    /// <summary>
    /// Ethernet直結の種別（EthernetTypeSelected）
    /// </summary>
    public enum EthernetTypes
    {
        EthernetDirect = 0,
        ThroughSVD = 1,
    }

    /// <summary>
    /// MECHATROLINKの種別（0:M2、1:M3）
    /// </summary>
    public enum MECHATROLINKTypes
    {
        M2 = 0,
        M3 = 1,
    }

    /// <summary>
    /// PLCのMECHATROLINKタイプ
    /// </summary>
    public enum eConnectPLCMechatroLinkType
    {
        M2 = 0,
        CSP = 1,
    }

    /// <summary>
    /// リモートの通信形式（0:Ver7、1:Ver6）
    /// </summary>
    public enum RemoteCommunicationform
    {
        udp = 0,
        tcp = 1,
    }

    /// <summary>
    /// リモートPCI Expressの通信形式
    /// </summary>
    public enum eConnectRemoteCommunicationform
    {
        SingleComunicationform = 0,
        MultipleComunicationform = 1,
    }

    /// <summary>
    /// NetworkInfoChangeEventsの値
    /// </summary>
    public enum NetworkInfoType
    {
        PCSetting = 1,
    }

    /// <summary>
    /// NetworkInfoChangeEventsの値
    /// </summary>
    public enum PCNetworkChange
    {
        Online = 2,
    }

    /// <summary>
    /// オフライン軸情報のモータ種別（YeGetOfflineSvControlTypeMaskValueIFの引数）
    /// </summary>
    public enum AXIS_SELECT : ushort
    {
        SV_AXIS_SELECT_ROTARY = 0,
        SV_AXIS_SELECT_LINEAR = 1,
        SV_AXIS_SELECT_DD = 2,
    }

    /// <summary>
    /// サーボシリーズID（仕様番号の表記を決める）
    /// </summary>
    public enum SeriesID : uint
    {
        SERIES_ML3 = 0x0001,
        SERIES_ML3P = 0x0002,
        SERIES_EY3 = 0x0003,
        SERIES_MAX = 0x000F,    // 未設定
    }

    /// <summary>
    /// コンポーネントIDの定義
    /// </summary>
    public static class SWConst
    {
        public enum COMPONENT_DEFINE
        {
            COMPONENTID_ONLINE = 0xF000,    // オンライン画面が使うID（構成のIDとは重ならない）
        }

        public enum COMPONENT_ONLINE
        {
            EDIT = 1,                       // 編集中の構成
        }
    }
}
