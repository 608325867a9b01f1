/*
 * Builds an ItemSelectionAxis record for one component ID by gathering its parent servo's ID and
 * name, its axis index, an axis image path and an axis name from services. The three services are
 * resolved once in the constructor and shared by every method. Both name lookups branch on the
 * application's execution mode: Sw mode uses plain servo and motor type names, while other modes
 * use display names and display addresses.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SystemTuning.DataItem;
using NorroBex.Modules.SystemTuning.Interfaces;

namespace NorroBex.Modules.SystemTuning.Models
{
    /// <summary>
    /// 軸テーブルウィンドウのデータモデル実装
    /// </summary>
    internal class AxisSelectionWindowDataModel : IAxisSelectionWindowDataModel
    {
        private readonly IComponentService _componentService;
        private readonly IInterprocessComService _interprocComService;
        private readonly IProductInfoService _productInfoService;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public AxisSelectionWindowDataModel(IUnityContainer container)
        {
            // サービスの取得
            _componentService = container.Resolve<IComponentService>();
            _productInfoService = container.Resolve<IProductInfoService>();
            _interprocComService = container.Resolve<IInterprocessComService>();
        }

        /// <summary>
        /// 選択軸の情報を取得する
        /// </summary>
        /// <param name="compId"></param>
        /// <returns></returns>
        public ItemSelectionAxis GetSelectionAxis(uint compId)
        {
            // 変数宣言
            ItemSelectionAxis items = new ItemSelectionAxis();

            // プロパティに取得したコンポーネントIDをセットする
            items.CompornentId = compId;

            // サーボ名を表示する
            uint servoId = _componentService.GetComponentParentID(compId);
            // ServoId is stored before the name lookup, so it is set even when no servo name is
            // found.
            items.ServoId = servoId;
            string servoName = string.Empty;
            // On a failed lookup ServoNm is not assigned here and keeps whatever the new
            // ItemSelectionAxis holds.
            if (GetServoName(servoId, ref servoName))
            {
                items.ServoNm = servoName;
            }

            // component操作
            IComponent component = _componentService.GetComponent(compId);

            // 軸インデックスを取得しセットする
            items.AccessId = component.GetAxisIndex();

            // タイプパスを取得する
            items.MotorTypePath = GetAxisTypePath(compId);

            // 軸名を表示する
            string axisName = string.Empty;
            // In Sw mode the axis name comes from the motor type name, and the local axisName
            // stays empty and unused.
            if (_interprocComService.AppExecMode == AppExecMode.Sw)
            {
                items.AxisNm = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compId);
            }
            // 軸名を表示する
            else if (GetAxisName(compId, ref axisName))
            {
                // GetAxisName always returns true, so outside Sw mode AxisNm is always assigned
                // with whatever the address lookup wrote.
                items.AxisNm = axisName;
            }

            return items;
        }

        /// <summary>
        /// サーボ名を取得する
        /// </summary>
        /// <param name="servoId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool GetServoName(uint servoId, ref string name)
        {
            // The result is exactly the chosen service call's return value; name is changed only
            // by that call.
            bool ret = false;

            // サーボ名を取得する
            if (_interprocComService.AppExecMode != AppExecMode.Sw)     // エミュレータ(実機）
            {
                // 表示用の名称を取得する（エミュレータのみ表示名を持つ）
                ret = _productInfoService.GetDispServoName(servoId, ref name);
            }
            else
            {
                // Sw mode uses the plain servo name lookup instead of the display-name lookup.
                ret = _productInfoService.GetServoName(servoId, ref name);
            }

            return ret;
        }

        /// <summary>
        /// 軸名を取得する
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool GetAxisName(uint compId, ref string name)
        {
            // The service's return value is discarded; name starts as the caller's value, an empty
            // string from GetSelectionAxis.
            _productInfoService.GetDispExAddress(compId, ref name);

            return true;
        }

        /// <summary>
        /// 軸種別のパスを取得する
        /// </summary>
        /// <param name="compId"></param>
        /// <returns></returns>
        private string GetAxisTypePath(uint compId)
        {
            // 初期化
            string axisTypePath = string.Empty;

            // パスを取得する
            _productInfoService.GetAxisImagePath(compId, ref axisTypePath);

            // Returns an empty string if the service writes nothing; its success flag is not
            // checked.
            return axisTypePath;
        }

    }
}
