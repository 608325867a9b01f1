using System;
using System.Collections.Generic;

namespace NorroBex.Modules.Monitor.DataItem
{
    /// <summary>
    /// モニタ表示内容
    /// </summary>
    public class ItemAxisValue
    {
        // リフレッシュ管理フラグ mm/deg
        private bool _refUnitFlg = false;
        // 単位換算係数
        private float _formula = 1.0f;
        /// <summary>
        /// Starts empty rather than null. DecContent below likewise starts as an empty dictionary,
        /// though its setter accepts null.
        /// </summary>
        private string _refUnitBaseName = string.Empty;

        private Dictionary<UInt32, string> _DecContent = new Dictionary<UInt32, string>();

        /// <summary>
        /// Delivered as a value in the MonitorGridUpdatedEvent dictionary. That dictionary's key
        /// carries the component id in Item1 and the category id in Item2; this object's own
        /// CompornentId is not read by the model.
        /// </summary>
        public ItemAxisValue()
        {
        }

        /// <summary>
        /// MonitorUpdated finds the grid row by MonId, Unit and MonName together, so all three must
        /// equal the row's values exactly. MData is then written to the axis column unchanged.
        /// </summary>
        public UInt32 CompornentId { get; set; }
        // モニタID
        public UInt64 MonId { get; set; }
        // ビット位置
        public UInt16 BitPosition { get; set; }
        // サイズ
        public UInt16 Size { get; set; }
        // 項目名( 表示の特殊処理)
        public string MonName { get; set; }

        // 単位
        public string Unit { get; set; }

        // モニタ値
        public string MData { get; set; }

        // 表示タイプ(0：通常、1：Bit、2：日付)
        public UInt16 DispType { get; set; }

        // モニタ値設定用のインデックス(DescおよびステータスFBS-Status)
        public Int32 Index { get; set; }

        //単位#1（文字サイズは３文字以下）
        //Parameter
        //WaitPosition
        //WaitTorque
        //WaitForce
        //TargetPosition
        //TargetVelocity
        //TargetTorgue
        //TargetForce
        //PosToleranceLower
        //PosToleranceUpper

        //(#1設定値で切り替える)
        //Motionl
        //Position
        //Velocity
        //Torgue
        //Force
        //PositionFeedback
        //PositionError
        //PositionCommand
        //VelocityFeedback
        //VelocityError
        //VelocityCommand
        //TorgueFeedback
        //TorgueError
        //TorgueCommand
        //ContactForce
        //ForceFeedback
        //ForceError
        //ForceCommand
        //MaxPosErr
        //MaxVelErr
        //MaxTorErr
        //HeavyTrqMonError
        //HeavyForMonError
        //PosErr
        //VelErr
        //TorErr
        //ForErr
        public bool RefUnitFlg
        {
            get
            {
                return _refUnitFlg;
            }
            set
            {
                _refUnitFlg = value;
            }
        }

        // STAR-X1001で取得した値　リフレッシュ前の内容
        public String Unit_Old { get; set; }

        // unit multiplier 保存用
        public float UnitMultiplier_Old { get; set; }

        // unit name 保存用
        public string UnitName_Old { get; set; }

        /// <summary>
        /// 単位切換に換算する係数
        /// </summary>
        public float Formula
        {
            get
            {
                return _formula;
            }
            set
            {
                _formula = value;
            }
        }

        /// <summary>
        /// 表示件名#を基準単位と表示単位に組み合わせるため、必要なデータ　例：ターゲント位置
        /// </summary>
        public string RefUnitBaseName
        {
            get
            {
                return _refUnitBaseName;
            }
            set
            {
                _refUnitBaseName = value;
            }
        }
        #region ControlTypeの対応　2016/10/19

        // ControlTypeによる　デスク内容表示する
        public UInt32 DecDataId { get; set; }

        // Decの内容数
        public UInt32 DecDataNum { get; set; }

        /// <summary>
        /// Decの内容
        /// </summary>
        public Dictionary<UInt32, string> DecContent
        {
            get
            {
                return _DecContent;
            }
            set
            {
                _DecContent = value;
            }
        }
        #endregion
    }
}
