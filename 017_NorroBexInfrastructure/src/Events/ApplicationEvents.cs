using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Infrastructure.Entity.UserManager;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Infrastructure.Events
{
    /// <summary>
    /// Each nested class is a separate Prism event whose payload type is fixed by its generic
    /// argument. BeginDisconnectEvents and DisConnectEvents share a summary, but subscribing to one
    /// does not receive the other.
    /// </summary>
    public class ApplicationEvents
    {
        #region 共通イベント
        /// <summary>
        /// ロケールの変更
        /// </summary>
        public class LocaleChangedEvent : PubSubEvent<String>
        {
        }
        #endregion
        #region サーボとの通信
        /// <summary>
        /// コンポーネント追加API発行
        /// </summary>
        public class AddComponentEvents : PubSubEvent<UInt32>
        {
        }
        /// <summary>
        /// コンポーネント追加完了
        /// </summary>
        public class AddComponentedEvents : PubSubEvent<AddComponentedEventArgs>
        {
        }
        /// <summary>
        /// コンポーネント削除API発行
        /// </summary>
        public class RemoveComponentEvents : PubSubEvent<UInt32>
        {
        }

        /// <summary>
        /// コンポーネント更新API発行
        /// </summary>
        public class UpdateComponentEvents : PubSubEvent<UInt32>
        {
        }
        #endregion

        #region MPとの通信/機能呼び出し
        /// <summary>
        /// 機能追加発行
        /// </summary>
        public class AddFunctionServoEvents : PubSubEvent<AddFunctionEventArgs>
        {
        }
        #endregion

        #region プロジェクト管理
        /// <summary>
        /// プロジェクト操作(開く/新規等)直前
        /// </summary>
        public class PreOpenProjectEvents : PubSubEvent<UInt32> { }
        #endregion

        #region 接続管理
        /// <summary>
        /// ONLINE確認が必要
        /// </summary>
        public class CanConnectEvents : PubSubEvent<UInt32> { }
        /// <summary>
        /// SVからやり直し
        /// </summary>
        public class ConnectEvents : PubSubEvent<UInt32> { }
        /// <summary>
        /// SV接続完了
        /// </summary>
        public class ConnectedEvents : PubSubEvent<ConnectedEventArgs>
        {
        }
        /// <summary>
        /// 切断できるかチェック
        /// </summary>
        public class CanDisConnectEvents : PubSubEvent<UInt32> { }
        /// <summary>
        /// 切断開始
        /// </summary>
        public class DisConnectEvents : PubSubEvent<UInt32> { }
        /// <summary>
        /// 切断開始
        /// </summary>
        public class BeginDisconnectEvents : PubSubEvent<UInt32> { }
        /// <summary>
        /// SV切断完了
        /// </summary>
        public class DisConnectedEvents : PubSubEvent<ConnectedEventArgs>
        {
        }
        /// <summary>
        /// 削除できるかチェック
        /// </summary>
        public class CanDeleteEvents : PubSubEvent<UInt32> { }
        /// <summary>
        /// SV削除開始
        /// </summary>
        public class DeleteEvents : PubSubEvent<UInt32> { }
        /// <summary>
        /// SV削除完了
        /// </summary>
        public class DeletedEvents : PubSubEvent<ConnectedEventArgs>
        {
        }
        #endregion
        #region アプリケーション起動関連
        /// <summary>
        /// プロセス間通信イベント
        /// </summary>
        public class ExecuteCommandLineEvents : PubSubEvent<ExecuteCommandLineEventArgs> { }

        #endregion

        #region MPの既存機能以外の処理が終わったことを通知
        /// <summary>
        /// 既存機能以外の処理終わり通知（SWD,TraceTabView,MonitorViewなど）
        /// </summary>
        public class ExistingFunctionalityEndEvents : PubSubEvent<ExistingFunctionalityEndEventArgs>
        {
        }
        /// <summary>
        /// ViwerViewClose通知
        /// </summary>
        public class ViewerViewCloseEvents : PubSubEvent<UInt32> { }

        /// <summary>
        /// Viewer起動時にファイル取込を行うイベント
        /// </summary>
        public class OpenDateFileEvent : PubSubEvent<List<OpenProjectFileForViewerEventsArgs>> { }

        /// <summary>
        /// トレースViewにusrsファイルを取込むイベント
        /// </summary>
        public class OpenTraceUsrsFileEvent : PubSubEvent<OpenTraceUsrsFileEventArgs> { }

        #endregion

        #region MPの既存機能を使用する処理のイベント
        /// <summary>
        /// メニューからの既存機能呼び出しイベント
        /// </summary>
        public class MenuFuctionCallEvent : PubSubEvent<MenuFuctionCallEventArgs> { }
        #endregion
        #region 調整ガイドのイベント
        /// <summary>
        /// 調整ガイドとの通信イベント
        /// </summary>
        public class FuncMessageTuningGuideEvents : PubSubEvent<FuncMessageTuningGuideArgs> { }
        #endregion
        #region
        /// <summary>
        /// CSELAB通信エラー通知
        /// </summary>
        public class TuningStateErrorEvents : PubSubEvent<TuningStateErrorArgs> { }
        #endregion
        #region 解析系メニュー
        /// <summary>
        /// 解析系メニュー
        /// </summary>
        public class LoginStateEvents : PubSubEvent<LoginStateEventArgs> { }
        #endregion
        #region ログイン画面
        /// <summary>
        /// ログイン画面
        /// </summary>
        public class CloseUserAddViewEvents : PubSubEvent<bool> { }
        #endregion
    }
    /// <summary>
    /// 機能追加イベント用引数.
    /// </summary>
    public class AddFunctionEventArgs
    {
        /// <summary>
        /// 対象タイプ
        /// </summary>
        public Type TargetType;
        /// <summary>
        /// 追加機能IDリスト
        /// </summary>
        public List<UInt32> IDList;
        /// <summary>
        /// 引数１
        /// </summary>
        public String Arg;
        /// <summary>
        /// 引数2
        /// </summary>
        public List<String> Arg2;
    }
    /// <summary>
    /// コンポーネント追加完了
    /// </summary>
    public class AddComponentedEventArgs
    {
        /// <summary>
        /// 追加したサーボコンポーネントID
        /// </summary>
        public UInt32 ServoCompornentId;
        /// <summary>
        /// 結果
        /// </summary>
        public UInt32 ErrCode;
        /// <summary>
        /// Public field with no default; it is false unless the publisher sets it.
        /// </summary>
        public bool isOnline;
    }
    /// <summary>
    /// 接続完了イベント用引数
    /// </summary>
    public class ConnectedEventArgs
    {
        /// <summary>
        /// サーボコンポーネントID
        /// </summary>
        public UInt32 ServoCompornentId;
        /// <summary>
        /// 結果コード
        /// </summary>
        public UInt32 ErrCode;
    }
    /// <summary>
    /// コマンドライン受信イベント用引数
    /// </summary>
    public class ExecuteCommandLineEventArgs
    {
        /// <summary>
        /// コマンドラインパラメータ
        /// </summary>
        public String[] CommandLine;
        /// <summary>
        /// trueの場合はリモート
        /// </summary>
        public bool Remote;

    }

    /// <summary>
    /// 既存機能以外の処理が終わった時
    /// </summary>
    public class ExistingFunctionalityEndEventArgs
    {
        /// <summary>
        /// 軸INDEX
        /// </summary>
        public ushort AxisIndex;
        /// <summary>
        /// 機能ID
        /// </summary>
        public UInt32 FuncID;
    }

    /// <summary>
    /// トレースViewにusrsファイルを取込むイベント
    /// </summary>
    public class OpenTraceUsrsFileEventArgs
    {
        public string FilePath;

        /// <summary>
        /// Not initialized, so it is null unless the publisher assigns a list.
        /// </summary>
        public List<ushort> MeasureAxesList;
    }

    /// <summary>
    /// メニューからの既存機能呼び出しイベント用引数
    /// </summary>
    public class MenuFuctionCallEventArgs
    {
        public UInt32 FuncID;
        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool FuncType;
    }

    /// <summary>
    /// 調整ガイドのイベント用引数
    /// </summary>
    public class FuncMessageTuningGuideArgs
    {
        /// <summary>
        /// Plain fields with no validation; all four default to zero.
        /// </summary>
        public ushort usExecState;
        public ushort unAxisNo;
        public uint nFuncID;
        public uint nResult;
    }

    /// <summary>
    /// CSELAB通信エラーイベント用引数
    /// </summary>
    public class TuningStateErrorArgs
    {
        /// <summary>
        /// Defaults to zero when not set.
        /// </summary>
        public int ViewNo;
        public int ErrorProc;
        public uint ExecState;
    }

    /// <summary>
    /// LoginStateイベント用引数
    /// </summary>
    public class LoginStateEventArgs
    {
        /// <summary>
        /// Defaults to false, so an event published without setting it reads as logged out.
        /// </summary>
        public bool loggedIn;
        /// <summary>
        /// Starts as an empty UserInfo, so subscribers see null only if a publisher assigns null.
        /// </summary>
        public Infrastructure.Entity.UserManager.UserInfo userInfo = new UserInfo();
    }
}
