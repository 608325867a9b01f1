/*
 * Groups one axis's tuning state: an auto-adjust wizard model built from the Unity container, an
 * ItemCom holding separate setting and register condition objects, and a configured flag that
 * starts false.
 */
using Microsoft.Practices.Unity;
using NorroBex.Modules.Tuning.Models.AutoAdjust;

namespace NorroBex.Modules.Tuning.DataItem.MultiTuning
{
    public class SettingData
    {
        /// <summary>
        /// 軸ID
        /// モデルの生成時点では、0を指定
        /// </summary>
        public uint axisID = 0;

        public AutoAdjustWizardModel autoAdjustModel = null;

        public ItemCom IC = null;

        public bool IsConfigured;

        public SettingData(IUnityContainer container)
        {
            // インスタンス生成
            this.autoAdjustModel = new AutoAdjustWizardModel(container);
            this.IC = new ItemCom();
            // These are two distinct instances, so changing the setting conditions never alters
            // the register conditions.
            this.IC.m_SvSettingCondition = new ItemAdvTuneSetteingData();
            this.IC.m_SvRegisterCondition = new ItemAdvTuneSetteingData();
            this.IsConfigured = false;
        }
    }
}
