/*
 * Holds the settings of one axis as plain get/set properties and implements INotifyPropertyChanged
 * without raising it from any setter, so bound views see a change only when a caller passes the
 * property name to OnPropertyChanged.
 */
using System.ComponentModel;

namespace NorroBex.Modules.Connect.ViewModels
{
    /// <summary>
    /// 軸情報
    /// </summary>
    public class Axis : INotifyPropertyChanged
    {
        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更通知
        /// </summary>
        /// <param name="name">プロパティ名</param>
        public void OnPropertyChanged(string name)
        {
            // With no subscribers the event field is null, so invoking it directly would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Like every auto-property here, setting this raises no change notification on its own.
        /// </summary>
        public bool CheckDisable { get; set; }

        public int Index { get; set; }

        public int AxisCount { get; set; }

        public bool Check { get; set; }

        public string CirNo { get; set; }

        public string AxisNo { get; set; }

        public string ServoName { get; set; }

        public string ServoMotor { get; set; }

        public string Option { get; set; }

        public string AxisName { get; set; }

        public string StationComment { get; set; }

        public string SerialNo { get; set; }

        public uint SeriesID { get; set; }

        /// <summary>
        /// 有効かどうか（CheckDisableの反転）
        /// </summary>
        public bool IsEnable
        {
            get
            {
                // IsEnable is derived and has no setter, so a view bound to it refreshes only if
                // "IsEnable" is also notified after CheckDisable changes.
                return !CheckDisable;
            }
        }

        public bool IsInUse { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Axis()
        {
            // SerialNo starts as an empty string, while the other string properties start as null.
            SerialNo = "";
            SeriesID = 0;
        }

        public uint Type { get; set; }

        public string Remarks { get; set; }

        public string LogicalAxisName { get; set; }
    }
}
