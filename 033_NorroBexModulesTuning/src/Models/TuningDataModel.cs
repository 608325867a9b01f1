/*
 * Checks one axis's parameters for warnings before a tuning step. When the check finds something,
 * a modal change window is shown, and if the user confirms, the proposed changes are written
 * through an AutoAdjustWizardModel. The axis ID fixed in the constructor is used for the window's
 * view model, the title and the write. The Boolean result says whether the caller may go on. The
 * ref flag says whether parameters were actually changed.
 */
using System;
using System.ComponentModel;

using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Controls;

using NorroBex.Modules.Tuning.Models.AutoAdjust;
using System.Windows.Markup;
using System.Windows.Forms;
using Xceed.Wpf.AvalonDock;


namespace NorroBex.Modules.Tuning.Models
{
    /// <summary>
    /// Each instance serves a single axis component ID, given at construction and never changed.
    /// </summary>
    public class TuningDataModel : IDisposable
    {
        #region private variables.

        private readonly IUnityContainer _container;
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        //軸のコンポーネントID
        private uint m_AxisCompID = 0xffffffff;

        // Service
        private readonly IResourceService _resourceService;
        private readonly IFunctionServo _functionServo;
        private readonly IErrorService _errorService;
        private readonly IProductInfoService _productInfoService;
        private readonly IInterprocessComService _interprocComService;

        #endregion

        #region [Constructor]
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        /// <param name="axisCompId">軸のコンポーネントID</param>
        public TuningDataModel(
            IUnityContainer container,
            uint axisCompId
            )
        {
            //----- Container
            _container = container;

            //----- Service
            _resourceService = _container.Resolve<IResourceService>();
            _functionServo = _container.Resolve<IFunctionServo>();
            _errorService = _container.Resolve<IErrorService>();
            _productInfoService = _container.Resolve<IProductInfoService>();
            _interprocComService = _container.Resolve<IInterprocessComService>();

            // Every later call targets this axis; the 0xffffffff initializer is always overwritten
            // here.
            m_AxisCompID = axisCompId;
        }
        #endregion

        /// <summary>
        /// パラメータ異常チェック
        /// </summary>
        public bool CheckParamValue(ref bool blPrmChangeFlg, int checkTyp)
        {
            // Stays false for every user cancel or failed write; only the end of the method sets
            // it true.
            bool ret = false;

            string strServo = string.Empty;            // サーボ名
            string strAxisName = string.Empty;         // 軸名

            // 戻り値を初期化
            blPrmChangeFlg = false;

            // The window title takes the form "<TITLE_MAIN text>[<motor type name>]".
            strAxisName = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, m_AxisCompID);
            strServo = _resourceService.GetResourceString(_resxName, "TITLE_MAIN") + "[" + strAxisName + "]";

