namespace NorroBex.Modules.Connect.DataItem
{
    /// <summary>
    /// OnlineConnectの無接続画面に関する情報を保持するクラス
    /// </summary>
    public class ItemNoAdaptInfo
    {
        /// <summary>
        /// MECHATROLINKのPCIスロット位置指定
        /// 0:最寄り  1:直接指定
        /// </summary>
        public int SelectedPCISeries
        {
            // The ranges given in these summaries are not enforced here. Any int is stored as
            // given.
            get;
            set;
        }

        /// <summary>
        /// スロット指定した場合の指定値1～4(PCIシリーズのCPUカード有り)
        /// </summary>
        public int SelectedCPUNo
        {
            get;
            set;
        }

        /// <summary>
        /// 選択しているオプションカード値0～8(PCIシリーズ)
        /// </summary>
        public int SelectedOptionCPU
        {
            get;
            set;
        }
    }
}
