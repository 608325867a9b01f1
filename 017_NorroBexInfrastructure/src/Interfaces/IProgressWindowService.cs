namespace NorroBex.Infrastructure.Interfaces {
    using System;
    using System.Windows.Controls.Primitives;
    using System.Windows.Forms;
    using System.Windows.Threading;

    /// <summary>
    /// ProgressViewに必要なメソッドを定義する
    /// </summary>
    public interface IProgressWindowService {
        /// <summary>
        /// Invoked when the user cancels from the progress window.
        /// </summary>
        System.EventHandler<CancelTypeArgs> CancelProgressHandler { get; set; }
        /// <summary>
        /// プログレスウインドウの新規作成
        /// </summary>
        /// <param name="type"></param>
        void CreateProgressWindow(ProgressType type, string sProcessMessage = "", bool bAxisVisible = false,
                                                     bool bParamVisible = false , bool bCancelVisible = false);
        /// <summary>
        /// プログレスウインドウの種別変更
        /// </summary>
        /// <param name="type"></param>
        void ChangeTypeProgressWindow(ProgressType type, string sProcessMessage = "", bool bAxisVisible = false,
                                                         bool bParamVisible = false , bool bCancelVisible = false);
        /// <summary>
        /// プログレスウインドウのプロセスメッセージの変更
        /// </summary>
        /// <param name="sProcessMessage"></param>
        void ChangeProcessMessage(string sProcessMessage);
        /// <summary>
        /// Servo処理数をセットする
        /// </summary>
        /// <param name="servoMaxCount">Servo処理数</param>
        void SetMaxCount(int servoMaxCount,  int axisMaxCount, int paramMaxCount = 1);
        /// <summary>
        /// Axis処理数をセットする
        /// </summary>
        /// <param name="axisMaxCount">Axis処理数</param>
        void SetAxisMaxCount(int axisMaxCount);
        /// <summary>
        /// Param処理数をセットする
        /// </summary>
        /// <param name="paramMaxCount">Param処理数</param>
        void SetParamMaxCount(int paramMaxCount);
        /// <summary>
        /// Servo表示（リストのServoID の表示する）
        /// </summary>
        void StartServoID(uint servoId);
        /// <summary>
        /// Axis表示（リストのAxis番号の表示する）
        /// </summary>
        void StartAxisID(uint compornentId);
        /// <summary>
        /// Param表示（リストのParam番号の表示する）
        /// </summary>
        void StartParamName( string paramNm );
        /// <summary>
        /// Servoのプログレスバーを1進める
        /// </summary>
        void ServoCountUp();
        /// <summary>
        /// Axisのプログレスバーを1進める
        /// </summary>
        void AxisCountUp();
        /// <summary>
        /// Paramのプログレスバーを1進める
        /// </summary>
        void ParamCountUp();
        /// <summary>
        /// ParamのプログレスバーをupValue進める
        /// </summary>
        /// <param name="upValue">加算する内容現在の値からの進み値</param>
        void ParamCountUpValue(int upValue);
        /// <summary>
        /// Paramのプログレスバーを進める
        /// </summary>
        /// <param name="nowValue">現在の値を設定する値</param>
        void ParamCountValue(int nowValue);
        /// <summary>
        /// プログレスウインドウを開く
        /// </summary>
        void ShowProgressWindow();
        /// <summary>
        /// プログレスウインドウを閉じる
        /// </summary>
        void CloseProgressWindow(int imode = 1);
        /// <summary>
        /// プログレスウインドウのメッセージボックス表示処理
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        DialogResult ShowMsg(string msg, string title, MessageBoxButtons btn, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultBtn = MessageBoxDefaultButton.Button1);
    }
}
