/*
 * Row data for a loaded standardized file: a selection flag, file path, file name, measure axis
 * number and the parsed StdFileInfo. Every property except FileData notifies bound views on
 * change. IsSelect also raises its own IsSelectChanged event, so an owner can react to selection
 * without watching PropertyChanged.
 */
using System;
using NorroBex.Modules.AnomalyDetection;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.AnomalyDetection.DataItem
{
    public class ItemDispData : BindableBase
    {
        public delegate void IsSelectChangedEventhandler(object in_sender, bool in_IsSelect);   // デリゲート宣言
        public event IsSelectChangedEventhandler IsSelectChanged;

        private bool _IsSelect = true;
        public bool IsSelect
        {
            get
            {
                return _IsSelect;
            }
            set
            {
                // The difference is tested before SetProperty overwrites the field, because the
                // old value is gone afterwards. Setting the same value again raises no event.
                Boolean bIsOnEvnet = false;
                if (_IsSelect != value)
                {
                    bIsOnEvnet = true;
                }

                SetProperty(ref _IsSelect, value);

                // The event fires after both the field and PropertyChanged are updated, so a
                // handler that reads IsSelect sees the new value.
                if (bIsOnEvnet)
                {
                    if (IsSelectChanged != null)
                    {
                        IsSelectChanged(this, _IsSelect);
                    }
                }
            }
        }

        private string _FilePath = string.Empty;
        public string FilePath
        {
            get
            {
                return _FilePath;
            }
            set
            {
                SetProperty(ref _FilePath, value);
            }
        }

        private string _FileNm = string.Empty;
        public string FileNm
        {
            get
            {
                return _FileNm;
            }
            set
            {
                SetProperty(ref _FileNm, value);
            }
        }

        // ComboBox.SelectedValueで選択値の選択を行う為
        private int _MeasureAxisNo = 0;
        public int MeasureAxisNo
        {
            get
            {
                return _MeasureAxisNo;
            }
            set
            {
                SetProperty(ref _MeasureAxisNo, value);
            }
        }

        // 標準化ファイルの構造体データ
        public StdFileInfo FileData
        {
            get;
            set;
        }
    }
}
