using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.ViewModels;
using NorroBex.Modules.Parameter.Controls;
using NorroBex.Modules.Parameter.DataItem;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MessageBox = System.Windows.MessageBox;//MSGボックスが2重表示される問題対策 20160502
using System.Windows.Markup;

namespace NorroBex.Modules.Parameter.Interface
{
  /// <summary>
  /// 処理モード
  /// </summary>
  public enum CompareMode
  {
    /// <summary>
    /// Only Normal is numbered. The rest follow implicitly as CompServo 1, CompInit 2,
    /// CompOtherAxis 3, CompFile 4, CompOtherAxisCtrlVal 5. Inserting a member shifts every number
    /// after it, which changes what an int mode such as iCompMode means.
    /// </summary>
    Normal = 0,  // 通常
    CompServo, // サーボパラメータ比較
    CompInit, // サーボパラメータ初期値比較用
    CompOtherAxis,  // 他軸比較
    CompFile,       // ファイルパラメータ比較
    CompOtherAxisCtrlVal,       // 他軸比較用の制御値
  };

  /// <summary>
  /// パラメータの表示設定
  /// </summary>
  public enum CompValFlgType : int
  {
    /// <summary>
    /// Visible is 0 and Hide is implicitly 1.
    /// </summary>
    Visible = 0, // 表示
    Hide,        // 非表示
    /// <summary>
    /// Explicit 7 and 8 leave 2 to 6 unassigned. An int in that range still casts to a
    /// CompValFlgType value that matches no member.
    /// </summary>
    Diff_NibbleParent = 7, // 差分あり行の判定を行った場合の親レベル0のNibble行
    NoDiff_NibbleParent = 8,//差分なし行の判定を行った場合の親レベル0のNibble行
    /// <summary>
    /// Implicitly 9, one after NoDiff_NibbleParent. A member added after it gets 10.
    /// </summary>
    NoDiff, //差分のなし行
  }
  /// <summary>
  /// パラメーターデータモデルのインターフェース
  /// </summary>
  public interface IObservableParameterModel : IDisposable
  {
    #region [メソッド]
    /// <summary>
    /// カテゴリーのリストを返却する。
    /// </summary>
    /// <returns></returns>
    ObservableCollection<ItemParameterCategory> GetCategoryList();

    #endregion
    #region [インスタンスプロパティ]
    /// <summary>
    /// パラメータリストを取得する
    /// </summary>
    ObservableCollection<ItemParameterDisp> ParameterData { get; }

    /// <summary>
    /// オープン用モードを取得する。
    /// </summary>
    int OpenMode { get; set; }
    /// <summary>
    /// オープンファイルパスを取得する。
    /// </summary>
    string OpenFilePath { get; set; }

    /// <summary>
    /// 現在の使用単位値を取得する。
    /// </summary>
    uint UserUnitValue { get; set; }

    /// <summary>
    /// 使用単位情報の書込み/読込みエラーの有無を取得する。
    /// </summary>
    bool IsWriteUserUnitError { get; set; }

    /// <summary>
    /// テレグラムマッピング情報の書込み/読込みエラーの有無を取得する。
    /// </summary>
    bool IsWriteTeleMapNoTelegram { get; set; }

    /// <summary>
    /// テレグラムマッピング情報の書込み/読込みエラーの有無を取得する。
    /// </summary>
    bool IsWriteTeleMapFreeTeleConf { get; set; }
    

    /// <summary>
    /// テレグラムマッピング情報の書込み/読込みエラーの有無を取得する。
    /// </summary>
    bool IsWriteTeleMapStandardGeneralTelegramRequest  { get; set; }
    

    /// <summary>
    /// テレグラムマッピング情報の書込み/読込みエラーの有無を取得する。
    /// </summary>
    bool IsWriteTeleMapStandardGeneralTelegram  { get; set; }
    

    /// <summary>
    /// 使用単位情報の書込み/読込みエラーの有無を取得する。
    /// </summary>
    bool IsWriteUserUnitPosition { get; set; }
    /// <summary>
    /// 使用単位情報の書込み/読込みエラーの有無を取得する。
    /// </summary>
    bool IsWriteUserUnitVelocity { get; set; }
    /// <summary>
    /// 使用単位情報の書込み/読込みエラーの有無を取得する。
    /// </summary>
    bool IsWriteUserUnitAcceleration { get; set; }

