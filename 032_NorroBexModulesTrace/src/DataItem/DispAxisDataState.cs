/*
 * Bindable display state for one data item of a trace: a show flag and a Visibility value that are
 * stored and notified separately. This class does not link them; callers set each one.
 */
using System.Windows;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// データ区分ごとの表示切替情報
    /// </summary>
    /// <remarks>数値データをなくすタイミングも含む</remarks>
    public class DispAxisDataState : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 表示状態(数値表示があるかにも連動する)
        /// </summary>
        public Visibility DataVisibility
        {
            get
            {
                return this._DataVisibility;
            }
            set
            {
                // An equal value returns early, so bindings see a PropertyChanged event only for
                // real changes.
                if (this._DataVisibility == value) return;
                this._DataVisibility = value;
                this.OnPropertyChanged("DataVisibility");
            }
        }

        private Visibility _DataVisibility = Visibility.Collapsed;

        private bool _IsDataShow;
        /// <summary>
        /// 表示状態(表示ONでデータ無し場合もあるので注意)
        /// </summary>
        public bool IsDataShow
        {
            get
            {
                return this._IsDataShow;
            }
            set
            {
                if (this._IsDataShow == value) return;
                this._IsDataShow = value;
                this.OnPropertyChanged("IsDataShow");
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DispAxisDataState()
        {
            // These values equal the field defaults, so the equality checks return early and no
            // event is raised here.
            this.IsDataShow = false;
            this.DataVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        /// <param name="name"></param>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = "")
        {
            // The null check skips raising the event when nothing is subscribed. Callers pass the
            // property name explicitly.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
