/*
 * Holds one row of a parameter-change list. The row carries a servo parameter record, an optional
 * nibble record with an optional extended record, the owning axis ID, and before and after values
 * as display strings. Parameter and Nibble rebuild their display text from these records on every
 * get. Nibble takes its format and labels from the tuning resource file, through a resource
 * service resolved once in the constructor. Equals matches rows by parameter ID and nibble digit.
 */
namespace NorroBex.Modules.Tuning.Controls
{
    using NorroBex.Infrastructure.Events;
    using NorroBex.Infrastructure.Interfaces;
    using NorroBex.Modules.Tuning.DataItem;
    using NorroBex.Modules.Tuning.Properties;
    using Microsoft.Practices.Unity;
    using Microsoft.Practices.Prism.Mvvm;
    using System;
    internal class ChangeParamInfo : BindableBase, IEquatable<ChangeParamInfo>
    {
        #region 定数定義
        /// <summary>
        /// Resource base name passed to every GetResourceString call in Nibble.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";
        private readonly IResourceService _resourceService;
        /// <summary>
        /// Starts as an empty record rather than null, so Parameter can be read before a real
        /// record is assigned.
        /// </summary>
        public EvlavanServoPRMINFO ParamInfo = new EvlavanServoPRMINFO();
        /// <summary>
        /// Null means the row is the whole parameter. Nibble then shows "-", and Equals treats the
        /// row as having no nibble.
        /// </summary>
        public EvlavanServoNIBBLEPRM_INFO NibbleInfo = null;
        /// <summary>
        /// Read only when NibbleInfo is set. When present, its nibble_name replaces the fixed
        /// label.
        /// </summary>
        public EvlavanServoNIBBLE_EX_INFO NibbleEXInfo = null;
        #endregion
        #region フィールド変数定義
        public uint AxisCompID { get; private set; }
        public string Parameter
        {
            // Number and name joined by one space, rebuilt on each read, so later changes to
            // ParamInfo show up without a change notification.
            get { return string.Format("{0} {1}", ParamInfo.prm_number, ParamInfo.prm_name); }
        }
        public string Nibble
        {
            get 
            {
                // Returns early without touching the resource service.
                if (NibbleInfo == null)
                {
                    return "-";
                }
                // Default label used when there is no extended nibble record.
                string nibtitle = _resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_FIXED");
                // The NIBTITLE resource is a format string: {0} receives the digit and {1} the
                // label.
                string retVal = string.Format(_resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_NIBTITLE"), NibbleInfo.digit, nibtitle);
                if (NibbleEXInfo != null)
                {
                    // Same format as above, with the extended record's name as the label.
                    retVal = string.Format(_resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_NIBTITLE"), NibbleInfo.digit, NibbleEXInfo.nibble_name);
                }

                return retVal; 
            }
        }
        public string BeforeValue { get; set; }
        public string AfterValue { get; set; }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// The container must be able to resolve IResourceService, or construction fails.
        /// AxisCompID can be set only here.
        /// </summary>
        public ChangeParamInfo(IUnityContainer container, uint axisCompID)
        {
            _resourceService = container.Resolve<IResourceService>();
            AxisCompID = axisCompID;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
        #region IEquatable 実装

        /// <summary>
        /// Equal when IDs match and either both have no nibble, both have nibbles with the same
        /// digit, or this one has a nibble and the other has none. The result is asymmetric:
        /// A.Equals(B) can differ from B.Equals(A).
        /// </summary>
        public bool Equals(ChangeParamInfo other)
        {
            bool retval = false;

            // A null other, or a different parameter ID, always gives false.
            if ((other != null)
                && (this.ParamInfo.id == other.ParamInfo.id))
            {
                // 何れかのニブルデータがNull または それぞれ一致するもの
                if ((this.NibbleInfo == null)
                    || (other.NibbleInfo == null)
                    || (this.NibbleInfo.digit == other.NibbleInfo.digit))
                {
                    // Nibbleが自分は空。 相手が空でないものを除く
                    if (!((this.NibbleInfo == null) && (other.NibbleInfo != null)))
                    {
                        if ((this.NibbleInfo == null) || (other.NibbleInfo == null)
                            || (this.NibbleInfo.digit == other.NibbleInfo.digit))
                        {
                            retval = true;
                        }
                    }
                }
            }

            return retval;
        }
        #endregion
    }
}
