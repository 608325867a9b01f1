using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;

namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces
{
    /// <summary>
    /// 「NonConformanceデータ」を操作するためのインターフェース
    /// 不適合項目チェックを行う時に使う
    /// （ガードクラス）
    /// </summary>
    public interface INonConformanceCheckTable
    {
        /// <summary>
        /// カテゴリーＩＤ
        /// </summary>
        ushort CategoryId { get; set; }

        /// <summary>
        /// 影響先パラメータＩＤ：2段階のチェックが要る時にセット
        /// </summary>
        long SrcParameterId { get; set; }

        /// <summary>
        /// 影響先ビット項目：2段階のチェックが要る時にセット
        /// </summary>
        bool SrcClassFlg { get; set; }

        /// <summary>
        /// 影響先ビット項目位置：2段階のチェックが要る時にセット
        /// </summary>
        int SrcClassPos { get; set; }

        /// <summary>
        /// 影響先条件値：2段階のチェックが要る時にセット
        /// </summary>
        uint SrcCheckVal { get; set; }

        /// <summary>
        /// 対象チェックパラメータＩＤ
        /// </summary>
        long TargetParameterId { get; set; }

        /// <summary>
        /// 対象ビット項目
        /// </summary>
        bool TargetClassFlg { get; set; }

        /// <summary>
        /// 対象ビット項目位置　
        /// </summary>
        int TargetClassPos { get; set; }

        /// <summary>
        /// 対象チェック値
        /// </summary>
        uint TargetCheckVal { get; set; }

    }
}
