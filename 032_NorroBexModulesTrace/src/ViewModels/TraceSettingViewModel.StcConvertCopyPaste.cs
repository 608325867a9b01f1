/*
 * Converts trace settings between the STC file form and the state bound to the trace setting
 * screen, and handles exporting, copying and pasting those settings. ConvertMaFiledata copies a
 * StcFileInfo into a new MaTraceFileData. SetStcData then pushes that data into the screen's combo
 * selections, trigger targets, levels and option. ClickCopy gathers the current screen state
 * through GetCopyData into an ItemCopyTraceSetting and puts it on the clipboard, and ClickPaste
 * reads that object back and passes it to SetCopyData. ClickExport asks for a file name and hands
 * the writing to SaveStcFile; both the STC data and the clipboard object encode the data length as
 * 1 or 2, tied to the advanced check box.
 */
using C1.WPF;
using C1.WPF.FlexGrid;
using Microsoft.Win32;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Properties;
using NorroBex.Modules.Trace.Views;
using System;
using System.Windows.Media;
using System.Linq;
using System.Windows;
using System.Collections.Generic;

namespace NorroBex.Modules.Trace.ViewModels
{
    public partial class TraceSettingViewModel : BindableBase, IDisposable
    {
        #region ConvertData

        /// <summary>
        /// モータ情報内部データ(STC)をUI入力データ(MA)に変換.
        /// </summary>
        /// <param name="sFileName">ファイル名.</param>
        /// <param name="stcinfo">内部データ(STC).</param>
        /// <param name="data">UI入力データ(MA).</param>
        /// <returns>成功:TRUE 失敗:false.</returns>
        private bool ConvertMaFiledata(string sFileName, StcFileInfo stcinfo, ref MaTraceFileData data)
        {
            bool ret = false;

            // The ref argument is always replaced by a new instance, so anything the caller passed
            // in is discarded. The method returns true whenever it runs to the end; an error
            // inside it surfaces as an exception rather than as false.
            data = new MaTraceFileData();
            data.FileSpec = stcinfo.FileSpec;                            //サーボプラス仕様.
            data.FileType = stcinfo.FileType;                            //ファイル形式.
            data.MadeBy = stcinfo.MadeBy;                                //ファイル作製者.
            data.DateTime = stcinfo.DateTime;                            //ファイル作成日時.

            //サーボ個別情報.
            data.ServoInfo = Enumerable.Repeat(default(MaTraceServoInfo), stcinfo.MeasureAxes.Count).ToList();
            // Servo entries are built per measured axis and read stcinfo.ServoInfo at the same
            // index, so the source must hold at least as many servo entries as measure axes.
            for (int i = 0; i < stcinfo.MeasureAxes.Count; i++)
            {
                data.ServoInfo[i] = new MaTraceServoInfo();
                data.ServoInfo[i].axis = stcinfo.MeasureAxes[i].No;             // 軸.
                data.ServoInfo[i].axis_no = stcinfo.MeasureAxes[i].DataNo;      // 軸ローカル番号
                // The axis label is "#" followed by the local data number as two uppercase hex
                // digits. For example, DataNo 10 gives "#0A" and DataNo 3 gives "#03".
                data.ServoInfo[i].axis_str = "#" + stcinfo.MeasureAxes[i].DataNo.ToString("X2");
                data.ServoInfo[i].servo = stcinfo.ServoInfo[i].servo;           // サーボ機種.
                data.ServoInfo[i].servo_str = stcinfo.ServoInfo[i].servo_str;   // サーボ機種アスキー.
                // The same source string fills both the display copy and the file copy of the
                // servo model, so the two start out equal.
                data.ServoInfo[i].servo_str_file = stcinfo.ServoInfo[i].servo_str; // サーボ機種アスキー.ファイル.
                data.ServoInfo[i].y_mod = stcinfo.ServoInfo[i].y_mod;           // サーボのモジュール番号
                data.ServoInfo[i].y_mod_type = stcinfo.ServoInfo[i].y_mod_type; // サーボのモジュールタイプ
                data.ServoInfo[i].version = stcinfo.ServoInfo[i].version;       // サーボのバージョンチェック
                data.ServoInfo[i].capacity = stcinfo.ServoInfo[i].capacity;     // サーボ容量.
                data.ServoInfo[i].option = stcinfo.ServoInfo[i].option;         // サーボオプション.

                data.ServoInfo[i].option_str = stcinfo.ServoInfo[i].option_str; // アドバンストアスキー.
                data.ServoInfo[i].op_y_mod = stcinfo.ServoInfo[i].op_y_mod;     // アドバンストのモジュール番号
                data.ServoInfo[i].op_version = stcinfo.ServoInfo[i].op_version; // アドバンストのバージョンチェック
                data.ServoInfo[i].motor = stcinfo.ServoInfo[i].motor;           // モータ機種.
                data.ServoInfo[i].motor_str = stcinfo.ServoInfo[i].motor_str;   // モータ機種アスキー.
                data.ServoInfo[i].encoder = stcinfo.ServoInfo[i].encoder;       // エンコーダ機種.
                data.ServoInfo[i].en_version = stcinfo.ServoInfo[i].en_version; // エンコーダのバージョンチェック.
                data.ServoInfo[i].spec_ver = stcinfo.ServoInfo[i].spec_ver;     // 拡張PRMでのバージョン整合性チェック用
                data.ServoInfo[i].sv_control_type = stcinfo.ServoInfo[i].sv_control_type; // SVコントロール形式.
                data.ServoInfo[i].cSerialNo = stcinfo.ServoInfo[i].cSerialNo;   // シリアルNo(IPAQに格納されたサーボのシリアル番号.)
                // The option array takes the source array's length, and each element is a fresh
                // MaServoOptionInfo with its fields copied, so the result shares no option objects
                // with stcinfo.
                data.ServoInfo[i].clsOption = new MaServoOptionInfo[stcinfo.ServoInfo[i].clsOption.Length];   // オプション管理.
                for (int j = 0; j < data.ServoInfo[i].clsOption.Length; j++)
                {
                    data.ServoInfo[i].clsOption[j] = new MaServoOptionInfo();
                    data.ServoInfo[i].clsOption[j].nType = stcinfo.ServoInfo[i].clsOption[j].nType;   // 種別.
                    data.ServoInfo[i].clsOption[j].option = stcinfo.ServoInfo[i].clsOption[j].option; // サーボオプションコード.
                    data.ServoInfo[i].clsOption[j].op_y_mod = stcinfo.ServoInfo[i].clsOption[j].op_y_mod; // アドバンストのモジュール番号
                    data.ServoInfo[i].clsOption[j].op_ymod_type = stcinfo.ServoInfo[i].clsOption[j].op_ymod_type; // アドバンストのモジュールタイプ
                    data.ServoInfo[i].clsOption[j].op_ymod_version = stcinfo.ServoInfo[i].clsOption[j].op_ymod_version; // アドバンストのバージョンチェック
                }
            }

            //オプションパラメータ.
            data.Options = Enumerable.Repeat(default(MaTraceOptionItem), stcinfo.Options.Length).ToList();
            for (int i = 0; i < stcinfo.Options.Length; i++)
            {
                data.Options[i] = new MaTraceOptionItem();
                // The option number is cast to ushort to fit MaTraceOptionItem.Option.
                data.Options[i].Option = (ushort)stcinfo.Options[i].Option;        //オプションナンバー.
                data.Options[i].Value = stcinfo.Options[i].Value;                  //オプションナンバーに対応する値.
            }

            //トレース情報.
            data.DataLength = stcinfo.DataLength;                                //波形サイズ: 1:2byte 2:4byte.
            data.DataTrace = Enumerable.Repeat(default(MaTraceItem), stcinfo.DataTrace.Length).ToList();
            for (int i = 0; i < stcinfo.DataTrace.Length; i++)
            {
                // When FileSpec is below 17, only indexes 0 to 2 are converted, and later slots
                // keep the default(MaTraceItem) value from Enumerable.Repeat. For example, with
                // FileSpec 16 and five entries, slots 3 and 4 are left at the default.
                if (stcinfo.FileSpec >= 17 || i <= 2)
                {
                    data.DataTrace[i] = new MaTraceItem();
                    data.DataTrace[i].Id = stcinfo.DataTrace[i].Id;
                    data.DataTrace[i].Name = stcinfo.DataTrace[i].Name;            //トレースアナログ変数名[0:a1.]
                    data.DataTrace[i].Status = stcinfo.DataTrace[i].Status;
                    data.DataTrace[i].Unit = stcinfo.DataTrace[i].Unit;            //トレースアナログ変数単位[0:min-rpm]
                    // Colors are turned into the UI form through ConvertColor, the same conversion
                    // used for the cursor colors below.
                    data.DataTrace[i].ItemColor = ConvertColor(stcinfo.DataTrace[i].ItemColor);          //トレースアナログカラー情報
                }
            }

            data.IOTrace = Enumerable.Repeat(default(MaTraceItem), stcinfo.IOTrace.Length).ToList();
            for (int i = 0; i < stcinfo.IOTrace.Length; i++)
            {
                // The IO list follows the same FileSpec rule as the analog list: below 17, only
                // the first three slots are filled.
                if (stcinfo.FileSpec >= 17 || i <= 2)
                {
                    data.IOTrace[i] = new MaTraceItem();
                    data.IOTrace[i].Id = stcinfo.IOTrace[i].Id;
                    data.IOTrace[i].Name = stcinfo.IOTrace[i].Name;                //トレースIO変数名[0:IO1]
                    data.IOTrace[i].Status = stcinfo.IOTrace[i].Status;
                    data.IOTrace[i].Unit = stcinfo.IOTrace[i].Unit;                //トレースIO変数単位["ON"]
                    data.IOTrace[i].ItemColor = ConvertColor(stcinfo.IOTrace[i].ItemColor);          //トレースIOカラー情報
                }
            }

            data.SamplingCycle = stcinfo.SamplingCycle;                          //サンプリングサイクル.
            data.MinCycle = stcinfo.MinCycle;                                    //サンプリングサイクル最小値.
            data.MaxCycle = stcinfo.MaxCycle;                                    //サンプリングサイクル最大値.
            data.SettingCycle = stcinfo.SamplingCount;                           //サンプリングカウント設定値.
            data.SamplingCount = stcinfo.SamplingCount;                          //サンプリングカウント サンプリング数(0固定)
            data.DataSize = stcinfo.DataSize;                                    //トレースデータ数.
            data.TrigCond = (ushort)stcinfo.TrigCond;                            //トリガ条件[0:一方により 1:両方すべてにより]
            data.TriggerAxisA = stcinfo.TriggerAxisA;                            //第一トリガ対象1軸[1～n]
            data.TriggerObjectA = stcinfo.TriggerObjectA;                        //トリガオブジェクト1[0:無 1～50:a1～a50 101～116:io1～io16]
            // Trigger object codes work like this: 0 means none, 1 to 99 select analog entry
            // code-1, and 100 and above select IO entry code-101. For example, 3 gives
            // DataTrace[2] and 102 gives IOTrace[1]. The name is read from the lists converted
            // above, so this step must come after those loops.
            if (stcinfo.TriggerObjectA > 0)
            {
                if (stcinfo.TriggerObjectA < 100)
                {
                    data.TriggerPrmA = data.DataTrace[stcinfo.TriggerObjectA - 1].Name;   //トリガトレース1変数
                }
                else
                {
                    data.TriggerPrmA = data.IOTrace[stcinfo.TriggerObjectA - 100 - 1].Name;   //トリガトレース1変数
                }
            }
            data.TriggerLevelA = stcinfo.TriggerLevelA;                          //トリガトレース1レベル値
            data.EddgeTypeA = ConvertEdgeTypeName(stcinfo.EddgeTypeA);           //トリガトレース1エッジタイプ
            data.TriggerAxisB = stcinfo.TriggerAxisB;                            //第二トリガ対象1軸[1～n]
            data.TriggerObjectB = stcinfo.TriggerObjectB;                        //トリガオブジェクト2[0:無 1～50:a1～a50 101～116:io1～io16]
            // The second trigger is decoded the same way. When its code is 0, TriggerPrmB is left
            // unassigned.
            if (stcinfo.TriggerObjectB > 0)
            {
                if (stcinfo.TriggerObjectB < 100)
                {
                    data.TriggerPrmB = data.DataTrace[stcinfo.TriggerObjectB - 1].Name;   //トリガトレース2変数
                }
                else
                {
                    data.TriggerPrmB = data.IOTrace[stcinfo.TriggerObjectB - 100 - 1].Name;   //トリガトレース2変数
                }
            }
            data.TriggerLevelB = stcinfo.TriggerLevelB;                          //トリガトレース2レベル値
            data.EddgeTypeB = ConvertEdgeTypeName(stcinfo.EddgeTypeB);           //トリガトレース2エッジタイプ
            data.PriTrigger = stcinfo.PriTrigger;                                //第一トリガ点
            data.ComboLeftVal1 = stcinfo.ComboLeftVal1;                          //コンビネーション 左領域値１
            data.ComboLeftCycle1 = stcinfo.ComboLeftCycle1;                      //コンビネーション 左領域周期１
            data.ComboLeftVal2 = stcinfo.ComboLeftVal2;                          //コンビネーション 左領域値２
            data.ComboLeftCycle2 = stcinfo.ComboLeftCycle2;                      //コンビネーション 左領域周期２
            data.ComboLeftVal3 = stcinfo.ComboLeftVal3;                          //コンビネーション 左領域値３
            data.ComboLeftCycle3 = stcinfo.ComboLeftCycle3;                      //コンビネーション 左領域周期３
            data.ComboLeftVal4 = stcinfo.ComboLeftVal4;                          //コンビネーション 左領域値４
            data.ComboLeftCycle4 = stcinfo.ComboLeftCycle4;                      //コンビネーション 左領域周期４
            data.ComboBaseVal = stcinfo.ComboBaseVal;                            //コンビネーション基準指令値
            data.IsUserPrmRead = stcinfo.IsUserPrmRead;                          // ユーザー設定値読み込みありなし

            //選択サーボ分のPRM[MAX=10].
            data.MeasureAxes = Enumerable.Repeat(default(MaMeasureAxisItem), stcinfo.MeasureAxes.Count).ToList();
            for (int i = 0; i < stcinfo.MeasureAxes.Count; i++)
            {
                data.MeasureAxes[i] = new MaMeasureAxisItem();
                // Only the axis number and its data number are carried over for each measured
                // axis, in the same order as the servo entries built above.
                data.MeasureAxes[i].No = stcinfo.MeasureAxes[i].No;                 // 軸.
                data.MeasureAxes[i].DataNo = stcinfo.MeasureAxes[i].DataNo;         // Dataに対する軸
            }

            data.GDataSliderLeftPos = Enumerable.Repeat(default(int), stcinfo.GDataSliderLeftPos.Length).ToList();
            for (int i = 0; i < stcinfo.GDataSliderLeftPos.Length; i++)
            {
                data.GDataSliderLeftPos[i] = stcinfo.GDataSliderLeftPos[i];      // [2]スライダー左側位置

            }
            data.GDataScrollBarPos = stcinfo.GDataScrollBarPos;                  // [2]スクロールバー位置
            data.GDataIOSelect = stcinfo.GDataIOSelect;                          // [6]IO情報ボタンの選択状態 
            data.GDataCursolSelect = stcinfo.GDataCursolSelect;                  // [4]カーソルボタンの選択状態
            data.GDataButton = stcinfo.GDataButton;                              // [1]ボタンの押下状態　押下時にデータをGIO情報に記憶して切り替えるときに復元する

            // Each row that Repeat creates is overwritten inside the loop, so every row ends up as
            // its own list. A [4,2] source gives 4 lists of 2 values, with GetLength(0) as the row
            // count and GetLength(1) as the column count.
            data.GDataCursolPos = Enumerable.Repeat(new List<double>(), stcinfo.GDataCursolPos.GetLength(0)).ToList();
            for (int i = 0; i < stcinfo.GDataCursolPos.GetLength(0); i++)
            {
                data.GDataCursolPos[i] = Enumerable.Repeat(default(double), stcinfo.GDataCursolPos.GetLength(1)).ToList();
                for (int j = 0; j < stcinfo.GDataCursolPos.GetLength(1); j++)
                {
                    data.GDataCursolPos[i][j] = stcinfo.GDataCursolPos[i, j];     // [4][2]カーソルの位置
                }
            }

            // Reserved areas are copied element by element into new lists of the source length, so
            // an empty source array gives an empty list.
            data.GDataintDummy = Enumerable.Repeat(default(int), stcinfo.GDataintDummy.Length).ToList();
            for (int i = 0; i < stcinfo.GDataintDummy.Length; i++)
            {
                data.GDataintDummy[i] = stcinfo.GDataintDummy[i];               // [16]予備領域
            }
            data.GDatalongDummy = Enumerable.Repeat(default(uint), stcinfo.GDatalongDummy.Length).ToList();
            for (int i = 0; i < stcinfo.GDatalongDummy.Length; i++)
            {
                data.GDatalongDummy[i] = stcinfo.GDatalongDummy[i];              // [16]予備領域
            }
            data.GDatadoubleDummy = Enumerable.Repeat(default(double), stcinfo.GDatadoubleDummy.Length).ToList();
            for (int i = 0; i < stcinfo.GDatadoubleDummy.Length; i++)
            {
                data.GDatadoubleDummy[i] = stcinfo.GDatadoubleDummy[i];           // [16]予備領域
            }
            // string.Empty only seeds the list; every slot is then overwritten with the source
            // value, including null values.
            data.GDatastringDummy = Enumerable.Repeat(string.Empty, stcinfo.GDatastringDummy.Length).ToList();
            for (int i = 0; i < stcinfo.GDatastringDummy.Length; i++)
            {
                data.GDatastringDummy[i] = stcinfo.GDatastringDummy[i];            // [16]予備領域
            }

            data.CursorA_Color = ConvertColor(stcinfo.CursorA_Color);                                          //カーソルAカラー情報
            data.CursorB_Color = ConvertColor(stcinfo.CursorB_Color);                                          //カーソルBカラー情報

            ret = true;
            return ret;
        }