    /// <summary>
    /// YMW7連成エラーの有無を取得する。
    /// </summary>
    int IsYMW7CoopErrorCount { get; set; }

    /// <summary>
    /// 軸毎のパラメータ設定値情報のリストを取得する
    /// </summary>
    IList<ItemParameterEditValue> GetAxisParameterEditlist(ItemParameterHeader itemHeader, bool projectReadFlag);
    /// <summary>
    /// 軸毎のパラメータ設定値情報のリストを返却する
    /// </summary>
    /// <param name="compornentId"></param>
    /// <returns></returns>
    IList<ItemParameterRange> GetAxisPrmRangeDict(uint compornentId);
    #endregion

    #region [メソッド]
    /// <summary>
    /// List&lt;UInt32&gt; is the same type as List&lt;uint&gt;, so a list such as ListSelectCompId
    /// can be passed without conversion.
    /// </summary>
    void ParameterEditInit(List<UInt32> list, bool bCoopYMW7);
    void CategoryInit(List<UInt32> list);
    void ReloadCategory();

    /// <summary>
    /// 軸情報のリストを返却する。
    /// </summary>
    /// <returns></returns>
    Dictionary<uint, ItemParameterHeader> DictAxisInfo { get; }

    /// <summary>
    /// Returns uint, while most calls on this interface return Int64. Results from the two groups
    /// need a conversion before they are compared.
    /// </summary>
    uint ParameterBegin(List<UInt32> list, SigmaFuncExecuteID nFuncID);
    uint ParameterEnd(List<UInt32> list);
    /// <summary>
    /// Takes the same List&lt;UInt32&gt; type as ParameterBegin and ParameterEnd.
    /// </summary>
    Int64 DeleteServoList(List<UInt32> list);
    /// <summary>
    /// パラメータを読み出す。(比較用)
    /// </summary>
    Int64 ReadCompareServoParam(UInt32 compornentId, ref List<ItemParameterEditValue> servoParamInfo);
    /// <summary>
    /// パラメータを読み出す。
    /// </summary>
    /// <param name="compornentId"></param>
    /// <param name="paramId"></param>
    /// <returns></returns>
    Int64 ReadParameter(UInt32 compornentId, UInt32 paramId);

    /// <summary>
    /// パラメータを読み出す。(指定軸分個別に読み込む)
    /// </summary>
    /// <returns></returns>
    Int64 ReadAllParameter(UInt32 compornentId);

    /// <summary>
    /// 指定された軸のパラメータを再読み込みする。
    /// </summary>
    /// <param name="compornentId">軸ID</param>
    /// <returns>処理結果</returns>
    Int64 ReadEditParameter(UInt32 compornentId);

    /// <summary>
    /// ProfinetパラメータをModel.dllから取得する。
    /// </summary>
    /// <param name="compornentId"></param>
    /// <returns></returns>
    Int64 ReadProfinetParameter(UInt32 compornentId);

    /// <summary>
    /// Creates the user unit prm data list.
    /// </summary>
    /// <param name="compornentId">The compornent identifier.</param>
    /// <returns></returns>
    List<ParameterListItem> CreateUserUnitsPrmDataList(UInt32 compornentId);
    /// <summary>
    /// パラメータを書き込む。
    /// </summary>
    /// <param name="compornentId"></param>
    /// <param name="paramId"></param>
    /// <returns></returns>
    Int64 WriteParameter(UInt32 compornentId, UInt32 paramId);

    /// <summary>
    /// パラメータを書き込む。(指定軸分個別に書き込む)
    /// </summary>
    Int64 WriteAllParameter(UInt32 compornentId);

    /// <summary>
    /// 指定された軸のパラメータを書き込む。
    /// </summary>
    /// <param name="compornentId">軸ID</param>
    /// <param name="infoNonDispFg">非表示の項番影響ありは書き込みを行うかを示すフラグ。</param>
    /// <returns></returns>
    Int64 WriteEditParameter(UInt32 compornentId, bool infoNonDispFg = false);

