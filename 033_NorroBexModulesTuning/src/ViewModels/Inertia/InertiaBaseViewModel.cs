// System名前空間の参照
using System;
//システム共通機能

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;

//
// イナーシャウィザード共通機能 Model クラス
//
// データ処理機能を提供するクラスで使用する関数群を、定義
using NorroBex.Modules.Tuning.Models.Inertia;
// サーボアプリケーションインタフェースで定義されている構造体の使用
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Tuning.ViewModels.Inertia
{
    // 基底クラスの定義
    public class InertiaBaseViewModel : BindableBase
    {
        //サービス
        protected IUnityContainer m_container;

        /// <summary>
        /// Derived constructors fill these protected service fields from the Unity container. The
        /// inertia view models here use this one to look up localized strings by resource file name
        /// and key.
        /// </summary>
        protected IResourceService m_resourceService;

        protected IFunctionServo m_functionServo;

        protected IMessageBoxService m_msgboxService;

        protected IErrorService m_errorService;

        protected IFunctionCompatible m_functionCompatible;

        protected IComponentService m_componentService;

        // DataModel クラスの定義
        protected InertiaWizardModel m_DataModel;

        //軸componentID
        protected UInt32 m_AxisCompID;

        /// <summary>
        /// This constructor sets nothing. Each derived constructor must assign the services, data
        /// model and axis ID it uses before they are read.
        /// </summary>
        public InertiaBaseViewModel()
        {
        }
    }
}
