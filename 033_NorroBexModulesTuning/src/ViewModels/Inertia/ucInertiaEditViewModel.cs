/*
 * Backs the inertia value page. It reads the inertia parameter's info and current value through
 * the shared InertiaWizardModel, turns them into bound display strings, limits the numeric text
 * box to the parameter range, and writes the entered value back. SetInit must run first:
 * SetInertiaTextProperty parses the Min and Max strings it sets, and SetInertiaValue writes with
 * the m_prmInfo it loads. After a write, the value is also copied into the shared ItemCom
 * parameter list.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Drawing;

//表示、値設定

using Microsoft.Practices.Unity;
using System.Windows.Media.Animation;
//
// イナーシャ値操作画面 ViewModel クラス
//

//　共通の基底クラスの定義
using NorroBex.Modules.Tuning.ViewModels.Inertia;
// アイテムクラス
using NorroBex.Modules.Tuning.DataItem;
// サーボアプリケーションインタフェースで定義されている構造体の使用
using NorroBex.Infrastructure.Interfaces;
// Bind先として参照するClassが定義されているモデルの定義
using NorroBex.Modules.Tuning.Models.Inertia;
using NorroBex.Modules.Tuning.Views.Inertia;

namespace NorroBex.Modules.Tuning.ViewModels.Inertia
{
    public class ucInertiaEditViewModel : InertiaBaseViewModel, IDisposable
    {
        /// <summary>
        /// Resource file name passed with each key when looking up localized strings.
        /// </summary>
        readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        /// <summary>
        /// ItemCom shared with the wizard; SetInertiaValue updates matching entries of its
        /// parameter list.
        /// </summary>
        ItemCom IC;
        // パラメータ情報
        public EvlavanServoPRMINFO m_prmInfo;
        // イナーシャ値
        public UInt32 m_inertiaValue;

        /// <summary>
        /// 実行中のダイアログボックス用のアイコン
        /// </summary>
        BitmapSource _ImageSource;

        string _InertiaEditHeader;
        string _InertiaPrmNumber;
        string _InertiaPrmName;
        string _InertiaPrmValueMin;
        string _InertiaPrmValueMax;
        string _InertiaPrmValueFrom;
        string _InertiaPrmValueTo;
        string _InertiaPrmUnit;
        /// <summary>
        /// Bound inertia value. It holds the drive's unsigned value cast to int and is cast back to
        /// uint on write.
        /// </summary>
        int _InertiaValue;

        #region プロパティ
        /// <summary>
        /// The warning icon bitmap is built on first read and cached, so later reads return the
        /// same object.
        /// </summary>
        public BitmapSource ImageSource
        {
            get
            {
                if(_ImageSource == null)
                {
                    this._ImageSource = Imaging.CreateBitmapSourceFromHIcon(
                        SystemIcons.Warning.Handle,
                        Int32Rect.Empty,
                        BitmapSizeOptions.FromEmptyOptions());
                }
                return this._ImageSource;
            }
        }

        /// <summary>
        /// イナーシャ値設定ダイアログヘッダ文字列
        /// </summary>
        public string InertiaEditHeader
        {
            get { return _InertiaEditHeader; }
            set { SetProperty(ref _InertiaEditHeader, value); }
        }

        /// <summary>
        /// パラメータ番号文字列
        /// </summary>
        public string InertiaPrmNumber
        {
            get { return _InertiaPrmNumber; }
            set { SetProperty(ref _InertiaPrmNumber, value); }
        }

        /// <summary>
        /// パラメータ名称文字列
        /// </summary>
        public string InertiaPrmName
        {
            get { return _InertiaPrmName; }
            set { SetProperty(ref _InertiaPrmName, value); }
        }

        /// <summary>
        /// パラメータ入力値Min値
        /// </summary>
        public string InertiaPrmValueMin
        {
            get { return _InertiaPrmValueMin; }
            set { SetProperty(ref _InertiaPrmValueMin, value); }
        }

        /// <summary>
        /// パラメータ入力値Max値
        /// </summary>
        public string InertiaPrmValueMax
        {
            get { return _InertiaPrmValueMax; }
            set { SetProperty(ref _InertiaPrmValueMax, value); }
        }

        /// <summary>
        /// パラメータ入力開始文字列
        /// </summary>
        public string InertiaPrmValueFrom
        {
            get { return _InertiaPrmValueFrom; }
            set { SetProperty(ref _InertiaPrmValueFrom, value); }
        }

        /// <summary>
        /// パラメータ入力終了文字列
        /// </summary>
        public string InertiaPrmValueTo
        {
            get { return _InertiaPrmValueTo; }
            set { SetProperty(ref _InertiaPrmValueTo, value); }
        }

        /// <summary>
        /// パラメータ入力単位文字列
        /// </summary>
        public string InertiaPrmUnit
        {
            get { return _InertiaPrmUnit; }
            set { SetProperty(ref _InertiaPrmUnit, value); }
        }

        /// <summary>
        /// イナーシャ値
        /// </summary>
        public int InertiaValue
        {
            get { return _InertiaValue; }
            set { SetProperty(ref _InertiaValue, value); }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        /// <param name="axisCompID"></param>
        /// <param name="dataM"></param>
        public ucInertiaEditViewModel(IUnityContainer container, uint axisCompID, InertiaWizardModel dataM , ItemCom ic)
        {
            // Unlike the wizard, this constructor does not resolve m_componentService or
            // m_functionCompatible. It uses the data model it is given rather than creating one.
            this.m_container = container;

            this.m_resourceService = container.Resolve<IResourceService>();
            this.m_functionServo = container.Resolve<IFunctionServo>();
            this.m_msgboxService = container.Resolve<IMessageBoxService>();
            this.m_errorService = container.Resolve<IErrorService>();

            m_AxisCompID = axisCompID;
            this.m_DataModel = dataM;
            IC = ic;
        }

        #endregion
        /// <summary>
        /// 初期表示
        /// </summary>
        /// <param name="AjstMenuID"></param>
        public void SetInit(int AjstMenuID = 10)
        {
            // パラメータ情報取得
            if (!GetInertiaPrmInfo())
            {
                // When the read fails, every bound property keeps its previous value.
                return;
            }

            // 設定内容 文字列作成
            this.InertiaEditHeader = string.Format(m_resourceService.GetResourceString(_resxName, "LABEL_INERTIAEDIT_HEADER"), m_prmInfo.prm_name, m_prmInfo.prm_name);
            this.InertiaPrmNumber = m_prmInfo.prm_number;
            this.InertiaPrmName = m_prmInfo.prm_name;
            // The unit is shown in square brackets, so a unit text u becomes "[u]".
            this.InertiaPrmUnit = "[" + m_prmInfo.unit + "]";
            // Min and Max are kept as strings for display and parsed back to decimal in
            // SetInertiaTextProperty.
            this.InertiaPrmValueMin = m_prmInfo.min.ToString();
            this.InertiaPrmValueMax = m_prmInfo.max.ToString();
            this.InertiaValue = (int)m_inertiaValue;
            this.InertiaPrmValueFrom = "(";
            this.InertiaPrmValueTo = ")";
        }

        /// <summary>
        /// イナーシャ値NumericTextboxプロパティ
        /// </summary>
        /// <param name="view"></param>
        public void SetInertiaTextProperty(ucInertiaEdit view)
        {
            // These strings must already have been filled by a successful SetInit.
            view.uiNumTxtInertia.MaxValue = decimal.Parse(this.InertiaPrmValueMax);
            view.uiNumTxtInertia.MinValue = decimal.Parse(this.InertiaPrmValueMin);
            // Negative input is switched off only when the minimum is 0 or above; for example, Min
            // 0 disables the minus sign. With a negative minimum, the control's setting is left as
            // it is.
            if (decimal.Parse(this.InertiaPrmValueMin) >= 0)
            {
                view.uiNumTxtInertia.MinusApproval = false;
            }

            // Selects the whole text so that typing replaces the shown value.
            view.uiNumTxtInertia.SelectAll();
        }

        /// <summary>
        /// パラメータ情報取得
        /// </summary>
        /// <returns></returns>
        private bool GetInertiaPrmInfo()
        {
            // パラメータ情報
            m_prmInfo = new EvlavanServoPRMINFO();

            // The model fills both the parameter info and the current inertia through ref
            // arguments. Its result decides whether SetInit goes on.
            return m_DataModel.GetInertiaPrmInfo(ref m_prmInfo, ref m_inertiaValue);
        }

        /// <summary>
        /// パラメータ設定
        /// </summary>
        /// <returns></returns>
        public bool SetInertiaValue()
        {
            bool flag = false;

            // The write result alone sets the return value. The ItemCom loop below runs whether or
            // not the write succeeded.
            flag = this.m_DataModel.SetInertiaValue(m_prmInfo, (uint)InertiaValue);
            //---↓---2015/09/11 20,21bit対応
            for (int i = 0; i < this.IC.m_prmNum; i++)
            {
                if (this.IC.m_SvPacPrmList[i].id == this.IC.m_inertiaId)
                {
                    this.IC.m_SvPacPrmList[i].new_data = this.InertiaValue;
                }
            }
            //---↑---2015/09/11 20,21bit対応
            return flag;
        }
        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Only sets the disposed flag; nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
