using NorroBex.Modules.SystemTuning.Controls;
using NorroBex.Modules.SystemTuning.DataItem;
using Microsoft.Practices.Prism.PubSubEvents;

namespace NorroBex.Modules.SystemTuning.Events
{
    /// <summary>
    /// 選択軸イベント (選択軸画面 ⇒ 親ウィンドウ)
    /// </summary>
    public class SelectionAxisFromParentEvent : PubSubEvent<SelectionAxisEventArgs>
    {
    }

    /// <summary>
    /// 選択軸イベント (選択軸画面 ⇒ 選択軸の子ウィンドウ)
    /// </summary>
    public class SelectionAxisFromChildEvent : PubSubEvent<SelectionAxisEventArgs>
    {
    }

    /// <summary>
    /// 選択軸イベント (軸リストボックス ⇒ 選択軸の子ウィンドウ)
    /// </summary>
    public class SelectionAxisFromListBoxEvent : PubSubEvent<SelectListAxisEventArgs>
    {
    }

    /// <summary>
    /// 選択軸イベントの引数
    /// </summary>
    public class SelectionAxisEventArgs
    {
        /// <summary>
        /// Every field is public and mutable, so a subscriber that edits an instance changes what
        /// later subscribers to the same publish see.
        /// </summary>
        public uint CompornentId;               // 選択スレーブのコンポーネントID
        public bool SelectFlg;                  // 選択/選択解除
        public SelectionAxisCtrlColol ItemColor; // 軸名表示項目の色
        public bool CheckBoxEnabeld;            // チェックボックス Enabled 状態
        public bool ListItemEnabled;            // リスト項目有効/無効状態
        public bool MessageAriaFlg;             // 軸の状態は メッセージ項目が見えているか
        public SelectionAxisMessageCtrlColol ItemMessageColor; // 軸の状態(メッセージ) 表示項目の色
        public string MessageText;              // メッセージテキスト

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelectionAxisEventArgs()
        {
            // 選択軸項目 初期化
            SelectFlg = true;                                   // チェックON
            ItemColor = SelectionAxisCtrlColol.Normal;          // 軸名:標準色
            CheckBoxEnabeld = true;                             // チェックボックス 有効
            ListItemEnabled = true;                             // リスト項目有効状態
            MessageAriaFlg = false;                             // 軸の状態の表示モード
            ItemMessageColor = SelectionAxisMessageCtrlColol.Normal; // メッセージ:標準色
            MessageText = string.Empty;                         // メッセージテキスト 初期化
        }
    }

    /// <summary>
    /// リスト選択による軸選択イベントの引数
    /// </summary>
    public class SelectListAxisEventArgs
    {
        /// <summary>
        /// Carries only the component ID; selection state travels in SelectionAxisEventArgs
        /// instead.
        /// </summary>
        public uint CompornentId;
    }

    /// <summary>
    /// シンクロ FF上下イベント
    /// </summary>
    public class SynchroFFUpDownEvents : PubSubEvent<SynchrUpDownEventArgs>
    {
    }

    /// <summary>
    /// シンクロ FB上下イベント
    /// </summary>
    public class SynchroFBUpDownEvents : PubSubEvent<SynchrUpDownEventArgs>
    {
    }

    /// <summary>
    /// チューニングモード変更イベント
    /// </summary>
    public class ChangeTuningModeEvents : PubSubEvent<ChangeTuningModeEventArgs>
    {
    }

    /// <summary>
    /// チューニング画面ボタンイベント
    /// </summary>
    public class TuningBtnEvents : PubSubEvent<TuningBtnEventArgs>
    {
    }

    /// <summary>
    /// 上下イベント引数
    /// </summary>
    public class SynchrUpDownEventArgs
    {
        /// <summary>
        /// This is the same value as ItemSegmentDispSource.SegmentValue, so the ones digit is not
        /// shown on the display.
        /// </summary>
        public uint SynchrSegmentValue; //セグメント値
        public uint CompornentId;   //スレーブ軸のコンポーネントID
    }

    /// <summary>
    /// チューニング実行イベントの引数
    /// </summary>
    public class TuneExecEventArgs
    {
        public uint AccessId;
        public bool TuneExecFlg;
    }

    /// <summary>
    /// スレーブ軸のチェック通知イベント引数
    /// </summary>
    public class AxisSelectedEventArgs
    {
        public uint CompornentId;
        public bool IsCheck;
    }

    /// <summary>
    /// チューニングモード変更時のセグメント通知イベント引数
    /// </summary>
    public class ChangeTuningModeEventArgs
    {
        public uint CompornentId;   //対象軸のコンポーネントID
        /// <summary>
        /// When true, both the base and the non-base segment apply; when false, IsMaster is not
        /// needed to pick a segment.
        /// </summary>
        public bool IsSynchroMode;  //true:シンクロ → base_seg、non_seg
        public bool IsMaster;       //true:マスター軸 → base_seg
        /// <summary>
        /// These are references to live display sources, so a subscriber that changes them also
        /// changes what the publisher shows.
        /// </summary>
        public ItemSegmentDispSource SyncroFFSource;
        public ItemSegmentDispSource SyncroFBSource;
    }

    /// <summary>
    /// チューニング画面ボタンイベントの引数
    /// </summary>
    public class TuningBtnEventArgs
    {
        public uint CompornentId;
        /// <summary>
        /// The meaning of each button kind is left to the publisher and subscribers.
        /// </summary>
        public uint BtnKind;
    }
}
