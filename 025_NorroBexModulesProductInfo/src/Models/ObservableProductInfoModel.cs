/*
 * Builds and caches product information for a set of connected servo components and exposes it as
 * a bindable collection of display rows. GetFileExportList turns those rows into CSV lines, and
 * GetQRCodeList turns them into QR code strings. ProductInfoInit fills _dictServoInfo once per
 * servo id through the data model and component service, then rebuilds ProductInfoData for the
 * given list. GetQRCodeList and GetFileExportList read only that collection, so they reflect the
 * last ProductInfoInit call. ProductInfoBegin and ProductInfoEnd make begin and end calls on each
 * component through _functionServo, and ProductInfoEnd acts only on servos that ProductInfoInit
 * has cached and marked locked. DeleteServoList ends the given servos and then drops them from the
 * cache.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.ProductInfo.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NorroBex.Modules.ProductInfo.DataItem;

namespace NorroBex.Modules.ProductInfo.Models
{
    /// <summary>
    /// Derives from BindableBase so that replacing ProductInfoData notifies bound views, and
    /// implements IDisposable so the owner can release the cached servo data.
    /// </summary>
    public class ObservableProductInfoModel : BindableBase, IObservableProductInfoModel, IDisposable
    {
        /// <summary>
        /// IFunctionServo組込オブジェクト
        /// </summary>
        private readonly IFunctionServo _functionServo;

        /// <summary>
        /// IComponentService組込オブジェクト
        /// </summary>
        private readonly IComponentService _componentService;

        /// <summary>
        /// IFunctionService組込オブジェクト
        /// </summary>
        private readonly IFunctionService _functionService;

        /// <summary>
        /// IResourceService組込オブジェクト
        /// </summary>
        private readonly IResourceService _resourceService;

        /// <summary>
        /// リソースファイル名
        /// </summary>
        private readonly string _resxName = @"NorroBex.Modules.ProductInfo.Properties.Resources";
        
        /// <summary>
        /// 製品情報データモデルインスタンス
        /// </summary>
        private IProductInfoDataModel _productInfoDataModel;

        /// <summary>
        /// 機種情報
        /// </summary>
        private Dictionary<uint, ItemProductInfoServoHeader> _dictServoInfo;

        /// <summary>
        /// 機種情報
        /// </summary>
        public Dictionary<uint, ItemProductInfoServoHeader> DictServoInfo
        {
            get
            {
                return _dictServoInfo;
            }
            private set
            {
                // Keeps the data model's ServoInfoDict pointing at the same dictionary as this
                // class. SetInit assigns the field directly, so at construction the data model is
                // not handed the dictionary through this setter.
                _dictServoInfo = value;
                _productInfoDataModel.ServoInfoDict = value;
            }
        }
        
        /// <summary>
        /// 製品情報コンテンツ
        /// </summary>
        public ObservableCollection<ItemProductInfoDisp> ProductInfoData
        {
            get
            {
                return _productInfoData;
            }
            set
            {
                // Replacing the collection raises a property change so bindings pick up the new
                // instance; every other method then reads and refills this new collection.
                _productInfoData = value;
                OnPropertyChanged(() => ProductInfoData);
            }
        }

        /// <summary>
        /// 表示用情報リスト
        /// </summary>
        private ObservableCollection<ItemProductInfoDisp> _productInfoData = new ObservableCollection<ItemProductInfoDisp>();

        /// <summary>
        /// 号機選択変更情報リスト
        /// </summary>
        private Dictionary<short, uint> _dictAxisBindingKey = new Dictionary<short, uint>();
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unity</param>
        public ObservableProductInfoModel(IUnityContainer container)
        {
            // All four services come from the given Unity container, while the data model is
            // constructed here with that same container, so each instance of this class owns its
            // own ProductInfoDataModel.
            _functionServo = container.Resolve<IFunctionServo>();
            _componentService = container.Resolve<IComponentService>();
            _functionService = container.Resolve<IFunctionService>();
            _resourceService = container.Resolve<IResourceService>();
            _productInfoDataModel = new ProductInfoDataModel(container);

            // SetInit must run before any method that reads _dictServoInfo, since ProductInfoInit
            // and ProductInfoEnd index into it without creating it.
            SetInit();
        }

        /// <summary>
        /// 初期化関数
        /// </summary>
        private void SetInit()
        {
            _dictServoInfo = new Dictionary<uint, ItemProductInfoServoHeader>();
        }

        /// <summary>
        /// QRコードリストの取得
        /// </summary>
        /// <returns></returns>
        public List<ItemProductInfoQRCodeValue> GetQRCodeList(uint servoComponentId, out long resultValue)
        {
            // resultValue ends as 0 when at least one QR entry was built, -2 when the servo's
            // header row has series id 6, 7 or 9, and -3 when no row qualifies. Only rows whose
            // ServoComponentId matches count. The rows come from ProductInfoData, so
            // ProductInfoInit must already have included this servo.
            List<ItemProductInfoQRCodeValue> retList = new List<ItemProductInfoQRCodeValue>();
            string deviceName = string.Empty;
            string serialNo = string.Empty;
            string qrcode = string.Empty;
            uint servoSeriesId = 0;

            resultValue = 0;

            //選択機種の系列を取得する
            foreach (ItemProductInfoDisp columns in _productInfoData)
            {
                //対象機器か
                if (columns.ServoComponentId == servoComponentId)
                {
                    //ヘッダー情報であるか
                    if (columns.HeaderFlg)
                    {
                        //選択機種の系列情報を取得し終了する
                        servoSeriesId = columns.SeriesId;
                        // Only the first header row for the servo is used. If there is none,
                        // servoSeriesId stays 0, which is not in the excluded set, so the detail
                        // rows are still scanned.
                        break;
                    }
                }
            }

            if (servoSeriesId.Equals(6)
                || servoSeriesId.Equals(7)
                || servoSeriesId.Equals(9))
            {
                //2次元コードの出力対象外
                resultValue = -2;
            }
            else
            {
                //取得したデータのQRコードを作成しリストに格納する
                foreach (ItemProductInfoDisp columns in _productInfoData)
                {
                    //対象機器か
                    if (columns.ServoComponentId == servoComponentId)
                    {
                        //スマートドライブ
                        if (columns.DetailId == 17)
                        {
                            //設備名・シリアルNoがNullでないか
                            if (!string.IsNullOrEmpty(columns.ProductName) && !string.IsNullOrEmpty(columns.SerialNo))
                            {
                                //改行が含まれていなければそのまま
                                if (columns.ProductName.IndexOf("\n") == -1)
                                {
                                    // A multi-line name keeps only its first line; for example, a
                                    // name "AxisA" followed by a newline and "Unit2" gives
                                    // "AxisA".
                                    deviceName = columns.ProductName;
                                }
                                else
                                {
                                    //改行を含む場合はそれ以前を使用する
                                    deviceName = columns.ProductName.Substring(0, columns.ProductName.IndexOf("\n"));
                                }
                                serialNo = columns.SerialNo;

                                //QRコード作成
                                switch (columns.SeriesId)
                                {
                                    // For detail id 17 rows the layout code depends on the row's
                                    // own SeriesId: 11 and 12 give 7102, 13 gives 7105, 14 gives
                                    // 7106, and any other series gives 7101.
                                    case 11:
                                    case 12:
                                        //Σ-XⅡ
                                        qrcode = this.GetMechatroCloudQRCode("7102", serialNo);
                                        break;
                                    case 13:
                                        //Σ-Ⅶ PCL3対応
                                        qrcode = this.GetMechatroCloudQRCode("7105", serialNo);
                                        break;
                                    case 14:
                                        //Σ-Ⅶ EC4対応
                                        qrcode = this.GetMechatroCloudQRCode("7106", serialNo);
                                        break;
                                    default:
                                        //Σ-V、Σ-Ⅶ
                                        qrcode = this.GetMechatroCloudQRCode("7101", serialNo);
                                        break;
                                }

                                // The first constructor argument differs per branch: 1 for detail
                                // id 17 rows, 4 for detail id 97 and 5 for detail id 113. The
                                // device name and serial number come from the current row, both
                                // checked non-empty above.
                                retList.Add(new ItemProductInfoQRCodeValue(1, qrcode, serialNo, deviceName));
                            }
                        }
                        //OPコンバータ
                        else if (columns.DetailId == 97)
                        {
                            //設備名・シリアルNoがNullでないか
                            if (!string.IsNullOrEmpty(columns.ProductName) && !string.IsNullOrEmpty(columns.SerialNo))
                            {
                                //改行が含まれていなければそのまま
                                if (columns.ProductName.IndexOf("\n") == -1)
                                {
                                    deviceName = columns.ProductName;
                                }
                                else
                                {
                                    //改行を含む場合はそれ以前を使用する
                                    deviceName = columns.ProductName.Substring(0, columns.ProductName.IndexOf("\n"));
                                }
                                serialNo = columns.SerialNo;

                                //QRコード作成
                                qrcode = this.GetMechatroCloudQRCode("7101", serialNo);
                                // Detail id 97 rows use layout code 7101 whatever their series id.
                                retList.Add(new ItemProductInfoQRCodeValue(4, qrcode, serialNo, deviceName));
                            }
                        }
                        //ユニバーサルコンバータ
                        else if (columns.DetailId == 113)
                        {
                            //設備名・シリアルNoがNullでないか
                            if (!string.IsNullOrEmpty(columns.ProductName) && !string.IsNullOrEmpty(columns.SerialNo))
                            {
                                //改行が含まれていなければそのまま
                                if (columns.ProductName.IndexOf("\n") == -1)
                                {
                                    deviceName = columns.ProductName;
                                }
                                else
                                {
                                    //改行を含む場合はそれ以前を使用する
                                    deviceName = columns.ProductName.Substring(0, columns.ProductName.IndexOf("\n"));
                                }
                                serialNo = columns.SerialNo;

                                //QRコード作成
                                qrcode = this.GetMechatroCloudQRCode("7104", serialNo);
                                // Detail id 113 rows use layout code 7104 regardless of series id.
                                retList.Add(new ItemProductInfoQRCodeValue(5, qrcode, serialNo, deviceName));
                            }
                        }
                    }
                }

                //QRコード出力対象を取得できなかった場合
                if (resultValue == 0 && retList.Count == 0)
                {
                    // resultValue can only still be 0 on this branch, so an empty list here means
                    // no matching row had detail id 17, 97 or 113 together with both a product
                    // name and a serial number.
                    resultValue = -3;
                }
            }


            return retList;
        }

        
        /// <summary>
        /// エクスポートファイルの出力
        /// </summary>
        /// <returns></returns>
        public List<string> GetFileExportList()
        {
            // ファイル出力リスト
            List<string> retCsvList = new List<string>();
            // Every field is wrapped in double quotes and fields are joined with commas. One line
            // is produced per row of ProductInfoData in collection order, with no separate column
            // title line.
            string csvFormat = "\"{0}\"";

            foreach (ItemProductInfoDisp columns in _productInfoData)
            {
                string csvLine = string.Empty;

                //文字列置き換え用
                string baseName = string.Empty;
                string productName = string.Empty;
                string serialNo = string.Empty;
                string date = string.Empty;
                string softwareVersion = string.Empty;
                string remarks = string.Empty;

                //製品ヘッダー
                if (columns.HeaderFlg)
                {
                    // Header rows export just two fields: the resource text BASE_TEXT_HEADER and
                    // the servo name.
                    csvLine = String.Format(csvFormat, _resourceService.GetResourceString(_resxName, "BASE_TEXT_HEADER")) + "," + string.Format(csvFormat, columns.ServoName);
                }
                else
                {
                    //基本情報出力用テキスト選択
                    if (columns.DetailId == 17 || columns.DetailId == 33 || columns.DetailId == 97 || columns.DetailId == 113 || columns.DetailId == 82)
                    {
                        //SCSはコントローラ、ドライブの最後の文字を除去し自動種類に合わせる
                        //OPC、UC、Amp-Motorは読取結果の最後に);が付くため除去
                        baseName = columns.DispBaseName.Remove(columns.DispBaseName.Length - 1);
                    }
                    else
                    {
                        baseName = columns.DispBaseName;
                    }

                    // For detail ids 17, 33, 97, 113 and 82, the last character of DispBaseName
                    // was dropped above, so a 6-character display name exports as its first 5
                    // characters.
                    csvLine = string.Format(csvFormat, baseName);

                    // A null value or a single space exports as an empty quoted field. Product
                    // names have newlines removed so that the CSV record stays on one line.
                    if (columns.ProductName != null && !columns.ProductName.Equals(" "))
                    {
                        productName = columns.ProductName.Replace("\n", "");
                    }
                    csvLine += "," + string.Format(csvFormat, productName);

                    // Serial number, date and software version follow the same null-or-space rule,
                    // keeping the column order base name, product, serial, date, version.
                    if (columns.SerialNo != null && !columns.SerialNo.Equals(" "))
                    {
                        serialNo = columns.SerialNo;
                    }
                    csvLine += "," + string.Format(csvFormat, serialNo);

                    if (columns.Date != null && !columns.Date.Equals(" "))
                    {
                        date = columns.Date;
                    }
                    csvLine += "," + string.Format(csvFormat, date);

                    if (columns.SoftVersion != null && !columns.SoftVersion.Equals(" "))
                    {
                        softwareVersion = columns.SoftVersion;
                    }
                    csvLine += "," + string.Format(csvFormat, softwareVersion);

                    //備考表示項目
                    if (columns.DetailId == 17 || columns.DetailId == 33 || columns.DetailId == 81 || //コントローラ
                        columns.DetailId == 16 || columns.DetailId == 32 || columns.DetailId == 48 || //ドライブ系
                        columns.DetailId == 49 || columns.DetailId == 81 || columns.DetailId == 65 || //モータ系
                        columns.DetailId == 96 || columns.DetailId == 97 || columns.DetailId == 112 || columns.DetailId == 113 || //ユーティリティ系
                        columns.DetailId == 113 || columns.DetailId == 64 || columns.DetailId == 115)//ユニバーサル系

                    {
                        // The remarks column is appended only for the detail ids listed above, so
                        // those rows carry six fields while the other detail rows carry five.
                        if (columns.Remarks != null && !columns.Remarks.Equals(" "))
                        {
                            // Newlines in remarks become commas, but they sit inside the quoted
                            // field, so the remarks stay one CSV column.
                            remarks = columns.Remarks.Replace("\n", ",");

                            if(columns.DetailId == 33)
                            {
                                // For detail id 33 the end of the remarks is cut by the count in
                                // NumberSpace, parsed with int.Parse; with NumberSpace "2",
                                // "a,b,cXY" becomes "a,b,c".
                                remarks = remarks.Remove(remarks.Length - int.Parse(columns.NumberSpace));
                            }
                        }
                        csvLine += "," + string.Format(csvFormat, remarks);
                    }
                }

                retCsvList.Add(csvLine);
            }

            return retCsvList;
        }

        /// <summary>
        /// QRコード 書式取得
        /// </summary>
        /// <param name="productCode">製品コード</param>
        /// <param name="serialNo">シリアルNo.</param>
        /// <returns>QRコード 書式</returns>
        private string GetMechatroCloudQRCode(string productCode, string serialNo)
        {
            //
            //  書式 = "製品形式バージョン数値"&","&"コード規格番号"&"製品レイアウトコード文字"&","&"シリアル番号英数字"
            //  例 = "000001" & "," & "02" & "7101" & "," & "0050000100"
            //

            string format = ",";

            // Joins the version 000001, the prefix 02 followed by the layout code, and the serial
            // number with commas; for example, layout 7104 and serial A1 give 000001,027104,A1.
            return "000001" + format + "02" + productCode + format + serialNo;

        }

        /// <summary>
        /// 出力情報取得用関数
        /// </summary>
        /// <param name="list">接続機種リスト</param>
        /// <param name="svId">選択機種ID</param>
        public void ProductInfoInit(List<uint> list,uint svId)
        {
            // The display collection is cleared and rebuilt in list order, so rows for servos left
            // out of list vanish from the view even though their cache entries remain.
            _productInfoData.Clear();

            foreach (uint servoCmpId in list)
            {
                //機種情報用ディクショナリに機種登録
                if (!_dictServoInfo.ContainsKey(servoCmpId))
                {
                    // Header, motor headers and product info are read only the first time a servo
                    // id is seen. Later calls reuse the cached entry until DeleteServoList removes
                    // it.
                    ItemProductInfoServoHeader itemServoInfo = new ItemProductInfoServoHeader();
                    itemServoInfo = _productInfoDataModel.GetServoHeader(servoCmpId, string.Empty);
                    _dictServoInfo.Add(servoCmpId, itemServoInfo);

                    //機種に紐づく機器のリストを取得する
                    List<uint> componentList = _componentService.GetComponentList(servoCmpId);
                    foreach (uint compCmpId in componentList)
                    {
                        ItemProductInfoMotorHeader itemMotorInfo = new ItemProductInfoMotorHeader();
                        itemMotorInfo = _productInfoDataModel.GetMotorHeader(compCmpId);
                        // Each component of the servo is stored in the header's MotorHeader under
                        // its component id, and these entries are filled before GetProductInfo
                        // receives the header.
                        _dictServoInfo[servoCmpId].MotorHeader.Add(compCmpId, itemMotorInfo);
                    }

                    //各機種に紐づく機器の情報を取得
                    _productInfoDataModel.GetProductInfo(_dictServoInfo[servoCmpId]);
                }

                //ロック系の項目
                if (servoCmpId == svId)
                {
                    // Only the selected servo gets LockFlg set. Other servos keep whatever LockFlg
                    // they already had, so a servo once selected stays locked and is later handled
                    // by ProductInfoEnd.
                    _dictServoInfo[servoCmpId].SelectFlg = true;
                    _dictServoInfo[servoCmpId].LockFlg = true;
                }
                else
                {
                    _dictServoInfo[servoCmpId].SelectFlg = false;
                }

                //プロダクト情報からコンテンツ用オブジェクトクラスを作成
                _productInfoDataModel.CreateProductInfoData(_dictServoInfo[servoCmpId]);

                //編集した表示用データをコンテンツ用のリストにコピーして格納
                foreach (ItemProductInfoDisp item in _productInfoDataModel.GetProductInfoDispList())
                {
                    // The data model's display list is read right after CreateProductInfoData for
                    // this servo and appended, so the rows are grouped per servo in list order.
                    _productInfoData.Add(item);
                }
            }
        }

        /// <summary>
        /// 製品情報開始
        /// </summary>
        /// <returns></returns>
        public uint ProductInfoBegin(List<uint> list)
        {
            // For each servo, components are begun in order until one call returns 0, and then the
            // next servo is handled. The value returned is that of the last YeProductBeginIF call,
            // or 0 when no component was visited.
            uint ret = 0;

            //機種に紐づく機器のリストを取得する
            foreach (uint servoCmpId in list)
            {
                //機種に紐づく機器のリストを取得する
                List<uint> componentList = _componentService.GetComponentList(servoCmpId);

                foreach (uint compCmpId in componentList)
                {
                    ret = _functionServo.YeProductBeginIF(compCmpId);
                    if (ret == 0)
                    {
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 製品情報終了
        /// </summary>
        /// <returns></returns>
        public uint ProductInfoEnd(List<uint> list)
        {
            uint ret = 0;

            foreach (uint servoCmpId in list)
            {
                // A servo absent from the cache sets ret to 1 and is skipped; ret holds whichever
                // value was assigned last across the whole list.
                if (!_dictServoInfo.ContainsKey(servoCmpId))
                {
                    ret = 1;
                    continue;
                }

                if (_dictServoInfo[servoCmpId].LockFlg)
                {
                    // For a locked servo, each component gets YeProductEndIF and then FuncExit,
                    // stopping after the first end call that returns 0; unlocked servos get no
                    // calls.
                    foreach (uint compCmpId in _componentService.GetComponentList(servoCmpId))
                    {
                        ret = _functionServo.YeProductEndIF(compCmpId);

                        //関数管理の終了
                        _functionService.FuncExit(SigmaFuncExecuteID.ProductInfo, compCmpId);

                        if (ret == 0)
                        {
                            break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 機種削除用関数
        /// </summary>
        /// <param name="list"></param> 削除機種の機種情報リスト
        /// <returns></returns>
        public long DeleteServoList(List<uint> list)
        {
            long resultValue = 0;

            // ProductInfoEnd runs first, while the cache still holds the LockFlg values it checks;
            // the value returned by this method is the data model's delete result.
            resultValue = this.ProductInfoEnd(list);

            //製品情報データモデルの機種情報削除
            resultValue = _productInfoDataModel.DeleteServoList(list);

            // Dictionary.Remove ignores ids that are not present, so unknown or repeated ids in
            // list cause no error here.
            foreach (uint svCmpId in list)
            {
                //保有しているリストの更新
                _dictServoInfo.Remove(svCmpId);
            }

            return resultValue;
        }

        /// <summary>
        /// 接続確立チェック
        /// </summary>
        /// <param name="servoCmpId">機種のCOMPONENT_ID</param>
        /// <returns></returns>
        public uint CheckConnectServo(uint servoCmpId)
        {
            // These three connection methods pass straight through to the data model and need
            // _productInfoDataModel, which Dispose sets to null.
            return _productInfoDataModel.CheckConnectServo(servoCmpId);
        }

        /// <summary>
        /// 接続確立チェック開始
        /// </summary>
        /// <param name="servoCmpId">機種のCOMPONENT_ID</param>
        public void SetConnectServoBegin(uint servoCmpId, uint errorCode)
        {
            _productInfoDataModel.SetConnectServoBegin(servoCmpId, errorCode);
        }

        /// <summary>
        /// 接続確立チェック終了
        /// </summary>
        /// <param name="servoCmpId">機種のCOMPONENT_ID</param>
        public void SetConnectServoEnd(uint servoCmpId)
        {
            _productInfoDataModel.SetConnectServoEnd(servoCmpId);
        }

        #region IDisposable implementation

        // 参考URL:https://msdn.microsoft.com/ja-jp/library/b1yfkh5e(v=vs.110).aspx

        //　[注記]
        //  派生クラスでは必要に応じて異なる処理を行えるように、
        //  パブリックメソッドは、非仮想（VB では非オーバーライド可能）であることが必要です。
        //  パブリックメソッドを仮想にすると、派生クラスがこの仮想メソッドをオーバーライドする可能性があります。

        // このクラスが重複して破棄されているかどうかを判定します。
        private bool _disposed = false;

        // Dispose メソッドが子クラスでオーバーライドされないように、
        // このメソッドは非仮想です。
        public void Dispose()
        {
            // SuppressFinalize stops the finalizer from running Dispose(false) after an explicit
            // Dispose.
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        // 派生クラスが独自のクリーンアップ ロジックを実装するためのオーバーロードを利用できます。
        protected virtual void Dispose(bool disposing)
        {
            // Is Disposed ?
            if (_disposed) return;

            // 重複して Dispose が実行されていないためフラグを更新
            _disposed = true;


            // Only managed state is released. With disposing false, as from the finalizer, nothing
            // happens beyond setting _disposed. Afterwards the data model and the cache are null,
            // so a disposed instance must not be initialised, ended or queried again.
            if (disposing)
            {
                // ここに管理されたリソースを解放するコードを記述 Start ---
                
                // Service
                _productInfoDataModel = null;

                // List のクリア
                if (_dictServoInfo != null)
                {
                    _dictServoInfo.Clear();
                    _dictServoInfo = null;
                }

                // ここに管理されたリソースを解放するコードを記述 End ---
            }
        }


        /// <summary>
        /// Runs only when Dispose was never called; it passes false, so managed fields are left to
        /// the garbage collector.
        /// </summary>
        ~ObservableProductInfoModel()
        {
            // Dispose メソッド を呼び出します。
            Dispose(false);
        }
        #endregion

    }
}
