/*
 * Supplies two fixed lists of ListViewItems for binding, each item pairing a short code with a
 * description text. The constructor fills both lists once. ListViewName and ListViewName2 expose
 * them and raise PropertyChanged only when a list is replaced through these properties, not when
 * items or items2 is assigned directly.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    class EditParameterWindowViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// This event is implemented because of the INotifyPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method raises the PropertyChanged event.
        /// This method is called by the propterties in the viewmodel to notify that the property has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Backing lists for ListViewName and ListViewName2. Assigning them directly raises no
        /// notification.
        /// </summary>
        public List<ListViewItems> items { get; set; }
        public List<ListViewItems> items2 { get; set; }

        public EditParameterWindowViewModel()
        {
            this.items = new List<ListViewItems>();
            // The first list holds two pc08x entries, followed by eight entries whose letter code
            // is repeated in the description.
            this.items.Add(new ListViewItems("pc088", "1軸目　機能安全エンコーダ　SafeAddres\n(公開時“１軸目”は削除)"));
            this.items.Add(new ListViewItems("pc089", "下位8ビット：１軸目　Safedata　2オフセット量\n上位8ビット：１軸目　Safedata　3オフセット量"));
            this.items.Add(new ListViewItems("AAA", "AAAAAAAAAA"));
            this.items.Add(new ListViewItems("BBB", "BBBBBBBBBB"));
            this.items.Add(new ListViewItems("CCC", "CCCCCCCCCC"));
            this.items.Add(new ListViewItems("DDD", "DDDDDDDDDD"));
            this.items.Add(new ListViewItems("EEE", "EEEEEEEEEE"));
            this.items.Add(new ListViewItems("FFF", "FFFFFFFFFF"));
            this.items.Add(new ListViewItems("GGG", "GGGGGGGGGG"));
            this.items.Add(new ListViewItems("HHH", "HHHHHHHHHH"));

            this.items2 = new List<ListViewItems>();
            // The second list holds seven Pc08x entries and a final Digit entry.
            this.items2.Add(new ListViewItems("Pc080", "1軸目　機能安全エンコーダ機種コード(4byte)"));
            this.items2.Add(new ListViewItems("Pc082", "1軸目　ソフトウェアバージョン"));
            this.items2.Add(new ListViewItems("Pc083", "1軸目　特殊バージョン"));
            this.items2.Add(new ListViewItems("Pc084", "1軸目　テストバージョン"));
            this.items2.Add(new ListViewItems("Pc085", "1軸目　エンコーダパラメータテーブルバージョン"));
            this.items2.Add(new ListViewItems("Pc086", "1軸目　パスワード"));
            this.items2.Add(new ListViewItems("Pc087", "1軸目　安全モード識別"));
            this.items2.Add(new ListViewItems("Digit", "内容"));
        }

        /// <summary>
        /// Replacing the whole list notifies bound views, but adding to it does not, because
        /// List&lt;T&gt; raises no collection events.
        /// </summary>
        public List<ListViewItems> ListViewName
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
                this.RaisePropertyChanged("ListViewName");
            }
        }

        public List<ListViewItems> ListViewName2
        {
            get
            {
                return items2;
            }
            set
            {
                items2 = value;
                this.RaisePropertyChanged("ListViewName2");
            }
        }
    }

    /// <summary>
    /// A single code and description row, filled by the constructor. Its auto-properties raise no
    /// change notification.
    /// </summary>
    public class ListViewItems : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// items receives the code and items1 the description.
        /// </summary>
        public ListViewItems(string items, string items1)
        {
            this.items = items;
            this.items1 = items1;
        }


        public string items { get; set; }
        public string items1 { get; set; }
    }
}
