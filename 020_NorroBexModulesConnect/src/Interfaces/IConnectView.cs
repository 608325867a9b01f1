/*
 * Declares the contracts between the connect view models and their views. View models expose the
 * UserControl they drive, online views receive mode, device and detection results, sub views
 * report and restore per-connection settings, and the offline view models hand over servo and axis
 * data. Views implement the view interfaces and can forward the calls to a view model, as the
 * search result list does.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.DataItem;
using static NorroBex.Infrastructure.Interfaces.ComponentInfo;

namespace NorroBex.Modules.Connect.Interfaces
{
    /// <summary>
    /// 表示ビューを保持するビューモデル
    /// </summary>
    public interface IConnectViewModel
    {
        UserControl View { get; set; }
    }

    /// <summary>
    /// オンライン接続画面（メイン画面と検索結果画面）
    /// </summary>
    public interface IConnectOnlineView
    {
        void SetViewMode(ViewMode mode);
        void SetSelectDevice(SelectDevice device);
        /// <summary>
        /// The overloads differ by the records passed: this one takes detection records, and the
        /// next takes MP open records, axis names, station comments and a controller device type;
        /// nSerchStatus comes with each.
        /// </summary>
        void UpdateDetectAxisInfo(EvlavanServoDETECT_INFO[] info, ushort[] nSerchStatus, StartTypes starttype, SelectType selectType);
        void UpdateDetectAxisInfo(EvlavanServoMP_OPEN_INFO[] MPOpenInfo, EvlavanServoAXIS_INFO[] info, EvlavanServoAXIS_NAME[] axisName, string[] stationComment, ushort[] nSerchStatus, StartTypes starttype, CMDeviceTypeNum cmdevType, SelectType selectType);
        /// <summary>
        /// Takes the same parameters as the MP overload, with a leading temporary path string.
        /// </summary>
        void UpdateDetectAxisInfoHD(string strTempPath, EvlavanServoMP_OPEN_INFO[] MPOpenInfo, EvlavanServoAXIS_INFO[] info, EvlavanServoAXIS_NAME[] axisName, string[] stationComment, ushort[] nSerchStatus, StartTypes starttype, CMDeviceTypeNum cmdevType, SelectType selectType);
        void UpdateDetectEthernetAxisInfo(EvlavanServoMP_OPEN_INFO[] EthernetOpenInfo, EvlavanServoAXIS_INFO[] info, EvlavanServoAXIS_NAME[] axisName, string[] stationComment, ushort[] nSerchStatus, StartTypes starttype, CMDeviceTypeNum cmdevType, SelectType selectType);
    }

    /// <summary>
    /// オンライン接続のサブ画面（接続方式ごとの設定）
    /// </summary>
    public interface ISubViewInfo
    {
        List<ItemAdaptInfo> GetAdaptInfo();
        ItemNoAdaptInfo GetNoAdaptInfo();
        void FixOnlineSetting(uint onlineServoComponentID);
        void RestoreOnlineSetting(ComponentInfo componentInfo);
    }

    /// <summary>
    /// MP接続画面のビューモデル
    /// </summary>
    public interface IConnectOnlineMPViewModel
    {
        UserControl View { get; set; }
    }

    /// <summary>
    /// オフライン接続画面（メイン画面とサブ画面）
    /// </summary>
    public interface IConnectOfflineView
    {
        void SetViewMode(ViewMode mode);
    }

    /// <summary>
    /// オフライン接続画面のビューモデル
    /// </summary>
    public interface IConnectOfflineViewModel
    {
        UserControl View { get; set; }
        List<ConnectServoViewInfo> GetServoInfos();
        int GetSelectServoIndex();
    }

    /// <summary>
    /// オフライン サーボ選択画面のビューモデル
    /// </summary>
    public interface IConnectOfflineSelectServoViewModel
    {
        UserControl View { get; set; }
        ConnectServoViewInfo GetSelectServoInfo();
        /// <summary>
        /// ConnectOfflineView.CompAxis_No compares the axis_no of this result with the axis sent
        /// from MPE and treats a null from here as no match.
        /// </summary>
        EvlavanServoAXIS_INFO GetMPEServoInfo();
        void SetMpAxisInfo(SetMpAxisInfoEventArgs arg);
        void UpdateMpAxisInfo(EvlavanServoAXIS_INFO in_MPAxisInfo);
    }

    /// <summary>
    /// オフライン サーボ詳細設定画面のビューモデル
    /// </summary>
    public interface IConnectOfflineSelectDetailViewModel
    {
        UserControl View { get; set; }
        bool IsOnline { get; set; }
        /// <summary>
        /// Fills the list passed by reference and reports success through the return value.
        /// </summary>
        bool MakeAxisInfo(ref List<EvlavanServoAXIS_INFO> ListAxisInfo);
        void UpdateProperty();
        void UpdateMpAxisInfo();
    }
}
