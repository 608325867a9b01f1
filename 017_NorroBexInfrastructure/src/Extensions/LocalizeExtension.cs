/*
 * A WPF markup extension that looks up a localized value by Key in a named embedded .resx resource
 * and applies it to the XAML property it is written on. ProvideValue records each target as a weak
 * reference along with the target property. It then returns the converted resource value, a
 * Binding or MultiBinding whose StringFormat is the localized text, or the extension itself when
 * no real target is known yet. GetValue asks any GetResource handler first, then falls back to a
 * ResourceManager. That manager comes from the first loaded assembly that embeds the resource and
 * is cached in a static dictionary of weak references. Setting the static UICulture changes the
 * current thread's cultures and asks the shared manager to update all targets, and UpdateTarget
 * re-applies a value, binding or reflected property set to one target.
 */
namespace NorroBex.Infrastructure.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// The return type is object because ProvideValue can return a string, bitmap, Image, converted
    /// value, binding expression or the extension itself.
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    /// <summary>
    /// Provides localized values from .resx embedded resources with "ResxLocalizationProvider.ResxName".
    /// </summary>
    [ContentProperty("Children")]
    public class LocalizeExtension : MarkupExtension
    {
        #region internal variables
        /// <summary>
        /// Base name of the embedded resource; GetValue returns null while this is null or empty.
        /// </summary>
        private string _resxName;
        /// <summary>
        /// Set on the first lookup that finds an assembly and reused by later GetValue calls;
        /// holding it here also keeps the matching entry in the static weak cache alive.
        /// </summary>
        private ResourceManager _resourceManager;
        private String _key;

        // target
        private List<WeakReference> _targetObjects = new List<WeakReference>();
        /// <summary>
        /// Holds a DependencyProperty, a PropertyInfo for a CLR property, or some other object, and
        /// TargetPropertyType and UpdateTarget branch on which it is. There is one field, so every
        /// recorded target shares the last property recorded.
        /// </summary>
        private object _targetProperty;
        #endregion internal variables

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the LocalizeExtension.
        /// </summary>
        public LocalizeExtension()
        {
            // Registers with the static manager shared by all instances, which the UICulture
            // setter asks to update every target.
            _markupManager.RegisterExtension(this);
        }

        /// <summary>
        /// Initializes a new instance of the LocalizeExtension.
        /// </summary>
        public LocalizeExtension(String key)
        {
            _markupManager.RegisterExtension(this);
            _key = key;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets or sets the name of the .resx file. (Optional)
        /// </summary>
        public String ResxName
        {
            get { return _resxName; }
            set 
            {
                _resxName = value; 
            }
        }

        /// <summary>
        /// Gets or sets the key name of the resource item.
        /// </summary>
        public String Key
        {
            get { return _key; }
            set 
            {
                _key = value; 
            }
        }

        /// <summary>
        /// Gets the value is a target.
        /// </summary>
        /// <param name="target"></param>
        public bool IsTarget(object target)
        {
            // Compares by reference and ignores entries whose element has been collected.
            foreach (WeakReference reference in _targetObjects)
            {
                if (reference.IsAlive && (reference.Target == target))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gets or sets the UI culture.
        /// </summary>
        public static CultureInfo UICulture
        {
            get
            {
                if (_uiCulture == null)
                {
                    // Captures the current thread's UI culture on first read, so the getter does
                    // not return null.
                    _uiCulture = Thread.CurrentThread.CurrentUICulture;
                }
                return _uiCulture;
            }
            set
            {
                // Comparing against the getter fills the cache first; setting the culture already
                // in use does nothing and triggers no refresh.
                if (value != UICulture)
                {
                    _uiCulture = value;
                    Thread.CurrentThread.CurrentUICulture = value;

                    // A neutral culture is expanded for formatting with CreateSpecificCulture:
                    // setting "ja" gives CurrentUICulture "ja" and CurrentCulture "ja-JP". Only
                    // the calling thread's cultures change.
                    if (value.IsNeutralCulture)
                    {
                        Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(value.Name);
                    }
                    else
                    {
                        Thread.CurrentThread.CurrentCulture = value;
                    }

                    // Runs only after the thread cultures have changed, so each refreshed target's
                    // GetValue reads the new CurrentUICulture.
                    _markupManager.UpdateAllTargets();
                }
            }
        }
        private static CultureInfo _uiCulture;

        /// <summary>
        /// Returns whether or not the targets is alive.
        /// </summary>
        public bool IsTargetAlive
        {
            // Reports true before ProvideValue has recorded any target, so a new extension does
            // not count as dead; after that it is true while at least one recorded element is
            // alive.
            get
            {
                // initial state
                if (_targetObjects.Count == 0)
                    return true;

                foreach (WeakReference reference in _targetObjects)
                {
                    if (reference.IsAlive)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True when the resolved target property type is Collection&lt;LocalizeExtension&gt;. Such
        /// a child only supplies a Binding to its parent's MultiBinding, so GetValue skips
        /// conversion and UpdateTarget does nothing for it.
        /// </summary>
        private bool IsMultiBindingChild
        {
            get { return TargetPropertyType == typeof(Collection<LocalizeExtension>); }
        }

        /// <summary>
        /// Gets the type of the target property.
        /// </summary>
        protected Type TargetPropertyType
        {
            // Yields the declared type for a DependencyProperty or PropertyInfo, the runtime type
            // of any other target property object, and null before a target property is recorded.
            get
            {
                Type propType = null;
                if (_targetProperty is DependencyProperty)
                {
                    propType = (_targetProperty as DependencyProperty).PropertyType;
                }
                else if (_targetProperty is PropertyInfo)
                {
                    propType = (_targetProperty as PropertyInfo).PropertyType;
                }
                else if (_targetProperty != null) // may target is a object like as template.
                {
                    propType = _targetProperty.GetType();
                }
                return propType;
            }
        }
        #endregion Properties

        #region MultiBinding member
        /// <summary>
        /// Gets the value that indicates a top level of multibinding.
        /// </summary>
        private bool IsMultiBindingParent
        {
            // True once _children holds any entry; the parent then renders through a MultiBinding
            // built from each child's Binding.
            get { return (_children.Count > 0); }
        }

        private Collection<LocalizeExtension> _children = new Collection<LocalizeExtension>();
        #endregion MultiBinding member

        #region Binding member
        /// <summary>
        /// Gets the binding to obtain the expression parameters.
        /// </summary>
        public Binding Binding
        {
            get
            {
                // Created on first access so XAML can set nested values such as Binding.Path. Just
                // reading it does not switch on binding mode, because IsBindingExpression checks
                // what was set.
                if (_binding == null)
                    _binding = new Binding();
                return _binding;
            }
        }

        private bool IsBindingExpression
        {
            // Binding mode needs at least one of Source, RelativeSource, ElementName, XPath or
            // Path to be set.
            get { return _binding != null && (_binding.Source != null || _binding.RelativeSource != null || _binding.ElementName != null || _binding.XPath != null || _binding.Path != null); }
        }

        private Binding _binding;
        #endregion Binding member

        #region Events

        /// <summary>
        /// The handler to get a localized object.
        /// </summary>
        public delegate object GetResourceHandler(string resxName, string key, CultureInfo culture);

        /// <summary>
        /// Occurred to get a resource if
        /// </summary>
        public static event GetResourceHandler GetResource;
        #endregion Events

        #region Methods
        /// <summary>
        /// Returns the value with the provided key.
        /// </summary>
        public object GetValue()
        {
            // An empty Key leaves nothing to look up; ProvideValue allows this only in binding
            // mode.
            if (String.IsNullOrEmpty(Key))
            {
                return null;
            }

            object value = null;

            // If a ResxName is specified, try to look for that in the EmbeddedResource
            if (!String.IsNullOrEmpty(ResxName))
            {
                try
                {
                    // for dynamic loading resx
                    if (GetResource != null)
                    {
                        // With several handlers subscribed, only the last one's result is kept; a
                        // null result falls through to the embedded ResourceManager.
                        value = GetResource(ResxName, Key, Thread.CurrentThread.CurrentUICulture);
                    }

                    if (value == null)
                    {
                        // refresh resourcemanager
                        if (_resourceManager == null)
                            _resourceManager = GetResourceManager(ResxName);

                        if (_resourceManager != null)
                        {
                            // Passing the current UI culture lets the ResourceManager fall back
                            // from a specific culture to its neutral culture to the default
                            // resources, for example ja-JP to ja to the default .resx.
                            value = _resourceManager.GetObject(Key, Thread.CurrentThread.CurrentUICulture);
                        }
                    }

                    // Multi-binding children keep the raw resource value, which CreateBinding
                    // places into the child Binding unchanged.
                    if (!IsMultiBindingChild)
                        value = this.ConvertValue(value);

                }
                catch
                {
                }
            }

            // Exceptions above are swallowed, so the result is whatever value held when one was
            // thrown. That is the unconverted resource if ConvertValue failed, or null.
            return value;
        }

        /// <summary>
        /// Finds a shared ResourceManager by base name in the static weak cache, and creates one
        /// when the entry is missing or its manager was collected. An entry is added even when no
        /// assembly holds the resource; that weak reference to null is found dead on the next call,
        /// removed, and the search runs again.
        /// </summary>
        private ResourceManager GetResourceManager(string resxName)
        {
            WeakReference reference = null;

            ResourceManager resourceManager = null;

            if (resxName == null)
                return null;

            // Look for the resourcemanager in the _resourceManagers Dictionary
            // otherwise create a new one.
            if (_resourceManagers.TryGetValue(resxName, out reference))
            {
                resourceManager = reference.Target as ResourceManager;
                if (resourceManager == null)
                {
                    // the ResourceManager is not longer alive.
                    _resourceManagers.Remove(resxName);
                }
            }

            // create a new one if needed.
            if (resourceManager == null)
            {
                // find resource assembly
                Assembly resourceAssembly = FindResourceAssembly();

                // create resource manager
                if (resourceAssembly != null)
                {
                    // The manager reads "<resxName>.resources" from the assembly, the same name
                    // HasEmbeddedResx matched.
                    resourceManager = new ResourceManager(resxName, resourceAssembly);
                }

                // because resovemanager is overwrited by create a new one, the reference count of resourcemanager become 1.
                _resourceManagers.Add(resxName, new WeakReference(resourceManager));
            }
            // Null when no loaded assembly embeds the resource, and GetValue then yields null.
            return resourceManager;
        }

        /// <summary>
        /// Tries the entry assembly first, which can itself be null and is then passed over, so the
        /// application's own resources win. It then scans the loaded assemblies in order and
        /// returns the first match, or null.
        /// </summary>
        private Assembly FindResourceAssembly()
        {
            // first, runs assembly
            Assembly targetAssembly = Assembly.GetEntryAssembly();

            // found
            if (targetAssembly != null && HasEmbeddedResx(targetAssembly, ResxName))
            {
                return targetAssembly;
            }

            // second, find from all assemblies.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                string name = assembly.FullName;

                // Skips framework assemblies by the start of their full name. "System." covers
                // names such as System.Xml, while the comma forms match System, mscorlib,
                // PresentationFramework and WindowsBase exactly.
                if (!name.StartsWith("Microsoft.") &&
                    !name.StartsWith("System.") &&
                    !name.StartsWith("System,") &&
                    !name.StartsWith("mscorlib,") &&
                    !name.StartsWith("PresentationFramework,") &&
                    !name.StartsWith("WindowsBase,"))
                {
                    if (HasEmbeddedResx(assembly, ResxName))
                    {
                        return assembly;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches case-insensitively: ResxName "MyApp.Properties.Resources" matches a manifest
        /// name "myapp.properties.resources.resources".
        /// </summary>
        private bool HasEmbeddedResx(Assembly assembly, string resxName)
        {
            // special check for dynamic assembly
            var assemblyType = assembly.GetType().Name;
            // Dynamic assemblies are skipped because GetManifestResourceNames throws
            // NotSupportedException for them.
            if (assemblyType == "AssemblyBuilder" || assemblyType == "InternalAssemblyBuilder")
            {
                return false; // dynamic assembly don't include resouce. return assymed.
            }

            try
            {
                var resourceNames = assembly.GetManifestResourceNames();
                var targetName = resxName.ToLower() + ".resources";

                foreach (var name in resourceNames)
                {
                    if (name.ToLower() == targetName)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            // Any failure while listing or comparing names counts as not found.
            return false;
        }

        #region Update Targets Methods
        /// <summary>
        /// Updates targets by the variable.
        /// </summary>
        public void UpdateTargets()
        {
            // Re-applies the value to each recorded target still alive; collected entries are
            // skipped and stay in the list.
            foreach (WeakReference reference in _targetObjects)
            {
                if (reference.IsAlive)
                {
                    this.UpdateTarget(reference.Target);
                }
            }
        }

        /// <summary>
        /// Updates the value with the provided key.
        /// </summary>
        /// <param name="target"></param>
        public void UpdateTarget(object target)
        {
            // Children are refreshed only through their parent, which rebuilds the whole
            // MultiBinding.
            if (IsMultiBindingChild)
            {
                return;
            }

            if (IsMultiBindingParent)
            {
                FrameworkElement targetElement = target as FrameworkElement;
                if (targetElement != null)
                {
                    // A new MultiBinding is built each time, so its StringFormat and every child
                    // binding pick up the current culture's text.
                    MultiBinding binding = CreateMultiBinding();
                    targetElement.SetBinding(_targetProperty as DependencyProperty, binding);
                    return;
                }
            }
            else if (IsBindingExpression)
            {
                FrameworkElement targetElement = target as FrameworkElement;
                if (targetElement != null)
                {
                    // A fresh Binding replaces the old one, so its StringFormat is read again in
                    // the current culture.
                    var binding = CreateBinding();
                    targetElement.SetBinding(_targetProperty as DependencyProperty, binding);
                    return;
                }
            }
            else if (_targetProperty is DependencyProperty)
            {
                DependencyObject targetElement = target as DependencyObject;
                if (targetElement != null)
                {
                    // Plain values go straight into the dependency property; a target that is not
                    // a DependencyObject gets no update.
                    targetElement.SetValue(_targetProperty as DependencyProperty, GetValue());
                    return;
                }
            }
            else if (_targetProperty is PropertyInfo)
            {
                (_targetProperty as PropertyInfo).SetValue(target, GetValue(), null);
            }
        }
        #endregion Update Targets Methods

        /// <summary>
        /// Returns a object set on markup attribute.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // resolving a target object
            IProvideValueTarget pvt = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            object obj = this;
            object target = pvt.TargetObject;

            // Inside templates and style setters WPF passes an internal SharedDp placeholder
            // instead of a real element. Skipping it records no target, so while no property has
            // been recorded yet the method returns this, and WPF calls ProvideValue again for each
            // real element.
            if (target != null && ((target.GetType().FullName != "System.Windows.SharedDp")))
            {
                // Each call replaces the shared target property and appends one more weak target.
                this._targetProperty = pvt.TargetProperty;
                _targetObjects.Add(new WeakReference(target));
            }

            // validate if Key and ResxName have not empty 
            if (String.IsNullOrEmpty(Key))
            {
                if (!IsBindingExpression)
                {
                    // Either a Key or a binding source or path must be set, or XAML loading fails
                    // with this exception.
                    throw new ArgumentException("You must set the resource Key or Binding properties");
                }
            }

            // choice provide value and set target.
            if (_targetProperty == null || IsMultiBindingChild)
            {
                // Returning the extension itself defers evaluation; multi-binding children are
                // used by their parent rather than by a property.
                obj = this;
            }
            else if (IsMultiBindingParent)
            {
                // support for Style
                obj = CreateMultiBinding().ProvideValue(serviceProvider);
            }
            else if (IsBindingExpression)
            {
                // Binding.ProvideValue returns a BindingExpression for the target, so the shown
                // text follows the bound data.
                obj = CreateBinding().ProvideValue(serviceProvider);
            }
            else
            {
                // support for Style
                obj = GetValue();
            }
            return obj;
        }

        /// <summary>
        /// Creates the binding.
        /// </summary>
        private Binding CreateBinding()
        {
            // Builds a new Binding from the configured one because WPF does not allow a Binding to
            // be changed once it has been used.
            Binding newBinding = new Binding();

            // copy from binding
            if (IsBindingExpression)
            {
                if (_binding.ElementName != null)
                    newBinding.ElementName = _binding.ElementName;
                if (_binding.RelativeSource != null)
                    newBinding.RelativeSource = _binding.RelativeSource;
                if (_binding.Source != null)
                    newBinding.Source = _binding.Source;
                newBinding.AsyncState = _binding.AsyncState;
                newBinding.BindingGroupName = _binding.BindingGroupName;
                newBinding.BindsDirectlyToSource = _binding.BindsDirectlyToSource;
                newBinding.Converter = _binding.Converter;
                newBinding.ConverterCulture = _binding.ConverterCulture;
                newBinding.ConverterParameter = _binding.ConverterParameter;
                newBinding.FallbackValue = _binding.FallbackValue;
                newBinding.IsAsync = _binding.IsAsync;
                newBinding.Mode = _binding.Mode;
                newBinding.NotifyOnSourceUpdated = _binding.NotifyOnSourceUpdated;
                newBinding.NotifyOnTargetUpdated = _binding.NotifyOnTargetUpdated;
                newBinding.NotifyOnValidationError = _binding.NotifyOnValidationError;
                newBinding.Path = _binding.Path;
                newBinding.TargetNullValue = _binding.TargetNullValue;
                newBinding.UpdateSourceTrigger = _binding.UpdateSourceTrigger;
                newBinding.ValidatesOnDataErrors = _binding.ValidatesOnDataErrors;
                newBinding.ValidatesOnExceptions = _binding.ValidatesOnExceptions;
                foreach (var item in _binding.ValidationRules)
                {
                    newBinding.ValidationRules.Add(item);
                }
                newBinding.XPath = _binding.XPath;

                // The localized text becomes the StringFormat: a Key text of "Axis {0}" with Path
                // AxisNo and AxisNo 3 shows "Axis 3".
                newBinding.StringFormat = GetValue() as String;
            }
            else
            {
                // With no source or path set, this is a pathless binding to the localized value
                // itself; this is how each multi-binding child supplies its resource.
                newBinding.Source = GetValue();
            }
            return newBinding;
        }

        /// <summary>
        /// Creates the multi binding via the children binding.
        /// </summary>
        private MultiBinding CreateMultiBinding()
        {
            MultiBinding newBinding = new MultiBinding();

            foreach (var childExt in _children)
            {
                // Children without their own ResxName inherit the parent's, and the assignment
                // stays on the child afterwards.
                if (childExt.ResxName == null)
                {
                    childExt.ResxName = this.ResxName;
                }

                newBinding.Bindings.Add(childExt.CreateBinding());
            }
            // The parent's text formats the children's values: "{0} / {1}" with children yielding
            // "Min" and "Max" gives "Min / Max".
            newBinding.StringFormat = GetValue() as String;

            return newBinding;
        }

        /// <summary>
        /// Converts the provided value as a valid type the target expression.
        /// This is necessary to assign Icon or Image type value to Image.Source.
        /// </summary>
        /// <param name="value"></param>
        private object ConvertValue(object value)
        {
            object result = null;

            BitmapSource bitmap = null;
            if (value is Icon)
            {
                Icon icon = value as Icon;
                using (MemoryStream stream = new MemoryStream())
                {
                    icon.Save(stream);
                    stream.Seek(0, SeekOrigin.Begin);
                    // BitmapCacheOption.OnLoad decodes the whole icon at once, so the stream can
                    // be disposed when the using block ends.
                    bitmap = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                }
            }
            else if (value is Bitmap)
            {
                // GetHbitmap creates a GDI bitmap handle that the managed Bitmap does not own;
                // DeleteObject below frees it once WPF has copied the pixels.
                IntPtr handle = (value as Bitmap).GetHbitmap();
                bitmap = Imaging.CreateBitmapSourceFromHBitmap(handle, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                bitmap.Freeze();
                DeleteObject(handle);
            }

            if (bitmap != null)
            {
                // For an object-typed property such as Content the bitmap is wrapped in an Image
                // sized to it, while image-typed properties such as Image.Source take the
                // BitmapSource directly.
                if (this.TargetPropertyType == typeof(object))
                {
                    result = new System.Windows.Controls.Image() { Source = bitmap, Width = bitmap.Width, Height = bitmap.Height };
                }
                else
                {
                    result = bitmap;
                }
            }
            else
            {
                result = value;

                Type type = TargetPropertyType;
                // Strings for typed targets go through the type's TypeConverter with invariant
                // culture, so "12.5" for a double property such as FontSize becomes 12.5 whatever
                // the UI culture's decimal separator.
                if (type != null && value is string && type != typeof(string) && type != typeof(object))
                {
                    result = TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value as string);
                }
            }

            return result;
        }

        /// <summary>
        /// Imports the GDI call that releases the handle created by GetHbitmap.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        #endregion Methods

        #region MarkupExtensionManager

        #region Members
        // The extension manager
        private static MarkupExtensionManager _markupManager = new MarkupExtensionManager(40);

        // the resourcemanagers
        private static Dictionary<string, WeakReference> _resourceManagers = new Dictionary<string, WeakReference>();
        #endregion Members

        #endregion MarkupExtensionManager

    }
}
