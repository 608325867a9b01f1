/*
 * Holds bindable on/off switches for menu functions (servo parameter read and write, parameter and
 * container file import and export, and several comparisons) plus one tab visibility value. Each
 * property setter stores its value and then raises a property-change notification through Prism's
 * BindableBase, so bound menu items refresh. The constructor takes two services from the Unity
 * container and keeps them in read-only fields.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SafetyRelated.DataItem
{
    /// <summary>
    /// Information of menu
    /// </summary>
    public class ItemMenuEnabled : BindableBase
    {
        #region fields
        /// <summary>
        /// Both service references are assigned once in the constructor and, being readonly, cannot
        /// be replaced later.
        /// </summary>
        private readonly IInterprocessComService _interprocComService;
        private readonly IResourceService _resourceService;
        /// <summary>
        /// Every switch starts false, so each menu function is off until a caller turns it on.
        /// </summary>
        private bool _ServoParamRead = false;
        /// <summary>
        /// Backs the ServoParamWrite property despite the different spelling.
        /// </summary>
        private bool _ServoAParamWrite = false;
        private bool _ImportParamFile = false;
        private bool _ImportContainerFile = false;
        private bool _ExportParamFile = false;
        private bool _ExportContainerFile = false;
        private bool _CompareParamFile = false;
        private bool _CompareASMXDefault = false;
        private bool _CompareASMXConnectedParam = false;
        private bool _CompareSafetyRelatedParamMismatch = false;
        /// <summary>
        /// Unlike the switches, the tab starts out visible.
        /// </summary>
        private Visibility _TabASMXItemVisibility = Visibility.Visible;
        #endregion

        #region constructor

        /// <summary>
        /// Both services must be registered: Unity's Resolve throws when an interface has no
        /// mapping, and a null container fails on the first call.
        /// </summary>
        public ItemMenuEnabled(IUnityContainer container)
        {
            this._interprocComService = container.Resolve<IInterprocessComService>();
            this._resourceService = container.Resolve<IResourceService>();
        }

        #endregion
        #region　method
        /// <summary>
        /// Use servo parameter reading
        /// </summary>
        public bool ServoParamRead
        {
            get { return _ServoParamRead; }
            // The setter notifies on every assignment, even when the new value equals the old one,
            // unlike SetProperty, which skips unchanged values.
            set { _ServoParamRead = value; 
                // The lambda form takes the property name from the expression, so renaming the
                // property keeps the notification in step with it.
                OnPropertyChanged(() => ServoParamRead); }
        }

        /// <summary>
        /// Use servo parameter writing
        /// </summary>
        public bool ServoParamWrite
        {
            get { return _ServoAParamWrite; }
            // Writes the field _ServoAParamWrite but announces the change under the public name
            // ServoParamWrite.
            set { _ServoAParamWrite = value;
                OnPropertyChanged(() => ServoParamWrite); }
        }

        /// <summary>
        /// Use PRM File Import
        /// </summary>
        public bool ImportParamFile
        {
            get { return _ImportParamFile; }
            set { _ImportParamFile = value;
                OnPropertyChanged(() => ImportParamFile); }
        }

        /// <summary>
        /// Use Container File Import
        /// </summary>
        public bool ImportContainerFile
        {
            get { return _ImportContainerFile; }
            set { _ImportContainerFile = value;
                OnPropertyChanged(() => ImportContainerFile); }
        }

        /// <summary>
        /// Use PRM File Export
        /// </summary>
        public bool ExportParamFile
        {
            get { return _ExportParamFile; }
            set { _ExportParamFile = value;
                OnPropertyChanged(() => ExportParamFile); }
        }

        /// <summary>
        /// Use Container File Export
        /// </summary>
        public bool ExportContainerFile
        {
            get { return _ExportContainerFile; }
            set { _ExportContainerFile = value;
                OnPropertyChanged(() => ExportContainerFile); }
        }

        /// <summary>
        /// Use PRM file comparison
        /// </summary>
        public bool CompareParamFile
        {
            get { return _CompareParamFile; }
            set { _CompareParamFile = value;
                OnPropertyChanged(() => CompareParamFile); }
        }

        /// <summary>
        /// Use Comparison between ASM default and connection axis
        /// </summary>
        public bool CompareASMXDefault
        {
            get { return _CompareASMXDefault; }
            set { _CompareASMXDefault = value;
                OnPropertyChanged(() => CompareASMXDefault); }
        }

        /// <summary>
        /// Use comparison between ASM connection axis and basic function connection axis
        /// </summary>
        public bool CompareASMXConnectedParam
        {
            get { return _CompareASMXConnectedParam; }
            set { _CompareASMXConnectedParam = value;
                OnPropertyChanged(() => CompareASMXConnectedParam); }
        }

        /// <summary>
        /// Use safety related parameter mismatch comparison
        /// </summary>
        public bool CompareSafetyRelatedParamMismatch
        {
            get { return _CompareSafetyRelatedParamMismatch; }
            set { _CompareSafetyRelatedParamMismatch = value;
                OnPropertyChanged(() => CompareSafetyRelatedParamMismatch); }
        }

        /// <summary>
        /// Sigma X Parameter Visibility
        /// </summary>
        public Visibility TabASMXItemVisibility
        {
            // Holds a WPF Visibility rather than a bool, so it can bind directly to an element's
            // Visibility, and can be Visible, Hidden or Collapsed.
            get { return _TabASMXItemVisibility; }
            set { _TabASMXItemVisibility = value;
                OnPropertyChanged(() => TabASMXItemVisibility); }
        }

        #endregion
    }
}