    /// <summary>
    /// パラメータを初期化する。
    /// </summary>
    Int64  InitServo(UInt32 compornentId, UInt32 initializeType);
    /// <summary>
    /// 複数軸のパラメータファイルを読み込む。
    /// </summary>
    Int64 UsrsImport(string filePath, UInt32 compornentId, List<string> commentList, ref List<uint> changeIdList);

    /// <summary>
    /// 単軸のパラメータファイルを読み込む。
    /// </summary>
    /// <param name="filePath"></param>
    /// <param name="compornentId"></param>
    /// <param name="comment"></param>
    /// <param name="changeIdList"></param>
    /// <returns></returns>
    Int64 UsrImport(string filePath, UInt32 compornentId, string comment, ref List<uint> changeIdList);

    /// <summary>
    /// インポートファイルの形式を確認する。
    /// </summary>
    bool CheckImportFileType(string filePath, ParameterFileType fileType);

    /// <summary>
    /// 複数軸のパラメータファイルを出力する。
    /// </summary>
    Int64 UsrsExport(string filePath, UInt32 compornentId, List<string> commentList, UInt16 usIsSupported, UInt16 usIsEdited, Boolean SafetyParamTarget);

    /// <summary>
    /// ucs7パラメータ、磁極ファイルを出力する。
    /// </summary>
    Int64 Ucs7Export(string filePath);

    /// <summary>
    /// ucs7パラメータ、磁極ファイルを読込する。
    /// </summary>
    Int64 Ucs7Import(string filePath, out Ucs7FileDataInfo dataInfo);
    
    /// <summary>
    /// ucs7パラメータ、磁極ファイルを同期コピーする。
    /// </summary>
    Int64 Ucs7Copy(Ucs7FileDataInfo copyInfo);

    /// <summary>
    /// ucs7パラメータ、磁極ファイルグループ紐付き情報を取得する。
    /// </summary>
    Ucs7FileDataInfo GetUcs7FileDataInfo();

    /// <summary>
    /// プロジェクトファイルの読込を行う。
    /// </summary>
    Int64 ProjectRead(UInt32 compornentId, Int32 fileNo);

    /// <summary>
    /// プロジェクトファイルの保存を行う。
    /// </summary>
    Int64 ProjectSave(UInt32 compornentId, UInt16 usIsSupported, UInt16 usIsEdited, Boolean SafetyParamTarget);

    /// <summary>
    /// プロジェクトのデータ削除を行う。
    /// </summary>
    Int64 ProjectDataDelete(UInt32 compornentId, Int32 fileNo);
    /// <summary>
    /// プロジェクトファイルの保存情報の有無を確認する。
    /// </summary>
    /// <param name="compornentId"></param>
    /// <returns></returns>
    bool CheckProjectSaveData(UInt32 compornentId);

    /// <summary>
    /// プロジェクトファイルの保存情報の数を返却する。
    /// </summary>
    /// <param name="compornentId"></param>
    /// <returns></returns>
    Int32 GetProjectDataCount(UInt32 compornentId);

    /// <summary>
    /// プロジェクトの保存名一覧を返却する。
    /// </summary>
    /// <param name="compornentId"></param>
    /// <param name="nameList"></param>
    bool GetProjectDataList(UInt32 compornentId, out List<String> nameList);

    /// <summary>
    /// The result is a signed 16-bit value, so no index above 32767 can be returned.
    /// </summary>
    Int16 AddAxisBindingKey(UInt32 compornentId);
    void DeleteAxisBindingKey(UInt32 compornentId);
    /// <summary>
    /// Same signed 16-bit type as AddAxisBindingKey, so an index from one can be compared with the
    /// other without a cast.
    /// </summary>
    Int16 GetAxisBindingIndex(UInt32 compornentId);
    /// <summary>
    /// C# requires the implementation to assign cmpId even when it returns false. Callers should
    /// use cmpId only after a true result.
    /// </summary>
    bool GetAxisCompornentId(string bindingName, out uint cmpId);
    /// <summary>
    /// Takes the component id and returns a binding name, the reverse of GetAxisCompornentId.
    /// </summary>
    string GetAxisBindingName(UInt32 compornentId);

    /// <summary>
    /// パラメータ設定リストを取得する
    /// </summary>
    IList<ItemParameterEditValue> GetEditParameterList(UInt32 compornentId);

