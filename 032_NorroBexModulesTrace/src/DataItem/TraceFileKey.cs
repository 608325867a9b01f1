/*
 * Holds the key names that label trace file entries as string constants, grouped by section: file
 * header, servo, option, motor and encoder details, trace conditions, sampling, triggers, colours,
 * scaling, user parameters, trace data, options and dummy fields. Names ending in _FORMAT or X are
 * composite format strings whose {0} and {1} placeholders are filled with string.Format to build
 * per-index keys. As const fields their values are compiled into each caller, so a change needs
 * callers rebuilt, and a changed string no longer matches entries keyed with the old one.
 */
namespace NorroBex.Modules.Trace.DataItem
{
    // ファイルキー名
    public static class TraceFileKey
    {
        // ファイル情報
        public const string FILESPEC = "File-Spec";
        public const string FILETYPE = "FileType";
        public const string MADEBY = "Made-by";
        public const string DATETIME = "DateTime";

        // サーボ情報／制御データ
        public const string SERVOTYPE = "SERVO-TYPE";
        public const string SERVOID = "SERVO-ID";
        public const string SERVOSERIAL = "SERVO-SERIAL";
        public const string SERVOYMOD = "SERVO-YMOD";
        public const string SERVOSPEC = "SERVO-SPEC";
        public const string SERVOSOFT = "SERVO-SOFT";
        public const string SERVOCAPACITY = "SERVO-CAPACITY";

        // オプション情報／制御データ
        public const string OPTYPE = "OP-TYPE";
        public const string OPID = "OP-ID";
        public const string OPYMOD = "OP-YMOD";
        public const string OPSOFT = "OP-SOFT";

        /// <summary>
        /// string.Format(OPXTYPE_FORMAT, 2) gives "OP2-TYPE"; the unindexed keys above sit
        /// alongside these indexed forms.
        /// </summary>
        public const string OPXTYPE_FORMAT = "OP{0}-TYPE";
        public const string OPXTYPEID_FORMAT = "OP{0}-TYPEID";
        public const string OPXID_FORMAT = "OP{0}-ID";
        public const string OPXYMOD_FORMAT = "OP{0}-YMOD";
        public const string OPXYMODTYPE_FORMAT = "OP{0}-YMODTYPE";
        public const string OPXSOFT_FORMAT = "OP{0}-SOFT";

        // モータ情報／制御データ
        public const string MOTORTYPE = "MOTOR-TYPE";
        public const string MOTORID = "MOTOR-ID";
        public const string MOTOR_SERIAL_NO = "MOTOR-SERIAL-NO";

        // エンコーダ情報／制御データ
        public const string ENCODERID = "ENCODER-ID";
        public const string ENCODERSOFT = "ENCODER-SOFT";

        /// <summary>
        /// SpecVersion is a separate key from FILESPEC ("File-Spec"), so the two must not be
        /// swapped.
        /// </summary>
        public const string SPECVERSION = "SpecVersion";

        // データトレース条件
        public const string SVCONTROLTYPE = "ServoControlType";
        public const string DATALENGTH = "DataLength";
        public const string MAXISNUM = "MeasureAxisNum";
        public const string MAXIS = "MeasureAxis";
        public const string MAXISDATA = "MeasureAxisData";
        /// <summary>
        /// Formatted with 3 this gives "DataTrace3"; the I/O form below gives "I/Otrace3".
        /// </summary>
        public const string DATATRACEX_FORMAT = "DataTrace{0}";
        public const string IOTRACEX_FORMAT = "I/Otrace{0}";

        // サンプリングタイム設定
        public const string SMPCYCLE = "SamplingCycle";
        public const string MINCYCLE = "MinCycle";
        public const string MAXCYCLE = "MaxCycle";
        public const string SETCYCLE = "SettingCycle";
        public const string DATASIZE = "DataSize";