            // checkTyp 0 selects the auto-gain warning check; any other value selects the
            // operation tuning warning check. Both branches then follow the same steps.
            if (checkTyp == 0)
            {
                //パラメータ異常チェック。
                using (ucParamChangeWindow prmWin = new ucParamChangeWindow())
                {
                    // ucParamChangeWindowViewModelのインスタンスを作成。
                    prmWin.ParamChangeWindowModel = new ucParamChangeWindowViewModel(_container, m_AxisCompID);

                    // 警告パラメータ異常チェックの場合
                    if (!prmWin.ParamChangeWindowModel.checkParamChangeView((ushort)AutoAdjustAlarm.DicCheckType.DIC_CHKMODE_AUTO_GAIN_WARNING))
                    {
                        // タイトルセット
                        prmWin.ParamChangeWindowModel.WindowTitle = strServo;
                        // The window is shown with no taskbar entry.
                        prmWin.ShowInTaskbar = false;

                        // ShowDialog blocks until the window closes, so the flags read below hold
                        // the user's final choice.
                        prmWin.ShowDialog();

                        // When IscheckedChangeNg is set, the method returns false whether or not
                        // OK was pressed.
                        if (prmWin.ParamChangeWindowModel.IscheckedChangeNg)
                        {
                            if (prmWin.ParamChangeWindowModel.OKFlg == false)
                            {
                                // ウィンドウを閉じる場合 処理を中断
                                return ret;
                            }
                            else
                            {
                                // 変更しない場合 処理を中断
                                return ret;
                            }
                        }
                        else
                        {
                            // Closing without OK returns false and leaves the parameters
                            // unchanged.
                            if (prmWin.ParamChangeWindowModel.OKFlg == false)
                            {
                                // ウィンドウを閉じる場合 処理を中断
                                return ret;
                            }
                            else
                            {
                                // 自動ゲイン調整モデルを呼び出す。
                                AutoAdjustWizardModel model = new AutoAdjustWizardModel(_container);

                                // 軸コンポーネントIDを渡す。
                                model.SetAxisCompID(m_AxisCompID);

                                // パラメータ変更
                                if (model.ChangeParamValue(prmWin.ParamChangeWindowModel.m_prmInfo, prmWin.ParamChangeWindowModel.m_nibbleSwInfo) == false)
                                {
                                    // 変更失敗
                                    return ret;
                                }

                                // Set only after ChangeParamValue succeeds with the parameter and
                                // nibble switch data the window collected.
                                blPrmChangeFlg = true;
                            }
                        }
                    }
                }
            }
            else
            {
                //パラメータ異常チェック。
                using (ucParamChangeWindow prmWin = new ucParamChangeWindow())
                {
                    // ucParamChangeWindowViewModelのインスタンスを作成。
                    prmWin.ParamChangeWindowModel = new ucParamChangeWindowViewModel(_container, m_AxisCompID);

                    // 警告パラメータ異常チェックの場合
                    if (!prmWin.ParamChangeWindowModel.checkParamChangeView((ushort)AutoAdjustAlarm.DicCheckType.DIC_CHKMODE_OPERATION_TUNING_WARNING))
                    {
                        // タイトルセット
                        prmWin.ParamChangeWindowModel.WindowTitle = strServo;
                        // Same dialog steps as the checkTyp 0 branch, using the operation tuning
                        // check mode.
                        prmWin.ShowInTaskbar = false;

                        prmWin.ShowDialog();

                        if (prmWin.ParamChangeWindowModel.IscheckedChangeNg)
                        {
                            if (prmWin.ParamChangeWindowModel.OKFlg == false)
                            {
                                // ウィンドウを閉じる場合 処理を中断
                                return ret;
                            }
                            else
                            {
                                // 変更しない場合 処理を中断
                                return ret;
                            }
                        }
                        else
                        {
                            // Closing without OK returns false here as well.
                            if (prmWin.ParamChangeWindowModel.OKFlg == false)
                            {
                                // ウィンドウを閉じる場合 処理を中断
                                return ret;
                            }
                            else
                            {
                                // 自動ゲイン調整モデルを呼び出す。
                                AutoAdjustWizardModel model = new AutoAdjustWizardModel(_container);

                                // 軸コンポーネントIDを渡す。
                                model.SetAxisCompID(m_AxisCompID);

                                // パラメータ変更
                                if (model.ChangeParamValue(prmWin.ParamChangeWindowModel.m_prmInfo, prmWin.ParamChangeWindowModel.m_nibbleSwInfo) == false)
                                {
                                    // 変更失敗
                                    return ret;
                                }

                                // Set only after a successful write, as in the other branch.
                                blPrmChangeFlg = true;
                            }
                        }
                    }
                }
            }

            // Reached when the check shows no window, with the flag left false, or after a
            // successful change, with the flag true.
            ret = true;

            return ret;
        }

        #region IDisposable Support
        /// <summary>
        /// Set once by Dispose(bool); later calls find it true and do nothing.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Holds no resources of its own to release; it only records that disposal happened,
        /// whatever the value of disposing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }
        #endregion
    }
}