    /// <summary>
    /// Same id-to-name shape as GetAxisBindingName, but declared separately, so the two lookups
    /// need not agree.
    /// </summary>
    String GetControllerBindingName(UInt32 compornentId);


    // MPF関数
    /// <summary>
    /// パラメータ出力（MPF）
    /// </summary>
    Int64 Mpfnc_UsrsExport(Boolean bOnline, String in_strUsrsFilePath, uint in_unAxisComponentId, UInt16 in_unIsSupported, UInt16 in_unIsEdited, Boolean bMPERead);

    /// <summary>
    /// 軸毎のパラメータ設定値情報のリストを返却する（MPF）
    /// </summary>
    /// <param name="in_unAxisCompId"></param>
    /// <param name="filePath"></param>
    /// <returns></returns>
    IList<ItemParameterEditValue> Mpfnc_GetAxisParameterEditlist(UInt32 in_unAxisCompId, String filePath);

    /// <summary>
    /// モデルより取得した使用単位情報を更新する。
    /// </summary>
    /// <param name="e"></param>
    void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e);

    /// <summary>
    /// モデルより取得した自動参照設定情報を更新する。
    /// </summary>
    /// <param name="e"></param>
    void UpdateAutoRefParamInfo(UpdateAutoRefParamInfoEventArgs e);

    /// <summary>
    /// パラメータ設定値の辞書を返却する。
    /// </summary>
    /// <returns></returns>
    IList<ItemParameterEditValue> GetDataModelAxisEditDict(UInt32 compornentId);

    /// <summary>
    /// コントローラのパラメータを読み込む。
    /// </summary>
    /// <param name="compornentId"></param>
    /// <returns></returns>
    Int64 ReadCompareControllerParam(UInt32 compornentId, string filePath, ref List<ItemParameterEditValue> compControllerParamInfo);

    /// <summary>
    /// パラメータをフラッシュへ書き込む。
    /// </summary>
    Int64 FlashWriteParameter(UInt32 componentId);

    /// <summary>
    /// 安全パラメータを存在しているか確認する。
    /// </summary>
    Int64 GetExistSafetyParameter(UInt32 componentId, ref UInt16 pSecurity);

    /// <summary>
    /// 制御値を軸へ書き込む。
    /// </summary>
    Int64 WriteCtrlValToServo(UInt32 compornentId, List<ItemParameterEditValue> paramList, Boolean bAllAxis, ref Boolean bPowerOff, ref Boolean bDataErr, ref String sErrMsg);

    /// <summary>
    /// 指定サーボアンプの情報（データ）をコントローラから読み込む。
    /// </summary>
    /// <param name="compornentId"></param>
    /// <returns></returns>
    long ReadAllParameter_ALLAXIS(UInt32 compornentId);
    /// <summary>
    /// 指定サーボアンプパラメータ情報をサーボへ書き込む。
    /// </summary>
    /// <param name="compornentId"></param>
    /// <returns></returns>
    long WriteAllParameter_ALLAXIS(UInt32 compornentId, ref Boolean bPowerOff, ref Boolean bParmFlashWrite, ref Boolean bDataErr, ref String sErrMsg);

    /// <summary>
    /// Same signature as GetParameterInfo. Both take a component id first and a parameter id
    /// second, so swapping the two arguments still compiles.
    /// </summary>
    ItemParameterEditValue AssistantGetParameterInfo(UInt32 compornentId, UInt32 paramId);

    /// <summary>
    /// AssistantComp比較でファイルから読んで変更された項番を返却する
    /// </summary>
    /// <param name="compornentId"></param>
    /// <param name="paramId"></param>
    /// <param name="value"></param>
    void AssistantChangeAxisVal(UInt32 compornentId, UInt32 paramId, uint value, ref List<uint> changeIdList);

    /// <summary>
    /// 軸コピーの実行
    /// </summary>
    /// <param name="iDataSizeSkipMode"></param>
    /// <param name="iOutofRangeSkipMode"></param>
    /// <param name="listOriginalEditVal"></param>
    /// <param name="listTargetCompId"></param>
    /// <param name="retListCheck"></param>
    /// <param name="bRefUnitSelectedFlg"></param>
    /// <returns></returns>
    bool CopyAxisData(int iDataSizeSkipMode, int iOutofRangeSkipMode, List<ItemParameterEditValue> listOriginalEditVal, List<uint> listTargetCompId, ref List<ItemAxisCopyCheckInfo> retListCheck, bool bRefUnitSelectedFlg);

