namespace NorroBex.Modules.Function.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroBex.Modules.Function.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   すべて選択 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string btnContent_AllSelect {
            get {
                return ResourceManager.GetString("btnContent_AllSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string btnContent_Connent {
            get {
                return ResourceManager.GetString("btnContent_Connent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   切断 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string btnContent_Disconnent {
            get {
                return ResourceManager.GetString("btnContent_Disconnent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全軸選択 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Content_AllAxis {
            get {
                return ResourceManager.GetString("Content_AllAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示タイプ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Content_DispType {
            get {
                return ResourceManager.GetString("Content_DispType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   この統合アイコンをクリックすると連続で複数の軸へ処理を実行できます。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string exp_multiIcon {
            get {
                return ResourceManager.GetString("exp_multiIcon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サーボプラス機能 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string FunctionTitle {
            get {
                return ResourceManager.GetString("FunctionTitle", resourceCulture);
            }
        }
    }
}
