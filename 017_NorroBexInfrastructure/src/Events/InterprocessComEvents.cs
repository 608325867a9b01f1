using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Infrastructure.Entity.UserManager;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Infrastructure.Events
{
    /// <summary>
    /// Each nested class is a distinct Prism event; subscribers reach it through GetEvent with that
    /// exact type. The argument classes below expose public fields without validation, and none of
    /// their lists is created, so each is null until the publisher assigns one.
    /// SendAddAxisReqEvents carries a bare EventArgs, so its subscribers get no data beyond the
    /// notice itself.
    /// </summary>
    public class InterprocessComEvents
    {
        /// <summary>
        /// 軸特性情報(0x051F)設定
        /// </summary>
        public class SetMpAxisInfoEvents : PubSubEvent<SetMpAxisInfoEventArgs> { }

        /// <summary>
        /// 軸特性情報(0x051F)設定
        /// </summary>
        public class OpenMpAxisViewEvents : PubSubEvent<int> { }

        /// <summary>
        /// スケールユニット情報(0x0310)を更新
        /// </summary>
        public class UpdateRefUnitInfoEvents : PubSubEvent<UpdateRefUnitInfoEventArgs> { }

        /// <summary>
        /// 自動電子ギア比設定・演算(0x0382)
        /// </summary>
        public class UpdateAutoRefParamInfoEvents : PubSubEvent<UpdateAutoRefParamInfoEventArgs> { }

        /// <summary>
        /// 制御ユニットの非同期パケット（機能情報読込に起因）読込要求
        /// </summary>
        public class DeleteServoPackReqEvents : PubSubEvent<DeleteServoPackReqEventArgs> { }

        /// <summary>
        /// Viewerへのプロジェクトファイル取込み
        /// </summary>
        public class OpenProjectFileForViewerEvents : PubSubEvent<OpenProjectFileForViewerEventsArgs> { }

        /// <summary>
        /// プロジェクトファイル比較要求
        /// </summary>
        public class CompareProjectFileEvents : PubSubEvent<CompareProjectFileEventsArgs> { }

        /// <summary>
        /// サーボパック追加要求
        /// </summary>
        public class SendAddAxisReqEvents : PubSubEvent<EventArgs> { }

        /// <summary>
        /// Security->Aplllicationへのファイル取込み
        /// </summary>
        public class OpenProjectFileFromSecurityCheckEvents : PubSubEvent<OpenProjectFileFromSecurityCheckEventArgs> { }
    }

    /// <summary>
    /// 軸特性情報(0x051F)設定イベント引数
    /// </summary>
    public class SetMpAxisInfoEventArgs
    {
        /// <summary>
        /// 制御ユニットID
        /// </summary>
        public int nCMID;
        /// <summary>
        /// タイプ
        /// </summary>
        public UInt32 ulType;
        /// <summary>
        /// 軸テスト結果
        /// </summary>
        public UInt32 nPanelFlag;
        /// <summary>
        /// サーボモータ型式 / テストロータ型式
        /// </summary>
        public String strModelName;
        /// <summary>
        /// 軸特性情報
        /// </summary>
        public EvlavanServoAXIS_INFO MpAxisinfo;
    }

    /// <summary>
    /// スケールユニット情報(0x0310)設定イベント引数
    /// </summary>
    public class UpdateRefUnitInfoEventArgs
    {
        /// <summary>
        /// 回線No
        /// </summary>
        public short nCirNo;
        /// <summary>
        /// ステーションNo
        /// </summary>
        public short nStationNo;
        /// <summary>
        /// 小数点有効桁
        /// </summary>
        public short nDecimalPos;
        /// <summary>
        /// 計算式
        /// </summary>
        public float fltFormula;
        /// <summary>
        /// 単位
        /// </summary>
        public String strUnit;
    }

    /// <summary>
    /// 自動電子ギア比設定・演算(0x0382)設定イベント引数
    /// </summary>
    public class UpdateAutoRefParamInfoEventArgs
    {
        /// <summary>
        /// 回線No
        /// </summary>
        public short nCirNo;
        /// <summary>
        /// ステーションNo
        /// </summary>
        public short nStationNo;
        /// <summary>
        /// 自動設定有効フラグ
        /// </summary>
        public bool bAutoRefEnb;
        /// <summary>
        /// パラメータINDEXリスト
        /// </summary>
        public List<uint> ParamIdList;
    }

    /// <summary>
    /// 制御ユニットの非同期パケット（機能情報読込に起因）読込要求イベント引数
    /// </summary>
    public class DeleteServoPackReqEventArgs
    {
        /// <summary>
        /// コンポーネントID
        /// </summary>
        public uint unServonCmpoId;
    }

    /// <summary>
    /// Viewerへのプロジェクトファイル取込みイベント引数
    /// </summary>
    public class OpenProjectFileForViewerEventsArgs
    {
        /// <summary>
        /// プロジェクトファイルを解凍するテンポラリフォルダ
        /// </summary>
        public string strTempFolderPath;
        /// <summary>
        /// プロジェクトファイルパス
        /// </summary>
        public string strFilePath;
        /// <summary>
        /// 回線番号
        /// </summary>
        public List<int> CirNoList;
        /// <summary>
        /// 軸番号
        /// </summary>
        public List<int> AxisNoList;
        /// <summary>
        /// 取り込み中のタイプ
        /// </summary>
        public List<int> TypeList;
        /// <summary>
        /// OpenDataFileの時Viewに変更を通知する
        /// </summary>
        public List<int> Type2List;
        /// <summary>
        /// 軸名称
        /// </summary>
        public List<string> LogicalNameList;
    }

    /// <summary>
    /// プロジェクトファイル比較要求イベント引数
    /// </summary>
    public class CompareProjectFileEventsArgs
    {
        /// <summary>
        /// プロジェクトファイルを解凍するテンポラリフォルダ
        /// </summary>
        public string strTempFolderPath;

        /// <summary>
        /// サーボコンポーネントIDリスト
        /// </summary>
        public List<SW_AXISNO_CONTAIN_ADDAXISNO[]> ServoAxisInfoList;

        /// <summary>
        /// 取り込み中のタイプ
        /// </summary>
        public List<int> TypeList;
    }

    /// <summary>
    /// Security->Applicationへのプロジェクトファイル取込みイベント引数
    /// </summary>
    public class OpenProjectFileFromSecurityCheckEventArgs
    {
        /// <summary>
        /// プロジェクトファイルパス
        /// </summary>
        public string strYMW7FilePath;
    }
}
