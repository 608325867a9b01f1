#if NORROBEX
namespace NorroBex.Functions.Jaltavia
#else
namespace SWDBJoin64
#endif
{
	/// <summary>
	/// YE-DSPメインローカルDBに設定するデータのインサート処理を行う
	/// </summary>
	partial class JaltaviaInsert
	{
		/// <summary>
		///処理振りわけ
		/// </summary>
		void InnitializeFuncMap()
		{
			// Both maps are emptied before any entry is written, so calling this method again
			// rebuilds them from this list alone and leaves no routine from an earlier fill
			// behind. Every entry below is set with the indexer rather than added, so a table name
			// listed twice does not stop the fill; the later routine is the one kept for that
			// name. Every key is written in lower case, even where the comment above it or the
			// routine's own name uses mixed case (for example "dbfileinfo" maps to
			// LocalInsertTableDBFileInfo). A caller looking up a routine therefore has to pass the
			// source table name in lower case, unless the map itself compares names without regard
			// to case. A table whose name has no key here gets no routine from this method. When
			// adding a table, put its name in lower case and register it in only one of the two
			// maps.
			InsertFuncMap.Clear();
			// CreateFuncMap is kept apart from InsertFuncMap because its routines do not copy one
			// table's rows as they stand; each one creates a derived table and fills it. Its keys
			// are the names that start with an underscore ("_sfunc", "_upara", "_mon", "_dispal",
			// "_io", "_fpara", "_upararange", "_uparalimit", "_fparaslotregister"). They are all
			// lower case, as in InsertFuncMap, while the comments above them use mixed case such
			// as _UparaRange. Clearing this map together with InsertFuncMap keeps the two in step,
			// so a rebuilt InsertFuncMap is never paired with CreateFuncMap entries left from an
			// earlier fill.
			CreateFuncMap.Clear();
			//mdb_status テーブル
			this.InsertFuncMap["mdb_status"] = LocalInsertTablemdb_status;

			//dbfileinfo テーブル
			this.InsertFuncMap["dbfileinfo"] = LocalInsertTableDBFileInfo;

			//machineinfo テーブル
			this.InsertFuncMap["machineinfo"] = LocalInsertTablemachineinfo;

			//dcrs232initprm テーブル
			this.InsertFuncMap["dcrs232initprm"] = LocalInsertTableDCRS232InitPrm;

			//communicationinfo テーブル
			this.InsertFuncMap["communicationinfo"] = LocalInsertTableCommunicationInfo;

			//protocol テーブル
			this.InsertFuncMap["protocol"] = LocalInsertTableprotocol;

			//menuexecutioninfo テーブル
			this.InsertFuncMap["menuexecutioninfo"] = LocalInsertTableMenuExecutionInfo;

			//powerratesymbol テーブル
			this.InsertFuncMap["powerratesymbol"] = LocalInsertTablePowerRateSymbol;

			//voltagesymbol テーブル
			this.InsertFuncMap["voltagesymbol"] = LocalInsertTablevoltagesymbol;

			//motor テーブル
			this.InsertFuncMap["motor"] = LocalInsertTablemotor;

			//motorvoltagesymbol テーブル
			this.InsertFuncMap["motorvoltagesymbol"] = LocalInsertTablemotorvoltagesymbol;

			//motor_specstring テーブル
			this.InsertFuncMap["motor_specstring"] = LocalInsertTablemotor_specstring;

			//motorspec テーブル
			this.InsertFuncMap["motorspec"] = LocalInsertTablemotorspec;

			//optioninfo テーブル
			this.InsertFuncMap["optioninfo"] = LocalInsertTableoptioninfo;

			//encodor テーブル
			this.InsertFuncMap["encodor"] = LocalInsertTableencodor;

			//firmencodor テーブル
			this.InsertFuncMap["firmencodor"] = LocalInsertTableFirmencodor;

			//pginfo テーブル
			this.InsertFuncMap["pginfo"] = LocalInsertTablepginfo;

			//motorservo テーブル
			this.InsertFuncMap["motorservo"] = LocalInsertTablemotorservo;

			//sigmawinhelp テーブル
			this.InsertFuncMap["sigmawinhelp"] = LocalInsertTablesigmawinhelp;

			//password テーブル
			this.InsertFuncMap["password"] = LocalInsertTablepassword;

			//iotrace_sigma2 テーブル
			this.InsertFuncMap["iotrace_sigma2"] = LocalInsertTableiotrace_sigma2;

			//inertiaendcheck テーブル
			this.InsertFuncMap["inertiaendcheck"] = LocalInsertTableinertiaendcheck;

			//sgmtrjm テーブル
			this.InsertFuncMap["sgmtrjm"] = LocalInsertTablesgmtrjm;

			//inertiastatus テーブル
			this.InsertFuncMap["inertiastatus"] = LocalInsertTableinertiastatus;

			//totaltime テーブル
			this.InsertFuncMap["totaltime"] = LocalInsertTabletotaltime;

			//inertiarefinfo テーブル
			this.InsertFuncMap["inertiarefinfo"] = LocalInsertTableinertiarefinfo;

			//tableopcondition テーブル
			this.InsertFuncMap["tableopcondition"] = LocalInsertTabletableopcondition;

			//refmech テーブル
			this.InsertFuncMap["refmech"] = LocalInsertTablerefmech;

			//convertservo テーブル
			this.InsertFuncMap["convertservo"] = LocalInsertTableconvertservo;

			//convertinfo テーブル
			this.InsertFuncMap["convertinfo"] = LocalInsertTableconvertinfo;

			//wizardinfo テーブル
			this.InsertFuncMap["wizardinfo"] = LocalInsertTableWizardInfo;

			//funcid テーブル
			this.InsertFuncMap["funcid"] = LocalInsertTablefuncid;

			//firm_funcid テーブル
			this.InsertFuncMap["firm_funcid"] = LocalInsertTablefirm_funcid;

			//funcmode テーブル
			this.InsertFuncMap["funcmode"] = LocalInsertTablefuncmode;

			//firm_funcmode テーブル
			this.InsertFuncMap["firm_funcmode"] = LocalInsertTablefirm_funcmode;

			//opmode テーブル
			this.InsertFuncMap["opmode"] = LocalInsertTableopmode;

			//firm_opmode テーブル
			this.InsertFuncMap["firm_opmode"] = LocalInsertTablefirm_opmode;

			//firmsfunc テーブル
			this.InsertFuncMap["firmsfunc"] = LocalInsertTableFirmsfunc;

			//functype テーブル
			this.InsertFuncMap["functype"] = LocalInsertTableFuncType;

			//firmfunctype テーブル
			this.InsertFuncMap["firmfunctype"] = LocalInsertTableFirmfunctype;

			//firmupara テーブル
			this.InsertFuncMap["firmupara"] = LocalInsertTableFirmUPara;

			//control_type テーブル
			this.InsertFuncMap["control_type"] = LocalInsertTablecontrol_type;

			//nibble_ex テーブル
			this.InsertFuncMap["nibble_ex"] = LocalInsertTablenibble_ex;

			//nibble_ex_content テーブル
			this.InsertFuncMap["nibble_ex_content"] = LocalInsertTablenibble_ex_content;

			//nibbleswitchinfo テーブル
			this.InsertFuncMap["nibbleswitchinfo"] = LocalInsertTableNibbleSwitchInfo;

			//firmnibbleswitchinfo テーブル
			this.InsertFuncMap["firmnibbleswitchinfo"] = LocalInsertTablefirmnibbleswitchinfo;

			//firmmon テーブル
			this.InsertFuncMap["firmmon"] = LocalInsertTableFirmMon;

			//sigmawinmonitorid テーブル
			this.InsertFuncMap["sigmawinmonitorid"] = LocalInsertTablesigmawinMonitorID;

			//meaningmoninfo テーブル
			this.InsertFuncMap["meaningmoninfo"] = LocalInsertTableMeaningMonInfo;

			//firmmeaningmoninfo テーブル
			this.InsertFuncMap["firmmeaningmoninfo"] = LocalInsertTablefirmMeaningMonInfo;

			//meaningmongrp テーブル
			this.InsertFuncMap["meaningmongrp"] = LocalInsertTableMeaningMonGrp;

			//firmmeaningmongrp テーブル
			this.InsertFuncMap["firmmeaningmongrp"] = LocalInsertTablefirmMeaningMonGrp;

			//firmdispalarm テーブル
			this.InsertFuncMap["firmdispalarm"] = LocalInsertTableFirmDispAlarm;

			//alarm_diag テーブル
			this.InsertFuncMap["alarm_diag"] = LocalInsertTablealarm_diag;

			//sigmawinmodel テーブル
			this.InsertFuncMap["sigmawinmodel"] = LocalInsertTablesigmawinModel;

			//powerrating テーブル
			this.InsertFuncMap["powerrating"] = LocalInsertTablepowerrating;

			//servovoltage テーブル
			this.InsertFuncMap["servovoltage"] = LocalInsertTableservovoltage;

			//fcsupport テーブル
			this.InsertFuncMap["fcsupport"] = LocalInsertTablefcsupport;

			//productsninfo テーブル
			this.InsertFuncMap["productsninfo"] = LocalInsertTableproductSNinfo;

			//firmproductsninfo テーブル
			this.InsertFuncMap["firmproductsninfo"] = LocalInsertTablefirmproductSNinfo;

			//firmio テーブル
			this.InsertFuncMap["firmio"] = LocalInsertTableFirmIo;

			//fixedio テーブル
			this.InsertFuncMap["fixedio"] = LocalInsertTablefixedio;

			//firmfixedio テーブル
			this.InsertFuncMap["firmfixedio"] = LocalInsertTablefirmfixedio;

			//sgdb_io テーブル
			this.InsertFuncMap["sgdb_io"] = LocalInsertTableSGDB_Io;

			//traceaddinfo テーブル
			this.InsertFuncMap["traceaddinfo"] = LocalInsertTabletraceaddinfo;

			//firmtraceaddinfo テーブル
			this.InsertFuncMap["firmtraceaddinfo"] = LocalInsertTablefirmtraceaddinfo;

			//analogtrace テーブル
			this.InsertFuncMap["analogtrace"] = LocalInsertTableanalogtrace;

			//firmanalogtrace テーブル
			this.InsertFuncMap["firmanalogtrace"] = LocalInsertTablefirmanalogtrace;

			//analogtraceinfo テーブル
			this.InsertFuncMap["analogtraceinfo"] = LocalInsertTableAnalogTraceInfo;

			//iotrace テーブル
			this.InsertFuncMap["iotrace"] = LocalInsertTableiotrace;

			//firmiotrace テーブル
			this.InsertFuncMap["firmiotrace"] = LocalInsertTablefirmiotrace;

			//iotraceinfo テーブル
			this.InsertFuncMap["iotraceinfo"] = LocalInsertTableIOTraceInfo;

			//triggertype テーブル
			this.InsertFuncMap["triggertype"] = LocalInsertTabletriggertype;

			//firmtriggertype テーブル
			this.InsertFuncMap["firmtriggertype"] = LocalInsertTablefirmtriggertype;

			//reftype テーブル
			this.InsertFuncMap["reftype"] = LocalInsertTablereftype;

			//firmreftype テーブル
			this.InsertFuncMap["firmreftype"] = LocalInsertTablefirmreftype;

			//loopprm テーブル
			this.InsertFuncMap["loopprm"] = LocalInsertTableloopprm;

			//firmloopprm テーブル
			this.InsertFuncMap["firmloopprm"] = LocalInsertTablefirmloopprm;

			//refinertia テーブル
			this.InsertFuncMap["refinertia"] = LocalInsertTablerefinertia;

			//trjm テーブル
			this.InsertFuncMap["trjm"] = LocalInsertTabletrjm;

			//torquevalue テーブル
			this.InsertFuncMap["torquevalue"] = LocalInsertTabletorquevalue;

			//firmtableopcondition テーブル
			this.InsertFuncMap["firmtableopcondition"] = LocalInsertTablefirmtableopcondition;

			//refmechmaxmin テーブル
			this.InsertFuncMap["refmechmaxmin"] = LocalInsertTablerefmechmaxmin;

			//commselect テーブル
			this.InsertFuncMap["commselect"] = LocalInsertTablecommselect;

			//firmcommselect テーブル
			this.InsertFuncMap["firmcommselect"] = LocalInsertTablefirmcommselect;

			//commtype テーブル
			this.InsertFuncMap["commtype"] = LocalInsertTablecommtype;

			//firmcommtype テーブル
			this.InsertFuncMap["firmcommtype"] = LocalInsertTablefirmcommtype;

			//notchprminfo テーブル
			this.InsertFuncMap["notchprminfo"] = LocalInsertTablenotchprminfo;

			//firmnotchprminfo テーブル
			this.InsertFuncMap["firmnotchprminfo"] = LocalInsertTablefirmnotchprminfo;

			//notchcorrectvalue テーブル
			this.InsertFuncMap["notchcorrectvalue"] = LocalInsertTablenotchcorrectvalue;

			//firmnotchcorrectvalue テーブル
			this.InsertFuncMap["firmnotchcorrectvalue"] = LocalInsertTablefirmnotchcorrectvalue;

			//refpulseforminit テーブル
			this.InsertFuncMap["refpulseforminit"] = LocalInsertTableRefPulseFormInit;

			//firmpulseforminit テーブル
			this.InsertFuncMap["firmpulseforminit"] = LocalInsertTablefirmpulseforminit;

			//sigmawinwizhelp テーブル
			this.InsertFuncMap["sigmawinwizhelp"] = LocalInsertTablesigmawinwizhelp;

			//sgdb テーブル
			this.InsertFuncMap["sgdb"] = LocalInsertTableSGDB;

			//firmsgdb テーブル
			this.InsertFuncMap["firmsgdb"] = LocalInsertTablefirmsgdb;

			//wizardio テーブル
			this.InsertFuncMap["wizardio"] = LocalInsertTableWizardIO;

			//firmwizardio テーブル
			this.InsertFuncMap["firmwizardio"] = LocalInsertTablefirmwizardio;

			//firmwizardinfo テーブル
			this.InsertFuncMap["firmwizardinfo"] = LocalInsertTablefirmWizardInfo;

			//pgdividercalctable テーブル
			this.InsertFuncMap["pgdividercalctable"] = LocalInsertTablepgdividercalctable;

			//firmpgdividercalctable テーブル
			this.InsertFuncMap["firmpgdividercalctable"] = LocalInsertTablefirmpgdividercalctable;

			//oneparaprm テーブル
			this.InsertFuncMap["oneparaprm"] = LocalInsertTableoneparaprm;

			//firmoneparaprm テーブル
			this.InsertFuncMap["firmoneparaprm"] = LocalInsertTablefirmoneparaprm;

			//oneparalevelrange テーブル
			this.InsertFuncMap["oneparalevelrange"] = LocalInsertTableoneparalevelrange;

			//firmoneparalevelrange テーブル
			this.InsertFuncMap["firmoneparalevelrange"] = LocalInsertTablefirmoneparalevelrange;

			//oneparamodelist テーブル
			this.InsertFuncMap["oneparamodelist"] = LocalInsertTableoneparamodelist;

			//firmoneparamodelist テーブル
			this.InsertFuncMap["firmoneparamodelist"] = LocalInsertTablefirmoneparamodelist;

			//vibdetectinfo テーブル
			this.InsertFuncMap["vibdetectinfo"] = LocalInsertTableVibDetectInfo;

			//firmvibdetectinfo テーブル
			this.InsertFuncMap["firmvibdetectinfo"] = LocalInsertTablefirmvibdetectinfo;

			//easyfftinfo テーブル
			this.InsertFuncMap["easyfftinfo"] = LocalInsertTableEasyFFTInfo;

			//firmeasyfftinfo テーブル
			this.InsertFuncMap["firmeasyfftinfo"] = LocalInsertTablefirmeasyfftinfo;

			//vibmonfreqinfo テーブル
			this.InsertFuncMap["vibmonfreqinfo"] = LocalInsertTableVibMonFreqInfo;

			//firmvibmonfreqinfo テーブル
			this.InsertFuncMap["firmvibmonfreqinfo"] = LocalInsertTablefirmvibmonfreqinfo;

			//vibmonprm テーブル
			this.InsertFuncMap["vibmonprm"] = LocalInsertTableVibMonPrm;

			//firmvibmonprm テーブル
			this.InsertFuncMap["firmvibmonprm"] = LocalInsertTablefirmvibmonprm;

			//prgjogprm テーブル
			this.InsertFuncMap["prgjogprm"] = LocalInsertTablePrgJogPrm;

			//firmprgjogprm テーブル
			this.InsertFuncMap["firmprgjogprm"] = LocalInsertTableFirmPrgJogPrm;

			//prgjogpattern テーブル
			this.InsertFuncMap["prgjogpattern"] = LocalInsertTablePrgJogPattern;

			//firmprgjogpattern テーブル
			this.InsertFuncMap["firmprgjogpattern"] = LocalInsertTableFirmPrgJogPattern;

			//motorscaleinfo テーブル
			this.InsertFuncMap["motorscaleinfo"] = LocalInsertTableMotorScaleInfo;

			//advtune2modeinfo テーブル
			this.InsertFuncMap["advtune2modeinfo"] = LocalInsertTableAdvTune2ModeInfo;

			//firmadvtune2modeinfo テーブル
			this.InsertFuncMap["firmadvtune2modeinfo"] = LocalInsertTablefirmadvtune2modeinfo;

			//advtune2prm テーブル
			this.InsertFuncMap["advtune2prm"] = LocalInsertTableAdvTune2Prm;

			//firmadvtune2prm テーブル
			this.InsertFuncMap["firmadvtune2prm"] = LocalInsertTablefirmAdvTune2Prm;

			//advtune2moveinfo テーブル
			this.InsertFuncMap["advtune2moveinfo"] = LocalInsertTableAdvTune2MoveInfo;

			//firmadvtune2moveinfo テーブル
			this.InsertFuncMap["firmadvtune2moveinfo"] = LocalInsertTablefirmAdvTune2MoveInfo;

			//damping1prm テーブル
			this.InsertFuncMap["damping1prm"] = LocalInsertTableDamping1Prm;

			//firmdamping1prm テーブル
			this.InsertFuncMap["firmdamping1prm"] = LocalInsertTablefirmDamping1Prm;

			//damping1tuninginfo テーブル
			this.InsertFuncMap["damping1tuninginfo"] = LocalInsertTableDamping1TuningInfo;

			//firmdamping1tuninginfo テーブル
			this.InsertFuncMap["firmdamping1tuninginfo"] = LocalInsertTablefirmDamping1TuningInfo;

			//damping2prm テーブル
			this.InsertFuncMap["damping2prm"] = LocalInsertTableDamping2prm;

			//firmdamping2prm テーブル
			this.InsertFuncMap["firmdamping2prm"] = LocalInsertTablefirmDamping2prm;

			//damping2freq テーブル
			this.InsertFuncMap["damping2freq"] = LocalInsertTableDamping2freq;

			//firmdamping2freq テーブル
			this.InsertFuncMap["firmdamping2freq"] = LocalInsertTablefirmDamping2freq;

			//settingstatinfo テーブル
			this.InsertFuncMap["settingstatinfo"] = LocalInsertTableSettingStatInfo;

			//firmsettingstatinfo テーブル
			this.InsertFuncMap["firmsettingstatinfo"] = LocalInsertTablefirmsettingstatinfo;

			//settingstatmessage テーブル
			this.InsertFuncMap["settingstatmessage"] = LocalInsertTableSettingStatMessage;

			//iochkmon テーブル
			this.InsertFuncMap["iochkmon"] = LocalInsertTableIOChkMon;

			//firmiochkmon テーブル
			this.InsertFuncMap["firmiochkmon"] = LocalInsertTablefirmIOChkMon;

			//iostsmon テーブル
			this.InsertFuncMap["iostsmon"] = LocalInsertTableIOstsMon;

			//firmiostsmon テーブル
			this.InsertFuncMap["firmiostsmon"] = LocalInsertTablefirmIOstsMon;

			//indexprm テーブル
			this.InsertFuncMap["indexprm"] = LocalInsertTableindexprm;

			//firmindexprm テーブル
			this.InsertFuncMap["firmindexprm"] = LocalInsertTablefirmindexprm;

			//indexspeed テーブル
			this.InsertFuncMap["indexspeed"] = LocalInsertTableindexspeed;

			//firmindexspeed テーブル
			this.InsertFuncMap["firmindexspeed"] = LocalInsertTablefirmindexspeed;

			//indexregistposition テーブル
			this.InsertFuncMap["indexregistposition"] = LocalInsertTableindexregistposition;

			//firmindexregistposition テーブル
			this.InsertFuncMap["firmindexregistposition"] = LocalInsertTablefirmindexregistposition;

			//indexregistspeed テーブル
			this.InsertFuncMap["indexregistspeed"] = LocalInsertTableindexregistspeed;

			//firmindexregistspeed テーブル
			this.InsertFuncMap["firmindexregistspeed"] = LocalInsertTablefirmindexregistspeed;

			//indexpoutsignalnum テーブル
			this.InsertFuncMap["indexpoutsignalnum"] = LocalInsertTableindexpoutsignalnum;

			//firmindexpoutsignalnum テーブル
			this.InsertFuncMap["firmindexpoutsignalnum"] = LocalInsertTablefirmindexpoutsignalnum;

			//indexlooprange テーブル
			this.InsertFuncMap["indexlooprange"] = LocalInsertTableindexlooprange;

			//firmindexlooprange テーブル
			this.InsertFuncMap["firmindexlooprange"] = LocalInsertTablefirmindexlooprange;

			//indexvaluetoitem テーブル
			this.InsertFuncMap["indexvaluetoitem"] = LocalInsertTableindexvaluetoitem;

			//firmindexvaluetoitem テーブル
			this.InsertFuncMap["firmindexvaluetoitem"] = LocalInsertTablefirmindexvaluetoitem;

			//stationmovetype テーブル
			this.InsertFuncMap["stationmovetype"] = LocalInsertTableStationMoveType;

			//firmstationmovetype テーブル
			this.InsertFuncMap["firmstationmovetype"] = LocalInsertTablefirmstationmovetype;

			//indexacceleration テーブル
			this.InsertFuncMap["indexacceleration"] = LocalInsertTableindexacceleration;

			//firmindexacceleration テーブル
			this.InsertFuncMap["firmindexacceleration"] = LocalInsertTablefirmindexacceleration;

			//indexdeceleration テーブル
			this.InsertFuncMap["indexdeceleration"] = LocalInsertTableindexdeceleration;

			//firmindexdeceleration テーブル
			this.InsertFuncMap["firmindexdeceleration"] = LocalInsertTablefirmindexdeceleration;

			//indexdataoffset テーブル
			this.InsertFuncMap["indexdataoffset"] = LocalInsertTableindexdataoffset;

			//firmindexdataoffset テーブル
			this.InsertFuncMap["firmindexdataoffset"] = LocalInsertTablefirmindexdataoffset;

			//jogprm テーブル
			this.InsertFuncMap["jogprm"] = LocalInsertTablejogprm;

			//firmjogprm テーブル
			this.InsertFuncMap["firmjogprm"] = LocalInsertTablefirmjogprm;

			//zoneprm テーブル
			this.InsertFuncMap["zoneprm"] = LocalInsertTablezoneprm;

			//firmzoneprm テーブル
			this.InsertFuncMap["firmzoneprm"] = LocalInsertTablefirmzoneprm;

			//serialmonbufsize テーブル
			this.InsertFuncMap["serialmonbufsize"] = LocalInsertTableserialmonbufsize;

			//firmserialmonbufsize テーブル
			this.InsertFuncMap["firmserialmonbufsize"] = LocalInsertTablefirmserialmonbufsize;

			//serialmoncmdinfo テーブル
			this.InsertFuncMap["serialmoncmdinfo"] = LocalInsertTableserialmoncmdinfo;

			//firmserialmoncmdinfo テーブル
			this.InsertFuncMap["firmserialmoncmdinfo"] = LocalInsertTablefirmserialmoncmdinfo;

			//serialmonctrlcode テーブル
			this.InsertFuncMap["serialmonctrlcode"] = LocalInsertTableserialmonctrlcode;

			//firmserialmonctrlcode テーブル
			this.InsertFuncMap["firmserialmonctrlcode"] = LocalInsertTablefirmserialmonctrlcode;

			//serialmondelimiter テーブル
			this.InsertFuncMap["serialmondelimiter"] = LocalInsertTableserialmondelimiter;

			//firmserialmondelimiter テーブル
			this.InsertFuncMap["firmserialmondelimiter"] = LocalInsertTablefirmserialmondelimiter;

			//alarmtraceinfo テーブル
			this.InsertFuncMap["alarmtraceinfo"] = LocalInserrTableAlarmTraceInfo;

			//multisize テーブル
			this.InsertFuncMap["multisize"] = LocalInsertTableMultiSize;

			//firmmultisize テーブル
			this.InsertFuncMap["firmmultisize"] = LocalInsertTablefirmMultiSize;

			//ymod_funcid テーブル
			this.InsertFuncMap["ymod_funcid"] = LocalInsertTableymod_funcid;

			//ymod_funcmode テーブル
			this.InsertFuncMap["ymod_funcmode"] = LocalInsertTableymod_funcmode;

			//ymod_opmode テーブル
			this.InsertFuncMap["ymod_opmode"] = LocalInsertTableymod_opmode;

			//ymodsfunc テーブル
			this.InsertFuncMap["ymodsfunc"] = LocalInsertTableYmodsfunc;

			//ymodfunctype テーブル
			this.InsertFuncMap["ymodfunctype"] = LocalInsertTableYmodfunctype;

			//ymodupara テーブル
			this.InsertFuncMap["ymodupara"] = LocalInsertTableYmodUPara;

			//ymodnibbleswitchinfo テーブル
			this.InsertFuncMap["ymodnibbleswitchinfo"] = LocalInsertTableymodnibbleswitchinfo;

			//ymodmon テーブル
			this.InsertFuncMap["ymodmon"] = LocalInsertTableYmodMon;

			//ymodmeaningmoninfo テーブル
			this.InsertFuncMap["ymodmeaningmoninfo"] = LocalInsertTableymodMeaningMonInfo;

			//ymodmeaningmongrp テーブル
			this.InsertFuncMap["ymodmeaningmongrp"] = LocalInsertTableymodMeaningMonGrp;

			//ymoddispalarm テーブル
			this.InsertFuncMap["ymoddispalarm"] = LocalInsertTableYmodDispAlarm;

			//ymodproductsninfo テーブル
			this.InsertFuncMap["ymodproductsninfo"] = LocalInsertTableymodproductSNinfo;

			//ymodcombination テーブル
			this.InsertFuncMap["ymodcombination"] = LocalInsertTableymodCombination;

			//ymodio テーブル
			this.InsertFuncMap["ymodio"] = LocalInsertTableYmodIo;

			//ymodfixedio テーブル
			this.InsertFuncMap["ymodfixedio"] = LocalInsertTableymodfixedio;

			//ymodtraceaddinfo テーブル
			this.InsertFuncMap["ymodtraceaddinfo"] = LocalInsertTableymodtraceaddinfo;

			//ymodanalogtrace テーブル
			this.InsertFuncMap["ymodanalogtrace"] = LocalInsertTableymodanalogtrace;

			//ymodiotrace テーブル
			this.InsertFuncMap["ymodiotrace"] = LocalInsertTableymodiotrace;

			//ymodtriggertype テーブル
			this.InsertFuncMap["ymodtriggertype"] = LocalInsertTableymodtriggertype;

			//ymodreftype テーブル
			this.InsertFuncMap["ymodreftype"] = LocalInsertTableymodreftype;

			//ymodloopprm テーブル
			this.InsertFuncMap["ymodloopprm"] = LocalInsertTableymodloopprm;

			//ymodtableopcondition テーブル
			this.InsertFuncMap["ymodtableopcondition"] = LocalInsertTableymodtableopcondition;

			//ymodcommselect テーブル
			this.InsertFuncMap["ymodcommselect"] = LocalInsertTableymodcommselect;

			//ymodcommtype テーブル
			this.InsertFuncMap["ymodcommtype"] = LocalInsertTableymodcommtype;

			//ymodnotchprminfo テーブル
			this.InsertFuncMap["ymodnotchprminfo"] = LocalInsertTableymodnotchprminfo;

			//ymodnotchcorrectvalue テーブル
			this.InsertFuncMap["ymodnotchcorrectvalue"] = LocalInsertTableymodnotchcorrectvalue;

			//ymodpulseforminit テーブル
			this.InsertFuncMap["ymodpulseforminit"] = LocalInsertTableymodpulseforminit;

			//ymodsgdb テーブル
			this.InsertFuncMap["ymodsgdb"] = LocalInsertTableymodsgdb;

			//ymodwizardio テーブル
			this.InsertFuncMap["ymodwizardio"] = LocalInsertTableymodwizardio;

			//ymodwizardinfo テーブル
			this.InsertFuncMap["ymodwizardinfo"] = LocalInsertTableymodWizardInfo;

			//ymodpgdividercalctable テーブル
			this.InsertFuncMap["ymodpgdividercalctable"] = LocalInsertTableymodpgdividercalctable;

			//ymodoneparaprm テーブル
			this.InsertFuncMap["ymodoneparaprm"] = LocalInsertTableymodoneparaprm;

			//ymodoneparalevelrange テーブル
			this.InsertFuncMap["ymodoneparalevelrange"] = LocalInsertTableymodoneparalevelrange;

			//ymodoneparamodelist テーブル
			this.InsertFuncMap["ymodoneparamodelist"] = LocalInsertTableymodoneparamodelist;

			//ymodvibdetectinfo テーブル
			this.InsertFuncMap["ymodvibdetectinfo"] = LocalInsertTableymodvibdetectinfo;

			//ymodeasyfftinfo テーブル
			this.InsertFuncMap["ymodeasyfftinfo"] = LocalInsertTableymodeasyfftinfo;

			//ymodvibmonfreqinfo テーブル
			this.InsertFuncMap["ymodvibmonfreqinfo"] = LocalInsertTableymodvibmonfreqinfo;

			//ymodvibmonprm テーブル
			this.InsertFuncMap["ymodvibmonprm"] = LocalInsertTableymodvibmonprm;

			//ymodprgjogprm テーブル
			this.InsertFuncMap["ymodprgjogprm"] = LocalInsertTableYModPrgJogPrm;

			//ymodprgjogpattern テーブル
			this.InsertFuncMap["ymodprgjogpattern"] = LocalInsertTableYModPrgJogPattern;

			//ymodadvtune2modeinfo テーブル
			this.InsertFuncMap["ymodadvtune2modeinfo"] = LocalInsertTableymodadvtune2modeInfo;

			//ymodadvtune2prm テーブル
			this.InsertFuncMap["ymodadvtune2prm"] = LocalInsertTableymodAdvTune2prm;

			//ymodadvtune2moveinfo テーブル
			this.InsertFuncMap["ymodadvtune2moveinfo"] = LocalInsertTableymodAdvTune2moveinfo;

			//ymoddamping1prm テーブル
			this.InsertFuncMap["ymoddamping1prm"] = LocalInsertTableymodDamping1prm;

			//ymoddamping1tuninginfo テーブル
			this.InsertFuncMap["ymoddamping1tuninginfo"] = LocalInsertTableymodDamping1TuningInfo;

			//ymoddamping2prm テーブル
			this.InsertFuncMap["ymoddamping2prm"] = LocalInsertTableymodDamping2prm;

			//ymoddamping2freq テーブル
			this.InsertFuncMap["ymoddamping2freq"] = LocalInsertTableymodDamping2freq;

			//ymodsettingstatinfo テーブル
			this.InsertFuncMap["ymodsettingstatinfo"] = LocalInsertTableymodsettingstatinfo;

			//ymodiochkmon テーブル
			this.InsertFuncMap["ymodiochkmon"] = LocalInsertTableymodIOChkMon;

			//ymodiostsmon テーブル
			this.InsertFuncMap["ymodiostsmon"] = LocalInsertTableymodIOstsMon;

			//ymodindexprm テーブル
			this.InsertFuncMap["ymodindexprm"] = LocalInsertTableymodindexprm;

			//ymodindexspeed テーブル
			this.InsertFuncMap["ymodindexspeed"] = LocalInsertTableymodindexspeed;

			//ymodindexregistposition テーブル
			this.InsertFuncMap["ymodindexregistposition"] = LocalInsertTableymodindexregistposition;

			//ymodindexregistspeed テーブル
			this.InsertFuncMap["ymodindexregistspeed"] = LocalInsertTableymodindexregistspeed;

			//ymodindexpoutsignalnum テーブル
			this.InsertFuncMap["ymodindexpoutsignalnum"] = LocalInsertTableymodindexpoutsignalnum;

			//ymodindexlooprange テーブル
			this.InsertFuncMap["ymodindexlooprange"] = LocalInsertTableymodindexlooprange;

			//ymodindexvaluetoitem テーブル
			this.InsertFuncMap["ymodindexvaluetoitem"] = LocalInsertTableymodindexvaluetoitem;

			//ymodstationmovetype テーブル
			this.InsertFuncMap["ymodstationmovetype"] = LocalInsertTableymodstationmovetype;

			//ymodindexacceleration テーブル
			this.InsertFuncMap["ymodindexacceleration"] = LocalInsertTableymodindexacceleration;

			//ymodindexdeceleration テーブル
			this.InsertFuncMap["ymodindexdeceleration"] = LocalInsertTableymodindexdeceleration;

			//ymodindexdataoffset テーブル
			this.InsertFuncMap["ymodindexdataoffset"] = LocalInsertTableymodindexdataoffset;

			//ymodjogprm テーブル
			this.InsertFuncMap["ymodjogprm"] = LocalInsertTableymodjogprm;

			//ymodzoneprm テーブル
			this.InsertFuncMap["ymodzoneprm"] = LocalInsertTableymodzoneprm;

			//ymodserialmonbufsize テーブル
			this.InsertFuncMap["ymodserialmonbufsize"] = LocalInsertTableymodserialmonbufsize;

			//ymodserialmoncmdinfo テーブル
			this.InsertFuncMap["ymodserialmoncmdinfo"] = LocalInsertTableymodserialmoncmdinfo;

			//ymodserialmonctrlcode テーブル
			this.InsertFuncMap["ymodserialmonctrlcode"] = LocalInsertTableymodserialmonctrlcode;

			//ymodserialmondelimiter テーブル
			this.InsertFuncMap["ymodserialmondelimiter"] = LocalInsertTableymodserialmondelimiter;

			//ymodmultisize テーブル
			this.InsertFuncMap["ymodmultisize"] = LocalInsertTableymodMultiSize;

			//optionmodel テーブル
			this.InsertFuncMap["optionmodel"] = LocalInsertTableoptionmodel;

			//optionanalogtrace テーブル
			this.InsertFuncMap["optionanalogtrace"] = LocalInsertTableOptionAnalogtrace;

			//optioniotrace テーブル
			this.InsertFuncMap["optioniotrace"] = LocalInsertTableOptionIotrace;

			//optionupara テーブル
			this.InsertFuncMap["optionupara"] = LocalInsertTableOptionUpara;

			//optionmon テーブル
			this.InsertFuncMap["optionmon"] = LocalInsertTableOptionMon;

			//optionmonaddress テーブル
			this.InsertFuncMap["optionmonaddress"] = LocalInsertTableOptionMonAddress;

			//optiondispal テーブル
			this.InsertFuncMap["optiondispal"] = LocalInsertTableOptionDispAl;

			//optionalarmdiag テーブル
			this.InsertFuncMap["optionalarmdiag"] = LocalInsertTableOptionAlarmDiag;

			//optionsfunc テーブル
			this.InsertFuncMap["optionsfunc"] = LocalInsertTableOptionSfunc;

			//optionfixedio テーブル
			this.InsertFuncMap["optionfixedio"] = LocalInsertTableOptionFixedIO;

			//optionio テーブル
			this.InsertFuncMap["optionio"] = LocalInsertTableOptionIo;

			//optionconbination テーブル
			this.InsertFuncMap["optionconbination"] = LocalInsertTableOptionConbination;

			//unit テーブル
			this.InsertFuncMap["unit"] = LocalInsertTableunit;

			//functionstrings テーブル
			this.InsertFuncMap["functionstrings"] = LocalInsertTableFunctionStrings;

			//sfuncname テーブル
			this.InsertFuncMap["sfuncname"] = LocalInsertTablesfuncname;

			//encoder_typename テーブル
			this.InsertFuncMap["encoder_typename"] = LocalInsertTableencoder_typename;

			//paraname テーブル
			this.InsertFuncMap["paraname"] = LocalInsertTableparaname;

			//decdata テーブル
			this.InsertFuncMap["decdata"] = LocalInsertTabledecdata;

			//paracategory テーブル
			this.InsertFuncMap["paracategory"] = LocalInsertTableparacategory;

			//nibble_ex_name テーブル
			this.InsertFuncMap["nibble_ex_name"] = LocalInsertTablenibble_ex_name;

			//moncategory テーブル
			this.InsertFuncMap["moncategory"] = LocalInsertTablemoncategory;

			//monname テーブル
			this.InsertFuncMap["monname"] = LocalInsertTablemonname;

			//monbit テーブル
			this.InsertFuncMap["monbit"] = LocalInsertTablemonbit;

			//alarmname テーブル
			this.InsertFuncMap["alarmname"] = LocalInsertTablealarmname;

			//logicalname テーブル
			this.InsertFuncMap["logicalname"] = LocalInsertTablelogicalname;

			//physicalname テーブル
			this.InsertFuncMap["physicalname"] = LocalInsertTablephysicalname;

			//analogtracename テーブル
			this.InsertFuncMap["analogtracename"] = LocalInsertTableanalogtracename;

			//iotracename テーブル
			this.InsertFuncMap["iotracename"] = LocalInsertTableiotracename;

			//reftypename テーブル
			this.InsertFuncMap["reftypename"] = LocalInsertTablereftypename;

			//refinertianame テーブル
			this.InsertFuncMap["refinertianame"] = LocalInsertTablerefinertianame;

			//refpulsestring テーブル
			this.InsertFuncMap["refpulsestring"] = LocalInsertTablerefpulsestring;

			//cstring テーブル
			this.InsertFuncMap["cstring"] = LocalInsertTablecstring;

			//directionstring テーブル
			this.InsertFuncMap["directionstring"] = LocalInsertTabledirectionstring;

			//oneparamodename テーブル
			this.InsertFuncMap["oneparamodename"] = LocalInsertTableoneparamodename;

			//pinname テーブル
			this.InsertFuncMap["pinname"] = LocalInsertTablepinname;

			//noalloclogicalname テーブル
			this.InsertFuncMap["noalloclogicalname"] = LocalInsertTablenoalloclogicalname;

			//indexposition テーブル
			this.InsertFuncMap["indexposition"] = LocalInsertTableindexposition;

			//indexpout テーブル
			this.InsertFuncMap["indexpout"] = LocalInsertTableindexpout;

			//indexevent テーブル
			this.InsertFuncMap["indexevent"] = LocalInsertTableindexevent;

			//firmindexposition テーブル
			this.InsertFuncMap["firmindexposition"] = LocalInsertTablefirmindexposition;

			//firmindexpout テーブル
			this.InsertFuncMap["firmindexpout"] = LocalInsertTablefirmindexpout;

			//firmindexevent テーブル
			this.InsertFuncMap["firmindexevent"] = LocalInsertTablefirmindexevent;

			//disptext テーブル
			this.InsertFuncMap["disptext"] = LocalInsertTabledisptext;

			//ymodindexposition テーブル
			this.InsertFuncMap["ymodindexposition"] = LocalInsertTableymodindexposition;

			//ymodindexpout テーブル
			this.InsertFuncMap["ymodindexpout"] = LocalInsertTableymodindexpout;

			//ymodindexevent テーブル
			this.InsertFuncMap["ymodindexevent"] = LocalInsertTableymodindexevent;

			//alarmdiagname テーブル
			this.InsertFuncMap["alarmdiagname"] = LocalInsertTableAlarmDiagName;

			//ioname テーブル
			this.InsertFuncMap["ioname"] = LocalInsertTableIoName;

			//mlinkslaveinfo テーブル
			this.InsertFuncMap["mlinkslaveinfo"] = LocalInsertTableMlinkSlaveInfo;

			//ymodfcsupport テーブル
			this.InsertFuncMap["ymodfcsupport"] = LocalInsertTableymodfcsupport;

			//dynamicmenuname テーブル
			this.InsertFuncMap["dynamicmenuname"] = LocalInsertTabledynamicmenuname;

			//dynamicmenuinfo テーブル
			this.InsertFuncMap["dynamicmenuinfo"] = LocalInsertTabledynamicmenuinfo;

			//fparaextension テーブル
			this.InsertFuncMap["fparaextension"] = LocalInsertTablefparaextension;

			//fparalabel テーブル
			this.InsertFuncMap["fparalabel"] = LocalInsertTablefparalabel;

			//fparalabelname テーブル
			this.InsertFuncMap["fparalabelname"] = LocalInsertTablefparalabelname;

			//fparalist テーブル
			this.InsertFuncMap["fparalist"] = LocalInsertTablefparalist;

			//fparaname テーブル
			this.InsertFuncMap["fparaname"] = LocalInsertTablefparaname;

			//fparaslotregister テーブル
			this.InsertFuncMap["fparaslotregister"] = LocalInsertTablefparaslotregister;

			//ymodfpara テーブル
			this.InsertFuncMap["ymodfpara"] = LocalInsertTableymodfpara;

			//firmfpara テーブル
			this.InsertFuncMap["firmfpara"] = LocalInsertTablefirmfpara;

			//ymodfparaslotregister テーブル
			this.InsertFuncMap["ymodfparaslotregister"] = LocalInsertTableymodfparaslotregister;

			//firmfparaslotregister テーブル
			this.InsertFuncMap["firmfparaslotregister"] = LocalInsertTablefirmfparaslotregister;

			//optionwizardio テーブル
			this.InsertFuncMap["optionwizardio"] = LocalInsertTableOptionWizardIO;

			//optioniochkmon テーブル
			this.InsertFuncMap["optioniochkmon"] = LocalInsertTableOptionIOChkMon;

			//optioniostsmon テーブル
			this.InsertFuncMap["optioniostsmon"] = LocalInsertTableOptionIOstsMon;

			//manual テーブル
			this.InsertFuncMap["manual"] = LocalInsertTablemanual;

			//ymodmanual テーブル
			this.InsertFuncMap["ymodmanual"] = LocalInsertTableymodmanual;

			//otherstationmonitorinfo テーブル
			this.InsertFuncMap["otherstationmonitorinfo"] = LocalInsertTableOtherStationMonitorInfo;

			//otherstationmonitorioinfo テーブル
			this.InsertFuncMap["otherstationmonitorioinfo"] = LocalInsertTableOtherStationMonitorIOInfo;

			//otherstationmonitorsignalinfo テーブル
			this.InsertFuncMap["otherstationmonitorsignalinfo"] = LocalInsertTableOtherStationMonitorSignalInfo;

			//optionupararange テーブル
			this.InsertFuncMap["optionupararange"] = LocalInsertTableOptionUparaRange;

			//optionuparalimit テーブル
			this.InsertFuncMap["optionuparalimit"] = LocalInsertTableOptionUparaLimit;

			//optionfpara テーブル
			this.InsertFuncMap["optionfpara"] = LocalInsertTableoptionfpara;

			//optionfparaslotregister テーブル
			this.InsertFuncMap["optionfparaslotregister"] = LocalInsertTableoptionfparaslotregister;

			//_Sfunc テーブル
			this.CreateFuncMap["_sfunc"] = LocalInsertTable_sfunc;

			//_Upara テーブル
			this.CreateFuncMap["_upara"] = LocalInsertTable_Upara;

			//_Mon テーブル
			this.CreateFuncMap["_mon"] = LocalInsertTable_Mon;

			//_DispAl テーブル
			this.CreateFuncMap["_dispal"] = LocalInsertTable_DispAl;

			//_Io テーブル
			this.CreateFuncMap["_io"] = LocalInsertTable_Io;

			//_Fpara テーブル
			this.CreateFuncMap["_fpara"] = LocalInsertTable_Fpara;

			//_UparaRange テーブル
			this.CreateFuncMap["_upararange"] = LocalInsertTable_UparaRange;

			//_UparaLimit テーブル
			this.CreateFuncMap["_uparalimit"] = LocalInsertTable_UparaLimit;

			//_Fparaslotregister テーブル
			this.CreateFuncMap["_fparaslotregister"] = LocalInsertTable_Fparaslotregister;
		}
	}
}
