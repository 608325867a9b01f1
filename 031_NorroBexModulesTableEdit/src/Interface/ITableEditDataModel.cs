/*
 * Contract for the table editor's data model. It carries the axis dictionary, servo, function,
 * function-number and extension settings, and offers parameter reads and writes per frame or per
 * cell, project save data keyed by component and file number, file import and export, column
 * binding, and flash and power-off checks. The finished and error callbacks default to null,
 * WriteServoAllParam's powerOff defaults to true, and InitServo alone requires its finished
 * callback. The parameter read and write, import and export operations return long. Its members
 * closely parallel IObservableTableEditModel, often under other names, such as
 * ReadProjectSaveDataValue for ProjectRead, and it declares an event where that interface has a
 * handler property.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media.Effects;

namespace NorroBex.Modules.TableEdit.Interface
{
    /// <summary>
    /// GUI向けのデータ構造モデル
    /// </summary>
    public interface ITableEditDataModel
    {
        //--- 生成時の引数
        /// <summary>
        /// 取外しの軸情報の格納場所を参照、および設定を行います。
        /// </summary>
        Dictionary<uint, DataItem.ItemParameterHeader> AxisInfoDict
        { get; set; }

        /// <summary>
        /// サーボ情報を参照、および設定を行います。
        /// </summary>
        DataItem.ItemServoInfo ServoInfo
        { get; set; }

        /// <summary>
        /// 機能情報を参照、および設定を行います。
        /// </summary>
        DataItem.ItemFunctionInfo FunctionInfo
        { get; set; }

        /// <summary>
        /// 機能番号を参照、および設定を行います。
        /// </summary>
        uint FunctionNo
        { get; set; }

        /// <summary>
        /// 起動するファイルの拡張子を参照、および設定を行います。
        /// </summary>
        string Extension
        { get; set; }

        /// <summary>
        /// ProjectSaveDataのキー名
        /// </summary>
        string PROJ_SAVEDATA_NAME
        { get; set; }

        //--- 取得処理
        /// <summary>
        ///全パラメータ読出し処理
        /// </summary>
        long ReadServoAllParam(int frameNo,
                               FinishedProcessing finished = null,
                               FinishedProcessing error = null);

        /// <summary>
        ///全パラメータ書き込み処理
        /// </summary>
        long WriteServoAllParam(int frameNo,
                                FinishedProcessing finished = null,
                                FinishedProcessing error = null,
                                bool powerOff = true);

        /// <summary>
        ///編集パラメータ設定処理
        /// </summary>
        long WriteServoEditParam(int frameNo,
                                 FinishedProcessing finished = null,
                                 FinishedProcessing error = null);

        /// <summary>
        /// 全軸テーブルデータ設定処理
        /// </summary>
        long WriteTableData(uint componentId,
                            FinishedProcessing finished = null,
                            FinishedProcessing error = null);

        /// <summary>
        /// セルパラメータのみ読出し
        /// </summary>
        long ReadCellParam(int frameNo,
                           DataItem.ItemParameterEditValue cell,
                           FinishedProcessing finished = null,
                           FinishedProcessing error = null);

        /// <summary>
        ///セルパラメータのみ書き込み
        /// </summary>
        long WriteCellParam(int frameNo,
                            DataItem.ItemParameterEditValue cell,
                            FinishedProcessing finished = null,
                            FinishedProcessing error = null);

        /// <summary>
        /// 軸情報リスト削除
        /// </summary>
        long DeleteServoList(List<uint> list);

        /// <summary>
        /// サーボ再構築
        /// </summary>
        long InitServo(int frameNo,
                       FinishedProcessing finished);

        /// <summary>
        /// ProjectSaveDataから削除処理
        /// </summary>
        bool DeleteProjectSaveData(uint componentId, int deleteFileNo);
 
        //--- プロジェクトデータの保存/呼び出し、登録されるファイルの取り扱い

        /// <summary>プロジェクト情報の参照</summary>
        long ReadProjectSaveDataValue(uint componentId, int fileNo);

        /// <summary>プロジェクト情報の登録</summary>
        long WriteProjectSaveDataValue(uint componentId, ushort usIsSupported, ushort usIsEdited);

        /// <summary>
        /// ProjectSaveDataに保存データが入っているか確認する
        /// </summary>
        bool CheckProjectSaveData(uint componentId);

        /// <summary>
        /// ProjectSaveDataに保存されてるデータ数を返す
        /// </summary>
        int GetProjectSaveDataCount(uint componentId);

        /// <summary>
        /// ProjectSaveDataに保存データのコメントリストを返す
        /// </summary>
        bool GetProjectSaveDataNameList(uint componentId, out List<string> nameList);

        /// <summary>
        /// インポート処理
        /// </summary>
        long ImportUsrsFile(string filePath, uint componentId, List<string> commentList, ref List<uint> changeIdList);

        /// <summary>
        /// インポート処理
        /// </summary>
        long ImportUsrFile(string filePath, uint componentId, string comment, ref List<uint> changeIdList);

        /// <summary>
        /// ファイル出力
        /// </summary>
        long TableEditFileExport(string filePath, uint componentId, List<string> commentList, ushort usIsSupported, ushort usIsEdited);

        //--- 取得メソッド

        /// <summary>
        /// 機能情報の取得メソッド
        /// </summary>
        DataItem.ItemFunctionInfo GetFunctionInfo(uint componentId, uint functionNo, string extension, int openMode);
        
        /// <summary>
        /// サーボ情報の取得メソッド
        /// </summary>
        DataItem.ItemServoInfo GetServoInfo(List<uint> componentIdList, string filePath);

        /// <summary>
        /// 軸情報の取得メソッド
        /// </summary>
        DataItem.ItemParameterHeader GetParameterHeader(uint componentId, string filePath);

        /// <summary>
        /// ParameterEditValueの取得処理
        /// </summary>
        IList<DataItem.ItemParameterEditValue> GetEditParameterList(int frameNo);

        //--- 軸情報の生成
        /// <summary>
        /// 軸情報の生成メソッド(componentIdのみ取得)
        /// </summary>
        void CreateTableEditInfo(uint componentId);

        /// <summary>
        /// 固定表示情報リスト
        /// </summary>
        IList<DataItem.ItemParameterDispFixed> GetParameterDispFixedList(int axisNum, int tableNum);

        /// <summary>
        /// にぶる情報リスト
        /// </summary>
        IList<DataItem.ItemParameterNibble> GetParameterNibblelist(long parameterId);

        //--- 各情報の生成
        /// <summary>
        /// 初期値の設定
        /// </summary>
        long BuildInitialParameterValue(DataItem.ItemParameterHeader itemHeader,
                                     bool projectReadFlag,
                                     FinishedProcessing finished);

        /// <summary>
        /// 初期値の設定
        /// </summary>
        long BuildInitialParameterValue(DataItem.ItemParameterHeader itemHeader,
                                     string filePath);


        //--- バインディング用

        /// <summary>
        /// 配列にバインディングするように設定する
        /// </summary>
        void SetBindColumn(uint componentId, int frameNo, int tableNo, int columnNum, ref object tag);

        //--- 値変更用イベントの中継

        event PropertyChangedEventHandler PropertyChangedItemParameterEditValueImple;

        /// <summary>
        /// SlotRegisterモード確認
        /// </summary>
        short CompareSlotRegister(uint componentId);

        /// <summary>
        /// フラッシュ書き込みの要求が無ければTRUE
        /// </summary>
        bool CheckNeedToSaveFlash();

        /// <summary>
        /// フラッシュROMにパラメータ値をSAVEする
        /// </summary>
        bool CheckFlash();

        /// <summary>
        /// サーボ再構成要求のチェック
        /// </summary>
        bool CheckNeedPowerOff();

        /// <summary>
        /// Takes a single component ID and returns long, with the same signature as CheckParamValue
        /// in IObservableTableEditModel. It shares only its name with the private CheckParamValue
        /// in ucParamChangeWindowViewModel, which takes a parameter ID, nibble info and an error
        /// list.
        /// </summary>
        long CheckParamValue(uint compID);
    }
}
