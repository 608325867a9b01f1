/*
 * Collects product details for one servo unit, its motors and up to three option cards, caches
 * them per servo component ID, and turns a cached entry into flat display rows. Callers build a
 * header with GetServoHeader, whose MotorHeader dictionary holds motor headers such as those from
 * GetMotorHeader. They then call GetProductInfo to read axis records and store the result in
 * _servoInfos, call CreateProductInfoData to rebuild _dispList, and read the rows with
 * GetProductInfoDispList. Every get* reader pairs each string with an Is* validity flag, which the
 * create* row builders copy into the row's *Flg columns. In offline mode many strings come from
 * product-name queries against the lowest motor component ID; online, those queries are skipped
 * and the strings stay empty but valid. DeleteServoList removes cached entries so a servo can be
 * read again, and CheckConnectServo reports an error code for an online servo that fails its
 * connection check.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Enum;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.ProductInfo.DataItem;
using NorroBex.Modules.ProductInfo.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorroBex.Modules.ProductInfo.Models
{
    /// <summary>
    /// モデルクラス
    /// </summary>
    public class ProductInfoDataModel : IProductInfoDataModel
    {
        #region 定数
        /// <summary>
        /// 実機が無い場合に完全にオフライン動作にするかどうか。
        /// 有効にすると目視で業務が進められる
        /// </summary>
        private const bool DEBUG_OFFLINE = false;
        #endregion

        #region private 変数
        /// <summary>
        /// 前回操作情報リスト
        /// </summary>
        public Dictionary<uint, ItemProductInfoServoHeader> ServoInfoDict { get;set; }

        /// <summary>
        /// 表示用のアイテムリスト
        /// </summary>
        private readonly List<ItemProductInfoDisp> _dispList = new List<ItemProductInfoDisp>();

        /// <summary>
        /// サーボパック情報リスト
        /// </summary>
        private readonly Dictionary<uint, ItemProductInfoServoPackInfo> _servoInfos = new Dictionary<uint, ItemProductInfoServoPackInfo>();

        /// <summary>
        /// リソース情報(TEXT文言取得用)
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.ProductInfo.Properties.Resources";
        #endregion // private 変数

        #region 依存オブジェクト格納変数
        /// <summary>
        /// 各種サービス管理クラス
        /// </summary>
        private readonly IFunctionServo _functionServo;
        /// <summary>
        /// Looks up IComponent objects by component ID. GetServoHeader uses it for online state,
        /// GetMotorHeader for the axis index, createSafetyOptionInfo for axis info and
        /// CheckConnectServo for the device type and online state.
        /// </summary>
        private readonly IComponentService _componentService;
        /// <summary>
        /// Supplies every caption, column title and fixed label placed in the rows, always looked
        /// up under the _resxName base name.
        /// </summary>
        private readonly IResourceService _resourceService;
        /// <summary>
        /// Provides the display name of a servo and the address text that serves as a motor's axis
        /// name; see GetServoName and GetAxisName.
        /// </summary>
        private readonly IProductInfoService _productInfoService;
        private readonly IProgressWindowService _pwService;
        /// <summary>
        /// Consulted only when building the F-Safety option card row, to decide whether a database
        /// version line is appended to its remarks and to read that version.
        /// </summary>
        private readonly IAsmxComponentService _AsmxComponentService;
        #endregion

        #region public メソッド

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProductInfoDataModel(IUnityContainer container)
        {
            // All six services are resolved once here and kept for the model's lifetime, so a
            // missing container registration fails at construction rather than on first use.
            _functionServo = container.Resolve<IFunctionServo>();
            _componentService = container.Resolve<IComponentService>();
            _resourceService = container.Resolve<IResourceService>();
            _productInfoService = container.Resolve<IProductInfoService>();
            _pwService = container.Resolve<IProgressWindowService>();
            _AsmxComponentService = container.Resolve<IAsmxComponentService>();
        }
        #endregion

        #region サーボコンポーネントIDごとのデータを、表示用リストアイテム作成で使用するデータに変換し返し値に格納する
        /// <summary>
        /// サーボコンポーネントIDごとのデータを、表示用リストアイテム作成で使用するデータに変換し返し値に格納する
        /// </summary>
        /// <returns>表示用リストアイテム</returns>
        public IList<ItemProductInfoDisp> GetProductInfoDispList()
        {
            // When it has rows, the method returns the _dispList instance itself, so a caller
            // holding it sees the next CreateProductInfoData clear and refill the same list. When
            // _dispList is empty, the caller gets a new empty list that later rebuilds do not
            // touch.
            if (_dispList.Count() > 0)
            {
                return _dispList;
            }
            return new List<ItemProductInfoDisp>();
        }
        #endregion

        #region 製品情報リストアイテムを作成する
        /// <summary>
        /// 製品情報リストアイテムを作成する
        /// </summary>
        /// <param name="svHeader">製品情報ヘッダ</param>
        public void CreateProductInfoData(ItemProductInfoServoHeader svHeader)
        {
            // Clears _dispList and rebuilds it for one servo, so only one servo's rows are held at
            // a time. The name header row always comes first, and the rows after it depend on the
            // cached ServoID. The motor-type ID gives a servo-motor block, and the converter-type
            // ID gives a converter block. Any other ID gives a servo pack block, motor rows, and
            // each option block whose stored index is not the 65535 'absent' value set in
            // GetProductInfo. GetProductInfo must already have stored an entry for
            // svHeader.ServoComponentId, or the dictionary lookups throw KeyNotFoundException.
            _dispList.Clear();

            ///////////////////////////////////////////////////////////////////
            //// <summary>Ｔｙｐｅ名称</summary>
            createServoName(svHeader);
            ///////////////////////////////////////////////////////////////////

            // サーボモータの場合
            // SrvID判定はSrvIDで。特殊なサーボ（DDモータとか）がでた場合にTypeで判定できなくなる。
            if (_servoInfos[svHeader.ServoComponentId].ServoID == (uint)ServoID.YDKE_DRV_ID_ETYPE)
            {
                // サーボモータ情報
                createServoMotorInfo(svHeader);
            }
            // SigmaV_AM TOPは、コンバータタイプ。sigma_7_server_typeは10。
            else if (_servoInfos[svHeader.ServoComponentId].ServoID == (uint)ServoID.YDKE_DRV_ID_LTYPE)
            {
                // コンバータ情報
                createConverterInfo(svHeader);
            }
            else
            {
                ///////////////////////////////////////////////////////////////////
                //// サーボパック関連
                /////////////////////////////////////////////////////////////////

                /////////////////////////////////////////////////////////////////
                //// <summary>サーボパック情報</summary>
                createServoInfo(svHeader);
                /////////////////////////////////////////////////////////////////

                /////////////////////////////////////////////////////////////////
                //// <summary>サーボモータ情報</summary>
                if (_servoInfos[svHeader.ServoComponentId].MotorInfo.Count() > 0)
                {
                    // createMotorInfo also emits nothing when every motor name is empty. This
                    // count check avoids the call when no motor entries were stored at all, as
                    // happens when the first axis read in GetProductInfo did not succeed.
                    createMotorInfo(svHeader);
                }
                /////////////////////////////////////////////////////////////////

                /////////////////////////////////////////////////////////////////
                //// <summary>オプション(VVV)関連</summary>
                if (_servoInfos[svHeader.ServoComponentId].CmOpIndex != 65535)
                {

                    //// <summary>オプション(VVV)情報</summary>
                    createCmOptionInfo(svHeader);
                }
                /////////////////////////////////////////////////////////////////

                /////////////////////////////////////////////////////////////////
                //// <summary>オプション(F-Safety)関連</summary>
                if (_servoInfos[svHeader.ServoComponentId].SfOpIndex != 65535 )
                {
                    //// <summary>オプション(F-Safety)情報</summary>
                    createSafetyOptionInfo(svHeader);
                }
                /////////////////////////////////////////////////////////////////

                /////////////////////////////////////////////////////////////////
                //// <summary>オプション(F-OPT)関連</summary>
                if (_servoInfos[svHeader.ServoComponentId].FbOpIndex != 65535)
                {

                    //// <summary>オプション(F-OPT)情報</summary>
                    createFeedbackOptionInfo(svHeader);
                }
                /////////////////////////////////////////////////////////////////

                ///////////////サーボパック関連END///////////////////////////////
            }
        }

        /// <summary>
        /// Tｙｐｅ情報作成
        /// </summary>
        /// <param name="svHeader">サーボヘッダ情報</param>
        private void createServoName(ItemProductInfoServoHeader svHeader)
        {
            // Builds the top row of every servo's row set, and only this row sets HeaderFlg true.
            // The servo name fills ServoName, NumberSpace and DispBaseName, while the five data
            // columns get a single space rather than an empty string.
            ItemProductInfoDisp item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            // Rows that do not belong to a specific motor carry the servo's own ID as
            // MotorComponentId; only motor and encoder rows carry a real motor ID.
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_SERVONAME;
            item.DetailId = ItemProductInfoDisp.HEADER_ID_SERVONAME;

            item.HeaderFlg = true;
            // OpenFlg and SelectFlg both copy the header's SelectFlg, as in every row this model
            // builds, so all rows of one servo share one open and selected state.
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            // SeriesId comes from the cached entry, which GetProductInfo filled from the axis
            // record's lSeriesID.
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = svHeader.ServoNm;

            item.DispBaseName = svHeader.ServoNm;
            item.ProductName = " ";
            item.SerialNo = " ";
            item.Date = " ";
            item.SoftVersion = " ";
            item.Remarks = " ";
            // All five validity flags are true because this row carries no read data that could
            // have failed.
            item.ProductNameFlg = true;
            item.SerialNoFlg = true;
            item.DateFlg = true;
            item.SoftVersionFlg = true;
            item.RemarksFlg = true;

            _dispList.Add(item);
        }


        /// <summary>
        /// サーボパック情報作成
        /// </summary>
        /// <param name="svHeader">サーボヘッダ情報</param>
        private void createServoInfo(ItemProductInfoServoHeader svHeader)
        {
            // Adds two rows for the servo pack. The first is a caption row whose data columns hold
            // column titles from resources, and the second is a data row filled from the cached
            // ServoPackInfo. Both share ProductId HEADER_ID_SERVO and are told apart by DetailId.
            ItemProductInfoServoPackInfo.ServoPackInfo servoInfo = _servoInfos[svHeader.ServoComponentId].ServoInfo;


            ItemProductInfoDisp item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_SERVO;
            item.DetailId = ItemProductInfoDisp.HEADER_ID_SERVO;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            // The caption row puts the section label in NumberSpace; the data row below leaves
            // that column as a single space.
            item.NumberSpace = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SERVO");

            item.DispBaseName = _resourceService.GetResourceString(_resxName,"BASE_TEXT_SERVO");
            item.ProductName = _resourceService.GetResourceString( _resxName,"BASE_TEXT_TYPE_NAME");
            item.SerialNo = _resourceService.GetResourceString(_resxName,"BASE_TEXT_SERIAL_NO");
            item.Date = _resourceService.GetResourceString(_resxName,"BASE_TEXT_YEAR_MONTH");
            item.SoftVersion = _resourceService.GetResourceString(_resxName,"BASE_TEXT_SOFTVER");
            item.Remarks = _resourceService.GetResourceString(_resxName,"BASE_TEXT_REMARKS");

            // ヘッダのみ
            item.ProductNameFlg = true;
            item.SerialNoFlg = true;
            item.DateFlg = true;
            item.SoftVersionFlg = true;
            item.RemarksFlg = true;

            _dispList.Add(item);

            // The same local is reused for the data row; the caption row already added to
            // _dispList is unaffected because a new object is assigned.
            item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_SERVO;
            item.DetailId = ItemProductInfoDisp.ITEM_ID_SERVO;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = " ";

            // The data row's DispBaseName is the servo information label, while its other text
            // columns carry values read by getServopackInfo.
            item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SERVO_INFO");
            item.ProductName = servoInfo.ServoName;

            // A non-empty ServoComment goes on a second line in parentheses. For example, name "N"
            // and comment "C" give "N\n(C)", and an empty comment leaves "N" unchanged.
            if( !string.IsNullOrEmpty( servoInfo.ServoComment  ) )
            {
                item.ProductName += "\n(" + servoInfo.ServoComment + ")";
            }
            item.SerialNo = servoInfo.ServoSerialNo;
            item.Date = servoInfo.ServoDate;

            // リビジョン
            item.SoftVersion = servoInfo.ServoSoftVersion;



            // getServopackInfo sets ServoOption only when the option value is neither 0x0000 nor
            // 0xFFFD. Only in that case do the remarks get a second line with the interface
            // version in the form XXXX-XXXX after the Y-number line.
            if (!string.IsNullOrEmpty(servoInfo.ServoOption))
            {
                item.Remarks = "[" + _resourceService.GetResourceString(_resxName,"BASE_TEXT_YMOD") + "]：" + servoInfo.ServoYmod + "\n[" +
                                    _resourceService.GetResourceString(_resxName,"BASE_TEXT_IFVERSION") + "]：" + servoInfo.ServoOption;
            }
            else
            {
                item.Remarks = "[" + _resourceService.GetResourceString(_resxName,"BASE_TEXT_YMOD") + "]：" + servoInfo.ServoYmod;
            }
            // Each *Flg copies the validity of the data it shows, and a combined column needs all
            // its parts valid. A failed comment lookup therefore marks the whole product name
            // invalid even when the name itself was read.
            item.ProductNameFlg = servoInfo.IsServoName && servoInfo.IsServoComment;
            item.SerialNoFlg = servoInfo.IsServoSerialNo;
            item.DateFlg = servoInfo.IsServoDate;
            item.SoftVersionFlg = servoInfo.IsServoSoftVersion;
            // getServopackInfo always sets IsServoOption true, so this flag in practice follows
            // IsServoYmod alone.
            item.RemarksFlg = servoInfo.IsServoYmod && servoInfo.IsServoOption;

            _dispList.Add(item);
        }

        /// <summary>
        /// サーボモータ情報作成
        /// </summary>
        /// <param name="svHeader">サーボヘッダ情報</param>
        private void createMotorInfo(ItemProductInfoServoHeader svHeader)
        {

            // サーボモータが一つも存在しない場合、リストアイテムは作成しない
            bool motorFlg = false;
            // Scans the motor headers for at least one motor whose cached name is non-empty. If
            // none qualifies, the method returns before adding even the caption row, so the motor
            // section is left out entirely. Every key in MotorHeader must also be a key in the
            // cached MotorInfo, or the lookup throws.
            foreach (uint tIdx in svHeader.MotorHeader.Keys)
            {
                if (!String.IsNullOrEmpty(_servoInfos[svHeader.ServoComponentId].MotorInfo[tIdx].MoterName))
                {
                    motorFlg = true;
                    break;
                }
            }
            if (!motorFlg)
            {
                return;
            }

            // The caption row for the motor section is built only after a named motor was found,
            // with column titles from resources and all flags true.
            ItemProductInfoDisp item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_MOTOR;
            item.DetailId = ItemProductInfoDisp.HEADER_ID_MOTOR;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = _resourceService.GetResourceString(_resxName, "BASE_TEXT_MOTER");

            item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_MOTER");
            item.ProductName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_TYPE_NAME");
            // The serial column title here uses the BASE_TEXT_NO key, while other sections use
            // BASE_TEXT_SERIAL_NO.
            item.SerialNo = _resourceService.GetResourceString(_resxName, "BASE_TEXT_NO");
            item.Date = _resourceService.GetResourceString(_resxName, "BASE_TEXT_YEAR_MONTH");
            item.SoftVersion = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SOFTVER");
            item.Remarks = _resourceService.GetResourceString(_resxName, "BASE_TEXT_REMARKS");

            // ヘッダのみ
            item.ProductNameFlg = true;
            item.SerialNoFlg = true;
            item.DateFlg = true;
            item.SoftVersionFlg = true;
            item.RemarksFlg = true;

            _dispList.Add(item);

            // cnt numbers motors by their position in MotorHeader, starting at 1, and advances
            // even past a skipped unnamed motor. With three motors where the second has no name,
            // the rows are numbered 1 and 3.
            int cnt = 1;
            foreach (ItemProductInfoMotorHeader tValue in svHeader.MotorHeader.Values)
            {
                // The cache is indexed by the header's MotorComponentId here, while the scan above
                // used the dictionary keys. GetProductInfo stores MotorInfo under the MotorHeader
                // keys, so each key must equal its header's MotorComponentId for this lookup to
                // succeed.
                ItemProductInfoServoPackInfo.ServoMoterInfo motorInfo = _servoInfos[svHeader.ServoComponentId].MotorInfo[tValue.MotorComponentId];

                if (!String.IsNullOrEmpty(motorInfo.MoterName))
                {
                    // indent holds cnt spaces, three for the third motor for example, and is
                    // appended to the end of both Remarks strings for that motor.
                    String indent = String.Empty;
                    for (int i = 0; i < cnt; i++)
                    {
                        indent += " ";
                    }

                    // The motor data row uses DetailId ITEM_ID_MOTOR and shows the motor's number
                    // in NumberSpace instead of a label. MotorComponentId is the motor's own ID.
                    item = new ItemProductInfoDisp();

                    item.ServoComponentId = svHeader.ServoComponentId;
                    item.MotorComponentId = tValue.MotorComponentId;

                    item.ProductId = ItemProductInfoDisp.HEADER_ID_MOTOR;
                    item.DetailId = ItemProductInfoDisp.ITEM_ID_MOTOR;

                    item.HeaderFlg = false;
                    item.OpenFlg = svHeader.SelectFlg;
                    item.SelectFlg = svHeader.SelectFlg;

                    item.ServoName = svHeader.ServoNm;
                    item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

                    item.NumberSpace = cnt.ToString();

                    item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_MOTER_INFO");
                    item.ProductName = motorInfo.MoterName;
                    item.SerialNo = motorInfo.MoterSerialNo;
                    item.Date = motorInfo.MoterDate;
                    // No software version is shown on the motor row. The column is empty and its
                    // flag is set true, so it is never marked invalid.
                    item.SoftVersion = string.Empty;

                    // The motor row repeats the encoder's EncoderBunkainou and EncoderType in
                    // Remarks as two labelled lines, and its RemarksFlg needs both values valid.
                    item.Remarks = "[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_BUNKAINOU") + "]：" + motorInfo.EncoderBunkainou + "\n[" +
                                        _resourceService.GetResourceString(_resxName, "BASE_TEXT_ENCODER_TYPE") + "]：" + motorInfo.EncoderType + indent;
                    item.ProductNameFlg = motorInfo.IsMoterName;
                    item.SerialNoFlg = motorInfo.IsMoterSerialNo;
                    item.DateFlg = motorInfo.IsMoterDate;
                    item.SoftVersionFlg = true;
                    item.RemarksFlg = motorInfo.IsEncoderBunkainou && motorInfo.IsEncoderType;

                    _dispList.Add(item);


                    // The encoder row for the same motor uses DetailId ITEM_ID_MOTOR_ENC. It is
                    // filled from the encoder fields of the same ServoMoterInfo and has the same
                    // number in NumberSpace.
                    item = new ItemProductInfoDisp();

                    item.ServoComponentId = svHeader.ServoComponentId;
                    item.MotorComponentId = tValue.MotorComponentId;

                    item.ProductId = ItemProductInfoDisp.HEADER_ID_MOTOR;
                    item.DetailId = ItemProductInfoDisp.ITEM_ID_MOTOR_ENC;

                    item.HeaderFlg = false;
                    item.OpenFlg = svHeader.SelectFlg;
                    item.SelectFlg = svHeader.SelectFlg;

                    item.ServoName = svHeader.ServoNm;
                    item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

                    item.NumberSpace = cnt.ToString();

                    item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_ENCODER_INFO");
                    item.ProductName = motorInfo.EncoderName;
                    item.SerialNo = motorInfo.EncoderSerialNo;
                    item.Date = motorInfo.EncoderDate;
                    // Unlike the motor row, the encoder row shows a software version, the
                    // four-digit hex text built from en_version in getServoMoterInfo.
                    item.SoftVersion = motorInfo.EncoderSoftVersion;

                    item.Remarks = "[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_BUNKAINOU") + "]：" + motorInfo.EncoderBunkainou + "\n[" +
                                        _resourceService.GetResourceString(_resxName, "BASE_TEXT_ENCODER_TYPE") + "]：" + motorInfo.EncoderType + indent;
                    item.ProductNameFlg = motorInfo.IsEncoderName;
                    item.SerialNoFlg = motorInfo.IsEncoderSerialNo;
                    item.DateFlg = motorInfo.IsEncoderDate;
                    item.SoftVersionFlg = motorInfo.IsEncoderSoftVersion;
                    item.RemarksFlg = motorInfo.IsEncoderBunkainou && motorInfo.IsEncoderType;

                    _dispList.Add(item);
                }

                cnt++;
            }

        }

        /// <summary>
        /// Vオプション情報作成
        /// </summary>
        /// <param name="svHeader">サーボヘッダ情報</param>
        private void createCmOptionInfo(ItemProductInfoServoHeader svHeader)
        {
            // Adds the VVV option caption row and one option card row, both with ProductId
            // HEADER_ID_CM_OPTION. It is called only when GetProductInfo found an option record of
            // nType 1, so CmOpInfo holds data read by getCmOptionInfo.
            ItemProductInfoServoPackInfo.CmOptionInfo cmOptionInfo = _servoInfos[svHeader.ServoComponentId].CmOpInfo;

            ItemProductInfoDisp item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_CM_OPTION;
            // This caption row uses an ITEM_ID_ value as DetailId, unlike the servo and motor
            // captions; the card row below is told apart by ITEM_ID_CM_OPTION_CARD.
            item.DetailId = ItemProductInfoDisp.ITEM_ID_CM_OPTION;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = _resourceService.GetResourceString(_resxName, "BASE_TEXT_OPCM_STR_GRP");

            item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_OPCM_STR_GRP");
            item.ProductName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_TYPE_NAME");
            item.SerialNo = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SERIAL_NO");
            item.Date = _resourceService.GetResourceString(_resxName, "BASE_TEXT_YEAR_MONTH");
            item.SoftVersion = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SOFTVER");
            item.Remarks = _resourceService.GetResourceString(_resxName, "BASE_TEXT_REMARKS");
            //静的な文言は見出し行しかない
            item.ProductNameFlg = true;
            item.SerialNoFlg = true;
            item.DateFlg = true;
            item.SoftVersionFlg = true;
            item.RemarksFlg = true;

            _dispList.Add(item);

            item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_CM_OPTION;
            // The card row shows a single space in NumberSpace and the option-card label in
            // DispBaseName, the same pattern the other option sections follow.
            item.DetailId = ItemProductInfoDisp.ITEM_ID_CM_OPTION_CARD;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = " ";

            item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_OPTIONCARD_INFO");
            item.ProductName = cmOptionInfo.CmOptionName;

            // The comment is appended on its own line in parentheses only when it is non-empty,
            // following the same rule as the servo name.
            if (!string.IsNullOrEmpty(cmOptionInfo.CmOptionComment))
            {
                item.ProductName += "\n(" + cmOptionInfo.CmOptionComment + ")";
            }

            item.SerialNo = cmOptionInfo.CmOptionSerialNo;
            item.Date = cmOptionInfo.CmOptionDate;
            item.SoftVersion = cmOptionInfo.CmOptionSoftVersion;
            // Remarks holds only the Y-number line built by getCmOptionInfo, such as "Y123" or the
            // standard-product text.
            item.Remarks = "[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_YMOD") + "]：" + cmOptionInfo.CmOptionYmod;
            // The product name is valid only when both the option name and its comment lookup
            // succeeded.
            item.ProductNameFlg = cmOptionInfo.IsCmOptionName && cmOptionInfo.IsCmOptionComment;
            item.SerialNoFlg = cmOptionInfo.IsCmOptionSerialNo;
            item.DateFlg = cmOptionInfo.IsCmOptionDate;
            item.SoftVersionFlg = cmOptionInfo.IsCmOptionSoftVersion;
            item.RemarksFlg = cmOptionInfo.IsCmOptionYmod;

            _dispList.Add(item);
        }

        /// <summary>
        /// Sオプション情報作成
        /// </summary>
        /// <param name="svHeader">サーボヘッダ情報</param>
        private void createSafetyOptionInfo(ItemProductInfoServoHeader svHeader)
        {
            // Builds the same two-row layout as the VVV option under HEADER_ID_SF_OPTION, reading
            // SfOpInfo. It is called only for an option of nType 2. The card row can gain an extra
            // remarks line with a database version, decided per axis through the component and
            // Asmx services.
            ItemProductInfoServoPackInfo.SafetyOptionInfo SfOptionInfo = _servoInfos[svHeader.ServoComponentId].SfOpInfo;

            ItemProductInfoDisp item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_SF_OPTION;
            item.DetailId = ItemProductInfoDisp.ITEM_ID_SF_OPTION;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = _resourceService.GetResourceString(_resxName, "BASE_TEXT_OPSAFETY_STR_GRP");

            item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_OPSAFETY_STR_GRP");
            item.ProductName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_TYPE_NAME");
            item.SerialNo = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SERIAL_NO");
            item.Date = _resourceService.GetResourceString(_resxName, "BASE_TEXT_YEAR_MONTH");
            item.SoftVersion = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SOFTVER");
            item.Remarks = _resourceService.GetResourceString(_resxName, "BASE_TEXT_REMARKS");
            //静的な文言は見出し行しかない
            item.ProductNameFlg = true;
            item.SerialNoFlg = true;
            item.DateFlg = true;
            item.SoftVersionFlg = true;
            item.RemarksFlg = true;
            _dispList.Add(item);

            item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_SF_OPTION;
            item.DetailId = ItemProductInfoDisp.ITEM_ID_SF_OPTION_CARD;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = " ";

            item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_OPTIONCARD_INFO");
            item.ProductName = SfOptionInfo.SafetyOptionName;

            // Both null and empty comments are skipped, the same test IsNullOrEmpty makes in the
            // other sections.
            if (SfOptionInfo.SafetyOptionComment != null && SfOptionInfo.SafetyOptionComment != string.Empty)
            {
                item.ProductName += "\n(" + SfOptionInfo.SafetyOptionComment + ")";
            }

            item.SerialNo = SfOptionInfo.SafetyOptionSerialNo;
            item.Date = SfOptionInfo.SafetyOptionDate;
            item.SoftVersion = SfOptionInfo.SafetyOptionSoftVersion;

            // The first remarks line is the Y-number from getSafetyOptionInfo, which can carry an
            // FT prefix for values 900 to 999.
            item.Remarks = "[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_YMOD") + "]：" + SfOptionInfo.SafetyOptionYmod;

            // F-Safety、かつSDDDの場合、備考欄にDBバージョンを表示
            IComponent component = _componentService.GetComponent(svHeader.ServoComponentId);
            // The version line is added only when the Asmx service reports the servo's axis info
            // as Asmx. The version is written as four uppercase hex digits, so 26 becomes
            // "Ver.001A".
            if (_AsmxComponentService.GetServoAxisOptionIsAsmx(component.GetAxisInfo()))
            {
                int asmxVersion = _AsmxComponentService.GetServoAxisOptionAsmxVersion(component.GetAxisInfo());
                item.Remarks += Environment.NewLine
                    + _resourceService.GetResourceString(_resxName, "BASE_TEXT_DB_VERSION")
                    + "：" + "Ver." + string.Format("{0:X4}", asmxVersion);
            }

            // RemarksFlg reflects only the Y-number; the appended version line has no validity
            // flag of its own.
            item.ProductNameFlg = SfOptionInfo.IsSafetyOptionName && SfOptionInfo.IsSafetyOptionComment;
            item.SerialNoFlg = SfOptionInfo.IsSafetyOptionSerialNo;
            item.DateFlg = SfOptionInfo.IsSafetyOptionDate;
            item.SoftVersionFlg = SfOptionInfo.IsSafetyOptionSoftVersion;
            item.RemarksFlg = SfOptionInfo.IsSafetyOptionYmod;
            _dispList.Add(item);
        }


        /// <summary>
        /// Fオプション情報作成
        /// </summary>
        /// <param name="svHeader">サーボヘッダ情報</param>
        private void createFeedbackOptionInfo(ItemProductInfoServoHeader svHeader)
        {
            
            // Builds four rows under HEADER_ID_FB_OPTION: a caption row, the option card, and then
            // the motor and the encoder read for the feedback option. All three data rows use the
            // same Remarks rule and the same RemarksFlg, which needs the Y-number,
            // EncoderBunkainou and EncoderType all valid.
            ItemProductInfoServoPackInfo.FeedbackOptionInfo FbOptionInfo = _servoInfos[svHeader.ServoComponentId].FbOpInfo;

            ItemProductInfoDisp item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_FB_OPTION;
            item.DetailId = ItemProductInfoDisp.ITEM_ID_FB_OPTION;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = _resourceService.GetResourceString(_resxName, "BASE_TEXT_OPFB_STR_GRP");

            item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_OPFB_STR_GRP");
            item.ProductName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_TYPE_NAME");
            item.SerialNo = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SERIAL_NO");
            item.Date = _resourceService.GetResourceString(_resxName, "BASE_TEXT_YEAR_MONTH");
            item.SoftVersion = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SOFTVER");
            item.Remarks = _resourceService.GetResourceString(_resxName, "BASE_TEXT_REMARKS");
            //静的な文言は見出し行しかない
            item.ProductNameFlg = true;
            item.SerialNoFlg = true;
            item.DateFlg = true;
            item.SoftVersionFlg = true;
            item.RemarksFlg = true;

            _dispList.Add(item);

            item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_FB_OPTION;
            item.DetailId = ItemProductInfoDisp.ITEM_ID_FB_OPTION_CARD;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = " ";

            item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_OPTIONCARD_INFO");
            item.ProductName = FbOptionInfo.FeedbackOptionName;

            // The card name gains a parenthesized second line only for a non-null, non-empty
            // comment, as in the other option sections.
            if (FbOptionInfo.FeedbackOptionComment != null && FbOptionInfo.FeedbackOptionComment != string.Empty)
            {
                item.ProductName += "\n(" + FbOptionInfo.FeedbackOptionComment + ")";
            }

            item.SerialNo = FbOptionInfo.FeedbackOptionSerialNo;
            item.Date = FbOptionInfo.FeedbackOptionDate;
            item.SoftVersion = FbOptionInfo.FeedbackOptionSoftVersion;

            // When the feedback encoder name is empty, Remarks shows the option-disabled text.
            // Otherwise it shows three labelled lines: the Y-number, EncoderBunkainou and encoder
            // type. The same test repeats for the motor and encoder rows below, so all three rows
            // switch together.
            if (string.Empty != FbOptionInfo.FeedbackEncoderName)
            {
                item.Remarks = "[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_YMOD") + "]：" + FbOptionInfo.FeedbackOptionYmod + "\n[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_BUNKAINOU") + "]：" + FbOptionInfo.FeedbackEncoderBunkainou + "\n[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_ENCODER_TYPE") + "]：" + FbOptionInfo.FeedbackEncoderType;
            }
            else
            {
                item.Remarks = _resourceService.GetResourceString(_resxName, "BASE_TEXT_OPTION_DISABLE");
            }

            // Validity mirrors the read results, with the name valid only when both the name and
            // the comment lookup succeeded.
            item.ProductNameFlg = FbOptionInfo.IsFeedbackOptionName && FbOptionInfo.IsFeedbackOptionComment;
            item.SerialNoFlg = FbOptionInfo.IsFeedbackOptionSerialNo;
            item.DateFlg = FbOptionInfo.IsFeedbackOptionDate;
            item.SoftVersionFlg = FbOptionInfo.IsFeedbackOptionSoftVersion;
            item.RemarksFlg = FbOptionInfo.IsFeedbackOptionYmod && FbOptionInfo.IsFeedbackEncoderBunkainou && FbOptionInfo.IsFeedbackEncoderType;

            _dispList.Add(item);

            // The motor row of the feedback option takes its data from the FeedbackMoter* fields.
            // It has no software version, so SoftVersionFlg is fixed true, as on the main motor
            // rows.
            item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_FB_OPTION;
            item.DetailId = ItemProductInfoDisp.ITEM_ID_FB_OPTION_MOTOR;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = " ";

            item.DispBaseName = _resourceService.GetResourceString(_resxName,"BASE_TEXT_MOTER_INFO");
            item.ProductName = FbOptionInfo.FeedbackMoterName;
            item.SerialNo = FbOptionInfo.FeedbackMoterSerialNo;
            item.Date = FbOptionInfo.FeedbackMoterDate;
            item.SoftVersion = string.Empty;

            if (string.Empty != FbOptionInfo.FeedbackEncoderName)
            {
                item.Remarks = "[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_YMOD") + "]：" + FbOptionInfo.FeedbackOptionYmod + "\n[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_BUNKAINOU") + "]：" + FbOptionInfo.FeedbackEncoderBunkainou + "\n[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_ENCODER_TYPE") + "]：" + FbOptionInfo.FeedbackEncoderType;
            }
            else
            {
                item.Remarks = _resourceService.GetResourceString(_resxName, "BASE_TEXT_OPTION_DISABLE");
            }

            item.ProductNameFlg = FbOptionInfo.IsFeedbackMoterName;
            item.SerialNoFlg = FbOptionInfo.IsFeedbackMoterSerialNo;
            item.DateFlg = FbOptionInfo.IsFeedbackMoterDate;
            item.SoftVersionFlg = true;
            item.RemarksFlg = FbOptionInfo.IsFeedbackOptionYmod && FbOptionInfo.IsFeedbackEncoderBunkainou && FbOptionInfo.IsFeedbackEncoderType;

            _dispList.Add(item);


            // The encoder row of the feedback option uses DetailId ITEM_ID_FB_OPTION_ENC.
            // getFeedbackOptionInfo has already blanked its software version whenever the encoder
            // name is empty.
            item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_FB_OPTION;
            item.DetailId = ItemProductInfoDisp.ITEM_ID_FB_OPTION_ENC;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = " ";

            item.DispBaseName = _resourceService.GetResourceString(_resxName,"BASE_TEXT_ENCODER_INFO");
            item.ProductName = FbOptionInfo.FeedbackEncoderName;
            item.SerialNo = FbOptionInfo.FeedbackEncoderSerialNo;
            item.Date = FbOptionInfo.FeedbackEncoderDate;
            item.SoftVersion = FbOptionInfo.FeedbackEncoderSoftVersion;


            if (string.Empty != FbOptionInfo.FeedbackEncoderName)
            {
                item.Remarks = "[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_YMOD") + "]：" + FbOptionInfo.FeedbackOptionYmod + "\n[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_BUNKAINOU") + "]：" + FbOptionInfo.FeedbackEncoderBunkainou + "\n[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_ENCODER_TYPE") + "]：" + FbOptionInfo.FeedbackEncoderType;
            }
            else
            {
                item.Remarks = _resourceService.GetResourceString(_resxName, "BASE_TEXT_OPTION_DISABLE");
            }

            item.ProductNameFlg = FbOptionInfo.IsFeedbackEncoderName;
            item.SerialNoFlg = FbOptionInfo.IsFeedbackEncoderSerialNo;
            item.DateFlg = FbOptionInfo.IsFeedbackEncoderDate;
            item.SoftVersionFlg = FbOptionInfo.IsFeedbackEncoderSoftVersion;
            item.RemarksFlg = FbOptionInfo.IsFeedbackOptionYmod && FbOptionInfo.IsFeedbackEncoderBunkainou && FbOptionInfo.IsFeedbackEncoderType;

            _dispList.Add(item);
        }



        /// <summary>
        /// サーボモータ情報作成
        /// </summary>
        /// <param name="svHeader">サーボヘッダ情報</param>
        private void createServoMotorInfo(ItemProductInfoServoHeader svHeader)
        {
            // Used in place of the servo pack block when ServoID is the motor-type ID. It adds a
            // caption row and a data row under HEADER_ID_MOTOR_SERVO from the cached
            // ServoPackInfo, then one encoder row per named motor. No motor data row and no option
            // rows are added on this path.
            ItemProductInfoServoPackInfo.ServoPackInfo servoInfo = _servoInfos[svHeader.ServoComponentId].ServoInfo;


            ItemProductInfoDisp item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_MOTOR_SERVO;
            item.DetailId = ItemProductInfoDisp.HEADER_ID_MOTOR_SERVO;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SERVOMOTER");

            item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SERVOMOTER");
            item.ProductName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_TYPE_NAME");
            item.SerialNo = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SERIAL_NO");
            item.Date = _resourceService.GetResourceString(_resxName, "BASE_TEXT_YEAR_MONTH");
            item.SoftVersion = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SOFTVER");
            item.Remarks = _resourceService.GetResourceString(_resxName, "BASE_TEXT_REMARKS");

            // ヘッダのみ
            item.ProductNameFlg = true;
            item.SerialNoFlg = true;
            item.DateFlg = true;
            item.SoftVersionFlg = true;
            item.RemarksFlg = true;

            _dispList.Add(item);

            item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_MOTOR_SERVO;
            // The data row carries ITEM_ID_MOTOR_SERVO and, like the servo pack row, shows
            // ServoName with an optional parenthesized comment line.
            item.DetailId = ItemProductInfoDisp.ITEM_ID_MOTOR_SERVO;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = " ";

            item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SERVOMOTER_INFO");
            item.ProductName = servoInfo.ServoName;

            if (!string.IsNullOrEmpty(servoInfo.ServoComment))
            {
                item.ProductName += "\n(" + servoInfo.ServoComment + ")";
            }

            item.SerialNo = servoInfo.ServoSerialNo;
            item.Date = servoInfo.ServoDate;
            item.SoftVersion = servoInfo.ServoSoftVersion;
            // Remarks carries only the Y-number line, and ServoOption is not shown on this path,
            // so RemarksFlg follows IsServoYmod alone.
            item.Remarks = "[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_YMOD") + "]：" + servoInfo.ServoYmod;
            item.ProductNameFlg = servoInfo.IsServoName && servoInfo.IsServoComment;
            item.SerialNoFlg = servoInfo.IsServoSerialNo;
            item.DateFlg = servoInfo.IsServoDate;
            item.SoftVersionFlg = servoInfo.IsServoSoftVersion;
            item.RemarksFlg = servoInfo.IsServoYmod;

            _dispList.Add(item);


            // Numbering follows the same rule as createMotorInfo: cnt counts every motor header,
            // named or not, so skipped motors leave gaps in the numbers.
            int cnt = 1;
            foreach (ItemProductInfoMotorHeader tValue in svHeader.MotorHeader.Values)
            {
                ItemProductInfoServoPackInfo.ServoMoterInfo motorInfo = _servoInfos[svHeader.ServoComponentId].MotorInfo[tValue.MotorComponentId];

                if (!String.IsNullOrEmpty(motorInfo.MoterName))
                {
                    String indent = String.Empty;
                    for (int i = 0; i < cnt; i++)
                    {
                        indent += " ";
                    }

                    item = new ItemProductInfoDisp();

                    item.ServoComponentId = svHeader.ServoComponentId;
                    item.MotorComponentId = tValue.MotorComponentId;

                    item.ProductId = ItemProductInfoDisp.HEADER_ID_MOTOR_SERVO;
                    // These encoder rows reuse ITEM_ID_MOTOR_ENC under ProductId
                    // HEADER_ID_MOTOR_SERVO. The ProductId and DetailId pair therefore differs
                    // from the encoder rows of the servo pack path.
                    item.DetailId = ItemProductInfoDisp.ITEM_ID_MOTOR_ENC;

                    item.HeaderFlg = false;
                    item.OpenFlg = svHeader.SelectFlg;
                    item.SelectFlg = svHeader.SelectFlg;

                    item.ServoName = svHeader.ServoNm;
                    item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

                    item.NumberSpace = cnt.ToString();

                    item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_ENCODER_INFO");
                    item.ProductName = motorInfo.EncoderName;
                    item.SerialNo = motorInfo.EncoderSerialNo;
                    item.Date = motorInfo.EncoderDate;
                    item.SoftVersion = motorInfo.EncoderSoftVersion;

                    // Unlike createMotorInfo, no indent is appended to these remarks.
                    item.Remarks = "[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_BUNKAINOU") + "]：" + motorInfo.EncoderBunkainou + "\n[" +
                                        _resourceService.GetResourceString(_resxName, "BASE_TEXT_ENCODER_TYPE") + "]：" + motorInfo.EncoderType;
                    item.ProductNameFlg = motorInfo.IsEncoderName;
                    item.SerialNoFlg = motorInfo.IsEncoderSerialNo;
                    item.DateFlg = motorInfo.IsEncoderDate;
                    item.SoftVersionFlg = motorInfo.IsEncoderSoftVersion;
                    item.RemarksFlg = motorInfo.IsEncoderBunkainou && motorInfo.IsEncoderType;

                    _dispList.Add(item);
                }

                cnt++;
            }
        }


        /// <summary>
        /// コンバータ情報作成
        /// </summary>
        /// <param name="svHeader">サーボヘッダ情報</param>
        private void createConverterInfo(ItemProductInfoServoHeader svHeader)
        {
            // Used when ServoID is the converter-type ID. It adds a caption row and one data row
            // under HEADER_ID_CONVERTER, both from the cached ServoPackInfo; no motors or options
            // are listed for a converter.
            ItemProductInfoServoPackInfo.ServoPackInfo servoInfo = _servoInfos[svHeader.ServoComponentId].ServoInfo;


            ItemProductInfoDisp item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_CONVERTER;
            item.DetailId = ItemProductInfoDisp.HEADER_ID_CONVERTER;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = _resourceService.GetResourceString(_resxName, "BASE_TEXT_CONVERTER");

            item.DispBaseName = _resourceService.GetResourceString( _resxName, "BASE_TEXT_CONVERTER");
            item.ProductName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_TYPE_NAME");
            item.SerialNo = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SERIAL_NO");
            item.Date = _resourceService.GetResourceString(_resxName,"BASE_TEXT_YEAR_MONTH");
            item.SoftVersion = _resourceService.GetResourceString(_resxName, "BASE_TEXT_SOFTVER");
            item.Remarks = _resourceService.GetResourceString(_resxName, "BASE_TEXT_REMARKS");

            // ヘッダのみ
            item.ProductNameFlg = true;
            item.SerialNoFlg = true;
            item.DateFlg = true;
            item.SoftVersionFlg = true;
            item.RemarksFlg = true;

            _dispList.Add(item);

            item = new ItemProductInfoDisp();

            item.ServoComponentId = svHeader.ServoComponentId;
            item.MotorComponentId = svHeader.ServoComponentId;

            item.ProductId = ItemProductInfoDisp.HEADER_ID_CONVERTER;
            item.DetailId = ItemProductInfoDisp.ITEM_ID_CONVERTER;

            item.HeaderFlg = false;
            item.OpenFlg = svHeader.SelectFlg;
            item.SelectFlg = svHeader.SelectFlg;

            item.ServoName = svHeader.ServoNm;
            item.SeriesId = _servoInfos[svHeader.ServoComponentId].SeriesID;

            item.NumberSpace = " ";

            item.DispBaseName = _resourceService.GetResourceString(_resxName, "BASE_TEXT_CONVERTER_INFO");
            // The converter row shows ServoName alone, without the comment line that servo pack
            // rows add, and its remarks hold only the Y-number.
            item.ProductName = servoInfo.ServoName;
            item.SerialNo = servoInfo.ServoSerialNo;
            item.Date = servoInfo.ServoDate;
            item.SoftVersion = servoInfo.ServoSoftVersion;
            item.Remarks = "[" + _resourceService.GetResourceString(_resxName, "BASE_TEXT_YMOD") + "]：" + servoInfo.ServoYmod;
            item.ProductNameFlg = servoInfo.IsServoName && servoInfo.IsServoComment;
            item.SerialNoFlg = servoInfo.IsServoSerialNo;
            item.DateFlg = servoInfo.IsServoDate;
            item.SoftVersionFlg = servoInfo.IsServoSoftVersion;
            item.RemarksFlg = servoInfo.IsServoYmod;

            _dispList.Add(item);
        }
        #endregion

        #region サーボヘッダ情報を取得する
        /// <summary>
        /// サーボヘッダ情報を取得する
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="filePath">フォルダパス</param>
        /// <returns>サーボヘッダ情報</returns>
        public ItemProductInfoServoHeader GetServoHeader(uint componentId, string filePath)
        {
            // Builds a header holding the servo ID, its display name and its online state;
            // MotorHeader is not filled here. The filePath argument is not read in this method.
            ItemProductInfoServoHeader svHeader = new ItemProductInfoServoHeader();

            svHeader.ServoComponentId = componentId;

            string servoNm = string.Empty;
            // ServoNm is assigned only when GetServoName reports success; otherwise it keeps the
            // header's default value.
            if (GetServoName(componentId, ref servoNm))
            {
                svHeader.ServoNm = servoNm;
            }

            IComponent component = _componentService.GetComponent(componentId);
            // OnFlg later decides whether GetProductInfo reads the offline or the online axis
            // record, and whether getFeedbackOptionInfo treats a failed version query as an error.
            svHeader.OnFlg = component.GetIsOnline();

            return svHeader;
        }
        #endregion

        #region モータヘッダ情報を取得する
        /// <summary>
        /// モータヘッダ情報を取得する
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <returns>モータヘッダ情報</returns>
        public ItemProductInfoMotorHeader GetMotorHeader(uint componentId)
        {
            // Creates one motor header for a motor component. It holds the motor's ID, the address
            // text as the axis name, and the axis index that GetProductInfo and getServoMoterInfo
            // use to read the axis record and support data.
            ItemProductInfoMotorHeader svHeader = new ItemProductInfoMotorHeader();

            svHeader.MotorComponentId = componentId;

            string axisNm = string.Empty;
            // GetAxisName always returns true, so AxisNm is always assigned. It can be an empty
            // string when the service writes nothing.
            if (GetAxisName(componentId, out axisNm))
            {
                svHeader.AxisNm = axisNm;
            }
            // The axis index is later cast to ushort when reading axis records and to UInt16 for
            // the motor support query.
            svHeader.AxisIndex = _componentService.GetComponentAxisIndex(componentId);

            return svHeader;
        }
        #endregion

        #region サーボリスト情報を削除する
        /// <summary>
        /// サーボリスト情報を削除する
        /// 削除されたサーボコンポーネントIDを保持しておき、最後にサーボパック情報から削除する
        /// </summary>
        /// <param name="list">削除前のサーボコンポーネントリスト</param>
        /// <returns>処理結果</returns>
        public long DeleteServoList(List<uint> list)
        {
            // Removes the cached entry for each listed servo ID so GetProductInfo can store it
            // again. Dictionary.Remove returns false for an absent key, so unknown or repeated IDs
            // are passed over. _dispList is left as it is.
            long result = 0L;

            // 削除対象のオブジェクトでループを回す
            foreach (uint i in list)
            {
                // サーボパック情報のサーボコンポーネントIDを削除
                _servoInfos.Remove(i);
            }
            // The value returned is the initial 0L; nothing in the loop changes it.
            return result;
        }
        #endregion

        #region サーボのキャプションを取得
        /// <summary>
        /// サーボのキャプションを取得
        /// </summary>
        /// <param name="servoId">サーボコンポーネントID</param>
        /// <param name="name">サーボの名称</param>
        private bool GetServoName(uint servoId, ref string name)
        {
            // name is passed by ref, so it keeps the caller's value when the service does not
            // write it. The boolean result decides in GetServoHeader whether the name is used.
            return _productInfoService.GetDispServoName(servoId, ref name);
        }
        #endregion

        #region モーターのキャプションを取得
        /// <summary>
        /// モーターのキャプションを取得
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="name">モータの名称</param>
        private bool GetAxisName(uint compornentId, out string name)
        {
            // The service's own result is not used. name receives whatever text it left in
            // exAddress, which starts as an empty string, and the method returns true in every
            // case.
            string exAddress = string.Empty;
            _productInfoService.GetDispExAddress(compornentId, ref exAddress);

            name = exAddress;
            return true;
        }
        #endregion

        #region サーボパック情報を取得
        /// <summary>
        /// サーボパック情報を取得
        /// </summary>
        /// <param name="servoInfo">サーボヘッダ情報</param>
        /// <param name="tmpAxis">各種情報</param>
        /// <param name="servo">サーボパック情報返し値</param>
        private bool getServopackInfo(ItemProductInfoServoHeader servoInfo, EvlavanServoAXIS_INFO tmpAxis, ref ItemProductInfoServoPackInfo.ServoPackInfo servo)
        {
            // Fills ServoPackInfo from one axis record plus service queries. A failed lookup
            // clears its field, sets its Is* flag false and makes the method return false, while
            // the remaining fields are still filled. MotorHeader must hold at least one entry,
            // since Keys.Min() throws InvalidOperationException on an empty collection.
            bool result = true;
            UInt32 rt = 0;
            uint protocol = 0;                              // 通信プロトコル
            // axisIndex and minMotorComponentId both come from the motor with the smallest key, so
            // support queries for the servo pack are made against that motor and its axis.
            int axisIndex = servoInfo.MotorHeader[servoInfo.MotorHeader.Keys.Min()].AxisIndex;  // 軸INDEX
            uint minMotorComponentId = servoInfo.MotorHeader.Keys.Min();  // モータIDで最小のものを取得

            // protocol starts at 0 and takes whatever the connection-status call writes. The
            // comparisons against MC_YE_INF_OFFLINE below decide which queries run only in offline
            // mode.
            _functionServo.YeGetServoConnectStatusIF(servoInfo.ServoComponentId, ref protocol);

            string servoCommnet = string.Empty;
            string supportProductName = string.Empty;

            /////////////////////////////////////////////////////////////////
            //// <summary>Ｔｙｐｅ名称</summary>
            servo.ServoName = tmpAxis.servo_str;
            // The type name is copied straight from the axis record's servo_str and is always
            // marked valid.
            servo.IsServoName = true;

            /////////////////////////////////////////////////////////////////
            //// <summary>サーボ情報(容量コメント)</summary>
            UInt32 _tVal = 0;
            string servopackName = string.Empty;
            // One call yields both the servopack name and the capacity comment; only the comment
            // is kept. Its status rt also decides the Y-number further down, so rt must not be
            // reassigned between this call and that check.
            rt = _functionServo.YeGetServopackNameIF(tmpAxis.servo, tmpAxis.capacity, tmpAxis.option, ref servopackName, ref servoCommnet, ref _tVal);
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.ServoComment = string.Empty;
                servo.IsServoComment = false;
                result = false;
            }
            else
            {
                // An empty string read successfully is stored as string.Empty and still counts as
                // valid; only a failed call marks the field invalid. Every field in the readers
                // below follows this pattern.
                if (servoCommnet.Length == 0)
                {
                    servo.ServoComment = string.Empty;
                }
                else
                {
                    servo.ServoComment = servoCommnet;
                }
                servo.IsServoComment = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>サーボ情報(ソフトバージョン)</summary>
            UInt32 temp =  tmpAxis.version | tmpAxis.devversion;
            // The software version is the bitwise OR of version and devversion, shown as at least
            // four uppercase hex digits. For example, 0x0100 | 0x0023 = 0x0123 gives "0123", and a
            // value above 0xFFFF prints more digits.
            servo.ServoSoftVersion = temp.ToString("X4");
            servo.IsServoSoftVersion = true;

            /////////////////////////////////////////////////////////////////
            //// <summary>サーボ情報(備考) Ｙ番</summary>
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                // A failed servopack-name call also blanks the Y-number, because both fields
                // depend on that one status.
                servo.ServoYmod = string.Empty;
                servo.IsServoYmod = false;
                result = false;
            }
            else
            {
                // y_mod_type 0 gives the standard-product text. Values 1 to 3 give a support
                // product name in offline mode, or an empty but valid string online. Any other
                // value leaves the Y-number empty and invalid without making the method return
                // false.
                switch (tmpAxis.y_mod_type)
                {
                    //標準品の場合
                    case 0:
                        servo.ServoYmod = _resourceService.GetResourceString(_resxName, "BASE_TEXT_STANDARD");
                        servo.IsServoYmod = true;
                        break;
                    //常設モデル,1P22,D/TM,D/MTの場合
                    // 唯一、sigma_7_server_type=10のとき、タイプによらないサポート文字列用の製品名が必要
                    case 1:
                    case 2:
                    case 3:
                        if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
                        {
                            // The CHARA_NO_A result is used as returned; if the call writes
                            // nothing, the initial empty string is shown. rt is reassigned by the
                            // support query below before it is tested again.
                            rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_A, ref supportProductName);
                            servo.ServoYmod = supportProductName;
                        }
                        else
                        {
                            servo.ServoYmod = string.Empty;
                        }
                        servo.IsServoYmod = true;
                        break;
                    default:
                        servo.ServoYmod = string.Empty;
                        servo.IsServoYmod = false;
                        break;
                }
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>サーボ情報(シリアル番号)生産日をRUNONさせる</summary>
            UInt16 supportFlg = 0;
            // Reads the support flag for the connected servopack on this axis, which decides
            // whether the serial number and date come from support data. A non-OK status clears
            // both and marks them invalid, but the flag test below runs in either case and sets
            // their final values.
            rt = _functionServo.YeGetSupportProductSNIF((UInt16)axisIndex, (uint)YeEtSUPPORT.MC_YE_INF_CONNECT_SERVOPACK, ref supportFlg);

            //対象軸ではないものもあり得る。ON側は障害サーボが含まれる場合も__J2で吸収
            if (rt != (uint)YeEtNRESULT.MC_YE_OK)
            {
                servo.ServoSerialNo = string.Empty;
                servo.ServoDate = string.Empty;
                servo.IsServoSerialNo = false;
                servo.IsServoDate = false;
                result = false;
            }

            // サポート文字列がある場合
            if (((uint)YeEtSUPP_FLG.MC_YE_INF_SUPP) == supportFlg)
            {
                // A serial number in the axis record that contains "!" is shown blank, and both
                // the serial number and the date are still marked valid.
                if (tmpAxis.cSerialNo.Contains("!"))
                {
                    servo.ServoSerialNo = "";
                    servo.IsServoSerialNo = true;
                    servo.ServoDate = "";
                    servo.IsServoDate = true;
                }
                else
                {
                    //サポート文字列のSEQ番号部の種別 4253…SEQ番号
                    servo.ServoSerialNo = tmpAxis.cSerialNo;
                    servo.IsServoSerialNo = true;

                    // Offline, the date is the support product name read with CHARA_NO_S, which
                    // replaces any CHARA_NO_A result held in the same variable. Online, no query
                    // is made and the variable is still empty, so the date is blank but valid.
                    if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
                    {
                        rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_S, ref supportProductName);
                    }
                    else
                    {
                        rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
                    }

                    if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
                    {
                        servo.ServoDate = string.Empty;
                        servo.IsServoDate = false;
                        result = false;
                    }
                    else
                    {
                        if (supportProductName.Length == 0)
                        {
                            servo.ServoDate = string.Empty;
                        }
                        else
                        {
                            servo.ServoDate = supportProductName;
                        }
                        servo.IsServoDate = true;
                    }

                }
            }
            // サポート文字列がない場合
            else
            {
                // Without support data, the serial number and date are blank yet valid, so the row
                // is not marked as a read failure.
                servo.ServoSerialNo = string.Empty;
                servo.ServoDate = string.Empty;
                servo.IsServoSerialNo = true;
                servo.IsServoDate = true;
            }

            // IF合成品情報
            if (tmpAxis.option != 0x0000 && 0xFFFD != tmpAxis.option)
            {
                // op_version and op_version2 are joined as two four-digit hex groups, so 0x0102
                // and 0x0003 give "0102-0003". For option values 0x0000 and 0xFFFD, ServoOption
                // keeps its default, and createServoInfo then shows a single remarks line.
                servo.ServoOption = tmpAxis.op_version.ToString("X4") + "-" + tmpAxis.op_version2.ToString("X4");
            }
            // The option field is always marked valid.
            servo.IsServoOption = true;


            return result;
        }

        /// <summary>
        /// サーボモータ情報を取得
        /// </summary>
        /// <param name="motorInfo">モータヘッダ情報</param>
        /// <param name="tmpAxis">各種情報</param>
        /// <param name="servo">サーボモータ情報返し値</param>
        private bool getServoMoterInfo(ItemProductInfoMotorHeader motorInfo, EvlavanServoAXIS_INFO tmpAxis, ref ItemProductInfoServoPackInfo.ServoMoterInfo servo)
        {
            // Fills ServoMoterInfo for one motor from that motor's own axis record. It queries by
            // the motor's component ID and axis index rather than the servo's. Online, every
            // string query is skipped with rt treated as OK, so encoder name, EncoderBunkainou,
            // encoder type, serial numbers and dates come out as empty but valid strings.
            // MoterName and EncoderSoftVersion come from the axis record in both modes.
            bool result = true;
            UInt32 rt = 0;
            uint protocol = 0;                              // 通信プロトコル

            string supportMotorSN = string.Empty;
            string supportMotorDate = string.Empty;

            string supportEncoderSN = string.Empty;
            string supportEncoderDate = string.Empty;
            string supportEncoderScaleFrom = string.Empty;
            string supportEncoderType = string.Empty;

            // Here the protocol is read for the motor component, while the servopack and option
            // readers read it for the servo component.
            _functionServo.YeGetServoConnectStatusIF(motorInfo.MotorComponentId, ref protocol);

            // MoterName comes from the axis record's motor_str, and createMotorInfo and
            // createServoMotorInfo skip any motor whose name is empty.
            servo.MoterName = tmpAxis.motor_str;
            servo.IsMoterName = true;

            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // CHARA_NO_D fills the encoder name in offline mode.
                rt = _functionServo.YeGetProductNameIF(motorInfo.MotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_D, ref supportEncoderScaleFrom);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.EncoderName = string.Empty;
                servo.IsEncoderName = false;
                result = false;
            }
            else
            {
                if (supportEncoderScaleFrom.Length == 0)
                {
                    servo.EncoderName = string.Empty;
                }
                else
                {
                    servo.EncoderName = supportEncoderScaleFrom;
                }
                servo.IsEncoderName = true;
            }

            // The encoder software version is en_version shown as four uppercase hex digits and is
            // always valid.
            servo.EncoderSoftVersion = tmpAxis.en_version.ToString("X4");
            servo.IsEncoderSoftVersion = true;


            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // CHARA_NO_U fills EncoderBunkainou through supportEncoderSN, the same variable
                // the CHARA_NO_L query later uses for the encoder serial number.
                rt = _functionServo.YeGetProductNameIF(motorInfo.MotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_U, ref supportEncoderSN);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.EncoderBunkainou = string.Empty;
                servo.IsEncoderBunkainou = false;
                result = false;
            }
            else
            {
                if (supportEncoderSN.Length == 0)
                {
                    servo.EncoderBunkainou = string.Empty;
                }
                else
                {
                    servo.EncoderBunkainou = supportEncoderSN;
                }
                servo.IsEncoderBunkainou = true;
            }

            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // CHARA_NO_H fills the encoder type. Together with EncoderBunkainou it forms the
                // two remarks lines on the motor and encoder rows.
                rt = _functionServo.YeGetProductNameIF(motorInfo.MotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_H, ref supportEncoderType);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.EncoderType = string.Empty;
                servo.IsEncoderType = false;
                result = false;
            }
            else
            {
                if (supportEncoderType.Length == 0)
                {
                    servo.EncoderType = string.Empty;
                }
                else
                {
                    servo.EncoderType = supportEncoderType;
                }
                servo.IsEncoderType = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>サーボ情報(シリアル番号)生産日をRUNONさせる</summary>
            UInt16 supportFlg = 0;
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // Offline, support availability is read for the motor connected on this axis.
                // Online, the query is skipped, rt counts as success and supportFlg is set to 1.
                rt = _functionServo.YeGetSupportProductSNIF((UInt16)motorInfo.AxisIndex, (uint)YeEtSUPPORT.MC_YE_INF_CONNECT_MOTOR, ref supportFlg);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
                supportFlg = 1;
            }

            //対象軸ではないものもあり得る。ON側は障害サーボが含まれる場合も__J2で吸収
            if (rt != (uint)YeEtNRESULT.MC_YE_OK)
            {
                // A failed support query clears all four serial and date fields and marks them
                // invalid. The flag test that follows still runs and sets their final values.
                servo.MoterSerialNo = string.Empty;
                servo.MoterDate = string.Empty;
                servo.EncoderSerialNo = string.Empty;
                servo.EncoderDate = string.Empty;
                servo.IsMoterSerialNo = false;
                servo.IsMoterDate = false;
                servo.IsEncoderSerialNo = false;
                servo.IsEncoderDate = false;
                result = false;
            }


            // サポート文字列がある場合
            if (((uint)YeEtSUPP_FLG.MC_YE_INF_SUPP) == supportFlg)
            {
                // With support data in offline mode, the motor serial number (CHARA_NO_J), motor
                // date (K), encoder serial number (L) and encoder date (M) are each queried, and
                // each has its own failure handling and validity flag.
                if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
                {
                    rt = _functionServo.YeGetProductNameIF(motorInfo.MotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_J, ref supportMotorSN);
                }
                else
                {
                    rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
                }
                if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
                {
                    servo.MoterSerialNo = string.Empty;
                    servo.IsMoterSerialNo = false;
                    result = false;
                }
                else
                {
                    if (supportMotorSN.Length == 0)
                    {
                        servo.MoterSerialNo = string.Empty;
                    }
                    else
                    {
                        servo.MoterSerialNo = supportMotorSN;
                    }
                    servo.IsMoterSerialNo = true;
                }

                if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
                {
                    rt = _functionServo.YeGetProductNameIF(motorInfo.MotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_K, ref supportMotorDate);
                }
                else
                {
                    rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
                }
                if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
                {
                    servo.MoterDate = string.Empty;
                    servo.IsMoterDate = false;
                    result = false;
                }
                else
                {
                    if (supportMotorDate.Length == 0)
                    {
                        servo.MoterDate = string.Empty;
                    }
                    else
                    {
                        servo.MoterDate = supportMotorDate;
                    }
                    servo.IsMoterDate = true;
                }

                if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
                {
                    rt = _functionServo.YeGetProductNameIF(motorInfo.MotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_L, ref supportEncoderSN);
                }
                else
                {
                    rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
                }
                if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
                {
                    servo.EncoderSerialNo = string.Empty;
                    servo.IsEncoderSerialNo = false;
                    result = false;
                }
                else
                {
                    if (supportEncoderSN.Length == 0)
                    {
                        servo.EncoderSerialNo = string.Empty;
                    }
                    else
                    {
                        servo.EncoderSerialNo = supportEncoderSN;
                    }
                    servo.IsEncoderSerialNo = true;
                }

                if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
                {
                    rt = _functionServo.YeGetProductNameIF(motorInfo.MotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_M, ref supportEncoderDate);
                }
                else
                {
                    rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
                }
                if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
                {
                    servo.EncoderDate = string.Empty;
                    servo.IsEncoderDate = false;
                    result = false;
                }
                else
                {
                    if (supportEncoderDate.Length == 0)
                    {
                        servo.EncoderDate = string.Empty;
                    }
                    else
                    {
                        servo.EncoderDate = supportEncoderDate;
                    }
                    servo.IsEncoderDate = true;
                }

            }
            else
            {
                // Without support data, all four serial and date fields are blank but valid.
                servo.MoterSerialNo = string.Empty;
                servo.MoterDate = string.Empty;
                servo.EncoderSerialNo = string.Empty;
                servo.EncoderDate = string.Empty;
                servo.IsMoterSerialNo = true;
                servo.IsMoterDate = true;
                servo.IsEncoderSerialNo = true;
                servo.IsEncoderDate = true;
            }
            return result;
        }

        /// <summary>
        /// オプション(VVV)情報を取得
        /// </summary>
        /// <param name="servoInfo">サーボヘッダ情報</param>
        /// <param name="tmpAxis">各種情報</param>
        /// <param name="index">オプションのインデックス</param>
        /// <param name="servo">オプション(VVV)情報返し値</param>
        private bool getCmOptionInfo(ItemProductInfoServoHeader servoInfo, EvlavanServoAXIS_INFO tmpAxis, int index, ref ItemProductInfoServoPackInfo.CmOptionInfo servo)
        {
            // Fills CmOptionInfo from the option record at index in the servo's axis record; the
            // index comes from GetProductInfo's scan for nType 1. Offline, the serial number and
            // date come from support queries against the lowest motor ID. The comment and the
            // Y-number are queried in both modes.
            bool result = true;
            UInt32 rt = 0;
            uint protocol = 0;                              // 通信プロトコル

            uint minMotorComponentId = servoInfo.MotorHeader.Keys.Min();  // モータIDで最小のものを取得

            // The protocol is read for the servo component, and the support queries below run only
            // when it equals MC_YE_INF_OFFLINE.
            _functionServo.YeGetServoConnectStatusIF(servoInfo.ServoComponentId, ref protocol);

            string supportCMSN = string.Empty;
            string surpportCMDate = string.Empty;
            string cmOptCommnet = string.Empty;


            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_E, ref supportCMSN);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(VVV)情報(Ｔｙｐｅ)</summary>

            EvlavanServoOPTION_INFO opInfo = tmpAxis.clsOption[index];
            // A null option record leaves the name empty and invalid, while an empty option_str is
            // shown blank but valid.
            if (null == opInfo)
            {
                servo.CmOptionName = string.Empty;
                servo.IsCmOptionName = false;
                result = false;
            }
            else
            {
                if (string.IsNullOrEmpty(opInfo.option_str))
                {
                    servo.CmOptionName = string.Empty;
                }
                else
                {
                    servo.CmOptionName = opInfo.option_str;
                }
                servo.IsCmOptionName = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(VVV)情報(容量コメント)</summary>
            rt = _functionServo.YeGetOptionCardNameIF(1, tmpAxis.clsOption[index].option, ref cmOptCommnet);
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.CmOptionComment = string.Empty;
                servo.IsCmOptionComment = false;
                result = false;
            }
            else
            {
                if (cmOptCommnet.Length == 0)
                {
                    servo.CmOptionComment = string.Empty;
                }
                else
                {
                    servo.CmOptionComment = cmOptCommnet;
                }
                servo.IsCmOptionComment = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(VVV)情報(シリアル番号)生産日をRUNONさせる</summary>

            // _n_F,K...SEQ番号
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // Offline, CHARA_NO_F supplies the serial number. Online, supportCMSN keeps its
                // empty start value and the serial number is blank but valid.
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_F, ref supportCMSN);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.CmOptionSerialNo = string.Empty;
                servo.IsCmOptionSerialNo = false;
                result = false;
            }
            else
            {
                if (supportCMSN.Length == 0)
                {
                    servo.CmOptionSerialNo = string.Empty;
                }
                else
                {
                    servo.CmOptionSerialNo = supportCMSN;
                }
                servo.IsCmOptionSerialNo = true;
            }


            // _n_F,K...生産日
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // CHARA_NO_G supplies the production date in offline mode under the same
                // empty-versus-failed rule.
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_G, ref surpportCMDate);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.CmOptionDate = string.Empty;
                servo.IsCmOptionDate = false;
                result = false;
            }
            else
            {
                if (surpportCMDate.Length == 0)
                {
                    servo.CmOptionDate = string.Empty;
                }
                else
                {
                    servo.CmOptionDate = surpportCMDate;
                }
                servo.IsCmOptionDate = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(VVV)情報(ソフトバージョン)</summary>
            if (null == opInfo)
            {
                servo.CmOptionSoftVersion = string.Empty;
                servo.IsCmOptionSoftVersion = false;
                result = false;
            }
            else
            {
                // The software version is the record's op_version shown as four uppercase hex
                // digits.
                servo.CmOptionSoftVersion = opInfo.op_version.ToString("X4");
                servo.IsCmOptionSoftVersion = true;
            }


            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(VVV)情報(備考)Ｙ番</summary>
            //種類名判定に使用
            uint yMod = 0;
            uint opYMod = 0;
            // The Y-number value comes from a NUM_J query against the lowest motor ID in both
            // modes. On failure, the method returns at once with the Y-number invalid; nothing
            // else is skipped, because the Y-number is the last field.
            rt = _functionServo.YeGetProductValueIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_NUM_J, ref yMod);
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.CmOptionYmod = string.Empty;
                servo.IsCmOptionYmod = false;
                result = false;
                return result;
            }
            // An op_y_mod of 0x0000 or 0xFFFF selects the standard-product text; any other value
            // shows a number derived from yMod.
            if (tmpAxis.clsOption[index].op_y_mod == 0x0000 || 0xFFFF == tmpAxis.clsOption[index].op_y_mod)
            {
                servo.CmOptionYmod = _resourceService.GetResourceString(_resxName, "BASE_TEXT_STANDARD");
                servo.IsCmOptionYmod = true;
            }
            else
            {
                if (10 == tmpAxis.lSeriesID)
                {
                    // For series 10, bits 4 to 15 of yMod are shown as three hex digits: 0x1234 &
                    // 0xFFF0 = 0x1230, and shifting right by 4 gives 0x123, so the text is "Y123".
                    // Other series show yMod in decimal, so 42 gives "Y42".
                    opYMod = (yMod & 0xFFF0)>> 4;
                    servo.CmOptionYmod = "Y" + opYMod.ToString("X3");
                }
                else
                {
                    servo.CmOptionYmod = "Y" + yMod.ToString("D");
                }
                servo.IsCmOptionYmod = true;
            }

            return result;
        }

        /// <summary>
        /// オプション(Ｆ−Ｓａｆｅｔｙ)情報を取得
        /// </summary>
        /// <param name="servoInfo">サーボヘッダ情報</param>
        /// <param name="tmpAxis">各種情報</param>
        /// <param name="index">オプションのインデックス</param>
        /// <param name="servo">オプション(Ｆ−Ｓａｆｅｔｙ情報返し値</param>
        private bool getSafetyOptionInfo(ItemProductInfoServoHeader servoInfo, EvlavanServoAXIS_INFO tmpAxis, int index, ref ItemProductInfoServoPackInfo.SafetyOptionInfo servo)
        {
            // Follows the same structure as getCmOptionInfo for the option record of nType 2. It
            // uses CHARA_NO_W and X for the serial number and date, comment lookup argument 11,
            // and a Y-number from NUM_T. A failed Y-number query marks the field invalid and the
            // method continues to its normal return.
            bool result = true;
            UInt32 rt = 0;
            uint protocol = 0;                              // 通信プロトコル

            uint minMotorComponentId = servoInfo.MotorHeader.Keys.Min();  // モータIDで最小のものを取得

            // Like the other option readers, it reads the protocol for the servo component and
            // makes its support queries against the lowest motor ID.
            _functionServo.YeGetServoConnectStatusIF(servoInfo.ServoComponentId, ref protocol);

            string supportSN = string.Empty;
            string surpportDate = string.Empty;
            string sfOptCommnet = string.Empty;

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ−Ｓａｆｅｔｙ)情報(Ｔｙｐｅ)</summary>
            EvlavanServoOPTION_INFO opInfo = tmpAxis.clsOption[index];
            if (null == opInfo)
            {
                servo.SafetyOptionName = string.Empty;
                servo.IsSafetyOptionName = false;
                result = false;
            }
            else
            {
                if (opInfo.option_str.Length == 0)
                {
                    servo.SafetyOptionName = string.Empty;
                }
                else
                {
                    servo.SafetyOptionName = opInfo.option_str;
                }
                servo.IsSafetyOptionName = true;
            }


            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ−Ｓａｆｅｔｙ)情報(容量コメント)</summary>
            rt = _functionServo.YeGetOptionCardNameIF(11, tmpAxis.clsOption[index].option, ref sfOptCommnet);
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.SafetyOptionComment = string.Empty;
                servo.IsSafetyOptionComment = false;
                result = false;
            }
            else
            {
                if (sfOptCommnet.Length == 0)
                {
                    servo.SafetyOptionComment = string.Empty;
                }
                else
                {
                    servo.SafetyOptionComment = sfOptCommnet;
                }
                servo.IsSafetyOptionComment = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ−Ｓａｆｅｔｙ)情報(シリアル番号)生産日をRUNONさせる</summary>
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // Offline, CHARA_NO_W supplies the serial number; online it stays empty and valid.
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_W, ref supportSN);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.SafetyOptionSerialNo = string.Empty;
                servo.IsSafetyOptionSerialNo = false;
                result = false;
            }
            else
            {
                if (supportSN.Length == 0)
                {
                    servo.SafetyOptionSerialNo = string.Empty;
                }
                else
                {
                    servo.SafetyOptionSerialNo = supportSN;
                }
                servo.IsSafetyOptionSerialNo = true;
            }

            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // Offline, CHARA_NO_X supplies the production date; online it stays empty and
                // valid.
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_X, ref surpportDate);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.SafetyOptionDate = string.Empty;
                servo.IsSafetyOptionDate = false;
                result = false;
            }
            else
            {
                if (surpportDate.Length == 0)
                {
                    servo.SafetyOptionDate = string.Empty;
                }
                else
                {
                    servo.SafetyOptionDate = surpportDate;
                }
                servo.IsSafetyOptionDate = true;
            }


            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ−Ｓａｆｅｔｙ)情報(ソフトバージョン)</summary>
            if (null == opInfo)
            {
                servo.SafetyOptionSoftVersion = string.Empty;
                servo.IsSafetyOptionSoftVersion = false;
                result = false;
            }
            else
            {
                // The software version is the record's op_version as four uppercase hex digits,
                // valid whenever the record exists.
                servo.SafetyOptionSoftVersion = opInfo.op_version.ToString("X4");
                servo.IsSafetyOptionSoftVersion = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ−Ｓａｆｅｔｙ)情報(備考)Ｙ番</summary>
            uint yMod = 0;
            // NUM_T supplies the Y-number value for the safety option. It is read in both modes,
            // unlike the serial number and date.
            rt = _functionServo.YeGetProductValueIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_NUM_T, ref yMod);
            if ((uint)YeEtServoInfo.MC_YE_INF_OK != rt)
            {
                servo.SafetyOptionYmod = string.Empty;
                servo.IsSafetyOptionYmod = false;
                result = false;
            }
            else
            {
                //標準品の場合
                if (tmpAxis.clsOption[index].op_y_mod == 0x0000 || 0xFFFF == tmpAxis.clsOption[index].op_y_mod)
                {
                    servo.SafetyOptionYmod = _resourceService.GetResourceString(_resxName, "BASE_TEXT_STANDARD");
                    servo.IsSafetyOptionYmod = true;

                }
                else
                {
                    //FT対象の場合
                    if (900 <= yMod && 999 >= yMod)
                    {
                        // A non-standard Y-number from 900 to 999 inclusive gets the FT prefix, so
                        // 905 gives "FT905". Others get the Y prefix in decimal, so 899 gives
                        // "Y899".
                        servo.SafetyOptionYmod = "FT" + yMod.ToString("D");
                    }
                    //その他指定品の場合
                    else
                    {
                        servo.SafetyOptionYmod = "Y" + yMod.ToString("D");
                    }
                    servo.IsSafetyOptionYmod = true;

                }
            }
            // F-SafetyはSDDD対応したため、onの時スキップしない

            return result;
        }

        /// <summary>
        /// オプション(Ｆ－ＯＰＴ)情報を取得
        /// </summary>
        /// <param name="servoInfo">サーボヘッダ情報</param>
        /// <param name="tmpAxis">各種情報</param>
        /// <param name="index">オプションのインデックス</param>
        /// <param name="servo">オプション(Ｆ－ＯＰＴ)情報返し値</param>
        private bool getFeedbackOptionInfo(ItemProductInfoServoHeader servoInfo, EvlavanServoAXIS_INFO tmpAxis, int index, ref ItemProductInfoServoPackInfo.FeedbackOptionInfo servo)
        {
            // Fills FeedbackOptionInfo for the option record of nType 3. It covers the card's
            // name, comment, serial number, date and version, then the motor and encoder read for
            // the option, and finally EncoderBunkainou, encoder type and the Y-number. Offline,
            // the string fields come from support queries against the lowest motor ID; online they
            // stay empty but valid. The option version depends on FeedbackOptionName and the
            // encoder version on FeedbackEncoderName, so those names must be set first.
            bool result = true;
            UInt32 rt = 0;
            uint protocol = 0;                              // 通信プロトコル

            uint minMotorComponentId = servoInfo.MotorHeader.Keys.Min();  // モータIDで最小のものを取得

            _functionServo.YeGetServoConnectStatusIF(servoInfo.ServoComponentId, ref protocol);
            
            
            string supportSN = string.Empty;
            string surpportDate = string.Empty;
            string fbOptCommnet = string.Empty;

            string FbMoterName = string.Empty;
            string FbMoterSerialNo = string.Empty;
            string FbMoterDate = string.Empty;
            string FbEncoderName = string.Empty;
            string FbEncoderSerialNo = string.Empty;
            string FbEncoderDate = string.Empty;
            string FbEncoderScaleFrom = string.Empty;
            string FbEncoderType = string.Empty;

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報(Ｔｙｐｅ)</summary>
            EvlavanServoOPTION_INFO opInfo = tmpAxis.clsOption[index];
            if (null == opInfo)
            {
                servo.FeedbackOptionName = string.Empty;
                servo.IsFeedbackOptionName = false;
                result = false;
            }
            else
            {
                if (string.IsNullOrEmpty(opInfo.option_str))
                {
                    servo.FeedbackOptionName = string.Empty;
                }
                else
                {
                    servo.FeedbackOptionName = opInfo.option_str;
                }
                servo.IsFeedbackOptionName = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報(容量コメント)</summary>
            rt = _functionServo.YeGetOptionCardNameIF(21, tmpAxis.clsOption[index].option, ref fbOptCommnet);
            // The capacity comment is looked up with first argument 21 and the record's option
            // code, and the lookup runs in both modes.
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.FeedbackOptionComment = string.Empty;
                servo.IsFeedbackOptionComment = false;
                result = false;
            }
            else
            {
                if (fbOptCommnet.Length == 0)
                {
                    servo.FeedbackOptionComment = string.Empty;
                }
                else
                {
                    servo.FeedbackOptionComment = fbOptCommnet;
                }
                servo.IsFeedbackOptionComment = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報(シリアル番号)生産日をRUNONさせる</summary>

            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // Offline, CHARA_NO_B and CHARA_NO_C supply the card's serial number and date.
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_B, ref supportSN);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.FeedbackOptionSerialNo = string.Empty;
                servo.IsFeedbackOptionSerialNo = false;
                result = false;
            }
            else
            {
                if (supportSN.Length == 0)
                {
                    servo.FeedbackOptionSerialNo = string.Empty;
                }
                else
                {
                    servo.FeedbackOptionSerialNo = supportSN;
                }
                servo.IsFeedbackOptionSerialNo = true;
            }

            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_C, ref surpportDate);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.FeedbackOptionDate = string.Empty;
                servo.IsFeedbackOptionDate = false;
                result = false;
            }
            else
            {
                if (surpportDate.Length == 0)
                {
                    servo.FeedbackOptionDate = string.Empty;
                }
                else
                {
                    servo.FeedbackOptionDate = surpportDate;
                }
                servo.IsFeedbackOptionDate = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報(ソフトバージョン)</summary>
            UInt32 fbOptionVersion = 0;
            if (null == opInfo)
            {
                servo.FeedbackOptionSoftVersion = string.Empty;
                servo.IsFeedbackOptionSoftVersion = false;
                result = false;
            }
            else
            {
                // An empty option name blanks the version too. A record with no option_str
                // therefore shows neither name nor version, though both are marked valid.
                if (servo.FeedbackOptionName.Length == 0)
                {
                    servo.FeedbackOptionSoftVersion = string.Empty;
                }
                else
                {
                    servo.FeedbackOptionSoftVersion = opInfo.op_version.ToString("X4");
                }
                servo.IsFeedbackOptionSoftVersion = true;
            }


            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報（ＭＯＴＯＲ　ＮＡＭＥ）</summary>
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // Offline, CHARA_NO_FMotor, P and Q supply the name, serial number and date of the
                // motor attached to the feedback option; they fill the motor row in
                // createFeedbackOptionInfo.
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_FMotor, ref FbMoterName);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.FeedbackMoterName = string.Empty;
                servo.IsFeedbackMoterName = false;
                result = false;
            }
            else
            {
                if (FbMoterName.Length == 0)
                {
                    servo.FeedbackMoterName = string.Empty;
                }
                else
                {
                    servo.FeedbackMoterName = FbMoterName;
                }
                servo.IsFeedbackMoterName = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報（ＭＯＴＯＲ　ＳＥＲＩＡＬ　ＮＯ）</summary>
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_P, ref FbMoterSerialNo);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.FeedbackMoterSerialNo = string.Empty;
                servo.IsFeedbackMoterSerialNo = false;
                result = false;
            }
            else
            {
                if (FbMoterSerialNo.Length == 0)
                {
                    servo.FeedbackMoterSerialNo = string.Empty;
                }
                else
                {
                    servo.FeedbackMoterSerialNo = FbMoterSerialNo;
                }
                servo.IsFeedbackMoterSerialNo = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報（ＭＯＴＯＲ　ＤＡＴＥ）</summary>
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_Q, ref FbMoterDate);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.FeedbackMoterDate = string.Empty;
                servo.IsFeedbackMoterDate = false;
                result = false;
            }
            else
            {
                if (FbMoterDate.Length == 0)
                {
                    servo.FeedbackMoterDate = string.Empty;
                }
                else
                {
                    servo.FeedbackMoterDate = FbMoterDate;
                }
                servo.IsFeedbackMoterDate = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報（ＥＮＣＯＤＥＲ　ＮＡＭＥ）</summary>
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // This encoder name also drives createFeedbackOptionInfo. When it is empty, all
                // three data rows show the option-disabled remark instead of the labelled lines.
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_FEncoder, ref FbEncoderName);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.FeedbackEncoderName = string.Empty;
                servo.IsFeedbackEncoderName = false;
                result = false;
            }
            else
            {
                if (FbEncoderName.Length == 0)
                {
                    servo.FeedbackEncoderName = string.Empty;
                }
                else
                {
                    servo.FeedbackEncoderName = FbEncoderName;
                }
                servo.IsFeedbackEncoderName = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報（ＥＮＣＯＤＥＲ　ＳＥＲＩＡＬＮＯ）</summary>
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // Offline, CHARA_NO_N and CHARA_NO_O supply the encoder's serial number and date.
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_N, ref FbEncoderSerialNo);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.FeedbackEncoderSerialNo = string.Empty;
                servo.IsFeedbackEncoderSerialNo = false;
                result = false;
            }
            else
            {
                if (FbEncoderSerialNo.Length == 0)
                {
                    servo.FeedbackEncoderSerialNo = string.Empty;
                }
                else
                {
                    servo.FeedbackEncoderSerialNo = FbEncoderSerialNo;
                }
                servo.IsFeedbackEncoderSerialNo = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報（ＥＮＣＯＤＥＲ　ＤＡＴＥ）</summary>
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_O, ref FbEncoderDate);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }

            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.FeedbackEncoderDate = string.Empty;
                servo.IsFeedbackEncoderDate = false;
                result = false;
            }
            else
            {
                if (FbEncoderDate.Length == 0)
                {
                    servo.FeedbackEncoderDate = string.Empty;
                }
                else
                {
                    servo.FeedbackEncoderDate = FbEncoderDate;
                }
                servo.IsFeedbackEncoderDate = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報（ＥＮＣＯＤＥＲ　ＳＯＦＴＶＥＲＳＩＯＮ）</summary>
            fbOptionVersion = 0;
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // Offline, the encoder software version is a numeric value read with NUM_Q.
                // Online, rt counts as success and fbOptionVersion stays 0.
                rt = _functionServo.YeGetProductValueIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_NUM_Q, ref fbOptionVersion);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }


            // On failure, the version is blank in both cases. Only when the header's OnFlg is set
            // does the failure mark the field invalid and make the method return false; otherwise
            // the blank counts as valid.
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                // エラー時はブランクに変更(サーボ未接続エラーでブランク化する)
                if (servoInfo.OnFlg)
                {
                    servo.FeedbackEncoderSoftVersion = string.Empty;
                    servo.IsFeedbackEncoderSoftVersion = false;
                    result = false;
                }
                else
                {
                    servo.FeedbackEncoderSoftVersion = string.Empty;
                    servo.IsFeedbackEncoderSoftVersion = true;
                }
            }
            else
            {
                // A blank encoder name blanks the version as well; otherwise the value is shown as
                // four uppercase hex digits, so 0x2A gives "002A".
                if (servo.FeedbackEncoderName.Length == 0)
                {
                    servo.FeedbackEncoderSoftVersion = string.Empty;
                }
                else
                {
                    servo.FeedbackEncoderSoftVersion = fbOptionVersion.ToString("X4");
                }
                servo.IsFeedbackEncoderSoftVersion = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報（ＥＮＣＯＤＥＲ　ＳＣＡＬＥ）</summary>
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // Offline, CHARA_NO_I supplies EncoderBunkainou, which appears as the second
                // remarks line on all three feedback data rows.
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_I, ref FbEncoderScaleFrom);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.FeedbackEncoderBunkainou = string.Empty;
                servo.IsFeedbackEncoderBunkainou = false;
                result = false;
            }
            else
            {
                if (FbEncoderScaleFrom.Length == 0)
                {
                    servo.FeedbackEncoderBunkainou = string.Empty;
                }
                else
                {
                    servo.FeedbackEncoderBunkainou = FbEncoderScaleFrom;
                }
                servo.IsFeedbackEncoderBunkainou = true;
            }


            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報（ＥＮＣＯＤＥＲ　ＴＹＰＥ）</summary>
            if (protocol == (uint)YeEtPROTOCOL.MC_YE_INF_OFFLINE)
            {
                // Offline, CHARA_NO_R supplies the encoder type, the third remarks line on those
                // rows.
                rt = _functionServo.YeGetProductNameIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_CHARA_NO_R, ref FbEncoderType);
            }
            else
            {
                rt = (uint)YeEtServoInfo.MC_YE_INF_OK;
            }
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.FeedbackEncoderType = string.Empty;
                servo.IsFeedbackEncoderType = false;
                result = false;
            }
            else
            {
                if (FbEncoderType.Length == 0)
                {
                    servo.FeedbackEncoderType = string.Empty;
                }
                else
                {
                    servo.FeedbackEncoderType = FbEncoderType;
                }
                servo.IsFeedbackEncoderType = true;
            }

            /////////////////////////////////////////////////////////////////
            //// <summary>オプション(Ｆ－ＯＰＴ)情報(備考)Ｙ番</summary>
            //種類名判定に使用
            uint yMod = 0;

            uint opYMod = 0;
            // The Y-number is read with NUM_J in both modes, as in getCmOptionInfo, but a failure
            // here marks the field invalid without an early return.
            rt = _functionServo.YeGetProductValueIF(minMotorComponentId, (uint)YeSdDesignFile.MC_YE_SD_NUM_J, ref yMod);
            if (rt != (uint)YeEtServoInfo.MC_YE_INF_OK)
            {
                servo.FeedbackOptionYmod = string.Empty;
                servo.IsFeedbackOptionYmod = false;
                result = false;
            }
            else
            {
                //標準品の場合
                if (tmpAxis.clsOption[index].op_y_mod == 0x0000 || 0xFFFF == tmpAxis.clsOption[index].op_y_mod)
                {
                    servo.FeedbackOptionYmod = _resourceService.GetResourceString(_resxName, "BASE_TEXT_STANDARD");
                    servo.IsFeedbackOptionYmod = true;
                }
                //その他指定品の場合
                else
                {
                    // Series 14, 10 and 13 show bits 4 to 15 of yMod as three hex digits: 0x0A50
                    // becomes 0x0A5, so the text is "Y0A5". Any other series shows yMod in
                    // decimal.
                    if (14 == tmpAxis.lSeriesID)
                    {
                        opYMod = (yMod & 0xFFF0) >> 4;
                        servo.FeedbackOptionYmod = "Y" + opYMod.ToString("X3");
                    }
                    else if(10 == tmpAxis.lSeriesID || 13 == tmpAxis.lSeriesID)
                    {
                        opYMod = (yMod & 0xFFF0) >> 4;
                        servo.FeedbackOptionYmod = "Y" + opYMod.ToString("X3");
                    }
                    else
                    {
                        servo.FeedbackOptionYmod = "Y" + yMod.ToString("D");
                    }
                    servo.IsFeedbackOptionYmod = true;
                }
            }

            return result;
        }

        #endregion

        #region 各種情報を取得
        /// <summary>
        /// 各種情報を取得
        /// </summary>
        /// <param name="servoInfo">サーボヘッダ情報</param>
        public bool GetProductInfo(ItemProductInfoServoHeader servoInfo)
        {
            // Reads the axis record of the lowest-keyed motor, choosing the offline or online call
            // by OnFlg. It derives the servo pack, per-motor and option details and adds one
            // ItemProductInfoServoPackInfo for the servo ID to _servoInfos. Dictionary.Add throws
            // ArgumentException when the ID is already cached, so DeleteServoList must remove it
            // before a second read. MotorHeader must not be empty, because Keys.Min() throws on an
            // empty collection.
            bool result = false;
            UInt32 rt;

            EvlavanServoAXIS_INFO tmpAxis = new EvlavanServoAXIS_INFO();

            // The axis index of the motor with the smallest key selects the record that supplies
            // the servo pack and option data.
            int axisIndex = servoInfo.MotorHeader[servoInfo.MotorHeader.Keys.Min()].AxisIndex;  // 軸INDEX

            if (!servoInfo.OnFlg)
            {
                // offline
                rt = _functionServo.YeConnectGetOfflineAxisInfoIF((ushort)axisIndex, ref tmpAxis);
            }
            else
            {
                // online
                rt = _functionServo.YeGetConnectAxisInfoIF((ushort)axisIndex, ref tmpAxis);
            }

            // 65535 marks an option type as absent. The scan keeps the last index found for each
            // nType, so types [1, 3] give indexCmOpt 0, indexFbOpt 1 and indexSfOpt 65535.
            // CreateProductInfoData makes the same 65535 test to decide which option blocks are
            // built.
            int indexCmOpt = 65535, indexSfOpt = 65535, indexFbOpt = 65535;
            for (int i = 0; i < tmpAxis.clsOption.Length; i++)
            {
                switch (tmpAxis.clsOption[i].nType)
                {
                    case 1: indexCmOpt = i; break;
                    case 2: indexSfOpt = i; break;
                    case 3: indexFbOpt = i; break;
                }
            }

            // サーボパック情報
            ItemProductInfoServoPackInfo.ServoPackInfo servo = new ItemProductInfoServoPackInfo.ServoPackInfo();
            // When the axis read did not succeed, servo stays a new default ServoPackInfo, and it
            // is still stored in the cache below.
            if (rt == (uint)YeEtSERVOAXIS_INFO.YE_AXIS_INF_OK)
            {
                getServopackInfo(servoInfo, tmpAxis, ref servo);
            }

            // モータ情報
            Dictionary<uint, ItemProductInfoServoPackInfo.ServoMoterInfo> motors = new Dictionary<uint, ItemProductInfoServoPackInfo.ServoMoterInfo>();
            // Each motor then reads its own axis record by its own AxisIndex, in the same offline
            // or online mode. The motor details therefore come from that motor's axis rather than
            // from tmpAxis.
            if (rt == (uint)YeEtSERVOAXIS_INFO.YE_AXIS_INF_OK)
            {
                foreach (KeyValuePair<uint, ItemProductInfoMotorHeader> t in servoInfo.MotorHeader)
                {
                    ItemProductInfoServoPackInfo.ServoMoterInfo motor = new ItemProductInfoServoPackInfo.ServoMoterInfo();
                    EvlavanServoAXIS_INFO tmpAxisMotor = new EvlavanServoAXIS_INFO();

                    axisIndex = servoInfo.MotorHeader[t.Key].AxisIndex;  // 軸INDEX

                    if (!servoInfo.OnFlg)
                    {
                        // offline
                        rt = _functionServo.YeConnectGetOfflineAxisInfoIF((ushort)axisIndex, ref tmpAxisMotor);
                    }
                    else
                    {
                        // online
                        rt = _functionServo.YeGetConnectAxisInfoIF((ushort)axisIndex, ref tmpAxisMotor);
                    }

                    getServoMoterInfo(t.Value, tmpAxisMotor, ref motor);

                    if (motor != null)
                    {
                        // Motor details are stored under the MotorHeader key, which
                        // createMotorInfo and createServoMotorInfo later use to look them up.
                        motors.Add(t.Key, motor);
                    }
                }
            }

            // オプション（VVV）
            ItemProductInfoServoPackInfo.CmOptionInfo cmOption = new ItemProductInfoServoPackInfo.CmOptionInfo();
            // Each option reader works on tmpAxis, the record read for the lowest-keyed motor, at
            // the index found by the scan above.
            if (rt == (uint)YeEtSERVOAXIS_INFO.YE_AXIS_INF_OK && indexCmOpt != 65535)
            {
                getCmOptionInfo(servoInfo, tmpAxis, indexCmOpt, ref cmOption);
            }

            // オプション（Ｆ−Ｓａｆｅｔｙ）
            ItemProductInfoServoPackInfo.SafetyOptionInfo sfOption = new ItemProductInfoServoPackInfo.SafetyOptionInfo();
            if (rt == (uint)YeEtSERVOAXIS_INFO.YE_AXIS_INF_OK && indexSfOpt != 65535)
            {
                getSafetyOptionInfo(servoInfo, tmpAxis, indexSfOpt, ref sfOption);
            }

            // オプション（Ｆ－ＯＰＴ）
            ItemProductInfoServoPackInfo.FeedbackOptionInfo fbOption = new ItemProductInfoServoPackInfo.FeedbackOptionInfo();
            if (rt == (uint)YeEtSERVOAXIS_INFO.YE_AXIS_INF_OK && indexFbOpt != 65535)
            {
                getFeedbackOptionInfo(servoInfo, tmpAxis, indexFbOpt, ref fbOption);
            }

            // サーボパック情報格納
            _servoInfos.Add(servoInfo.ServoComponentId, new ItemProductInfoServoPackInfo
            {
                ServoID = tmpAxis.servo,
                OptionID = tmpAxis.option,
                SeriesID = tmpAxis.lSeriesID,
                ServoInfo = servo,
                MotorInfo = motors,
                CmOpInfo = cmOption,
                SfOpInfo = sfOption,
                FbOpInfo = fbOption,
                CmOpIndex = indexCmOpt,
                SfOpIndex = indexSfOpt,
                FbOpIndex = indexFbOpt,
            });

            // The entry above is stored whatever the axis reads returned, and the method then
            // reports true. Individual read failures show up only as false Is* flags and empty
            // values in the cached data.
            result = true;

            return result;
        }
        #endregion // 各種情報を取得

        #region XML情報取得開始
        /// <summary>
        /// サーボの接続状態を確認する。
        /// </summary>
        /// <param name="servoCmpId">サーボのコンポーネントID</param>
        public uint CheckConnectServo(uint servoCmpId)
        {
            // Returns 0 unless three things hold: the servo component is online, its device type
            // is not MC_YE_IN_SERVO_MASTER, and YeCheckConnectServoIF returns something other than
            // 1. When all three hold, the result is the code YeGetLastErrorIF writes. For an
            // offline servo, no connection check is made at all.
            uint errorCode = 0;
            int deviceType = 0;
            // 表示時に製品情報取得処理を行う。
            // 非オンラインでは実施しない
            deviceType = (int)_componentService.GetComponentDeviceType(servoCmpId);
            if (_componentService.GetComponent(servoCmpId).GetIsOnline() == true
                && deviceType != (int)EtDevice.MC_YE_IN_SERVO_MASTER)
            {
                // サーボ接続状態確認
                if (_functionServo.YeCheckConnectServoIF(servoCmpId) != 1)
                {
                    // 接続できていない場合はエラーコードを取得
                    _functionServo.YeGetLastErrorIF(ref errorCode);
                }
            }
            return errorCode;
        }
        #region サーボの接続状態確認開始情報を格納する。
        /// <summary>
        /// サーボの接続状態確認開始情報を格納する。
        /// </summary>
        /// <param name="servoCmpId">サーボのコンポーネントID</param>
        /// <param name="errorCode">エラーコード</param>
        public void SetConnectServoBegin(uint servoCmpId, uint errorCode)
        {
            // サーボ接続中に前回の接続確認の画面遷移などで接続情報の格納を中断したかの判定に使用
            // サーボ接続状態確認
            _functionServo.YeCheckConnectServoBeginIF(servoCmpId, errorCode);
        }
        #endregion

        #region サーボの接続状態確認終了情報を格納する。
        /// <summary>
        /// サーボの接続状態確認終了情報を格納する。
        /// </summary>
        /// <param name="servoCmpId">サーボのコンポーネントID</param>
        public void SetConnectServoEnd(uint servoCmpId)
        {
            // サーボ接続中に前回の接続確認の画面遷移などで接続情報の格納を中断したかの判定に使用
            // サーボ接続状態確認
            _functionServo.YeCheckConnectServoEndIF(servoCmpId);
        }
        #endregion
        #endregion
        #endregion // public メソッド
    }
}
