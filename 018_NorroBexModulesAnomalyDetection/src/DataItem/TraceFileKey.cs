namespace NorroBex.Modules.AnomalyDetection.DataItem
{
	/// <summary>
	/// Field names that label entries in a trace file. The comment on each key gives the value type
	/// it carries. Names are matched as text, so renaming one stops existing files from being read.
	/// A key ending in _FORMAT, or one containing {0}, is a composite-format template for
	/// string.Format. For example, string.Format(DTXDATAX_FORMAT, 1, 2) yields
	/// "DataTrace1-TraceData2", and string.Format(OPXID_FORMAT, 3) yields "OP3-ID". The number of
	/// arguments must match the placeholders: DTXSIZEX_FORMAT, DTXDATAX_FORMAT, IOXSIZEX_FORMAT and
	/// IOXDATAX_FORMAT need two, and the other templates need one. Supplying fewer throws
	/// FormatException. The single OP-TYPE, OP-ID, OP-YMOD and OP-SOFT keys sit alongside their
	/// indexed OP{0} counterparts, so a reader may meet either form. The "I/Otrace" names contain a
	/// slash, so code that splits or escapes keys must not treat that character as a separator.
	/// Keys for the second trigger end in 2, and those for the first have no suffix.
	/// </summary>
	public static class TraceFileKey
	{
		/// <summary>
		/// t:File-Spec(LONG)
		/// </summary>
		public const string FILESPEC = "File-Spec";

		/// <summary>
		/// t:FileType(STRING)
		/// </summary>
		public const string FILETYPE = "FileType";

		/// <summary>
		/// t:Made-by(STRING)
		/// </summary>
		public const string MADEBY = "Made-by";

		/// <summary>
		/// t:DateTime(STRING)
		/// </summary>
		public const string DATETIME = "DateTime";

		/// <summary>
		/// t:SERVO-TYPE(INT)
		/// </summary>
		public const string SERVOTYPE = "SERVO-TYPE";

		/// <summary>
		/// t:SERVO-ID(INT)
		/// </summary>
		public const string SERVOID = "SERVO-ID";

		/// <summary>
		/// t:SERVO-SERIAL(STRING)
		/// </summary>
		public const string SERVOSERIAL = "SERVO-SERIAL";

		/// <summary>
		/// t:SERVO-YMOD(STRING)
		/// </summary>
		public const string SERVOYMOD = "SERVO-YMOD";

		/// <summary>
		/// t:SERVO-SPEC(STRING)
		/// </summary>
		public const string SERVOSPEC = "SERVO-SPEC";

		/// <summary>
		/// t:SERVO-SOFT(STRING)
		/// </summary>
		public const string SERVOSOFT = "SERVO-SOFT";

		/// <summary>
		/// t:SERVO-CAPACITY(FLOAT)
		/// </summary>
		public const string SERVOCAPACITY = "SERVO-CAPACITY";

		/// <summary>
		/// t:OP-TYPE(INT)(旧仕様)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string OPTYPE = "OP-TYPE";

		/// <summary>
		/// t:OP-ID(INT)(旧仕様)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string OPID = "OP-ID";

		/// <summary>
		/// t:OP-YMOD(STRING)(旧仕様)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string OPYMOD = "OP-YMOD";

		/// <summary>
		/// t:OP-SOFT(STRING)(旧仕様)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string OPSOFT = "OP-SOFT";

		/// <summary>
		/// t:OPX-TYPE(STRING)(新仕様)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string OPXTYPE_FORMAT = "OP{0}-TYPE";

		/// <summary>
		/// t:OPX-TYPEID(INT)(新仕様)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string OPXTYPEID_FORMAT = "OP{0}-TYPEID";

		/// <summary>
		/// t:OPX-ID(INT)(新仕様)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string OPXID_FORMAT = "OP{0}-ID";

		/// <summary>
		/// t:OPX-YMOD(STRING)(新仕様)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string OPXYMOD_FORMAT = "OP{0}-YMOD";

		/// <summary>
		/// t:OPX-YMODTYPE(INT)(新仕様)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string OPXYMODTYPE_FORMAT = "OP{0}-YMODTYPE";

		/// <summary>
		/// t:OPX-SOFT(STRING)(新仕様)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string OPXSOFT_FORMAT = "OP{0}-SOFT";

		/// <summary>
		/// t:MOTOR-TYPE(STRING)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string MOTORTYPE = "MOTOR-TYPE";

		/// <summary>
		/// t:MOTOR-ID(INT)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string MOTORID = "MOTOR-ID";

		/// <summary>
		/// t:ENCODER-ID(INT)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string ENCODERID = "ENCODER-ID";

		/// <summary>
		/// t:ENCODER-SOFT(STRING)←ドライバの場合、誤計測防止用に使用
		/// </summary>
		public const string ENCODERSOFT = "ENCODER-SOFT";

		/// <summary>
		/// t:SpecVersion(UINT)
		/// </summary>
		public const string SPECVERSION = "SpecVersion";

		/// <summary>
		/// t:ServoControlType(UINT)
		/// </summary>
		public const string SVCONTROLTYPE = "ServoControlType";

		/// <summary>
		/// t:DataLength(UINT)
		/// </summary>
		public const string DATALENGTH = "DataLength";

		/// <summary>
		/// t:MeasureAxisNum(UINT)
		/// </summary>
		public const string MAXISNUM = "MeasureAxisNum";

		/// <summary>
		/// t:MeasureAxis(STRING_ARRAY)
		/// </summary>
		public const string MAXIS = "MeasureAxis";

		/// <summary>
		/// t:MeasureAxisData(STRING)
		/// </summary>
		public const string MAXISDATA = "MeasureAxisData";

		/// <summary>
		/// t:DataTraceX(STRING)ドライバ専用
		/// </summary>
		public const string DATATRACEX_FORMAT = "DataTrace{0}";

		/// <summary>
		/// t:I/OtraceX(STRING)ドライバ専用
		/// </summary>
		public const string IOTRACEX_FORMAT = "I/Otrace{0}";

		/// <summary>
		/// t:SamplingCycle
		/// </summary>
		public const string SMPCYCLE = "SamplingCycle";

		/// <summary>
		/// t:MinCycle(UINT) ドライバ専用
		/// </summary>
		public const string MINCYCLE = "MinCycle";

		/// <summary>
		/// t:MaxCycle(UINT) ドライバ専用
		/// </summary>
		public const string MAXCYCLE = "MaxCycle";

		/// <summary>
		/// t:SettingCycle(UINT) ドライバ専用
		/// </summary>
		public const string SETCYCLE = "SettingCycle";

		/// <summary>
		/// t:DataSize(UINT)
		/// </summary>
		public const string DATASIZE = "DataSize";

		/// <summary>
		/// t:TriggerCondition(UINT)
		/// </summary>
		public const string TRGCOND = "TriggerCondition";

		/// <summary>
		/// t:TriggerAxis(UINT)
		/// </summary>
		public const string TRGAXIS_A = "TriggerAxis";

		/// <summary>
		/// t:TriggerObject(UINT)
		/// </summary>
		public const string TRGOBJ_A = "TriggerObject";

		/// <summary>
		/// t:TriggerLevel(INT)
		/// </summary>
		public const string TRGLVL_A = "TriggerLevel";

		/// <summary>
		/// t:EdgeType(UINT)
		/// </summary>
		public const string TRGEDG_A = "EdgeType";

		/// <summary>
		/// t:TriggerAxis2(UINT)
		/// </summary>
		public const string TRGAXIS_B = "TriggerAxis2";

		/// <summary>
		/// t:TriggerObject2(UINT)
		/// </summary>
		public const string TRGOBJ_B = "TriggerObject2";

		/// <summary>
		/// t:TriggerLevel2(INT)
		/// </summary>
		public const string TRGLVL_B = "TriggerLevel2";

		/// <summary>
		/// t:EdgeType2(UINT)
		/// </summary>
		public const string TRGEDG_B = "EdgeType2";

		/// <summary>
		/// t:PriTrigger
		/// </summary>
		public const string PRITRG = "PriTrigger";

		/// <summary>
		/// t:CursorA_Color(UINT)
		/// </summary>
		public const string CURACOLOR = "CursorA_Color";

		/// <summary>
		/// t:CursorB_Color(UINT)
		/// </summary>
		public const string CURBCOLOR = "CursorB_Color";

		/// <summary>
		/// t:HeightSizeX(INT_ARRAY)
		/// </summary>
		public const string HSIZEX_FORMAT = "HeightSize{0}";

		/// <summary>
		/// t:ScaleRangeX(INT_ARRAY)
		/// </summary>
		public const string SRANGEX_FORMAT = "ScaleRange{0}";

		/// <summary>
		/// t:WidthSize(INT_ARRAY)
		/// </summary>
		public const string WIDTHSIZE = "WidthSize";

		/// <summary>
		/// t:UserParmCnt(UINT)
		/// </summary>
		public const string USERPRMCNT = "UserParmCnt";

		/// <summary>
		/// t:UserParmList(STRING)
		/// </summary>
		public const string USERPRMDAT = "UserParmList";

		/// <summary>
		/// t:UserParmCntX(UINT)
		/// </summary>
		public const string USERPRMCNT_FORMAT = "UserParmCnt{0}";

		/// <summary>
		/// t:UserParmListX(STRING)
		/// </summary>
		public const string USERPRMDAT_FORMAT = "UserParmList{0}";

		/// <summary>
		/// t:UserParmRead(UINT)
		/// </summary>
		public const string USERPRMRD = "UserParmRead";

		/// <summary>
		/// t:CommentCnt(UINT)
		/// </summary>
		public const string CMTCNT = "CommentCnt";

		/// <summary>
		/// t:Comment(STRING)
		/// </summary>
		public const string CMT = "Comment";

		/// <summary>
		/// t:DataTraceX-TraceSize(UINT)
		/// </summary>
		public const string DTXSIZE_FORMAT = "DataTrace{0}-TraceSize";

		/// <summary>
		/// t:DataTraceX-TraceData(INT_16_HEX)
		/// </summary>
		public const string DTXDATA_FORMAT = "DataTrace{0}-TraceData";

		/// <summary>
		/// t:DataTraceX-TraceSizeX(UINT)
		/// </summary>
		public const string DTXSIZEX_FORMAT = "DataTrace{0}-TraceSize{1}";

		/// <summary>
		/// t:DataTraceX-TraceDataX(INT_32 or INT_16_HEX)
		/// </summary>
		public const string DTXDATAX_FORMAT = "DataTrace{0}-TraceData{1}";

		/// <summary>
		/// t:I/OtraceX-TraceSize(UINT)
		/// </summary>
		public const string IOXSIZE_FORMAT = "I/Otrace{0}-TraceSize";

		/// <summary>
		/// t:I/OtraceX-TraceData(UINT_16_HEX)
		/// </summary>
		public const string IOXDATA_FORMAT = "I/Otrace{0}-TraceData";

		/// <summary>
		/// t:I/OtraceX-TraceSizeX(UINT)
		/// </summary>
		public const string IOXSIZEX_FORMAT = "I/Otrace{0}-TraceSize{1}";

		/// <summary>
		/// t:I/OtraceX-TraceDataX(UINT_32 or UINT_16_HEX)
		/// </summary>
		public const string IOXDATAX_FORMAT = "I/Otrace{0}-TraceData{1}";

		/// <summary>
		/// t:Option(UINT)
		/// </summary>
		public const string OPTION = "Option";

		/// <summary>
		/// t:OptionValue(INT)
		/// </summary>
		public const string OPTIONVAL = "OptionValue";

		/// <summary>
		/// t:OptionX(UINT)
		/// </summary>
		public const string OPTIONX = "Option{0}";

		/// <summary>
		/// t:OptionValueX(INT)
		/// </summary>
		public const string OPTIONVALX = "OptionValue{0}";

		/// <summary>
		/// t:SliderLeftPos(INT)
		/// </summary>
		public const string SLDLEFTPOS = "SliderLeftPos";

		/// <summary>
		/// t:SliderLeftPosX(INT)
		/// </summary>
		public const string SLDLEFTPOSX = "SliderLeftPos{0}";

		/// <summary>
		/// t:SliderRightPos(INT)
		/// </summary>
		public const string SLDRIGHTPOS = "SliderRightPos";

		/// <summary>
		/// t:ScrollbarPos(INT)
		/// </summary>
		public const string SCRPOS = "ScrollbarPos";

		/// <summary>
		/// t:I/OSelect(USHORT_HEX)
		/// </summary>
		public const string IOSLT = "I/OSelect";

		/// <summary>
		/// t:CursolSelect
		/// </summary>
		public const string CURSLT = "CursolSelect";

		/// <summary>
		/// t:ButtonState(USHORT_HEX)
		/// </summary>
		public const string BTNSTATE = "ButtonState";

		/// <summary>
		/// t:CursolPos(INT)
		/// </summary>
		public const string CURPOS = "CursolPos";

		/// <summary>
		/// t:IntDummyX(INT)
		/// </summary>
		public const string INTDUMUYX = "IntDummy{0}";

		/// <summary>
		/// t:LongDummyX(UINT)
		/// </summary>
		public const string LNGDUMUYX = "LongDummy{0}";

		/// <summary>
		/// t:DoubleDummyX(FLOAT)
		/// </summary>
		public const string DBLDUMUYX = "DoubleDummy{0}";

		/// <summary>
		/// t:StrDummyX(STRING)
		/// </summary>
		public const string STRDUMUYX = "StrDummy{0}";
	}
}
