/*
 * Builds the data a tuning scheduler screen lists, and runs one unattended auto-adjust per axis.
 * Servo root components come from the component service, and offline roots are skipped. Each axis
 * under an online root is kept if the caller already allows it or the function service permits it.
 * CreateTargetServo groups the kept axes under named servos, and CreateAllAxisList returns them as
 * one flat list. RunAutoAdjustWithout runs an AutoAdjustWizardModel session through begin,
 * condition write, servo on, execute, poll, save or abort, servo off and end.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.DataItem.SettingFileXML;
using NorroBex.Modules.Tuning.Models.AutoAdjust;


namespace NorroBex.Modules.Tuning.Models
{
    /// <summary>
    /// SchedulerMainModel
    /// </summary>
    public class SchedulerMainModel
    {
        #region private variables.

        /// <summary>
        /// Kept after construction because RunAutoAdjustWithout passes it to each
        /// AutoAdjustWizardModel it creates; the services below are resolved from it once, in the
        /// constructor.
        /// </summary>
        private readonly IUnityContainer _container;

        // Service
        private readonly IResourceService    _resourceService;
        private readonly IComponentService   _componentService;
        private readonly IInterprocessComService _interprocComService;
        private readonly IProductInfoService _productInfoService;
        private readonly IFunctionServo      _functionServo;
        private readonly IFunctionService    _funcCallService;

        /// <summary>リソースファイルパス</summary>
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";
        #endregion

        #region [Constructor]
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container"></param>
        public SchedulerMainModel(IUnityContainer container)
        {
            _container   = container;

            _resourceService      = _container.Resolve<IResourceService>();
            _componentService     = _container.Resolve<IComponentService>();
            _interprocComService  = _container.Resolve<IInterprocessComService>();
            _productInfoService   = _container.Resolve<IProductInfoService>();
            _functionServo        = _container.Resolve<IFunctionServo>();
            _funcCallService      = _container.Resolve<IFunctionService>();
        }

        #endregion
        #region メソッド
        /// <summary>
        /// 動作情報のリスト作成
        /// </summary>
        /// <returns>List<ItemOperation></returns>
        public List<ItemOperation> CreateOperation()
        {
            // Holds one entry whose display name is two resource strings joined by a space, with
            // the fixed OperationID 22.
            List<ItemOperation> operationList = new List<ItemOperation>();

            #region 動作情報格納
            // 0.自動ゲイン調整
            operationList.Add(new ItemOperation() {
                OperationNm = _resourceService.GetResourceString(_resxName, "MSG_MAIN_AUTOADJUST")
                            + " " + _resourceService.GetResourceString(_resxName, "MSG_COMM_WITHOUT")
                            , OperationID = 22 //固定値
            });
            #endregion

            return operationList;
        }

        /// <summary>
        /// 制御軸表示数分のデータ作成
        /// </summary>
        /// <returns>ObservableCollection<ItemServo></returns>
        public ObservableCollection<ItemServo> CreateTargetServo(List<uint> axisCompIDList)
        {
            // 戻り値
            ObservableCollection<ItemServo> allServoAxisInfoList = new ObservableCollection<ItemServo>();

            // Passing uint.MaxValue returns the list treated here as servo root IDs; each root's
            // own axis children are then fetched by passing the root's ID.
            List<uint> servoRootCompIds = _componentService.GetComponentList(uint.MaxValue);
            foreach (uint servoRootCompID in servoRootCompIds )
            {
                // ｺﾝﾎﾟｰﾈﾝﾄﾞが動いていない場合は処理しない
                if (_componentService.GetComponent(servoRootCompID).GetIsOnline() == false)
                {
                    // An offline root is skipped as a whole, so none of its axes reach the result.
                    continue;
                }

                ItemServo item = new ItemServo();
                item.ServoComponentID = servoRootCompID;

                // サーボ名取得
                string outServoNm = string.Empty;
                // A servo whose name cannot be read is dropped, since this branch has no else;
                // CreateAllAxisList does no name lookup, so such a servo's axes still appear
                // there.
                if (GetServoName(servoRootCompID, ref outServoNm))
                {
                    item.ServoNm = outServoNm;

                    List<uint> axisCompIdList = new List<uint>();
                    // An axis is admitted if its ID is in the caller's list, which bypasses the
                    // check, or if CanFuncExecute for AxisRepalce returns 0; the child list drives
                    // the loop, so duplicates in the caller's list add nothing.
                    foreach (uint axisCompId in _componentService.GetComponentList(servoRootCompID))
                    {
                        // コンポーネントIDのアクセスレベルチェック
                        if (axisCompIDList.Exists(x => x == axisCompId)
                        || _funcCallService.CanFuncExecute(SigmaFuncExecuteID.AxisRepalce, axisCompId) == 0u)
                        {
                            // 関数実行可
                            axisCompIdList.Add(axisCompId);
                        }
                    }

                    // No admitted axis means no ItemServo is built for this root.
                    if (axisCompIdList.Count == 0)
                    {
                        continue; // 軸IDなし
                    }

                    foreach (uint compId in axisCompIdList)
                    {
                        ItemAxis itemServoAxis = new ItemAxis();

                        // コンポーネント情報取得
                        IComponent accessManagementComponent = _componentService.GetComponent(compId);
                        // A null component is skipped while its siblings are still processed.
                        if (accessManagementComponent == null)
                        {
                            continue;
                        }

                        itemServoAxis.AxisComponentId = compId;
                        itemServoAxis.AxisId          = accessManagementComponent.GetAxisIndex();
                        // GetAxisInfo is called again for AxisInfo below; exaddr is read from this
                        // call and the stored AxisInfo is the result of a separate Clone().
                        itemServoAxis.AxisExAddr      = accessManagementComponent.GetAxisInfo().exaddr;
                        // The motor type name depends on the current application execution mode as
                        // well as the component ID.
                        itemServoAxis.AxisNm          = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compId);

                        itemServoAxis.AxisInfo        = (EvlavanServoAXIS_INFO)accessManagementComponent.GetAxisInfo().Clone();

                        item.ReserveAxesInfo.Add(itemServoAxis);
                    }

                    // Added only if at least one axis survived the null check; for example, two
                    // admitted axes whose components are both null leave ReserveAxesInfo empty, so
                    // the servo is dropped.
                    if (item.ReserveAxesInfo.Count > 0)
                    {
                        allServoAxisInfoList.Add(item);
                    }
                }
            }

            return (allServoAxisInfoList);
        }

        /// <summary>
        /// 全軸のコンポーネントリストを作成
        /// </summary>
        public List<ItemAxis> CreateAllAxisList(List<uint> axisCompIDList)
        {
            // 戻り値
            List<ItemAxis> allAxisInfoList = new List<ItemAxis>();

            // Same root filter, axis admission and null check as CreateTargetServo, but every
            // surviving axis goes into one list with no servo grouping.
            List<uint> servoRootCompIDs = _componentService.GetComponentList(uint.MaxValue);
            foreach (uint servoRootCompID in servoRootCompIDs )
            {
                // ｺﾝﾎﾟｰﾈﾝﾄﾞが動いていない場合は処理しない
                if (_componentService.GetComponent(servoRootCompID).GetIsOnline() == false)
                {
                    continue;
                }

                List<uint> axisCompIdList = new List<uint>();
                foreach (uint axisCompId in _componentService.GetComponentList(servoRootCompID))
                {
                    // コンポーネントIDのアクセスレベルチェック
                    if (axisCompIDList.Exists(x => x == axisCompId)
                    || _funcCallService.CanFuncExecute(SigmaFuncExecuteID.AxisRepalce, axisCompId) == 0u)
                    {
                        // 関数実行可
                        axisCompIdList.Add(axisCompId);
                    }
                }

                if (axisCompIdList.Count == 0)
                {
                    continue; // 軸IDなし
                }

                foreach (uint compId in axisCompIdList)
                {
                    ItemAxis itemServoAxis = new ItemAxis();

                    // コンポーネント情報取得
                    IComponent accessManagementComponent = _componentService.GetComponent(compId);
                    if (accessManagementComponent == null)
                    {
                        continue;
                    }

                    itemServoAxis.AxisComponentId = compId;
                    itemServoAxis.AxisId          = accessManagementComponent.GetAxisIndex();
                    itemServoAxis.AxisExAddr      = accessManagementComponent.GetAxisInfo().exaddr;
                    itemServoAxis.AxisNm          = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compId);

                    itemServoAxis.AxisInfo        = (EvlavanServoAXIS_INFO)accessManagementComponent.GetAxisInfo().Clone();

                    // Axes are appended in root order, then child order, so each servo's axes stay
                    // together.
                    allAxisInfoList.Add(itemServoAxis);
                }
            }

            return (allAxisInfoList);
        }

        #region 自動調整（指令入力なし）実行
        /// <summary>
        /// 設定ファイルの条件で自動調整（アドバンストチューニングⅡ）を実行し、結果を保存する
        /// </summary>
        /// <param name="axisCompId">対象軸コンポーネントID</param>
        /// <param name="setting">設定ファイルの内容</param>
        /// <returns>true:調整完了</returns>
        public bool RunAutoAdjustWithout(uint axisCompId, SettingFileAutoAdjustWithout setting)
        {
            // Stays false on every exit path except a successful save.
            bool result = false;
            uint monitor = 0;
            // A new wizard model is created for each run and bound to the target axis before any
            // tuning call.
            AutoAdjustWizardModel model = new AutoAdjustWizardModel(_container);
            model.SetAxisCompID(axisCompId);

            // When the session cannot begin, EndAdvTune is still called before returning false.
            if (!model.BeginAdvTune())
            {
                model.EndAdvTune();
                return result;
            }
            try
            {
                // Only the mode, level, move and filter type from the setting file go into the
                // tuning condition.
                EvlavanServoADVTUNE2_CONDITION condition = new EvlavanServoADVTUNE2_CONDITION
                {
                    mode = setting.Mode,
                    level = setting.Level,
                    move = setting.Move,
                    filtertype = setting.Filtertype,
                };
                // The calls short-circuit in order: write the condition, servo on, then execute.
                // The first failure returns false, and the finally block still ends the session.
                if (!model.WriteSvSelectData(condition) || !model.AdvTuneServoOn(axisCompId, ref monitor)
                    || !model.AdvTune2Execute(axisCompId, (uint)setting.Move))
                {
                    return result;
                }

                // 完了監視（最大60秒）
                EvlavanServoMONITOR_STATUS status = new EvlavanServoMONITOR_STATUS();
                ushort[] notch = new ushort[2];
                // 600 polls 100 ms apart give roughly 60 seconds, plus the time each status call
                // takes.
                for (int i = 0; i < 600; i++)
                {
                    // Polling stops when the completion query fails or the status is no longer
                    // EXECUTING.
                    if (!model.AdvTune2ExecuteComplete(axisCompId, ref status, ref notch)
                        || status.execute_status != (uint)MonitorStatusInfo.EXECUTE_STATUS.EXECUTING)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
                // Only EXECUTED leads to a save. Any other status aborts, including EXECUTING left
                // over after the 60-second limit or a status from a failed query.
                if (status.execute_status == (uint)MonitorStatusInfo.EXECUTE_STATUS.EXECUTED)
                {
                    // The method's result is the outcome of the save call alone.
                    result = model.AdvTune2SaveAndCompleteIF(axisCompId, (ushort)SaveAndCompleteServoParameter.SAVE);
                }
                else
                {
                    model.AdvTune2Abort(axisCompId);
                }
                // Servo off runs after either the save or the abort, and before the finally block
                // ends the session.
                model.AdvTune2ServoOff(axisCompId, ref monitor);
            }
            finally
            {
                // Runs on every exit from the try, including the early return above.
                model.EndAdvTune();
            }
            return result;
        }
        #endregion

        #region サーボ名取得
        /// <summary>
        /// サーボ名を取得する
        /// </summary>
        /// <param name="servoId">サーボID</param>
        /// <param name="name">サーボ名</param>
        /// <returns>false:取得失敗</returns>
        private bool GetServoName(uint servoId, ref string name)
        {
            bool result = false;

            // Any mode other than Sw uses the display servo name; Sw mode uses the plain servo
            // name.
            if (_interprocComService.AppExecMode != AppExecMode.Sw)
            {
                result = _productInfoService.GetDispServoName(servoId, ref name);
            }
            else
            {
                result = _productInfoService.GetServoName(servoId, ref name);
            }

            return (result);
        }

        #endregion

        #region アクセスレベル読み込み
        ///  <summary>
        ///  アクセスレベル読み込み
        ///  </summary>
        /// <param name="compornentId">対象子コンポーネンId</param>
        /// <returns>アクセスレベル</returns>
        private ushort ReadAccessLevel(uint compornentId)
        {
            // SYSTEM is the default. The status read is bracketed by YePassBeginIF and YePassEndIF
            // on the same component.
            ushort result = (ushort)ACCESS_LEVEL.SYSTEM;

            //パスワードチェック開始
            _functionServo.YePassBeginIF(compornentId);

            // アクセスレベルの読込み
            uint ret = _functionServo.YePassGetStatusIF(compornentId, ref result);
            // A non-OK return discards whatever the status call wrote into result and restores
            // SYSTEM.
            if (ret != (uint)YEFuncRtn.OK)
            {
                // アクセスレベルの取得ができない場合は、規定値を設定
                result = (ushort)ACCESS_LEVEL.SYSTEM;
            }

            //パスワードチェック終了
            _functionServo.YePassEndIF(compornentId);

            // End is called on both paths before returning.
            return result;
        }
        #endregion

        #endregion
    }
}
