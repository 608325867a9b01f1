using System.Runtime.InteropServices;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Infrastructure
{
    /// <summary>
    /// 構造体：サーボ情報　SW_MSG_AXISCHK_RES.axis で渡される
    /// TAG : #sw_axis_info
    /// 2008-2018年
    /// </summary>
    public struct SW_AXIS_INFO
    {
        /// <summary>
        /// Layout is marshalled in field order, so fields must not be reordered, added or resized.
        /// </summary>
        public ushort axis;            //軸番号
        public ushort axis_no;         // 軸番号：?????SigmaWinでは使用されていません(2010-7-1)
        public uint servo;            // サーボ形式
        /// <summary>
        /// Fixed 40-character inline buffer; longer strings are cut to fit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
        public string servo_str;   //サーボ形式文字列型
        public uint y_mod;            // Yモデル番号
        public uint version;          // バージョン情報
        public uint capacity;         // サーボ容量
        public uint option;           // オプション形状
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
        public string option_str;  // オプション形状文字列型
        public uint op_y_mod;         // オプションYモデル番号
        public uint op_version;       // オプションバージョン情報
        public uint motor;            // モータ形式
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
        public string motor_str;  // モータ形式文字列型
        public uint encoder;          // エンコーダ形式
        public uint en_version;       // エンコーダバージョン情報
        public ushort spec_ver;        //Spec情報
        /// <summary>
        /// Padding after spec_ver so that the next uint starts 4-byte aligned.
        /// </summary>
        public ushort nDummy;          //Spec情報
        public uint sv_control_type;      //サーボ制御形式
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
        public string cSerialNo;   //製造番号文字列
        public uint lSeriesID;	   //チェック用IDコード
        public ushort nOptionNum;//現在搭載しているオプション数
        /// <summary>
        /// Padding that keeps the option records aligned.
        /// </summary>
        public ushort nDummy2;   //現在搭載しているオプション数
        public SW_OPTION_INFO clsOption1;//搭載オプション基本情報
        public SW_OPTION_INFO clsOption2;//搭載オプション基本情報
        public SW_OPTION_INFO clsOption3;//搭載オプション基本情報
        public ushort exaddr;    //アドレス                    
        /// <summary>
        /// Padding after exaddr.
        /// </summary>
        public ushort nDummy3;   //アドレス
        public uint inputMask;    //SERVOモジュールの入力マスク            
        public uint outputMask;   //SERVOモジュールの出力マスク
        public uint y_mod_version;// バージョン情報
        public uint y_mod_type;// バージョン情報
    }
}