        /// <summary>
        /// 取得モータ情報(STC)を各選択コンボに反映.
        /// </summary>
        /// <param name="setData">モータ情報.</param>
        /// <returns>成功:TRUE 失敗:false.</returns>
        private bool SetStcData(MaTraceFileData setData)
        {
            bool ret = false;

            //サンプリング周期を計算する
            SamplingTimeVal = setData.SamplingCycle * (int)setData.SettingCycle;


            //アドバンスドチェック
            if (setData.DataLength == 2)
            {
                // DataLength 2 turns on the advanced check and sets m_dSizeChange to 0.5. Any
                // other value, including 1, clears the check and uses 1.0. GetCopyData maps the
                // check back to 1 or 2.
                this.IsCheckedAdvanced = true;
                this.m_dSizeChange = 0.5;
            }
            else
            {
                this.IsCheckedAdvanced = false;
                this.m_dSizeChange = 1.0;
            }
            //サンプリング数コンボボックスの選択
            ItemComboBase sampling = SamplingComboInfo.FirstOrDefault(p => p.Val == setData.DataSize);
            // A count not in the combo list falls back to the first entry, so the list must be
            // non-empty.
            if (sampling != null)
            {
                SelectComboSampling = sampling;
            }
            else
            {
                SelectComboSampling = SamplingComboInfo[0];
            }

            //対象軸コンボボックスの選択
            //トリガー対象コンボボックスの選択
            ItemComboBase targetaxisa = TargetAxisListInfo.FirstOrDefault(p => p.Val == setData.TriggerAxisA);
            // Trigger axes use the same fallback as the sampling count. An axis value not found in
            // TargetAxisListInfo selects the list's first entry, so both A and B can end up on
            // that entry.
            if (targetaxisa != null)
            {
                SelectComboTargetAxisA = targetaxisa;
            }
            else
            {
                SelectComboTargetAxisA = TargetAxisListInfo[0];
            }

            ItemComboBase targetaxisb = TargetAxisListInfo.FirstOrDefault(p => p.Val == setData.TriggerAxisB);
            if (targetaxisb != null)
            {
                SelectComboTargetAxisB = targetaxisb;
            }
            else
            {
                SelectComboTargetAxisB = TargetAxisListInfo[0];
            }

            //開始トリガー条件
            this.InitSelectTriggerCondi(setData);

            //Analog
            this.InitSelectAnalog(setData, true);

            //IO
            this.InitSelectIO(setData);

            //index0はEdit
            this.ReCreateTriggerTargetInfo(false);

            //選択した開始トリガ条件目標1
            uint findId1 = 0x7FFF;
            // 0x7FFF stays as the search key when no trigger object is set. If no combo entry
            // carries that Id_Normal, the lookup below falls back to index 0.
            TracePrmType ptype1 = TracePrmType.Edit;
            // The code decoding matches ConvertMaFiledata, but this reads the entry's Id rather
            // than its Name. For example, code 101 reads IOTrace[0].Id.
            if (setData.TriggerObjectA > 0)
            {
                if (setData.TriggerObjectA < 100)
                {
                    findId1 = setData.DataTrace[setData.TriggerObjectA - 1].Id;
                    ptype1 = TracePrmType.Analog;
                }
                else
                {
                    findId1 = setData.IOTrace[setData.TriggerObjectA - 100 - 1].Id;
                    ptype1 = TracePrmType.IO;
                }
            }

            // The search matches Id_Normal against the list rebuilt by ReCreateTriggerTargetInfo
            // above, so that call must run before this lookup.
            var taga = TriggerTargetComboInfo.FirstOrDefault(p => p.Id_Normal == findId1);
            if (taga != null)
            {
                this.TriggerTargetAItem = taga;
            }
            else
            {
                this.TriggerTargetAItem = TriggerTargetComboInfo[0];
            }

            //選択した開始トリガ条件目標2
            uint findId2 = 0x7FFF;
            TracePrmType ptype2 = TracePrmType.Edit;
            // The second trigger target is resolved the same way, with its own 0x7FFF default and
            // the same fallback to index 0.
            if (setData.TriggerObjectB > 0)
            {
                if (setData.TriggerObjectB < 100)
                {
                    findId2 = setData.DataTrace[setData.TriggerObjectB - 1].Id;
                    ptype2 = TracePrmType.Analog;
                }
                else
                {
                    findId2 = setData.IOTrace[setData.TriggerObjectB - 100 - 1].Id;
                    ptype2 = TracePrmType.IO;
                }
            }

            // Both trigger targets search the same rebuilt list, so A and B can resolve to the
            // same entry.
            var tagb = TriggerTargetComboInfo.FirstOrDefault(p => p.Id_Normal == findId2);
            if (tagb != null)
            {
                this.TriggerTargetBItem = tagb;
            }
            else
            {
                this.TriggerTargetBItem = TriggerTargetComboInfo[0];
            }

            //トリガポイント
            InitSetPriTriggerVal(setData);

            //トリガレベル値1,トリガレベル値2
            InitSetTriggerLvVal(setData);

            //開始トリガタイプ
            this.InitSelectTriggerType(setData);

            //選択オプション
            this.InitSelectOption(setData);

            // Returns true whenever it runs to the end; the method has no failure path of its own.
            ret = true;
            return ret;
        }

