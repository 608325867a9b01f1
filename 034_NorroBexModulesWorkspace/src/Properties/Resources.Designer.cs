namespace NorroBex.Modules.Workspace.Properties {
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
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroBex.Modules.Workspace.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        ///   このリソース クラスを使用して、すべてのリソース検索を
        ///   オーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   “サーボ追加” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string AddServoBtnToolTip {
            get {
                return ResourceManager.GetString("AddServoBtnToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “アラームがあります” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string AlarmString {
            get {
                return ResourceManager.GetString("AlarmString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “オンライン” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConnectBtnToolTip {
            get {
                return ResourceManager.GetString("ConnectBtnToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “以下のサーボが選択されました。&lt;br /&gt;
        ///オンラインにしますか?&lt;br /&gt;
        ///&lt;br /&gt;
        ///※サーボのアクセスレベルがMPアクセスレベルの場合、&lt;br /&gt;
        ///ファンクションを実行しても状態は変更されません。” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConnectMsg {
            get {
                return ResourceManager.GetString("ConnectMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “以下のサーボが選択されました。&lt;br /&gt;
        ///削除しますか?&lt;br /&gt;
        ///” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeleteMsg {
            get {
                return ResourceManager.GetString("DeleteMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “サーボ削除” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeleteServoBtnToolTip {
            get {
                return ResourceManager.GetString("DeleteServoBtnToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “指定したサーボは削除できません。&lt;br /&gt;
        ///・サーボがMPEに登録されている&lt;br /&gt;
        ///・サーボが表示データメモリテーブルで使用されている” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeleteServoPackComp {
            get {
                return ResourceManager.GetString("DeleteServoPackComp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “MPE切断に失敗しました。&lt;br /&gt;
        ///ソフトウェアを再起動してください。” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeleteServoPackFailed {
            get {
                return ResourceManager.GetString("DeleteServoPackFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “オフライン” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string DisConnectBtnToolTip {
            get {
                return ResourceManager.GetString("DisConnectBtnToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “以下のサーボが選択されました。&lt;br /&gt;
        ///オフラインにしますか?&lt;br /&gt;
        ///&lt;br /&gt;
        ///※サーボのアクセスレベルがMPアクセスレベルの場合、&lt;br /&gt;
        ///ファンクションを実行しても状態は変更されません。” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string DisconnectMsg {
            get {
                return ResourceManager.GetString("DisconnectMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “機能呼出し” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string FunctionCallBtnToolTip {
            get {
                return ResourceManager.GetString("FunctionCallBtnToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “モニタ中はファンクションを使用できません。&lt;br /&gt;
        ///先にモニタを止めてください。” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string MenuNotDisplayableMsg {
            get {
                return ResourceManager.GetString("MenuNotDisplayableMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “モニタ停止” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string MonitorStop {
            get {
                return ResourceManager.GetString("MonitorStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “軸追加” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string MPEAddAxisBtnTitle {
            get {
                return ResourceManager.GetString("MPEAddAxisBtnTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “オフラインサーボ追加” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string OfflineBtnTitle {
            get {
                return ResourceManager.GetString("OfflineBtnTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “オンラインサーボ追加” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string OnlineBtnTitle {
            get {
                return ResourceManager.GetString("OnlineBtnTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “安全機能設定を行う場合は「機能呼出し」タブを選択して&lt;br /&gt;
        /// &quot;SafetyFunctionCall&quot;機能を呼び出してください。” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string SafetyFunctionCallBtnToolTip {
            get {
                return ResourceManager.GetString("SafetyFunctionCallBtnToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “表示不可の機能です。”と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string SafetyMenuNotDisplayableMsg {
            get {
                return ResourceManager.GetString("SafetyMenuNotDisplayableMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “保 存” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string SaveBtnToolTip {
            get {
                return ResourceManager.GetString("SaveBtnToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “状態表示OFF” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string StatusOffBtnToolTip {
            get {
                return ResourceManager.GetString("StatusOffBtnToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “状態表示ON” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string StatusOnBtnToolTip {
            get {
                return ResourceManager.GetString("StatusOnBtnToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “警告があります” と一致するローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningString {
            get {
                return ResourceManager.GetString("WarningString", resourceCulture);
            }
        }
    }
}