    /// <summary>
    /// 使用単位変換の貼り付け値変換処理
    /// </summary>
    /// <param name="target">対象パラメータ</param>
    /// <param name="uAxisVal">パラメータ値</param>
    /// <param name="bRefUnitSelectedFlg"></param>
    /// <returns></returns>
    string GetConvertPasteVal(ItemParameterEditValue target, uint uAxisVal, bool bRefUnitSelectedFlg);

    /// <summary>
    /// ファイル入力でサーボが未登録の場合は、ファイルのサーボ情報を登録する
    /// </summary>
    /// <param name="sFilePath"></param>
    /// <returns></returns>
    bool AddFileServoWithFile(string sFilePath, ref uint nParentID, bool bCoopYMW7);

    /// <summary>
    /// 軸コピーの実行
    /// </summary>
    /// <param name="iDataSizeSkipMode"></param>
    /// <param name="iOutofRangeSkipMode"></param>
    /// <param name="iCompMode"></param>
    /// <param name="listEditVal"></param>
    /// <param name="listTargetCompId"></param>
    /// <param name="retListCheck"></param>
    /// <param name="bRefUnitSelectedFlg"></param>
    /// <param name="bReadOnlyChangedFlg"></param>
    /// <returns></returns>
    bool CopyCompAxisData(int iDataSizeSkipMode, int iOutofRangeSkipMode, int iCompMode, List<ItemParameterEditValue> listEditVal, List<uint> listTargetCompId, ref List<ItemAxisCopyCheckInfo> retListCheck, bool bRefUnitSelectedFlg, bool bReadOnlyChangedFlg = false);
    /// <summary>
    /// パラメータヘッダ情報を取得する
    /// </summary>
    /// <returns></returns>
    ItemParameterHeader GetImportFileParameterHeader(UInt32 compornentId, string filePath, bool bDataCreate, bool bCoopYMW7);
    /// <summary>
    /// Takes a component id as UInt32, the same type AddFileServoWithFile hands back through
    /// nParentID.
    /// </summary>
    void RemoveComponentImportFileServo(UInt32 servoCompId);

    /// <summary>
    /// 軸毎のパラメータ設定値情報のリストを返却する
    /// </summary>
    /// <param name="compornentId"></param>
    /// <returns></returns>
    IList<ItemParameterLimit> GetAxisPrmLimitDict(UInt32 compornentId);

    /// <summary>
    /// パラメータの範囲情報を設定する。
    /// </summary>
    /// <returns></returns>
    bool SetPrmInfoRange(UInt32 compornentId, Int64 ParameterId, Int64 min , Int64 max, Int64? ini);

    /// <summary>
    /// range is passed by ref, so it must be assigned before the call. The implementation may read
    /// it as well as replace it.
    /// </summary>
    bool CreateParamRange(UInt32 compornentId, string strRange, ref ItemRange range);
    /// <summary>
    /// Takes the component id first, as the other per-axis calls here do.
    /// </summary>
    Int64 GetRangeValue( UInt32 compornentId, ItemRange range );
    /// <summary>
    /// With the out parameter, the implementation must assign axis on every normal return, even
    /// when no value is found.
    /// </summary>
    Int64 GetRangeValue( UInt32 compornentId, ItemRange range, out ItemParameterEditValue axis );
    /// <summary>
    /// The only range call without a component id, so its result cannot depend on an axis unless
    /// conv carries that.
    /// </summary>
    Int64 ConvRangeValue(string conv, Int64 value);
    /// <summary>
    /// Takes UInt32 ids, while SetPrmInfoRange takes its parameter id as Int64, so an id passed to
    /// that call needs a cast before it can be used here.
    /// </summary>
    ItemParameterEditValue GetParameterInfo(UInt32 compornentId, UInt32 paramId);
    void ShowReadUsrsFileErrorMsg_YMW7();

    #region [軸への接続]

    /// <summary>
    /// 軸情報の取得
    /// </summary>
    /// <param name="servoCmpId"></param>
    /// <returns></returns>
    uint CheckConnectServo(uint servoCmpId);

