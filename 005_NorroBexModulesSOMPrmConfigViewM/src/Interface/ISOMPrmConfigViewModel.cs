namespace NorroBex.Modules.SOMPrmConfig.Interface
{
    /// <summary>
    /// SOMPrmConfigのビューモデルのインターフェースです
    /// </summary>
    public interface ISOMPrmConfigViewModel
    {
        // 安全パラメータ書き込み処理
        bool SOMPrmDataSetEnd();

        // 軸アラーム解除処理
        bool AlarmExecute();

        // 安全パラメータをサーボにWriteした後の処理
        void ServoWriteSetAfter(bool writeAns);

        // 書き込み後の画面の再表示
        bool ReShowDialog();
    }
}
