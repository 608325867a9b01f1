/*
 * Provides safety-related dialogs and parameter helpers for the servo adapters: filtering
 * parameter ids in the 7000-7999 safety range, asking whether a component has security parameters,
 * and showing confirmation, warning and initialisation dialogs. A Yes or OK answer maps to RTN_OK
 * and every other answer to RTN_CANCEL. Each dialog method runs on the WPF UI thread, re-entering
 * itself through Dispatcher.Invoke when called from another thread, so the caller receives the
 * answer synchronously. The constructor argument chooses which dialog ShowInputDialog shows, and
 * Code records which branch ran. Services are resolved from StaticAdapterClass.Container on each
 * call.
 */
using System;
using System.Collections.Generic;
using NorroBex.Infrastructure.Interfaces;
using System.Windows;
using Microsoft.Practices.Unity;
using System.Windows.Controls;
using System.Windows.Forms;
using NorroBex.Infrastructure.Service;
using Application = System.Windows.Application;
using MessageBox = System.Windows.Forms.MessageBox;

namespace NorroBex.Functions.Adapter
{
    public class SafetyServoAdapter

    {
        //共通
        public const UInt32 RTN_OK = 0x00000000;
        /// <summary>
        /// Returned for every dialog answer other than Yes or OK.
        /// </summary>
        public const UInt32 RTN_CANCEL = 0x00000001;
        public const UInt32 SAFETY_PARAMETERID_FIRST = 0x00001B58;//7000
        public const UInt32 SAFETY_PARAMETERID_END = 0x00001F3F;//7999
        /// <summary>
        /// Carries the dialog's checkbox state out of the dispatched call; being a class, the same
        /// instance is seen inside the UI-thread lambda and by the caller.
        /// </summary>
        private class SefetyInputDialogParameter
        {
            // <summary>
            // 安全ターゲット変更フラグ
            // </summary>
            public bool IsSafetyTarget { get; set; }

            // <summary>
            // コンストラクタ
            // </summary>
            public SefetyInputDialogParameter()
            {
                //変数初期化
                IsSafetyTarget = false;
            }
        }
        /// <summary>
        /// Set once by the constructor. The value 1 selects the Yes/No confirmation in
        /// ShowInputDialog, and any other value selects the OK/Cancel warning; FunctionServoAdapter
        /// constructs with 1.
        /// </summary>
        private readonly ushort  para1;
        //事象発生に対する警報コードの値を格納するための変数名
        public UInt16 Code { get; private set; }

        //リソース名
        private const string _resxName = "NorroBex.Modules.Parameter.Properties.Resources";

        /// <summary>
        /// <para>コンストラクタ</para>
        /// </summary>
        public SafetyServoAdapter(ushort pm1)
        {
            para1 = pm1;
            // Code stays 0 until ShowInputDialog sets it.
            Code = 0;
        }