        /// <summary>
        /// エクスポートボタンクリック.
        /// </summary>
        private void ClickExport()
        {
            // The WinForms save dialog is disposed by the using block, whether the user saves or
            // cancels.
            using (System.Windows.Forms.SaveFileDialog eq = new System.Windows.Forms.SaveFileDialog())
            {
                eq.Title = _resourceService.GetResourceString(_resxName, @"WINDOW_TITLE_SETTING");
                eq.Filter = _resourceService.GetResourceString(_resxName, @"FILTER_SET_FILE");
                eq.RestoreDirectory = true;
                eq.FilterIndex = 1;
                // The default name is the current local time as fourteen digits, from year through
                // second, followed by the .stc extension.
                eq.FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".stc";

                // Any result other than OK, such as Cancel, leaves without writing and without a
                // message.
                if (eq.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                //StcFile保存実行
                if (!SaveStcFile(eq.FileName))
                {
                    // SaveStcFile signals failure by returning false, which is shown as a
                    // hand-icon message with a single OK button.
                    _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, @"MSG_STC_SAVE_ERROR"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// コピー.
        /// </summary>
        private void ClickCopy()
        {
            // Without a selected servo nothing is copied, and the paste state is left as it was.
            if (SelectServo == null)
            {
                return;
            }

            ItemCopyTraceSetting cts = new ItemCopyTraceSetting();
            if (GetCopyData(ref cts))
            {
                // Passing false to SetDataObject means the object is not kept on the clipboard
                // after the application exits. Paste is enabled only after a successful copy.
                Clipboard.SetDataObject(cts, false);
                this.IsEnabledPaste = true;
            }
            else
            {
                // GetCopyData returns false when any step inside it throws, for example when an
                // analog, IO or trigger selection is unset.
                _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, @"MSG_ERR_COPY"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 貼り付け
        /// </summary>
        private void ClickPaste()
        {
            // Paste does nothing when the clipboard is empty, holds another format, or yields null
            // when converted to the type. Only a failing SetCopyData shows an error.
            IDataObject data = System.Windows.Clipboard.GetDataObject();

            if (data != null)
            {
                if (data.GetDataPresent(typeof(ItemCopyTraceSetting)))
                {
                    ItemCopyTraceSetting cts = data.GetData(typeof(ItemCopyTraceSetting)) as ItemCopyTraceSetting;
                    if (cts != null)
                    {
                        if (SetCopyData(cts))
                        {
                            // On success the same object is put back on the clipboard, again with
                            // copy set to false.
                            Clipboard.SetDataObject(cts, false);
                        }
                        else
                        {
                            _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, @"MSG_ERR_PASTE"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// コピーデータセット.
        /// </summary>
        /// <param name="cts">コピーデータ.</param>
        private bool GetCopyData(ref ItemCopyTraceSetting cts)
        {
            bool ret = false;
            // Every read below sits inside the try. Any exception, such as a null selected item,
            // is swallowed, and the method returns false with cts possibly half filled.
            try
            {
                cts.SamplingTime = this.SamplingTimeVal;
                cts.ComboSamplingVal = this.SelectComboSampling.Val;

                if (this.IsCheckedAdvanced == false)
                {
                    // Advanced unchecked maps to 1 and checked maps to 2, the same codes that
                    // SetStcData reads from DataLength.
                    cts.DataLength = 1;
                }
                else
                {
                    cts.DataLength = 2;
                }

                // There are four analog slots and four IO slots. The switch maps index 0 to 3 onto
                // the Analog1 to Analog4 and IO1 to IO4 properties.
                int nCount = 4;
                //Analogパラメータ４種
                cts.SelectAnalogList = new List<ItemCopySelectTrace>();
                for (int i = 0; i < nCount; i++)
                {
                    ItemCopySelectTrace e = new ItemCopySelectTrace();
                    ItemTraceSetInfoE info = null;
                    Brush brush = null;

                    switch (i)
                    {
                        case 0:
                            info = this.Analog1Item;
                            brush = this.Analog1Color;
                            break;
                        case 1:
                            info = this.Analog2Item;
                            brush = this.Analog2Color;
                            break;
                        case 2:
                            info = this.Analog3Item;
                            brush = this.Analog3Color;
                            break;
                        case 3:
                            info = this.Analog4Item;
                            brush = this.Analog4Color;
                            break;
                    }

                    // Only the parameter's Id_Normal and the converted color go into the copy, not
                    // the selected item itself.
                    e.ParamID = info.Id_Normal;
                    e.ItemColor = ConvertColor(brush);
                    cts.SelectAnalogList.Add(e);
                }

                //IOパラメータ４種
                cts.SelectIOList = new List<ItemCopySelectTrace>();
                for (int i = 0; i < nCount; i++)
                {
                    ItemCopySelectTrace e = new ItemCopySelectTrace();
                    ItemTraceSetInfoE info = null;
                    Brush brush = null;

                    switch (i)
                    {
                        case 0:
                            info = this.IO1Item;
                            brush = this.IO1Color;
                            break;
                        case 1:
                            info = this.IO2Item;
                            brush = this.IO2Color;
                            break;
                        case 2:
                            info = this.IO3Item;
                            brush = this.IO3Color;
                            break;
                        case 3:
                            info = this.IO4Item;
                            brush = this.IO4Color;
                            break;
                    }

                    // IO slots are stored the same way, as an id plus a converted color, in slot
                    // order 1 to 4.
                    e.ParamID = info.Id_Normal;
                    e.ItemColor = ConvertColor(brush);
                    cts.SelectIOList.Add(e);
                }

                //トリガ条件
                cts.TriCond = this.SelectComboTriggerCondi.Val;

                //トリガポイント
                cts.PriTrigger = (ushort)this.PriTriggerVal;

                //トリガ1
                cts.TriggerA = new ItemCopyTriTarget();
                cts.TriggerA.ParamType = this.TriggerTargetAItem.PrmType;
                // IsSelect is false only for the Edit type, so a trigger left on that entry is
                // copied as not selected; its ParamID is still copied.
                if (this.TriggerTargetAItem.PrmType.Equals(TracePrmType.Edit))
                {
                    cts.TriggerA.IsSelect = false;
                }
                else
                {
                    cts.TriggerA.IsSelect = true;
                }
                // The axis value from the combo is cast to ushort, and the level and edge type are
                // taken as they are.
                cts.TriggerA.TriggerAxis = (ushort)this.SelectComboTargetAxisA.Val;
                cts.TriggerA.ParamID = this.TriggerTargetAItem.Id_Normal;
                cts.TriggerA.TriggerLevel = this.TriALvVal;
                cts.TriggerA.EddgeType = this.SelectComboTriggerTypeA.Val;

                //トリガ2
                cts.TriggerB = new ItemCopyTriTarget();
                cts.TriggerB.ParamType = this.TriggerTargetBItem.PrmType;
                // Trigger B applies the same Edit rule to its own target, axis, level and edge
                // type.
                if (this.TriggerTargetBItem.PrmType.Equals(TracePrmType.Edit))
                {
                    cts.TriggerB.IsSelect = false;
                }
                else
                {
                    cts.TriggerB.IsSelect = true;
                }
                cts.TriggerB.TriggerAxis = (ushort)this.SelectComboTargetAxisB.Val;
                cts.TriggerB.ParamID = this.TriggerTargetBItem.Id_Normal;
                cts.TriggerB.TriggerLevel = this.TriBLvVal;
                cts.TriggerB.EddgeType = this.SelectComboTriggerTypeB.Val;

                //選択オプション
                if (IsOptionChecked)
                {
                    // When the option check box is off, 0 is stored instead of the combo value.
                    cts.SelectOption = this.SelectComboOption.Val;
                }
                else
                {
                    cts.SelectOption = 0;
                }

                // This is reached only when every assignment above has succeeded.
                ret = true;
            }
            catch { }

            return ret;
        }
        #endregion
    }
}
