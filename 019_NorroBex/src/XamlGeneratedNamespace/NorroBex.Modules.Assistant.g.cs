using Microsoft.Practices.Unity;

#pragma warning disable 1591

namespace XamlGeneratedNamespace {
    
    
    /// <summary>
    /// GeneratedInternalTypeHelper
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    public sealed class GeneratedInternalTypeHelper : global::System.Windows.Markup.InternalTypeHelper {

        protected override object CreateInstance(global::System.Type type, global::System.Globalization.CultureInfo culture) {
            return global::System.Activator.CreateInstance(type, (global::System.Reflection.BindingFlags.CreateInstance | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic), null, null, culture);
        }

        protected override object GetPropertyValue(global::System.Reflection.PropertyInfo propertyInfo, object target, global::System.Globalization.CultureInfo culture) {
            return propertyInfo.GetValue(target, global::System.Reflection.BindingFlags.Default, null, null, culture);
        }

        protected override void SetPropertyValue(global::System.Reflection.PropertyInfo propertyInfo, object target, object value, global::System.Globalization.CultureInfo culture) {
            propertyInfo.SetValue(target, value, global::System.Reflection.BindingFlags.Default, null, null, culture);
        }

        protected override global::System.Delegate CreateDelegate(global::System.Type delegateType, object target, string handler) {
            return ((global::System.Delegate)(target.GetType().InvokeMember("_CreateDelegate", (global::System.Reflection.BindingFlags.InvokeMethod | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic), null, target, new object[] {
                            delegateType,
                            handler})));
        }

        protected override void AddEventHandler(global::System.Reflection.EventInfo eventInfo, object target, global::System.Delegate handler) {
            eventInfo.AddEventHandler(target, handler);
        }
    }
}

#pragma warning restore 1591
namespace NorroBex.Modules.Assistant.Views {
    
    
    /// <summary>
    /// AssistantManualView
    /// </summary>
    public class AssistantManualView : System.Windows.Controls.UserControl, System.IDisposable, System.Windows.Markup.IComponentConnector {

        private NorroBex.Modules.Assistant.Interface.IAssistantManualViewModel _pvm;

        private NorroBex.Infrastructure.Interfaces.IResourceService _resourceService;

        internal global::System.Windows.Controls.Label nullDisplayText;

        internal global::System.Windows.Controls.ScrollViewer scrollViewer1;

        internal global::System.Windows.Controls.Image pngViewer;
        
        private uint ComponentID;

        private string _helpFileName = "0217";

        private string _helpIdName = "ID10079";

        private bool _disposed;

        private bool _nextFind;

        private bool _contentLoaded;

        public AssistantManualView(Microsoft.Practices.Prism.Regions.IRegionManager regionManager, Microsoft.Practices.Unity.IUnityContainer container, uint ComID) {
            InitializeComponent();
            _resourceService = container.Resolve<NorroBex.Infrastructure.Interfaces.IResourceService>();
            ComponentID = ComID;
            _pvm = new NorroBex.Modules.Assistant.ViewModels.AssistantManualViewModel(container, regionManager, ComponentID, this);
            DataContext = _pvm;
            Focusable = false;
            _disposed = false;
        }

        public string DockPosition {
            get { return ""; }
        }

        protected virtual void Dispose(bool disposing) {
            if (_disposed)
                return;

            _disposed = true;

            if (disposing) {
                //マネージリソースの開放処理

                if (_pvm != null) {
                    _pvm.Dispose();
                    _pvm = null;
                }

                DataContext = null;
            }
        }

        ~AssistantManualView()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public string HelpFileName {
            get { return _helpFileName; }
            set { _helpFileName = value; }
        }

        public string HelpIdName {
            get { return _helpIdName; }
            set { _helpIdName = value; }
        }