        // トリガー書条件
        public const string TRGCOND = "TriggerCondition";
        /// <summary>
        /// The first trigger's keys have no suffix and the second's end in 2, so "TriggerAxis" is
        /// also a prefix of "TriggerAxis2" and a prefix match on the first would hit the second
        /// too.
        /// </summary>
        public const string TRGAXIS_A = "TriggerAxis"; 
        public const string TRGOBJ_A = "TriggerObject"; 
        public const string TRGLVL_A = "TriggerLevel"; 
        public const string TRGEDG_A = "EdgeType";
        public const string TRGAXIS_B = "TriggerAxis2"; 
        public const string TRGOBJ_B = "TriggerObject2"; 
        public const string TRGLVL_B = "TriggerLevel2"; 
        public const string TRGEDG_B = "EdgeType2";
        public const string PRITRG = "PriTrigger";

        // 波形色
        public const string CURACOLOR = "CursorA_Color";
        public const string CURBCOLOR = "CursorB_Color";
        public const string CURCCOLOR = "CursorC_Color";
        public const string CURDCOLOR = "CursorD_Color";

        // 波形拡大率
        public const string HSIZEX_FORMAT = "HeightSize{0}";
        public const string SRANGEX_FORMAT = "ScaleRange{0}";
        public const string WIDTHSIZE = "WidthSize";

        // 取得ユーザパラメータ
        public const string USERPRMCNT = "UserParmCnt";
        public const string USERPRMDAT = "UserParmList";
        /// <summary>
        /// The plain "UserParmCnt" is a prefix of every indexed form such as "UserParmCnt1", so
        /// lookups must match whole keys.
        /// </summary>
        public const string USERPRMCNT_FORMAT = "UserParmCnt{0}";
        public const string USERPRMDAT_FORMAT = "UserParmList{0}";
        public const string USERPRMRD = "UserParmRead";
        public const string CMTCNT = "CommentCnt";
        public const string CMT = "Comment";

        // トレースデータ
        public const string DTXSIZE_FORMAT = "DataTrace{0}-TraceSize";
        public const string DTXDATA_FORMAT = "DataTrace{0}-TraceData";
        /// <summary>
        /// The X forms take two arguments: string.Format(DTXSIZEX_FORMAT, 1, 2) gives
        /// "DataTrace1-TraceSize2", and passing only one argument throws FormatException.
        /// </summary>
        public const string DTXSIZEX_FORMAT = "DataTrace{0}-TraceSize{1}";
        public const string DTXDATAX_FORMAT = "DataTrace{0}-TraceData{1}";
        /// <summary>
        /// These mirror the four DataTrace forms above with the prefix "I/Otrace".
        /// </summary>
        public const string IOXSIZE_FORMAT = "I/Otrace{0}-TraceSize";
        public const string IOXDATA_FORMAT = "I/Otrace{0}-TraceData";
        public const string IOXSIZEX_FORMAT = "I/Otrace{0}-TraceSize{1}";
        public const string IOXDATAX_FORMAT = "I/Otrace{0}-TraceData{1}";

        // オプション情報
        public const string OPTION = "Option";
        public const string OPTIONVAL = "OptionValue";
        /// <summary>
        /// Formatted with 1 these give "Option1" and "OptionValue1"; "Option" is a prefix of
        /// "OptionValue".
        /// </summary>
        public const string OPTIONX = "Option{0}";
        public const string OPTIONVALX = "OptionValue{0}";
        public const string SLDLEFTPOS = "SliderLeftPos";
        public const string SLDLEFTPOSX = "SliderLeftPos{0}";
        public const string SLDRIGHTPOS = "SliderRightPos";
        public const string SCRPOS = "ScrollbarPos";
        public const string IOSLT = "I/OSelect";
        /// <summary>
        /// These keys are spelled "Cursol" while the colour keys use "Cursor"; each exact spelling
        /// is what must match.
        /// </summary>
        public const string CURSLT = "CursolSelect";
        public const string BTNSTATE = "ButtonState";
        public const string CURPOS = "CursolPos";

        // 拡張領域
        public const string INTDUMUYX = "IntDummy{0}";
        public const string LNGDUMUYX = "LongDummy{0}";
        public const string DBLDUMUYX = "DoubleDummy{0}";
        public const string STRDUMUYX = "StrDummy{0}";
    }
}
