/*
 * Backs a popup that shows one description text with its ID. Both are set once by the constructor
 * and exposed as change-notifying properties. The popup shares an ItemCom object with whoever
 * created it and writes its own ID into that object when the popup closes.
 */
namespace NorroBex.Modules.Tuning.Controls
{
    using System.Collections.Generic;
    using System.Windows.Input;

    using Microsoft.Practices.Unity;

    using NorroBex.Infrastructure.Interfaces;
	
	using NorroBex.Modules.Tuning.Interface;
	using NorroBex.Modules.Tuning.DataItem;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Mvvm;
    using System.Windows;

    public partial class ucDetailDescriptionViewModel : BindableBase, Interface.IPopupContents, IWizardView
    {
        #region 定数,列挙
        /// <summary>
        /// Kept from the constructor but not read by any member here.
        /// </summary>
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        #endregion
              
        #region フィールド変数定義
        //コンポーネント 共通データ
        public ItemCom IC;
        private string _Description = string.Empty;
        public string Description
        {
            get { return _Description; }
            set { SetProperty(ref _Description, value); }
        }
        private string _DescriptionId = string.Empty;
        public string DescriptionId
        {
            get { return _DescriptionId; }
            set { SetProperty(ref _DescriptionId, value); }
        }
        /// <summary>
        /// Starts as an empty list. Nothing here fills it.
        /// </summary>
        private List<string> _lstUc = new List<string>();
        public List<string> lstUc
        {
            get { return _lstUc; }
            set { SetProperty(ref _lstUc, value); }
        }
             
        public ICommand CommandPopupClose { get; set; }
       
        public Window ParentPopWindow { get; set; }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// The same ic object is kept by reference, and PopupClose dereferences it, so it must not
        /// be null by then. The container must resolve IResourceService, or construction fails.
        /// </summary>
        public ucDetailDescriptionViewModel(IUnityContainer container, string description,  string id, ItemCom ic)
        {            
            _container = container;
            _resourceService = container.Resolve<IResourceService>();
            Description = description;
            DescriptionId = id;
            IC = ic;
        }

        #endregion

        /// <summary>
        /// Reports this description's ID so the detail page drops it from its open-window list;
        /// always returns false, like the notice dialog.
        /// </summary>
        public bool PopupClose()
        {
            IC.m_delDescrptId = DescriptionId;
            return false;
        }
    }
}
