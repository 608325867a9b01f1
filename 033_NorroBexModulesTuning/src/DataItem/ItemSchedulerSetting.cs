/*
 * Models one row of a scheduler table as a Prism bindable object. The row holds its selection
 * state, its progress state, the chosen operation, servo and motor with their lists, a setting
 * file name and path, start and end option lists with their selections, and three commands
 * assigned from outside. Settable properties go through SetProperty, so the view is told only
 * about real changes to them. Some setters also change other properties: choosing a different
 * operation clears the file name and path, and choosing a start or end option raises notification
 * for the derived text property that reads that option's name. SetState converts a numeric state
 * code into localized text and stores both the text and the code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Tuning.DataItem
{
    public class ItemSchedulerSetting : BindableBase
    {
        /// <summary>
        /// 行選択プロパティ
        /// </summary>
        public bool IsRowSelect
        {
            get { return this._IsRowSelect; }
            set { SetProperty(ref this._IsRowSelect, value); }
        }
        private bool _IsRowSelect = false;

        /// <summary>
        /// 進捗状態文言プロパティ
        /// </summary>
        public string State
        {
            get { return this._State; }
            set { SetProperty(ref this._State, value); }
        }
        private string _State = string.Empty;
        /// <summary>
        /// 進捗状態IDプロパティ
        /// </summary>
        public int StateID
        {
            get { return this._StateID; }
            set { SetProperty(ref this._StateID, value); }
        }
        /// <summary>
        /// Starts at 0 with an empty State, which is the same pair that SetState with code 0
        /// produces.
        /// </summary>
        private int _StateID = 0;

        /// <summary>
        /// オペレーションリストアイテムプロパティ
        /// </summary>
        public List<ItemOperation> OpelationList
        {
            get { return this._OpelationList; }
            set { SetProperty(ref this._OpelationList, value); }
        }
        /// <summary>
        /// The lists start as empty instances rather than null, so a binding or a loop can use them
        /// before anything is assigned. These List properties notify only when the whole list is
        /// replaced, not when items are added.
        /// </summary>
        private List<ItemOperation> _OpelationList = new List<ItemOperation>();

        /// <summary>
        /// オペレーションリストアイテムプロパティ
        /// </summary>
        public ItemOperation SelectOPE
        {
            get { return this._SelectOPE; }
            set
            {
                // Returns early when the same item is selected again, so reselecting the current
                // operation keeps the file name and path. ItemOperation does not override Equals,
                // so this is a reference comparison. When nothing was selected before, the check
                // is skipped, so even assigning null clears the file fields.
                if (this._SelectOPE != null && this._SelectOPE.Equals(value))
                {
                    return;
                }
                SetProperty(ref this._SelectOPE, value);
                // Clearing comes after SetProperty, so listeners first see the new operation and
                // then the empty file name and path.
                this.SettingFileNm = string.Empty;
                this.SettingFilePath = string.Empty;

            }
        }
        private ItemOperation _SelectOPE;

        /// <summary>
        /// 対象サーボリストアイテムプロパティ
        /// </summary>
        public ObservableCollection<ItemServo> TargetServoList
        {
            get { return this._TargetServoList; }
            set { SetProperty(ref this._TargetServoList, value); }
        }
        /// <summary>
        /// TargetServoList and TargetMotorList are ObservableCollections, so adding or removing
        /// items updates a bound list without replacing the collection.
        /// </summary>
        private ObservableCollection<ItemServo> _TargetServoList = new ObservableCollection<ItemServo>();

        /// <summary>
        /// 対象サーボリストアイテムプロパティ
        /// </summary>
        public ItemServo SelectServo
        {
            get { return this._SelectServo; }
            set
            {
                // Changing the servo here does not change SelectMotor or TargetMotorList.
                SetProperty(ref this._SelectServo, value);
            }
        }
        
        private ItemServo _SelectServo;

        /// <summary>
        /// 対象モータリストアイテムプロパティ
        /// </summary>
        public ObservableCollection<ItemAxis> TargetMotorList
        {
            get { return this._TargetMotorList; }
            set { SetProperty(ref this._TargetMotorList, value); }
        }
        private ObservableCollection<ItemAxis> _TargetMotorList = new ObservableCollection<ItemAxis>();

        /// <summary>
        /// 対象モータリストアイテムプロパティ
        /// </summary>
        public ItemAxis SelectMotor
        {
            get { return this._SelectMotor; }
            set
            {
                SetProperty(ref this._SelectMotor, value);
            }
        }
        private ItemAxis _SelectMotor;

        /// <summary>
        /// 設定ファイル名プロパティ
        /// </summary>
        public string SettingFileNm
        {
            get { return this._SettingFileNm; }
            set { SetProperty(ref this._SettingFileNm, value); }
        }
        private string _SettingFileNm = string.Empty;

        /// <summary>
        /// 設定ファイルパスプロパティ
        /// </summary>
        public string SettingFilePath
        {
            get { return this._SettingFilePath; }
            set { SetProperty(ref this._SettingFilePath, value); }
        }
        private string _SettingFilePath = string.Empty;

        /// <summary>
        /// 起動条件プロパティ
        /// </summary>
        public List<ItemOptionComb> OptionStartList
        {
            get { return this._OptionStartList; }
            set { SetProperty(ref this._OptionStartList, value); }
        }
        private List<ItemOptionComb> _OptionStartList = new List<ItemOptionComb>();
        

        /// <summary>
        /// 起動条件プロパティ
        /// </summary>
        public ItemOptionComb SelectStartID
        {
            get
            {
                return this._SelectStartID;
            }
            set
            {
                SetProperty(ref this._SelectStartID, value);
                // OptionStartNm has no backing field and is derived from SelectStartID, so its
                // change is announced by hand. It is raised even when SetProperty found the value
                // unchanged.
                this.OnPropertyChanged("OptionStartNm");
            }
        }
        private ItemOptionComb _SelectStartID;

        /// <summary>
        /// 起動条件文言プロパティ
        /// </summary>
        public string OptionStartNm
        {
            get
            {
                // A null selection gives empty text rather than a NullReferenceException.
                if (this.SelectStartID == null)
                {
                    return string.Empty;
                }

                return this.SelectStartID.OptionNm;
            }
            
        }

        /// <summary>
        /// 終了条件プロパティ
        /// </summary>
        public List<ItemOptionComb> OptionEndList
        {
            get { return this._OptionEndList; }
            set { SetProperty(ref this._OptionEndList, value); }
        }
        private List<ItemOptionComb> _OptionEndList = new List<ItemOptionComb>();

        /// <summary>
        /// 終了条件プロパティ
        /// </summary>
        public ItemOptionComb SelectEndID
        {
            get
            {
                return this._SelectEndID;
            }
            set
            {
                SetProperty(ref this._SelectEndID, value);
                // This is the same manual notification as for the start option, here for the
                // derived end-option text.
                this.OnPropertyChanged("OptionEndNm");
            }
        }
        private ItemOptionComb _SelectEndID;

        /// <summary>
        /// 終了条件文言プロパティ
        /// </summary>
        public string OptionEndNm
        {
            get
            {
                if (this.SelectEndID == null)
                {
                    return string.Empty;
                }

                return this.SelectEndID.OptionNm;
            }

        }

        /// <summary>
        /// コマンド(参照)クリックイベント
        /// </summary>
        public ICommand CommandFileSelect
        {
            // Commands are not created in this class. They start null and are set by whoever
            // builds the row, and SetProperty lets a bound button pick up a replaced command.
            get { return this._CommandFileSelect; }
            set { SetProperty(ref this._CommandFileSelect, value); }
        }
        private ICommand _CommandFileSelect;


        public ICommand CommandHistory
        {
            get { return this._CommandHistory; }
            set { SetProperty(ref this._CommandHistory, value); }
        }
        private ICommand _CommandHistory;

        /// <summary>
        /// コマンド(参照)クリックイベント
        /// </summary>
        public ICommand CommandSetting
        {
            get { return this._CommandSetting; }
            set { SetProperty(ref this._CommandSetting, value); }
        }
        private ICommand _CommandSetting;

        /// <summary>
        /// Maps known state codes to resource text. Code 0 gives empty text, and 10, 20, 30 and 40
        /// read the awaiting, running, done and fail strings. Any other code has no case, so the
        /// text stays empty while the code is still stored. For example, SetState(rs, 25) leaves
        /// State empty and StateID 25.
        /// </summary>
        public void SetState(IResourceService resourceService, int stateID)
        {
            string state = string.Empty;
            switch (stateID)
            {
                case 0:
                    state = string.Empty;
                    break;
                case 10:
                    // Every case reads from the same resource base name and differs only by key.
                    state = resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "SC_STATE_AWAITING");
                    break;
                case 20:
                    state = resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "SC_STATE_RUNNING");
                    break;
                case 30:
                    state = resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "SC_STATE_DONE");
                    break;
                case 40:
                    state = resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "SC_STATE_FAIL");
                    break;


            }
            // State is assigned before StateID, so a listener reacting to StateID already sees the
            // matching text.
            this.State = state;
            this.StateID = stateID;
        }
    }
}
