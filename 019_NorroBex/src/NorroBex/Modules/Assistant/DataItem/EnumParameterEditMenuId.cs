namespace NorroBex.Modules.Assistant.DataItem
{
    /// <summary>
    /// メニューID（AssistantCommon.MENU_ID_ALLOCATION_*と同じ値）
    /// </summary>
    public enum EnumParameterEditMenuId
    {
        Set = 101,          // 信号割付の反映
        SetShow = 102,      // 割付モードの設定
        ConfirmShow = 103,  // 割付の確認表示
    }

    /// <summary>
    /// 接続状態更新の指定
    /// </summary>
    public enum SigmaGetStatusOp : ushort
    {
        SigmaGetStatusOp_Connect_USB = 1,   // USB接続の更新
    }
}
