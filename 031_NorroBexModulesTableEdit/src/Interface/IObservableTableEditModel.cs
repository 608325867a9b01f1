using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace NorroBex.Modules.TableEdit.Interface
{
    /// <summary>
    /// Completion callback passed to the long-running read, write and import members.
    /// </summary>
    public delegate void FinishedProcessing();

    /// <summary>
    /// TableEditModelオブジェクトに依存するインタフェース
    /// </summary>
    public interface IObservableTableEditModel : IDisposable
    {
        //--- 表示データ用のプロパティ
        /// <summary>取外しの表示用パラメータ設定値の格納場所を参照。
        /// [0,n]:表示用パラメータ設定値集合の表示用パラメータ設定値群
        /// [n,0]:各表示用パラメータ設定値集合(=Table)
        /// [n,n]:0始まり
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<Modules.TableEdit.DataItem.ItemParameterDisp>[,] ParameterData { get; }

        //--- 生成用のプロパティ
        /// <summary>開き方</summary>
        int OpenMode
        { get; set; }

        /// <summary>
        /// オープンするファイルのパス
        /// </summary>
        string OpenFilePath
        { get; set; }

        /// <summary>
        /// 機能番号
        /// </summary>
        uint FunctionNo
        { get; set; }

        /// <summary>
        /// 開くファイルの拡張子
        /// </summary>
        string Extension
        { get; set; }

        /// <summary>ファイル拡張子</summary>
        string FILEEXTENSION { get; set; }

        /// <summary>ファイル拡張子フィルター</summary>
        string FILEEXTENSION_FILTER { get; set; }

        /// <summary>
        /// 指定ファイルから初期パラメータ値を作成する。※インポート処理
        /// </summary>
        /// <param name="itemHeader">表示用パラメータ設定値のヘッダー情報</param>
        /// <param name="projectReadFlag">プロジェクトに保存された設定値を読むかどうかの識別フラグ [true:プロジェクトから読む]</param>
        /// <param name="finished">パラムエディットコントロール側で完了を通知する為のデリゲート</param>
        /// <returns>戻り値</returns>
        long BuildInitialParameterValue(DataItem.ItemParameterHeader itemHeader,
                                     bool projectReadFlag,
                                     FinishedProcessing finished);

        /// <summary>
        /// 配列にバインディングするように設定する
        /// </summary>
        /// <param name="componentId">コンポーネント番号</param>
        /// <param name="frameNo">フレーム配列番号</param>
        /// <param name="tableNo">テーブル配列番号</param>
        /// <param name="columnNum">列数</param>
        /// <param name="tag">バインディング用の場所</param>
        void SetBindColumn(uint componentId, int frameNo, int tableNo, int columnNum, ref object tag);
        
        /// <summary>
        /// パラメータエディットコントロール初期化処理
        /// ※入力情報から機能情報を経由して初期化リストを作成する。
        /// </summary>
        void TableEditInit(List<uint> list);

        //--- 重要データへのプロパティ
        /// <summary>軸情報</summary>
        Dictionary<uint, DataItem.ItemParameterHeader> DictAxisInfo
        { get; }

        /// <summary>機能情報</summary>
        DataItem.ItemFunctionInfo FunctionInfo
        { get; }

        /// <summary>サーボ情報</summary>
        DataItem.ItemServoInfo ServoInfo
        { get; }

        /// <summary>
        /// プロパティ変更通知
        /// </summary>
        PropertyChangedEventHandler PropertyChangedItemParameterEditValue
        { get; set; }

        #region メソッド

        /// <summary>
        /// TableEdit開始処理
        /// </summary>
        uint TableEditBegin(List<uint> list);
        
        /// <summary>
        /// TableEdit終了処理
        /// </summary>
        uint TableEditEnd(List<uint> list);

        /// <summary>
        /// 軸情報リスト削除
        /// </summary>
        long DeleteServoList(List<uint> list);

        /// <summary>
        /// パラメータ取得処理バックグラウンドワーカ側のエントリポイント
        /// </summary>
        long ReadParameter(int frameNo, DataItem.ItemParameterEditValue cell, FinishedProcessing finished);

        /// <summary>
        /// 全パラメータ取得処理バックグラウンドワーカ側のエントリポイント
        /// </summary>
        long ReadAllParameter(int frameNo, FinishedProcessing finished);

        /// <summary>
        /// パラメータ設定処理バックグラウンドワーカ側のエントリポイント
        /// </summary>
        long WriteParameter(int frameNo, DataItem.ItemParameterEditValue cell, FinishedProcessing finished);

        /// <summary>
        /// 単体サーボの全パラメータ設定処理
        /// </summary>
        long WriteAllParameter(int frameNo, FinishedProcessing finished);

        /// <summary>
        /// 単体サーボの編集したパラメータのみ設定処理
        /// </summary>
        long WriteEditParameter(int frameNo, FinishedProcessing finished);

        /// <summary>
        /// 全軸テーブルデータ設定処理
        /// </summary>
        long WriteTableData(uint componentId, FinishedProcessing finished);

        /// <summary>
        /// サーボ再構築処理
        /// </summary>
        long InitServo(int frameNo, FinishedProcessing finished);

        /// <summary>
        /// CSVファイルインポート処理
        /// </summary>
        long UsrsImport(string filePath, uint componentId, List<string> commentList, ref List<uint> changeIdList);




        //--- インポート処理
        /// <summary>
        /// CSVファイルインポート処理
        /// </summary>
        long UsrImport(string filePath, uint componentId, string comment, ref List<uint> changeIdList);

        /// <summary>
        /// ファイル形式をチェック
        /// </summary>
        bool CheckImportFileType(string filePath);






        /// <summary>
        /// ファイル出力
        /// </summary>
        long TableEditFileExport(string filePath, uint componentId, List<string> commentList, ushort usIsSupported, ushort usIsEdited);




        //--- プロジェクト機能への対応 ---------------

        /// <summary>
        /// データ読み込み
        /// </summary>
        long ProjectRead(uint componentId, int fileNo);

        /// <summary>
        /// データ保存
        /// </summary>
        long ProjectSave(uint componentId, ushort usIsSupported, ushort usIsEdited);

        /// <summary>
        /// データ削除
        /// </summary>
        long ProjectDataDelete(uint componentId, int fileNo);
        
        /// <summary>
        /// ProjectSaveDataに保存データが入っているか確認する
        /// </summary>
        bool CheckProjectSaveData(uint componentId);
        
        /// <summary>
        /// ProjectSaveDataに保存されてるデータ数を返す
        /// </summary>
        int GetProjectDataCount(uint componentId);

        /// <summary>
        /// ProjectSaveDataに保存データのコメントリストを返す
        /// </summary>
        bool GetProjectDataList(uint componentId, out List<string> nameList);




        #endregion

        //--- バインディング用のプロパティ

        /// <summary>
        /// 列バインディング用の長さを拡張する
        /// </summary>
        short AddColumnBindingKey(uint componentId);
        
        /// <summary>
        /// 列バインディング用のキーを削除する
        /// </summary>
        void DeleteAxisBindingKey(uint componentId);

        /// <summary>
        /// 装着バインディング用のインデックスを取得する。
        /// </summary>
        short GetColumnBindingIndex(uint componentId);

        /// <summary>
        /// バインディング情報から軸IDを取得する。
        /// </summary>
        bool GetColumnId(string bindingName, out uint cmpId);

        /// <summary>
        /// コンポーネントIDから装着バインディングを取得する。
        /// </summary>
        string GetColumnBindingName(uint componentId);

        /// <summary>
        /// 編集された値のリスト
        /// </summary>
        System.Collections.Generic.IList<Modules.TableEdit.DataItem.ItemParameterEditValue> GetEditParameterList(uint frameNo);

        /// <summary>
        /// TableEditModelオブジェクトを取得する。
        /// </summary>
        Modules.TableEdit.Models.TableEditModel GetTableEditModel();

        /// <summary>
        /// SlotRegisterモード確認
        /// </summary>
        /// <param name="componentId">チェックする軸</param>
        short CompareSlotRegister(uint componentId);

        /// <summary>
        /// フラッシュ書き込みの必要が無いかフラグの確認
        /// </summary>
        bool CheckNeedToSaveFlash();


        /// <summary>
        /// フラッシュROMにパラメータ値をSAVEする
        /// </summary>
        bool CheckFlash();

        /// <summary>
        /// サーボパラメータ設定後、再構成要求フラグの確認
        /// </summary>
        bool CheckNeedPowerOff();

        /// <summary>
        /// Per-axis check identified by component ID. Like most members here, it returns a long
        /// status code.
        /// </summary>
        long CheckParamValue(uint compID);
    }
}
