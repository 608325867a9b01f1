namespace NorroBex.Modules.Monitor.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroBex.Modules.Monitor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string CanAddComponentMaxErrMsg {
            get {
                return ResourceManager.GetString("CanAddComponentMaxErrMsg", resourceCulture);
            }
        }

        internal static string ClearFilterMsg {
            get {
                return ResourceManager.GetString("ClearFilterMsg", resourceCulture);
            }
        }

        internal static string COLUMN_CONTENTS {
            get {
                return ResourceManager.GetString("COLUMN_CONTENTS", resourceCulture);
            }
        }

        internal static string COLUMN_CONTROL {
            get {
                return ResourceManager.GetString("COLUMN_CONTROL", resourceCulture);
            }
        }

        internal static string COLUMN_IF {
            get {
                return ResourceManager.GetString("COLUMN_IF", resourceCulture);
            }
        }

        internal static string COLUMN_NO {
            get {
                return ResourceManager.GetString("COLUMN_NO", resourceCulture);
            }
        }

        internal static string COLUMN_UNIT {
            get {
                return ResourceManager.GetString("COLUMN_UNIT", resourceCulture);
            }
        }

        internal static string ContentsError {
            get {
                return ResourceManager.GetString("ContentsError", resourceCulture);
            }
        }

        internal static string CONTROL_FILTER_POSITION {
            get {
                return ResourceManager.GetString("CONTROL_FILTER_POSITION", resourceCulture);
            }
        }

        internal static string CONTROL_FILTER_SPEED {
            get {
                return ResourceManager.GetString("CONTROL_FILTER_SPEED", resourceCulture);
            }
        }

        internal static string CONTROL_FILTER_TORQUE {
            get {
                return ResourceManager.GetString("CONTROL_FILTER_TORQUE", resourceCulture);
            }
        }

        internal static string FILTERBUTTON_CLEAR {
            get {
                return ResourceManager.GetString("FILTERBUTTON_CLEAR", resourceCulture);
            }
        }

        internal static string FILTERBUTTON_COLUMN_HIDE {
            get {
                return ResourceManager.GetString("FILTERBUTTON_COLUMN_HIDE", resourceCulture);
            }
        }

        internal static string FILTERBUTTON_COLUMN_SHOW {
            get {
                return ResourceManager.GetString("FILTERBUTTON_COLUMN_SHOW", resourceCulture);
            }
        }

        internal static string FILTERBUTTON_HEADER {
            get {
                return ResourceManager.GetString("FILTERBUTTON_HEADER", resourceCulture);
            }
        }

        internal static string FILTERBUTTON_STANDARD {
            get {
                return ResourceManager.GetString("FILTERBUTTON_STANDARD", resourceCulture);
            }
        }

        internal static string FORMAT_AXISNAME {
            get {
                return ResourceManager.GetString("FORMAT_AXISNAME", resourceCulture);
            }
        }

        internal static string IF_FILTER_ANALOG_PULSE {
            get {
                return ResourceManager.GetString("IF_FILTER_ANALOG_PULSE", resourceCulture);
            }
        }

        internal static string IF_FILTER_COMMON {
            get {
                return ResourceManager.GetString("IF_FILTER_COMMON", resourceCulture);
            }
        }

        internal static string IF_FILTER_DEVICENET {
            get {
                return ResourceManager.GetString("IF_FILTER_DEVICENET", resourceCulture);
            }
        }

        internal static string IF_FILTER_ETHERCAT {
            get {
                return ResourceManager.GetString("IF_FILTER_ETHERCAT", resourceCulture);
            }
        }

        internal static string IF_FILTER_INDEXER {
            get {
                return ResourceManager.GetString("IF_FILTER_INDEXER", resourceCulture);
            }
        }

        internal static string IF_FILTER_MECHATROLINK {
            get {
                return ResourceManager.GetString("IF_FILTER_MECHATROLINK", resourceCulture);
            }
        }

        internal static string LoadStandardFilterMsg {
            get {
                return ResourceManager.GetString("LoadStandardFilterMsg", resourceCulture);
            }
        }

        internal static string REFUNITBUTTON_HEADER {
            get {
                return ResourceManager.GetString("REFUNITBUTTON_HEADER", resourceCulture);
            }
        }

        internal static string TITLE_IO {
            get {
                return ResourceManager.GetString("TITLE_IO", resourceCulture);
            }
        }

        internal static string TITLE_MONITOR {
            get {
                return ResourceManager.GetString("TITLE_MONITOR", resourceCulture);
            }
        }

        internal static string TITLE_MOTION {
            get {
                return ResourceManager.GetString("TITLE_MOTION", resourceCulture);
            }
        }

        internal static string TITLE_STATUS {
            get {
                return ResourceManager.GetString("TITLE_STATUS", resourceCulture);
            }
        }
    }
}
