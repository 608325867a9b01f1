/*
 * Holds one axis's tuning result as display strings, most with a matching unit string: axis name,
 * mode, mechanism, move amount and rotation count, settling time, overshoot, feedback and
 * feedforward levels, two notch filter frequencies, and A-type vibration control values.
 * ChangedParameters holds the grid rows for parameters that changed.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NorroBex.Modules.Tuning.DataItem.MultiTuning
{
    public class MultiTuningAxisResult
    {
        public string AxisName;
        public string Mode;
        public string Mechanism;
        public string MoveDescript;            //移動量取得値
        public string RotationCount;           //回転数取得値
        public string MoveDescriptUnit;        //移動量取得値
        public string RotationCountUnit;       //回転数取得値
        public string SettingTime;             //整定時間
        public string OverShoot;               //オーバーシュート
        public string FeedBackLevelLimit;            //FF取得値0x3A0x約20[%]
        public string FeedBackLevelLimitUnit;
        public string FeedBackLevelCurrent;          //FF取得値を100[%]で割る
        public string FeedBackLevelCurrentUnit;
        public string FeedBackLevelCurrentPercent;
        public string FeedForwardLevel;
        public string FeedForwardLevelUnit;

        public string NotchFilter1;            //第1ノッチ周波数
        public string NotchFilterUnit1;
        public string NotchFilter2;            //第2ノッチ周波数
        public string NotchFilterUnit2;
        public string ATypeVibeControl;        //Aタイプ制振制御比率取得値
        public string ATypeVibeControlUnit;
        public string VibeSuppressionFuncA;    //Aタイプ制振制御整定時間取得値
        public string VibeSuppressionFuncUnitA;
        public string VibeSuppressionFuncB;
        public string VibeSuppressionFuncUnitB;
        public List<DataItem.ItemGridEditPrm> ChangedParameters;//変更したパラメータリスト

        public MultiTuningAxisResult()
        {
            // Only the list is initialized, so it starts empty rather than null. Every string
            // field starts null, so code that shows these values must accept null text.
            ChangedParameters = new List<DataItem.ItemGridEditPrm>();
        }
    }
}
