using System.Collections.Generic;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// サーボテーブル編集データ取得・設定コールバック
    /// </summary>
    /// <param name="axis">通信対象の軸番号。</param>
    /// <param name="status">取得・設定実施結果情報</param>
    /// <param name="nextAddress">アドレス</param>
    /// <param name="valueList">通信データ</param>
    public delegate void YeTableEditRWNotify(uint axis, ExcutiveStatus status, uint[] nextAddress, List<EvlavanServoTableEditRWTargetINFO> valueList);
}
