#if NORROBEX
namespace NorroBex.Functions.Jaltavia
#else
namespace SWDBJoin64
#endif
{
    /// <summary>
    /// サーボ型式情報保持クラス
    /// </summary>
    public class JaltaviaServoKeyInfo
    {
        /// <summary>
        /// サーボ型式
        /// </summary>
        public string strServo_id;
        /// <summary>
        /// オプション型式
        /// </summary>
        public string strOption_id;
        /// <summary>
        /// オプションタイプ
        /// </summary>
        public string strOption_type;
        /// <summary>
        /// 上位Ｙｍｏｄ型式
        /// </summary>
        public string strYmod_id;
        /// <summary>
        /// 上位Ｙｍｏｄタイプ
        /// </summary>
        public string strYmod_type;

        /// <summary>
        /// ＤＢファイルタイプ
        /// M=1,M_Y=2,M_O=3,M_OY=4
        ///Y=5,Y_O=6,Y_OY=7
        ///O=8,O_Y=9,O_OY=10
        ///L_M=21,L_M_Y=22,L_M_O=23,L_M_OY=24
        ///L_Y=25,L_Y_O=26,L_Y_OY=27
        ///L_O=28,L_O_Y=29,L_O_OY=30
        /// </summary>
        public int nTableType;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JaltaviaServoKeyInfo()
        {
            strServo_id = "";
            strOption_id = "";
            strOption_type = "";
            strYmod_id = "";
            strYmod_type = "";
            // 0 is not among the listed type codes and marks a type that has not been set yet.
            nTableType = 0;
        }
    }
}
