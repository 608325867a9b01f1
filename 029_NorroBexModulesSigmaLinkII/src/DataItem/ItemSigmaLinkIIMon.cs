/*
 * Plain data holder for one monitor item, with no change notification: identity and layout
 * (component, monitor id, bit position, size, order), name and unit text, old-unit values, a
 * RefUnit flag with its Formula and base name, and a table of condition contents keyed by number.
 */
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.SigmaLinkII.DataItem
{
    /// <summary>
    /// サーボモニタ情報クラス
    /// </summary>
    /// <remarks>モニタのクラス</remarks>
    public class ItemSigmaLinkIIMon
    {
        /// <summary>
        /// The empty constructor leaves the auto-property strings null, numbers 0, and
        /// RefUnitBaseName empty.
        /// </summary>
        public ItemSigmaLinkIIMon()
        {

        }
        /// <summary>コンポーネントID</summary>
        public uint CompornentId { get; set; }
        /// <summary>モニタID</summary> 
        public ulong MonId { get; set; }
        /// <summary>ビット位置</summary> 
        public ushort BitPosition { get; set; }
        /// <summary>サイズ</summary> 
        public ushort Size { get; set; }
        /// <summary>モニタ名</summary> 
        public string MonName { get; set; }
        /// <summary>単位</summary> 
        public string Unit { get; set; }
        /// <summary>設定内容</summary> 
        public string MData { get; set; }
        /// <summary>条件設定データと内容の表示方法</summary> 
        public ushort DispType { get; set; }
        /// <summary>順番</summary> 
        public int Index { get; set; }

        /// <summary>
        /// RefUnitFlg, Formula and RefUnitBaseName only wrap their fields; setting the flag changes
        /// neither Formula nor Unit.
        /// </summary>
        private bool _refUnitFlg;
        /// <summary>RefUnit使用の変更フラグ</summary> 
        public bool RefUnitFlg
        {
            get { return _refUnitFlg; }
            set { _refUnitFlg = value; }
        }

        /// <summary>元単位</summary> 
        public string Unit_Old { get; set; }
        /// <summary>旧単位の単位替算</summary> 
        public float UnitMultiplier_Old { get; set; }
        /// <summary>旧単位名称</summary> 
        public string UnitName_Old { get; set; }

        /// <summary>
        /// Formula starts at 1f while UnitMultiplier_Old starts at 0f, as float auto-properties do.
        /// </summary>
        private float _formula = 1f;
        /// <summary>RefUnit用演算式</summary> 
        public float Formula
        {
            get { return _formula; }
            set { _formula = value; }
        }

        private string _refUnitBaseName = string.Empty;
        /// <summary>RefUnit用元単位</summary> 
        public string RefUnitBaseName
        {
            get { return _refUnitBaseName; }
            set { _refUnitBaseName = value; }
        }

        /// <summary>条件設定データのID</summary> 
        public uint DecDataId { get; set; }
        /// <summary>条件設定データの数</summary> 
        public uint DecDataNum { get; set; }

        /// <summary>
        /// Starts empty; the setter swaps in any dictionary, null included, and DecDataNum is not
        /// checked against its Count.
        /// </summary>
        private Dictionary<uint, string> _DecContent = new Dictionary<uint, string>();
        /// <summary>条件設定データの内容</summary> 
        public Dictionary<uint, string> DecContent
        {
            get { return _DecContent; }
            set { _DecContent = value; }
        }
    }

}