        public bool NextFind {
            get { return _nextFind; }
            set { _nextFind = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/NorroBex.Modules.Assistant;component/views/assistantmanualview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\Views\AssistantManualView.xaml"
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.nullDisplayText = ((System.Windows.Controls.Label)(target));
            return;
            case 2:
            this.scrollViewer1 = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 3:
            this.pngViewer = ((System.Windows.Controls.Image)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}


namespace NorroBex.Modules.Assistant.Views {
    
    
    /// <summary>
    /// AssistantMenuView
    /// </summary>
    public class AssistantMenuView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        internal System.Windows.Controls.Grid _LayoutRoot;

        internal C1.WPF.Toolbar.C1Toolbar _ParamMenu;

        internal C1.WPF.Toolbar.C1ToolbarTabItem _ServoTab;

        internal C1.WPF.Toolbar.C1ToolbarButton _Write;

        internal C1.WPF.Toolbar.C1ToolbarButton _ModeChange;

        internal C1.WPF.Toolbar.C1ToolbarButton _Confirm;

        private bool _contentLoaded;

        public NorroBex.Modules.Assistant.Interface.IAssistantMenuViewModel AssistantMenuViewModel {
            get {
                return DataContext as NorroBex.Modules.Assistant.Interface.IAssistantMenuViewModel; }
            set {
                DataContext = value;
            }
        }

        public AssistantMenuView()
        {
            this.InitializeComponent();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/NorroBex.Modules.Assistant;component/views/assistantmenuview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\Views\AssistantMenuView.xaml"
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this._LayoutRoot = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this._ParamMenu = ((C1.WPF.Toolbar.C1Toolbar)(target));
            return;
            case 3:
            this._ServoTab = ((C1.WPF.Toolbar.C1ToolbarTabItem)(target));
            return;
            case 4:
            this._Write = ((C1.WPF.Toolbar.C1ToolbarButton)(target));
            return;
            case 5:
            this._ModeChange = ((C1.WPF.Toolbar.C1ToolbarButton)(target));
            return;
            case 6:
            this._Confirm = ((C1.WPF.Toolbar.C1ToolbarButton)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}


namespace NorroBex.Modules.Assistant.Views {
    
    
    /// <summary>
    /// AssistantView
    /// </summary>
    public class AssistantView : System.Windows.Controls.UserControl, NorroBex.Infrastructure.Interfaces.ISwView, System.IDisposable, System.Windows.Markup.IComponentConnector {

        internal Xceed.Wpf.AvalonDock.DockingManager MonitorDockingRegion;

        internal Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable InputGrid;

        internal System.Windows.Controls.Label OtherStation_LabelTitle;

        internal System.Windows.Controls.Label Allocation_Mode_LabelTitle;

        internal System.Windows.Controls.Label Allocation_Mode_Label;

        internal System.Windows.Controls.Label Allocation_Mode_Label2;

        internal System.Windows.Controls.Label Allocation_Mode_Label3;

        internal System.Windows.Controls.UserControl InputGridView;

        internal Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable OutputGrid;

        internal System.Windows.Controls.Button Button1;

        internal System.Windows.Controls.Button Button2;

        internal Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable InputNoteGrid;

        internal Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable _MotionAnchorable;

        private string _Title;

        private NorroBex.Modules.Assistant.Interface.IAssistantViewModel _pvm;

        private Microsoft.Practices.Unity.IUnityContainer _container;
        
        private NorroBex.Infrastructure.Interfaces.IResourceService _resourceService;

        private Microsoft.Practices.Prism.Regions.IRegionManager _regionManager;

        private string _helpFileName = "";

        private string _helpIdName = "";

        private bool _disposed;

        private bool _nextFind;

        private bool _contentLoaded;

        public AssistantView(Microsoft.Practices.Prism.Regions.IRegionManager regionManager, Microsoft.Practices.Prism.PubSubEvents.IEventAggregator eventAggregator, Microsoft.Practices.Unity.IUnityContainer container) {
            _regionManager = regionManager;
            _container = container;
            _resourceService = container.Resolve<NorroBex.Infrastructure.Interfaces.IResourceService>();
            _Title = _resourceService.GetResourceString("NorroBex.Modules.Assistant.Properties.Resources", "ASSISTANT_TITLE");
            _pvm = new NorroBex.Modules.Assistant.ViewModels.AssistantViewModel(container, regionManager, this);
            InitializeComponent();
            var _applicationInfoService = container.Resolve<NorroBex.Infrastructure.Interfaces.IApplicationInfoService>();
            _applicationInfoService.GetTempDataFolderRootPath();
            
            DataContext = _pvm;
            Focusable = false;
            _disposed = false;
        }
        
        public string Title {
            get { return _Title; }
            set { _Title = value; }
        }

        public string DockPosition {
            get { return ""; }
        }

        protected virtual void Dispose(bool disposing) {
            if (_disposed)
                return;

            _disposed = true;

            if (disposing) {
                //マネージオブジェクト開放処理

                if (_pvm != null) {
                    _pvm.Dispose();
                    _pvm = null;
                }

                DataContext = null;
            }
        }

        ~AssistantView()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public string HelpFileName {
            get { return _helpFileName; }
            set { _helpFileName = value; }
        }

        public string HelpIdName {
            get { return _helpIdName; }
            set { _helpIdName = value; }
        }

        public bool NextFind {
            get { return _nextFind; }
            set { _nextFind = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/NorroBex.Modules.Assistant;component/views/assistantview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\Views\AssistantView.xaml"
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.MonitorDockingRegion = ((Xceed.Wpf.AvalonDock.DockingManager)(target));
            return;
            case 2:
            this.InputGrid = ((Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable)(target));
            return;
            case 3:
            this.OtherStation_LabelTitle = ((System.Windows.Controls.Label)(target));
            return;
            case 4:
            this.Allocation_Mode_LabelTitle = ((System.Windows.Controls.Label)(target));
            return;
            case 5:
            this.Allocation_Mode_Label = ((System.Windows.Controls.Label)(target));
            return;
            case 6:
            this.Allocation_Mode_Label2 = ((System.Windows.Controls.Label)(target));
            return;
            case 7:
            this.Allocation_Mode_Label3 = ((System.Windows.Controls.Label)(target));
            return;
            case 8:
            this.InputGridView = ((System.Windows.Controls.UserControl)(target));
            return;
            case 9:
            this.OutputGrid = ((Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable)(target));
            return;
            case 10:
            this.Button1 = ((System.Windows.Controls.Button)(target));
            return;
            case 11:
            this.Button2 = ((System.Windows.Controls.Button)(target));
            return;
            case 12:
            this.InputNoteGrid = ((Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable)(target));
            return;
            case 13:
            this._MotionAnchorable = ((Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable)(target));
            return;
            }
            this._contentLoaded = true;
        }
        
        object NorroBex.Infrastructure.Interfaces.ISwView.DataContext {
            get {
                return this.DataContext;
            }
            set {
                this.DataContext = value;
            }
        }
    }
}


namespace NorroBex.Modules.Assistant.ViewModels {
    
    
    /// <summary>
    /// AssistantManualViewModel
    /// </summary>
    public class AssistantManualViewModel : Microsoft.Practices.Prism.Mvvm.BindableBase, NorroBex.Modules.Assistant.Interface.IAssistantManualViewModel, System.IDisposable {

        public System.Uri _sourceUri;

        private readonly Microsoft.Practices.Prism.PubSubEvents.IEventAggregator _eventAggregator;

        private readonly NorroBex.Infrastructure.Interfaces.IComponentService _componentService;

        private readonly Microsoft.Practices.Unity.IUnityContainer _unityContainer;

        private readonly NorroBex.Infrastructure.Interfaces.IFunctionService _funcCallService;

        private NorroBex.Infrastructure.Interfaces.IResourceService _resourceService;

        private NorroBex.Infrastructure.Interfaces.IFunctionServo _functionServo;

        private readonly NorroBex.Infrastructure.Interfaces.IApplicationInfoService _applicationInfoService;

        private readonly Microsoft.Practices.Prism.Regions.IRegionManager _regionManager;

        private bool _disposed;

        public System.Uri SourceUri {
            get { return _sourceUri; }
            set { SetProperty(ref _sourceUri, value, "SourceUri"); }
        }

        public AssistantManualViewModel(Microsoft.Practices.Unity.IUnityContainer container, Microsoft.Practices.Prism.Regions.IRegionManager regionManager, uint ComID, NorroBex.Modules.Assistant.Views.AssistantManualView _AssistantManualView) {
            _unityContainer = container;
            _resourceService = container.Resolve<NorroBex.Infrastructure.Interfaces.IResourceService>();
            _functionServo = container.Resolve<NorroBex.Infrastructure.Interfaces.IFunctionServo>();
            _eventAggregator = container.Resolve<Microsoft.Practices.Prism.PubSubEvents.IEventAggregator>();
            _componentService = container.Resolve<NorroBex.Infrastructure.Interfaces.IComponentService>();
            _funcCallService = container.Resolve<NorroBex.Infrastructure.Interfaces.IFunctionService>();
            _applicationInfoService = container.Resolve<NorroBex.Infrastructure.Interfaces.IApplicationInfoService>();
            _unityContainer.RegisterType<NorroBex.Modules.Assistant.Interface.IAssistantMenuViewModel, AssistantMenuViewModel>();
            _regionManager = regionManager;
            container.Resolve<NorroBex.Infrastructure.Interfaces.IApplicationInfoService>().GetTempDataFolderRootPath();

            string manualFolder = null;
            string manualFileName = null;
            manualFolder = _applicationInfoService.GetManualFolderPath();
            uint result = _functionServo.YeGetManualInfoIF(ComID, 1u, ref manualFileName);
            if (result != 1u)
                return;

            string manualPath = System.IO.Path.Combine(manualFolder, manualFileName);
            if (!System.IO.File.Exists(manualPath))
                return;

            var bitmap = new System.Windows.Media.Imaging.BitmapImage();
            try {
                bitmap.BeginInit();
                bitmap.UriSource = new System.Uri(manualPath);
                bitmap.EndInit();
                _AssistantManualView.scrollViewer1.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Disabled;
                _AssistantManualView.scrollViewer1.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
                _AssistantManualView.pngViewer.Width = _AssistantManualView.scrollViewer1.Width;
                _AssistantManualView.pngViewer.Source = bitmap;
                _AssistantManualView.nullDisplayText.Visibility = System.Windows.Visibility.Hidden;
            }
            catch {
            }
        }

        protected virtual void Dispose(bool disposing) {
            if (_disposed)
                return;

            _disposed = true;
        }

        ~AssistantManualViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}


namespace NorroBex.Modules.Assistant.ViewModels {
    
    
    /// <summary>
    /// AssistantMenuViewModel
    /// </summary>
    public class AssistantMenuViewModel : Microsoft.Practices.Prism.Mvvm.BindableBase, NorroBex.Modules.Assistant.Interface.IAssistantMenuViewModel, System.IDisposable {

        private readonly Microsoft.Practices.Prism.PubSubEvents.IEventAggregator _eventAggregator;

        private readonly NorroBex.Infrastructure.Interfaces.IComponentService _componentService;

        private readonly NorroBex.Infrastructure.Interfaces.IFunctionService _funcCallService;

        public readonly NorroBex.Infrastructure.Interfaces.IResourceService _resourceService;

        public readonly NorroBex.Infrastructure.Interfaces.IInterprocessComService _interprocComService;

        private NorroBex.Modules.Parameter.Interface.IObservableParameterModel _observableParameterModel;

        private Microsoft.Practices.Prism.Commands.DelegateCommand loadedCommand;

        private Microsoft.Practices.Prism.Commands.DelegateCommand unloadedCommand;

        private int _openMode;

        private string _servoTabNm;

        private string _servoName;

        private System.Windows.Input.ICommand _menuCommand;

        private bool _disposed;

        public int OpenMode {
            get { return _openMode; }
            set {
                if (value == 0) {
                    ServoTabNm = _servoName;
                }
                _openMode = value;
            }
        }

        public string ServoTabNm {
            get { return _servoTabNm; }
            set { SetProperty(ref _servoTabNm, value, "ServoTabNm"); }
        }

        public System.Windows.Visibility CompareCtrlVisibility {
            get {
                if (_interprocComService.AppExecMode == NorroBex.Infrastructure.Interfaces.AppExecMode.Online)
                    return System.Windows.Visibility.Visible;
                return System.Windows.Visibility.Collapsed;
            }
        }

        public System.Windows.Visibility AutoRefParamUpdateVisibility {
            get {
                if (_interprocComService.AppExecMode == NorroBex.Infrastructure.Interfaces.AppExecMode.Online)
                    return System.Windows.Visibility.Visible;
                return System.Windows.Visibility.Collapsed;
            }
        }

        public System.Windows.Visibility SaveListVisibility {
            get {
                if (_interprocComService.AppExecMode == NorroBex.Infrastructure.Interfaces.AppExecMode.Online)
                    return System.Windows.Visibility.Collapsed;
                return System.Windows.Visibility.Visible;
            }
        }

        public string ServoName {
            get { return _servoName; }
            set { SetProperty(ref _servoName, value, "ServoName"); }
        }

        public System.Windows.Input.ICommand LoadedCommand {
            get {
                if (loadedCommand == null)
                    loadedCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(Loaded, CanLoaded);
                return loadedCommand;
            }
        }

        public System.Windows.Input.ICommand UnloadedCommand {
            get {
                if (unloadedCommand == null)
                    unloadedCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(Unloaded, CanUnloaded);
                return unloadedCommand;
            }
        }

        private bool CanUnloaded() {
            return true;
        }

        private bool CanLoaded() {
            return true;
        }

        public AssistantMenuViewModel(Microsoft.Practices.Unity.IUnityContainer container, Microsoft.Practices.Prism.PubSubEvents.IEventAggregator eventAggregator, NorroBex.Infrastructure.Interfaces.IResourceService resourceService, NorroBex.Infrastructure.Interfaces.IComponentService componentService, NorroBex.Infrastructure.Interfaces.IFunctionService funcCallService) {
            _eventAggregator = eventAggregator;
            _componentService = componentService;
            _funcCallService = funcCallService;
            _resourceService = resourceService;
            _interprocComService = container.Resolve<NorroBex.Infrastructure.Interfaces.IInterprocessComService>();
        }

        private void Unloaded() {
        }

        private void Loaded() {
        }

        private void LocaleChanged(string culture) {
            switch (OpenMode) {
            case 0:
                ServoTabNm = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MENU_TAB_USUALLY");
                break;
            case 1:
                ServoTabNm = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MENU_TAB_VIEWER");
                break;
            }
        }

        public NorroBex.Modules.Parameter.Interface.IObservableParameterModel ObservableParameterM {
            set { _observableParameterModel = value; }
        }

        public System.Windows.Input.ICommand MenuCommand {
            get { return _menuCommand; }
            set { SetProperty(ref _menuCommand, value, "MenuCommand"); }
        }

        public NorroBex.Modules.Assistant.DataItem.AssistantItemMenuEnabled MenuEnabled { get; set; }

        public bool CanClose() {
            return true;
        }

        public void Close() {
        }

        protected virtual void Dispose(bool disposing) {
            if (_disposed)
                return;

            _disposed = true;

            if (disposing) {
                _eventAggregator.GetEvent<NorroBex.Infrastructure.Events.ApplicationEvents.LocaleChangedEvent>().Unsubscribe(LocaleChanged);
                loadedCommand = null;
                unloadedCommand = null;
                _menuCommand = null;
            }
        }

        ~AssistantMenuViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}


namespace NorroBex.Modules.Assistant.ViewModels {
    
    
    /// <summary>
    /// ToolTipConverter
    /// </summary>
    public class ToolTipConverter : System.Windows.Data.IValueConverter {

        private NorroBex.Infrastructure.Interfaces.IResourceService _resourceService;

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            var menuViewModel = value as AssistantMenuViewModel;
            if (menuViewModel == null)
                return null;

            if (_resourceService == null)
                _resourceService = menuViewModel._resourceService;

            return GetToolTip((int)parameter);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new System.NotSupportedException();
        }

        public object GetToolTip(int menuId) {
            var toolTip = new System.Windows.Controls.ToolTip();
            var panel = new System.Windows.Controls.StackPanel();
            panel.Orientation = System.Windows.Controls.Orientation.Vertical;

            if (_resourceService == null)
                return toolTip;

            var title = new System.Windows.Controls.TextBlock();
            title.Text = GetToolTipTitle(menuId);
            title.FontWeight = System.Windows.FontWeights.Bold;
            panel.Children.Add(title);

            var description = new System.Windows.Controls.TextBlock();
            description.Text = GetToolTipDescription(menuId);
            panel.Children.Add(description);

            toolTip.Content = panel;
            return toolTip;
        }

        private string GetToolTipTitle(int menuId) {
            string text = string.Empty;
            switch (menuId) {
            case 101:
                text = _resourceService.GetResourceString("NorroBex.Modules.Assistant.Properties.Resources", "TOOLTIP_TITLE_ALLOCATION_SET");
                break;
            case 102:
                text = _resourceService.GetResourceString("NorroBex.Modules.Assistant.Properties.Resources", "TOOLTIP_TITLE_ALLOCATION_MODE");
                break;
            case 103:
                text = _resourceService.GetResourceString("NorroBex.Modules.Assistant.Properties.Resources", "TOOLTIP_TITLE_ALLOCATION_CONFIRM");
                break;
            }
            return text;
        }

        private string GetToolTipDescription(int menuId) {
            string text = string.Empty;
            switch (menuId) {
            case 101:
                text = _resourceService.GetResourceString("NorroBex.Modules.Assistant.Properties.Resources", "TOOLTIP_TEXT_ALLOCATION_SET");
                break;
            case 102:
                text = _resourceService.GetResourceString("NorroBex.Modules.Assistant.Properties.Resources", "TOOLTIP_TEXT_ALLOCATION_MODE");
                break;
            case 103:
                text = _resourceService.GetResourceString("NorroBex.Modules.Assistant.Properties.Resources", "TOOLTIP_TEXT_ALLOCATION_CONFIRM");
                break;
            }
            return text;
        }
    }
}