        /// <summary>
        /// Returns true as soon as any id lies in the inclusive safety range, e.g. {100, 7000}
        /// gives true. An empty array, or one like {6999, 8000}, gives false.
        /// </summary>
        public bool CheckSefetyParameterID(System.UInt32[] paramIDList)
        {
            foreach (UInt32 id in paramIDList)
            {
                if ((id >= SAFETY_PARAMETERID_FIRST) && (id <= SAFETY_PARAMETERID_END))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true only when YeExistSecurityPrmIF sets exist to exactly 1. The call's own
        /// return value is not checked, so if exist stays 0 the result is false.
        /// </summary>
        public bool CheckSefetyParameter(UInt32 compornentId)
        {
            UInt16 exist = 0;
            IFunctionServo functionServo = StaticAdapterClass.Container.Resolve<IFunctionServo>();

            List<UInt32> comIdList = new List<UInt32>();

            functionServo.YeExistSecurityPrmIF(compornentId, ref exist);
            
            if (exist == 1)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// In both branches the ref flag receives the dialog's checkbox state, Code is set after
        /// the dialog closes (123 on the confirmation path, 456 on the warning path), and the
        /// dialog's RTN_OK or RTN_CANCEL is returned.
        /// </summary>
        public UInt32 ShowInputDialog(ref bool IsSafetyTarget)
        {
            SefetyInputDialogParameter inputParam = new SefetyInputDialogParameter();

            inputParam.IsSafetyTarget = false;

             
            if (para1 == 1) 
            {
                UInt32 ret = ShowSefetyInputDialog(inputParam);

                IsSafetyTarget = inputParam.IsSafetyTarget;

                  Code = 123;
                return ret;
            }
            else 
            {
                UInt32 ret = ShowWarningMsg(inputParam);

                Code = 456;

                IsSafetyTarget = inputParam.IsSafetyTarget;


                return ret;
            }
        }

        /// <summary>
        /// <para>「安全ターゲットの設定を行いますか？」ダイアログを表示する</para>
        /// <para>表示前に必要な値のチェックは行わない</para>
        /// </summary>
        private UInt32 ShowSefetyInputDialog(SefetyInputDialogParameter parameter)
        {
            UInt32 ret = RTN_CANCEL;   //戻り値

            bool checkBoxValue = false; //チェックボックスの値
            // Message boxes must be shown on the UI thread; the else branch re-enters this method
            // there.
            if (Application.Current.Dispatcher.CheckAccess())
            {
                IMessageBoxService messageBoxService = StaticAdapterClass.Container.Resolve<IMessageBoxService>();

                IResourceService resourceService = StaticAdapterClass.Container.Resolve<IResourceService>();

                string msg1 = resourceService.GetResourceString(_resxName, "MB_WARN_INIT_BEFORE_SUMMARY");
                string msg2 = resourceService.GetResourceString(_resxName, "MB_CONF_PARAMETER_WRITE");

                DialogResult dialogReturn = messageBoxService.SafetyShowMsg(msg1, msg2,
                                                                                  ref checkBoxValue, MessageBoxIcon.Information,
                                                                                  MessageBoxButtons.YesNo, DialogResult.Yes);

                // The checkbox state is stored whichever button was pressed.
                parameter.IsSafetyTarget = checkBoxValue;

                if (dialogReturn == DialogResult.Yes)
                {
                    ret = RTN_OK;
                }
                else
                {
                    ret = RTN_CANCEL;
                }
            }
            else
            {
                // Invoke blocks this thread and returns the nested call's result, so parameter is
                // already updated when ret is assigned.
                ret = Application.Current.Dispatcher.Invoke(() => ShowSefetyInputDialog(parameter));
            }

            return ret;


        }

        /// <summary>
        /// <para>書込み時に，安全ターゲットのパラメータが含まれているが設定されていない場合の警告ダイアログを表示する</para>
        /// </summary>
        private UInt32 ShowWarningMsg(SefetyInputDialogParameter parameter)
        {
            bool checkBoxValue = false; //チェックボックスの値

            UInt32 ret = RTN_CANCEL;    //戻り値

            if (Application.Current.Dispatcher.CheckAccess())
            {
                IResourceService resourceService = StaticAdapterClass.Container.Resolve<IResourceService>();
                IMessageBoxService messageBoxService = StaticAdapterClass.Container.Resolve<IMessageBoxService>();
                string msg1 = resourceService.GetResourceString(_resxName, "MB_WARN_INIT_BEFORE_SUMMARY");
                string msg2 = resourceService.GetResourceString(_resxName, "MB_WARN_INIT_BEFORE_EXP");
                // Cancel is the default button, so accepting requires an explicit OK.
                DialogResult dialogReturn = messageBoxService.SafetyShowWarningMsg(msg1, msg2,
                                                                                         ref checkBoxValue, MessageBoxService.WarningType.Caution,
                                                                                         MessageBoxButtons.OKCancel, DialogResult.Cancel);

                parameter.IsSafetyTarget = checkBoxValue;

                if (dialogReturn == DialogResult.OK)
                {
                    ret = RTN_OK;
                }
                else
                {
                    ret = RTN_CANCEL;
                }
            }
            else
            {
                ret = Application.Current.Dispatcher.Invoke(() => ShowWarningMsg(parameter));
            }

            return ret;
        }

        /// <summary>
        /// Widens the 16-bit type to ShowInitWarningDialog's 32-bit parameter; there is no other
        /// logic.
        /// </summary>
        public UInt32 ShowInitialWarningDialog(UInt16 initializeType)
        {
            return (ShowInitWarningDialog(initializeType));
        }

        /// <summary>
        /// <para>"パラメータの初期化を実行しますか？" 初期化警告メッセージボックスを表示する</para>
        /// </summary>
        /// <param name="initializeType">パラメータ初期化タイプ</param>
        /// <returns>RTN_OK（OKボタン押下）／RTN_CANCEL（それ以外）</returns>
        private UInt32 ShowInitWarningDialog(UInt32 initializeType)
        {
            UInt32 ret = RTN_CANCEL;

            if (Application.Current.Dispatcher.CheckAccess())
            {
                IResourceService resourceService = StaticAdapterClass.Container.Resolve<IResourceService>();
                IMessageBoxService messageBoxService = StaticAdapterClass.Container.Resolve<IMessageBoxService>();
                string msg1 = resourceService.GetResourceString(_resxName, "MB_WARN_INIT_BEFORE_SUMMARY");
                string msgId = string.Empty;

                // Types 1, 7 and 6 select the detail message; any other value leaves msgId empty.
                switch (initializeType)
                {
                    case 1:
                        msgId = "MB_WARN_INIT_BEFORE_EXP";
                        break;
                    case 7:
                        msgId = "MB_WARN_INIT_ALL_BEFORE_EXP";
                        break;
                    case 6:
                        msgId = "MB_WARN_INIT_PRFOFINET_BEFORE_EXP";    //PROONETパラメータのみ初期化
                        break;
                    default:
                        break;
                }

                string msg2 = resourceService.GetResourceString(_resxName, msgId);
                DialogResult dialogReturn = messageBoxService.ShowWarningMsg(msg1, msg2, MessageBoxService.WarningType.Caution,
                                                                             MessageBoxButtons.OKCancel, DialogResult.Cancel);
                if (dialogReturn == DialogResult.OK)
                {
                    ret = RTN_OK;
                }
                else
                {
                    ret = RTN_CANCEL;
                }
            }

            else
            {
                // Invoke returns the result computed on the UI thread to this caller.
                ret = Application.Current.Dispatcher.Invoke(() => ShowInitWarningDialog(initializeType));
            }

            return ret;
        }



        /// <summary>
        /// ViewからIShowProgressWindowを呼び出して
        /// プログレスバーを立ち上げる
        /// </summary>
        public void ShowProgressWindow()
        {
            // Only shows the window; it does not create or configure it.
            IProgressWindowService myProgressBar = StaticAdapterClass.Container.Resolve<IProgressWindowService>();
            myProgressBar.ShowProgressWindow();

            return;
        }

        /// <summary>
        /// 指定したサーボのオプションで知らせている警報を取得して
        /// 以下条件で表示しているか判定する
        /// そのサーボのモニタでオプションアラーム1～3(WarningGroup7～9)が通知されていた場合、true
        /// サーボが安全機能搭載モデルの場合、true
        /// 上記以外の場合、false
        /// </summary>
        /// <param name="axis">軸アドレス</param>
        /// <returns>true(安全機能のアラームが表示されている)、false(上記以外)</returns>
        public bool GetSafetyOptionAlarmInfo(ushort axis)
        {
            // Returns false when GetAlarmInfo finds no alarm for the axis; otherwise
            // IsSafetyOptionAlarm decides.
            bool res = false;
            uint comId = 0;

            ServoAdapterData servoAdapterData = new ServoAdapterData();
            if (servoAdapterData.GetAlarmInfo(axis, ref comId))
            {
                res = servoAdapterData.IsSafetyOptionAlarm(comId);
            }

            return res;
        }

        public void DispSafetyOptionAlarmMessage()
        {
            IResourceService resourceService = StaticAdapterClass.Container.Resolve<IResourceService>();
            IApplicationInfoService svc = StaticAdapterClass.Container.Resolve<IApplicationInfoService>();
            string title = svc.GetApplicationTitle();

            // Shown directly through the WinForms MessageBox, not through IMessageBoxService or
            // the dispatcher, with the application title as caption.
            MessageBox.Show(resourceService.GetResourceString(_resxName, "MB_WARN_SAFETY_ALARM"),
                            title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Copies the safety-range entries among the first nNum ids, with their value and success
        /// flag, to the front of the output arrays in their original order. Example: ids {100,
        /// 7000, 7500, 8000} with nNum 4 give safetyPrmIdList[0]=7000 and [1]=7500. The output
        /// arrays need at least as many slots as matches, a count GetSafetyParameterNum can supply.
        /// Slots after the matches are left untouched.
        /// </summary>
        public void GetSafetyParameter(
            UInt16 nNum,
            ref UInt32[] prmIdList,
            ref EvlavanServoPRMVALUEINFO[] prmDataList,
            ref UInt32[] safetyPrmIdList,
            ref EvlavanServoPRMVALUEINFO[] safetyPrmDataList)
        {
            UInt32 safetyPrmCnt = 0;

            for (UInt32 cnt = 0; cnt < nNum; cnt++)
            {
                if ((prmIdList[cnt] >= SAFETY_PARAMETERID_FIRST) && (prmIdList[cnt] <= SAFETY_PARAMETERID_END))
                {
                    safetyPrmIdList[safetyPrmCnt] = prmIdList[cnt];
                    safetyPrmDataList[safetyPrmCnt].lValue = prmDataList[cnt].lValue;
                    safetyPrmDataList[safetyPrmCnt].nSuccess = prmDataList[cnt].nSuccess;

                    safetyPrmCnt++;
                }
            }
        }

        /// <summary>
        /// Adds the number of safety-range ids among the first nNum to safetyNum without resetting
        /// it, so callers must start it at 0. With the example ids above it adds 2.
        /// </summary>
        public void GetSafetyParameterNum(
            UInt16 nNum,
            ref UInt32[] prmIdList,
            ref UInt16 safetyNum)
        {
            for (UInt32 cnt = 0; cnt < nNum; cnt++)
            {
                if ((prmIdList[cnt] >= SAFETY_PARAMETERID_FIRST) && (prmIdList[cnt] <= SAFETY_PARAMETERID_END))
                {
                    safetyNum++;
                }
            }
        }

        /// <summary>
        /// The display index comes from the component's parent, and the external address from the
        /// component itself. Always returns true, whatever the lookups find.
        /// </summary>
        public bool GetServoIndex( UInt32 compornentId, ref string Index, ref string ExAddr)
        {
            UInt32 parentId = 0;

            IProductInfoService productInfoService = StaticAdapterClass.Container.Resolve<IProductInfoService>();
            IComponentService cmpService = StaticAdapterClass.Container.Resolve<IComponentService>();

            parentId = cmpService.GetComponentParentID(compornentId);

            productInfoService.GetDispServoIndex(parentId, ref Index, false);

            productInfoService.GetExAddress(compornentId, ref ExAddr);

            return true;
        }

    }
}
