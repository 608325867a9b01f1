/*
 * Supplies localized resource values to XAML properties in one of three ways: as a plain value, as
 * a Binding whose StringFormat is the resource, or as a MultiBinding built from child extensions.
 * ProvideValue records the target property and weak references to the target objects. GetValue
 * then resolves the key through the GetResource event first and a cached ResourceManager second,
 * and converts images and strings to the target property's type. Both constructors register the
 * instance with a static MarkupExtensionManager, and setting UICulture changes the thread cultures
 * and calls that manager's UpdateAllTargets. ResourceManagers are shared per resx name through a
 * static dictionary of weak references.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

using Res = SWDBJoin64.Properties.Resources;

namespace SWDBJoin64.Extensions
{
    [MarkupExtensionReturnType(typeof(object))]
    [ContentProperty("Children")]
    public class LocalizeExtension : MarkupExtension
    {
        /// <summary>
        /// Signature for an external lookup; GetValue uses the returned value (the last
        /// subscriber's when several are attached) in place of the ResourceManager unless it is
        /// null.
        /// </summary>
        public delegate object GetResourceHandler(string resxName, string key, System.Globalization.CultureInfo culture);
        public static event GetResourceHandler GetResource;

        #region Field
        /// <summary>
        /// Static registry that every constructor adds to; the UICulture setter uses it to
        /// re-evaluate all screens after a culture change.
        /// </summary>
        static MarkupExtensionManager _markupManager = new MarkupExtensionManager(40);
        /// <summary>
        /// Keyed by resx name; weak references let an unused ResourceManager be collected, after
        /// which GetResourceManager drops the dead entry and builds a new one.
        /// </summary>
        static Dictionary<string, WeakReference> _resourceManagers = new Dictionary<string, WeakReference>();//リソースマネージャ情報

        string _resxName;//リソースの名前

        /// <summary>
        /// Per-instance cache filled lazily by GetValue on the first successful lookup.
        /// </summary>
        ResourceManager _resourceManager;
        string _key;

        /// <summary>
        /// Static, so one culture applies to all instances; null until UICulture is first read or
        /// set.
        /// </summary>
        static System.Globalization.CultureInfo _uiCulture;//ローカライズ文字情報

        /// <summary>
        /// Created only when the Binding property is first read, so null here means no binding was
        /// configured.
        /// </summary>
        Binding _binding;
        /// <summary>
        /// Holds a DependencyProperty or PropertyInfo from IProvideValueTarget; each ProvideValue
        /// with a real target overwrites it.
        /// </summary>
        object _targetProperty;
        /// <summary>
        /// Weak so that a registered extension does not keep its controls alive; each ProvideValue
        /// with a real target adds an entry, duplicates included.
        /// </summary>
        List<WeakReference> _targetObjects = new List<WeakReference>();
        /// <summary>
        /// Releases the GDI handle from Bitmap.GetHbitmap once ConvertValue has copied its pixels
        /// into a BitmapSource.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject);
        #endregion

        #region IsTarget
        /// <summary>
        /// Compares by reference against live entries only; collected entries are skipped, not
        /// removed.
        /// </summary>
        public bool IsTarget(object target)
        {
            foreach (WeakReference weak in _targetObjects)
            {
                if (weak.IsAlive && weak.Target == target)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region constructor
        /// <summary>
        /// Registration happens before any property is set, so the manager also holds instances
        /// created only in code, such as the temporary one in ResourceService.GetResourceString.
        /// </summary>
        public LocalizeExtension()
        {
            _markupManager.RegisterExtension(this);
        }
        public LocalizeExtension(string key)
        {
            _markupManager.RegisterExtension(this);
            _key = key;
        }
        #endregion

        #region ReXName
        public string ResxName
        {
            get { return _resxName; }
            set { _resxName = value; }
        }
        #endregion

        #region Key
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        #endregion

        #region UICulture
        /// <summary>
        /// On first read, falls back to the current thread's UI culture and keeps it.
        /// </summary>
        public static System.Globalization.CultureInfo UICulture
        {
            get
            {
                if (_uiCulture == null)
                    _uiCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                return _uiCulture;
            }
            set
            {
                // The comparison reads UICulture, so the lazy default is initialized first;
                // assigning an equal culture does nothing and skips the refresh.
                if (value != UICulture)
                {
                    _uiCulture = value;

                    Thread.CurrentThread.CurrentUICulture = value;
                    // A neutral culture is widened through CreateSpecificCulture (for example "ja"
                    // to "ja-JP") before becoming CurrentCulture; a specific culture is used as
                    // is.
                    if (value.IsNeutralCulture)
                        Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(value.Name);
                    else
                        Thread.CurrentThread.CurrentCulture = value;

                    //全ての画面を再評価させる
                    _markupManager.UpdateAllTargets();
                }
            }
        }
        #endregion

        #region IsTargetAlive
        /// <summary>
        /// Reports alive when no target has been recorded yet, so an extension not yet applied is
        /// kept; otherwise a single live weak reference is enough.
        /// </summary>
        public bool IsTargetAlive
        {
            get
            {
                if (_targetObjects.Count == 0)
                    return true;
                foreach (WeakReference weak in _targetObjects)
                {
                    if (weak.IsAlive)
                        return true;
                }
                return false;
            }
        }
        #endregion

        #region UpdateTargets
        /// <summary>
        /// Re-applies the current value to each target that is still alive; collected targets are
        /// skipped.
        /// </summary>
        public void UpdateTargets()
        {
            foreach (WeakReference weak in _targetObjects)
            {
                if (weak.IsAlive)
                {
                    UpdateTarget(weak.Target);
                }
            }
        }
        #endregion

        #region UpdateTarget
        /// <summary>
        /// Follows the same choice as ProvideValue. A MultiBinding child returns early because its
        /// parent rebuilds it. A parent or binding-based extension gets a freshly built binding so
        /// the new StringFormat takes effect. Otherwise the converted resource value is set
        /// directly.
        /// </summary>
        public void UpdateTarget(object target)
        {
            if (IsMultiBindingChild)
                return;
            if (IsMultiBindingParent)
            {
                FrameworkElement targetElement = target as FrameworkElement;
                if (targetElement != null)
                {
                    MultiBinding multiBinding = CreateMultiBinding();
                    targetElement.SetBinding(_targetProperty as DependencyProperty, multiBinding);
                }
            }
            else if (IsBindingExpression)
            {
                FrameworkElement targetElement = target as FrameworkElement;
                if (targetElement != null)
                {
                    Binding b = CreateBinding();
                    targetElement.SetBinding(_targetProperty as DependencyProperty, b);
                }
            }
            else if (_targetProperty is DependencyProperty)
            {
                DependencyObject targetElement = target as DependencyObject;
                if (targetElement != null)
                {
                    // GetValue reads in the thread's CurrentUICulture, which the UICulture setter
                    // changes before refreshing targets.
                    targetElement.SetValue(_targetProperty as DependencyProperty, GetValue());
                }
            }
            else if (_targetProperty is PropertyInfo)
            {
                ((PropertyInfo)_targetProperty).SetValue(target, GetValue(), null);
            }
        }
        #endregion

        #region ProvideValue
        /// <summary>
        /// The service provider must supply IProvideValueTarget, because valueTarget is
        /// dereferenced without a check.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            //ターゲットコントロールの確認
            IProvideValueTarget valueTarget = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            object obj = this;
            // Inside a template the target is a SharedDp placeholder rather than a control, so
            // nothing is recorded and the extension returns itself; evaluation waits for a later
            // ProvideValue on the real target.
            object targetObject = valueTarget.TargetObject;
            //ターゲットコントロールの場合のみリストに保持（他にTemplateで使われた時用）
            if (targetObject != null && targetObject.GetType().FullName != "System.Windows.SharedDp")
            {
                //TargetObjectとTargetProperty保持
                _targetProperty = valueTarget.TargetProperty;
                _targetObjects.Add(new WeakReference(targetObject));
            }
            // A key is required unless a binding supplies the value; a binding without a key
            // passes its value through with a null StringFormat.
            if (string.IsNullOrEmpty(Key) && !IsBindingExpression)
            {
                throw new ArgumentException("You must set the resource Key or Binding properties");
            }
            //Bindingの生成
            if (_targetProperty == null || IsMultiBindingChild)
            {
                // With no recorded property, or as a MultiBinding child, the extension returns
                // itself; a child is read later by its parent's CreateMultiBinding.
                obj = this;
            }
            else if (IsMultiBindingParent)
            {
                obj = this.CreateMultiBinding().ProvideValue(serviceProvider);
            }
            else if (IsBindingExpression)
            {
                obj = this.CreateBinding().ProvideValue(serviceProvider);
            }
            else
            {
                // Plain resource value, already converted to the target property's type inside
                // GetValue.
                obj = GetValue();
            }
            return obj;
        }
        #endregion

        #region GetValue
        /// <summary>
        /// Returns null for an empty key or empty ResxName. Any exception is swallowed and the
        /// value reached so far is returned: if ConvertValue throws, the raw resource comes back
        /// unconverted.
        /// </summary>
        public object GetValue()
        {
            if (string.IsNullOrEmpty(Key))
            {
                return null;
            }
            object value = null;
            if (!string.IsNullOrEmpty(ResxName))
            {
                try
                {
                    if (GetResource != null)
                    {
                        // Handlers receive the thread's current UI culture, not the static
                        // UICulture field; the two match after the UICulture setter runs.
                        value = GetResource(ResxName, Key, System.Threading.Thread.CurrentThread.CurrentUICulture);
                    }
                    if (value == null)
                    {
                        //MultiBindingChildの場合を除けば、ResourceManagerはここで必要なタイミングで取得する
                        if (_resourceManager == null)
                        {
                            // A null result (no matching assembly) leaves the cache empty, so the
                            // lookup is retried on the next call.
                            _resourceManager = GetResourceManager(ResxName);
                        }
                        if (_resourceManager != null)
                        {
                            value = _resourceManager.GetObject(Key, System.Threading.Thread.CurrentThread.CurrentUICulture);
                        }
                    }
                    // A child's target type is the Children collection, so converting to it would
                    // fail; its raw value goes into the parent's bindings instead.
                    if (!IsMultiBindingChild)
                    {
                        //StringFormatの場合以外
                        value = ConvertValue(value);
                    }
                }
                catch
                {
                }
            }
            return value;
        }
        #endregion

        #region GetResourceManager
        /// <summary>
        /// Checks the shared cache first; a dead weak reference is removed and a manager is built
        /// over the assembly that embeds "&lt;resxName&gt;.resources".
        /// </summary>
        private ResourceManager GetResourceManager(string resxName)
        {
            WeakReference weakRef = null;
            ResourceManager resourceManager = null;
            if (resxName == null)
            {
                return null;
            }
            if (_resourceManagers.TryGetValue(resxName, out weakRef))
            {
                //存在していたらそれを取得
                resourceManager = weakRef.Target as ResourceManager;
                if (resourceManager == null)
                {
                    //GCされていたら削除
                    _resourceManagers.Remove(resxName);
                }
            }
            if (resourceManager == null)
            {
                Assembly resourceAssembly = FindResourceAssembly();
                if (resourceAssembly != null)
                {
                    resourceManager = new ResourceManager(resxName, resourceAssembly);
                }
                // Adds the entry even when no assembly matched and the manager is null. A later
                // call then finds a null target, removes the entry and searches again, so a
                // missing resx is looked up on every call.
                _resourceManagers.Add(resxName, new WeakReference(resourceManager));
            }
            return resourceManager;
        }

        /// <summary>
        /// Prefers the entry assembly, then scans the loaded assemblies and returns the first
        /// match, skipping framework assemblies by name prefix. The trailing comma in "System," and
        /// "mscorlib," matches those exact assembly names in FullName.
        /// </summary>
        private Assembly FindResourceAssembly()
        {
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            if (entryAssembly != null && this.HasEmbeddedResx(entryAssembly, ResxName))
            {
                return entryAssembly;
            }
            foreach (Assembly asmebly in AppDomain.CurrentDomain.GetAssemblies())
            {
                string fullName = asmebly.FullName;
                if (!fullName.StartsWith("Microsoft.") &&
                    !fullName.StartsWith("System.") &&
                    !fullName.StartsWith("System,") &&
                    !fullName.StartsWith("mscorlib,") &&
                    !fullName.StartsWith("PresentationFramework,") &&
                    !fullName.StartsWith("WindowsBase,") &&
                    HasEmbeddedResx(asmebly, ResxName))
                {
                    //resource名の一致しているアセンブリーが見つかった
                    return asmebly;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches manifest resource names case-insensitively against resxName plus ".resources";
        /// for example, "SWDBJoin64.Properties.Resources" matches
        /// "SWDBJoin64.Properties.Resources.resources". Any exception while reading the names
        /// counts as no match.
        /// </summary>
        private bool HasEmbeddedResx(Assembly assembly, string resxName)
        {
            // System.Reflection.Emit.AssemblyBuilder と組み合わせると、GetManifestResourceNames でObjectDisposedExceptionが発生する
            // to avoid the exception
            string assemblyTypeName = assembly.GetType().Name;
            if (assemblyTypeName == "AssemblyBuilder" || assemblyTypeName == "InternalAssemblyBuilder")
            {
                return false;
            }
            try
            {
                String[] resourceNames = assembly.GetManifestResourceNames();
                string binaryResxName = resxName.ToLower() + ".resources";
                foreach (string name in resourceNames)
                {
                    if (name.ToLower() == binaryResxName)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        #endregion

        #region Binding
        /// <summary>
        /// XAML settings such as Binding.Path fill this template object; CreateBinding copies its
        /// settings into a new Binding each time.
        /// </summary>
        public Binding Binding
        {
            get
            {
                if (_binding == null)
                {
                    _binding = new Binding();
                }
                return _binding;
            }
        }
        #endregion

        #region IsBindingExpression
        private bool IsBindingExpression
        {
            // A Binding with no source, relative source, element name, XPath or path does not
            // count, so merely reading the Binding property does not switch modes.
            get { return _binding != null && (_binding.Source != null || _binding.RelativeSource != null || _binding.ElementName != null || _binding.XPath != null || _binding.Path != null); }
        }
        #endregion

        #region CreateBinding
        /// <summary>
        /// Builds a new Binding on every call so that each target can get its own. With a
        /// configured binding, the resource becomes its StringFormat: resource "{0} axes" and bound
        /// value 3 show "3 axes". Without one, the resource value is the Source, so the target
        /// shows the resource itself.
        /// </summary>
        private Binding CreateBinding()
        {
            Binding newBinding = new Binding();
            if (IsBindingExpression)
            {
                if (_binding.ElementName != null) newBinding.ElementName = _binding.ElementName;
                if (_binding.RelativeSource != null) newBinding.RelativeSource = _binding.RelativeSource;
                if (_binding.Source != null) newBinding.Source = _binding.Source;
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
                // Rules are shared by reference, not cloned.
                foreach (ValidationRule validationRule in _binding.ValidationRules)
                {
                    newBinding.ValidationRules.Add(validationRule);
                }
                newBinding.XPath = _binding.XPath;
                newBinding.StringFormat = GetValue() as string;
            }
            else
            {
                newBinding.Source = GetValue();
            }
            return newBinding;
        }
        #endregion

        #region ConvertValue
        /// <summary>
        /// Turns System.Drawing icons and bitmaps into WPF BitmapSources and strings into the
        /// target property's type; other values pass through unchanged.
        /// </summary>
        private object ConvertValue(object value)
        {
            object newValue = null;
            BitmapSource bitmapSource = null;
            if (value is System.Drawing.Icon)
            {
                System.Drawing.Icon icon = value as System.Drawing.Icon;
                using (System.IO.MemoryStream iconStream = new System.IO.MemoryStream())
                {
                    // Saving the icon and decoding it with OnLoad reads the whole stream before
                    // the using block disposes it.
                    icon.Save(iconStream);
                    iconStream.Seek(0, System.IO.SeekOrigin.Begin);
                    bitmapSource = BitmapFrame.Create(iconStream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                }
            }
            else if (value is System.Drawing.Bitmap)
            {
                System.Drawing.Bitmap bitmap = value as System.Drawing.Bitmap;

                // GetHbitmap creates a GDI handle that the caller must release. The BitmapSource
                // copies the pixels, so the handle is deleted right after, and Freeze makes the
                // image usable from other threads.
                IntPtr hBitmap = bitmap.GetHbitmap();
                bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                bitmapSource.Freeze();
                DeleteObject(hBitmap);
            }
            if (bitmapSource != null)
            {
                // An object-typed target such as Content gets an Image element sized to the
                // bitmap; a typed target gets the bitmap itself.
                if (TargetPropertyType == typeof(object))
                {
                    newValue = new Image() { Source = bitmapSource, Width = bitmapSource.Width, Height = bitmapSource.Height };
                }
                else
                {
                    newValue = bitmapSource;
                }
            }
            else
            {
                newValue = value;

                //ターゲットが文字列以外の時に文字列から変換を試みる
                Type targetType = this.TargetPropertyType;
                // A string resource for a target that is neither string nor object is parsed with
                // that type's converter in the invariant culture; for example, "12" for a double
                // property becomes 12.0.
                if (targetType != null && value is System.String && targetType != typeof(System.String) && targetType != typeof(object))
                {
                    newValue = TypeDescriptor.GetConverter(targetType).ConvertFromInvariantString(value as System.String);
                }
            }
            return newValue;
        }
        #endregion

        #region MultiBindingChild
        /// <summary>
        /// True when this extension sits in a parent's Children, because its target property is
        /// then that collection.
        /// </summary>
        private bool IsMultiBindingChild
        {
            get { return TargetPropertyType == typeof(Collection<LocalizeExtension>); }
        }
        #endregion

        #region MultiBindingParent

        /// <summary>
        /// Child extensions whose bindings make up a MultiBinding; a non-empty list switches this
        /// extension to parent mode.
        /// </summary>
        private Collection<LocalizeExtension> _children = new Collection<LocalizeExtension>();
        private bool IsMultiBindingParent
        {
            get { return _children.Count > 0; }
        }
        #endregion

        #region CreateMultiBinding
        /// <summary>
        /// Children without a ResxName are permanently assigned the parent's, so only the parent
        /// needs one. Each child contributes one binding, and the parent's resource becomes the
        /// StringFormat: "{0}/{1}" with children giving 3 and 8 shows "3/8".
        /// </summary>
        private MultiBinding CreateMultiBinding()
        {
            MultiBinding multiBinding = new MultiBinding();
            foreach (LocalizeExtension child in _children)
            {
                if (child.ResxName == null)
                {
                    child.ResxName = ResxName;
                }
                multiBinding.Bindings.Add(child.CreateBinding());
            }
            multiBinding.StringFormat = GetValue() as string;
            return multiBinding;
        }
        #endregion

        #region TargetPropertyType
        /// <summary>
        /// Null before any target is recorded, which makes ConvertValue skip string conversion; a
        /// property object of any other kind yields its own runtime type.
        /// </summary>
        protected Type TargetPropertyType
        {
            get
            {
                Type result = null;
                if (_targetProperty is DependencyProperty)
                {
                    result = (_targetProperty as DependencyProperty).PropertyType;
                }
                else if (_targetProperty is PropertyInfo)
                {
                    result = (_targetProperty as PropertyInfo).PropertyType;
                }
                else if (_targetProperty != null)
                {
                    result = _targetProperty.GetType();
                }
                return result;
            }
        }
        #endregion
    }
}