    /// <summary>
    /// 軸への接続処理開始
    /// </summary>
    /// <param name="axisCmpId"></param>
    /// <param name="errorCode"></param>
    void SetConnectServoBegin(uint axisCmpId, uint errorCode);

    /// <summary>
    /// 軸への接続処理終了
    /// </summary>
    /// <param name="axisCmpId"></param>
    void SetConnectServoEnd(uint axisCmpId);

    #endregion

    #endregion


  }

  /// <summary>
  /// パラメータカテゴリービューモデルのインターフェース
  /// </summary>
  public interface IParameterCategoryViewModel : IDisposable
  {
    /// <summary>
    /// パラメータデータモデル
    /// </summary>
    IObservableParameterModel ObservableParameterM { set; }

    /// <summary>
    /// コマンド
    /// </summary>
    Microsoft.Practices.Prism.Commands.DelegateCommand CategoryUpdateCommand { get; set; }

    /// <summary>
    /// カテゴリコンボボックス 選択変更イベント
    /// </summary>
    ICommand CategorySelectedCommand { get; set; }

    /// <summary>
    /// クラスコンボボックス 選択変更イベント
    /// </summary>
    ICommand ClassSelectedCommand { get; set; }

    /// <summary>
    /// 選択コンボボックス 選択変更イベント
    /// </summary>
    ICommand ChoiceSelectedCommand { get; set; }

    /// <summary>
    /// 使用単位OFF/ON 選択変更イベント
    /// </summary>
    ICommand RefUnitSelectedCommand { get; set; }

    /// <summary>
    /// 制御値 選択変更イベント。
    /// </summary>
    ICommand CtrlValSelectedCommand { get; set; }

    /// <summary>
    /// 単位変換制御値OFF/ON 選択変換イベント
    /// </summary>
    Microsoft.Practices.Prism.Commands.DelegateCommand<bool?> SetCtrlValOnIsCheckedCommand { get; set; }

    /// <summary>
    /// 制御値の可視状態を設定する。
    /// </summary>
    void SetCtrlValVisibility(Visibility setVisibility);

    /// <summary>
    /// サーボ値 選択変更イベント。
    /// </summary>
    ICommand ServoValSelectedCommand { get; set; }

    /// <summary>
    /// 単位変換サーボ値OFF/ON 選択変換イベント
    /// </summary>
    Microsoft.Practices.Prism.Commands.DelegateCommand<bool?> SetServoValOnIsCheckedCommand { get; set; }

    /// <summary>
    /// サーボ値の可視状態を設定する。
    /// </summary>
    void SetServoValVisibility(Visibility setVisibility);

    /// <summary>
    /// 両方を表示設定 選択変更イベント。
    /// </summary>
    ICommand BothValSelectedCommand { get; set; }

    /// <summary>
    /// 単位変換両方値表示OFF/ON 選択変換イベント
    /// </summary>
    Microsoft.Practices.Prism.Commands.DelegateCommand<bool?> SetBothValOnIsCheckedCommand { get; set; }

    /// <summary>
    /// 両方の表示状態を設定する。
    /// </summary>
    void SetBothValVisibility(Visibility setVisibility);

    /// <summary>
    /// 値式 選択変更イベント。
    /// </summary>
    ICommand ValSelectedCommand { get; set; }

    /// <summary>
    /// 他軸比較設定 選択変更イベント。
    /// </summary>
    ICommand CompSelectedCommand { get; set; }

    /// <summary>
    /// 差分表示OFF/ON 選択変換イベント
    /// </summary>
    Microsoft.Practices.Prism.Commands.DelegateCommand<bool?> SetCompDiffIsCheckedCommand { get; set; }

    /// <summary>
    /// 一覧表示の更新を行う。
    /// </summary>
    void UpdateCategory();

    /// <summary>
    /// パラメータの一覧化モードを取得・設定する。
    /// </summary>
    Int32 OpenMode { get; set; }

    /// <summary>
    /// ViewModelの切り離し可否を確認する
    /// </summary>
    /// <returns></returns>
    Boolean CanClose();

    /// <summary>
    /// モデルの切り離しを行う。
    /// </summary>
    void Close();
  }
}
