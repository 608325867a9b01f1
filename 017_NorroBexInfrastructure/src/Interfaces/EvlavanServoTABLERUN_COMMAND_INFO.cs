using System;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Command values for a table run. The ranges in the field comments are not enforced here, so
    /// whoever fills this in must keep them.
    /// </summary>
    public class EvlavanServoTABLERUN_COMMAND_INFO
    {
        public uint nSamplingTime;		//! 入力データのサンプリング時間[ms]、範囲(40～100)
        public int pulse;			//! アキュムレート単位回転数（エンコーダﾊﾟﾙｽ単位）
        /// <summary>
        /// Units of 0.1 rpm, so 6500 means 650.0 rpm.
        /// </summary>
        public UInt16 moveSpd;		//! 最高速度( *0.1 [rpm] )、範囲(0～6500)
        public UInt16 accTime;		//! 加減速時間 [ms]、範囲(0～50)
        public EvlavanServoTABLERUN_COMMAND_INFO()
        {
            nSamplingTime = 0;		//! 入力データのサンプリング時間[ms]、範囲(40～100)
            pulse = 0;				//! アキュムレート単位回転数（エンコーダﾊﾟﾙｽ単位）
            moveSpd = 0;			//! 最高速度( *0.1 [rpm] )、範囲(0～6500)
            accTime = 0;			//! 加減速時間 [ms]、範囲(0～50)
        }
    }
}
