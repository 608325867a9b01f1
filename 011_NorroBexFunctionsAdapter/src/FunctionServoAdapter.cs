/*
 * Exposes servo alarm handling to callers that pass the 32-bit address of a native parameter
 * block, which each public method copies into AlarmResetPara (or Data) before acting. Each public
 * method builds a fresh ServoAdapterData to learn the axis's option and alarm state. It then
 * either clears an option or safety-monitor alarm through IFunctionService, or falls back to
 * ResetAlarm, which starts the servo reset and polls until it leaves the waiting/processing
 * states. Safety parameter mismatch data is copied into a SOMPrmConfigView and executed on the WPF
 * UI thread. All services come from the shared Unity container captured at construction.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

using System.Windows;
using System.Windows.Controls;
using NorroBex.Infrastructure.Service;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NorroBex.Functions.Adapter
{
    public class FunctionServoAdapter
    {
        /// <summary>
        /// RTN_TRUE is the success value of IFunctionServo calls. WAITING, PROCESSING and COMPLETED
        /// are the reset progress states polled in ResetAlarm. RTN_ERROR and RTN_END are reported
        /// back to callers. PROCESSING and RTN_TRUE share the value 1 but are compared against
        /// different results.
        /// </summary>
        private const UInt32 RTN_TRUE = 1;      
        private const UInt32 WAITING = 0;
        private const UInt32 PROCESSING = 1;
        private const UInt32 COMPLETED = 2;
        private const UInt32 RTN_ERROR = 0xFFFFFFFF;
        private const UInt32 RTN_END  = 0xFFFFFFFE;
        /// <summary>
        /// Signature used to re-dispatch UpdateProgressBar_Delegate onto the UI thread.
        /// </summary>
        private delegate void UpdateProgressBarDelegate(Int32 val);

        /// <summary>
        /// Sequential with 4-byte packing, so the block is read as axis at offset 0, nCount at 2,
        /// then three fixed 16-element arrays at offsets 4, 36 and 100, 164 bytes in all; the
        /// caller's memory must use the same layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
        public struct AlarmResetPara
        {
           [MarshalAs(UnmanagedType.I2)]   public UInt16 axis;
            [MarshalAs(UnmanagedType.I2)] public UInt16 nCount;
            /// <summary>
            /// Each array always holds 16 slots. nCount tells how many are meaningful, but the
            /// copies in this class move all 16.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]  public UInt16[] nParamNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public UInt32[] nSafetyParamValue;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]  public UInt32[] nServoParamValue;
        }

        /// <summary>
        /// Single-integer block read by MethodXXXX.
        /// </summary>
        public struct Data
        {
            [MarshalAs(UnmanagedType.I4)]  public Int32 number1;
        }

        /// <summary>
        /// Shared Unity container; the services used here are resolved from it on each call rather
        /// than cached.
        /// </summary>
        public readonly IUnityContainer container;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FunctionServoAdapter()
        {
            // Reads the static container once, so StaticAdapterClass must be initialised before
            // this adapter is constructed.
            container = StaticAdapterClass.Container;
        }

        /// <summary>
        /// Synchronized locks this instance for the whole call, so the public entry points of one
        /// adapter never overlap, including the polling wait inside ResetAlarm.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public UInt32 MethodAlarmCheck(System.Int32 intPtr)
        {
            // The Int32 argument is wrapped as a native address, and PtrToStructure copies the
            // block into a managed struct; nothing is written back to the caller's memory.
            AlarmResetPara inputPara = (AlarmResetPara)System.Runtime.InteropServices.Marshal.PtrToStructure(new IntPtr(intPtr), typeof(AlarmResetPara));

            UInt16 axis = inputPara.axis;
            UInt32 ret = COMPLETED;

            ServoAdapterData servoAdapterData = new ServoAdapterData();

            // Despite only checking, this method still runs the real servo reset when option info
            // or alarm info is unavailable, and returns its final polled state.
            if (servoAdapterData.GetOptionInfo(axis) == false)
            {
                ret = ResetAlarm(axis);
                return ret;
            }

            UInt32 compornentId = 0;
            if (servoAdapterData.GetAlarmInfo(axis, ref compornentId) == false)
            {
                ret = ResetAlarm(axis);
                return ret;
            }

            IFunctionService functionService = container.Resolve<IFunctionService>();
            List<UInt32> idList = new List<UInt32>();
            idList.Add(compornentId);

            // Option alarms return RTN_END without any clearing here; MethodAlarmReset is the one
            // that runs OPTION_CLEAR.
            if (servoAdapterData.IsOptionAlarm(compornentId) == true)
            {
                //オプションのアラームリセットのみ
                ret = RTN_END;
            }
            else if (servoAdapterData.IsSafetyOption && servoAdapterData.IsSafetyAlarm())
            {
                // Reached only when the servo has the safety option and IsSafetyAlarm is true.
                // Only the exact code 0xA0A30007 from CanFuncExecute yields COMPLETED; any other
                // answer, including 0, yields RTN_END.
                if (functionService.CanFuncExecute(SigmaFuncExecuteID.SOMALARM_CLEAR, compornentId) == 0xA0A30007)
                {
                    ret = COMPLETED;
                }
                else
                {
                    ret = RTN_END;
                }
            }
            //前回のリセット順序
            else
            {
                // Neither an option nor a safety alarm, so the ordinary reset sequence runs and
                // its final polled state is returned.
                ret = ResetAlarm(axis);
            }
            return ret;

        }

        /// <summary>
        /// Follows the same decision order as MethodAlarmCheck, but actually clears option and
        /// safety alarms through FuncExecute, returning RTN_END for both.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public UInt32 MethodAlarmReset(System.Int32 intPtr)
        {
            AlarmResetPara inputPara = (AlarmResetPara)System.Runtime.InteropServices.Marshal.PtrToStructure(new IntPtr(intPtr), typeof(AlarmResetPara));

            UInt16 axis = inputPara.axis;
            UInt32 ret = COMPLETED;

            ServoAdapterData servoAdapterData = new ServoAdapterData();

            if (servoAdapterData.GetOptionInfo(axis) == false)
            {
                ret = ResetAlarm(axis);
                return ret;
            }

            UInt32 compornentId = 0;
            if (servoAdapterData.GetAlarmInfo(axis, ref compornentId) == false)
            {
                ret = ResetAlarm(axis);
                return ret;
            }

            IFunctionService functionService = container.Resolve<IFunctionService>();

            List<UInt32> idList = new List<UInt32>();
            idList.Add(compornentId);

            if (servoAdapterData.IsOptionAlarm(compornentId) == true)
            {
                // Clears only this component's option alarm; the servo reset sequence is not run
                // in this branch.
                functionService.FuncExecute(SigmaFuncExecuteID.OPTION_CLEAR, idList);
                //オプションのアラームリセットのみ
                ret = RTN_END;
            }
            else if (servoAdapterData.IsSafetyOption && servoAdapterData.IsSafetyAlarm())
            {
                // Unlike MethodOpenSOMAlarmDlg, no CanFuncExecute check precedes this clear.
                functionService.FuncExecute(SigmaFuncExecuteID.SOMALARM_CLEAR, idList);
                ret = RTN_END;
            }
            //前回のリセット順序
            else
            {
                ret = ResetAlarm(axis);
            }
            return ret;
        }


        /// <summary>
        /// Skips the GetOptionInfo check the other entry points make. Returns 0 whenever alarm info
        /// is found, because CheckSafetyPrm's result is not stored. Only when GetAlarmInfo fails
        /// does it run ResetAlarm and return that status instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public UInt32 ResetSafetyAlarmMethod(System.Int32 intPtr)
        {
            //この関数にて安全不一致パラメータの書き込みを行う

            AlarmResetPara inputPara = (AlarmResetPara)System.Runtime.InteropServices.Marshal.PtrToStructure(new IntPtr(intPtr), typeof(AlarmResetPara));
            EvlavanSafety_Uncorformity_INFO safetyParams = new EvlavanSafety_Uncorformity_INFO();

            UInt16 axis = inputPara.axis;

            safetyParams.nCount = inputPara.nCount;
            // Copies all 16 slots regardless of nCount, so the target arrays must already hold at
            // least 16 elements.
            for (uint cnt = 0; cnt < 16; cnt++)
            {
                safetyParams.nParamNo[cnt] = inputPara.nParamNo[cnt];
                safetyParams.nSafetyParamValue[cnt] = inputPara.nSafetyParamValue[cnt];
                safetyParams.nServoParamValue[cnt] = inputPara.nServoParamValue[cnt];
            }

            UInt32 ret = 0;

            ServoAdapterData servoAdapterData = new ServoAdapterData();

            UInt32 compornentId = 0;

            if (servoAdapterData.GetAlarmInfo(axis, ref compornentId) == false)
            {
                ret = ResetAlarm(axis);
                return ret;
            }
            CheckSafetyPrm(compornentId, axis, safetyParams);

            return ret;
        }

        /// <summary>
        /// Must run on the WPF UI thread because it builds SOMPrmConfigView. From any other thread
        /// it re-enters itself through Dispatcher.Invoke, which blocks the caller until the view's
        /// AlarmExecute returns. Always returns 0.
        /// </summary>
        private UInt32 CheckSafetyPrm(UInt32 compornentId, UInt16 axis, EvlavanSafety_Uncorformity_INFO info)
        {
            UInt32 ret = 0;

            string Idx = string.Empty;
            string Addr = string.Empty;

            if(System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                ServoAdapterData servoAdapterData = new ServoAdapterData();

                List<UInt32> comIdList = new List<UInt32>();

                servoAdapterData.GetParameterId(compornentId, comIdList);

                // Constructed only to look up the component's display index and external address,
                // which are handed to the view below.
                SafetyServoAdapter servoAdapter = new SafetyServoAdapter(1);
                servoAdapter.GetServoIndex(compornentId, ref Idx, ref Addr);      
        
                NorroBex.Modules.SOMPrmConfig.Views.SOMPrmConfigView prmConfig = new NorroBex.Modules.SOMPrmConfig.Views.SOMPrmConfigView();

                NorroBex.Modules.SOMPrmConfig.DataItem.ItemSOMPrmConfigSafetyUnconformityInfo checkInfo = new NorroBex.Modules.SOMPrmConfig.DataItem.ItemSOMPrmConfigSafetyUnconformityInfo();
                checkInfo.nCount = info.nCount;
                // The same 16-slot copy, this time into the view's own data item type.
                for (uint cnt = 0; cnt < 16; cnt++)
                {
                    checkInfo.nParamNo[cnt] = info.nParamNo[cnt];
                    checkInfo.nSafetyParamValue[cnt] = info.nSafetyParamValue[cnt];
                    checkInfo.nServoParamValue[cnt] = info.nServoParamValue[cnt];
                }

                // These setters must all run before AlarmExecute, which works on the component,
                // axis, status, mismatch info and address strings given here.
                prmConfig.SetComponentId(compornentId);
                prmConfig.SetAxisIndex(axis);
                prmConfig.SetStatus(2); //オンラインで動作させる
                prmConfig.SetSafetyUnconformInfoPtr(ref checkInfo);
                prmConfig.SetAxisIndexInfo(ref Idx, ref Addr);
                prmConfig.AlarmExecute();
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    CheckSafetyPrm( compornentId,  axis,  info);
                });
            }

            return ret;
        }

        /// <summary>
        /// Starts the servo alarm reset, then polls the completion status every 100 ms while it
        /// reports WAITING (0) or PROCESSING (1). COMPLETED (2) or any other status ends the loop
        /// and is returned as is. A failed start or poll call returns RTN_ERROR. Example: polls
        /// report 1, 1, 2, giving about 300 ms of sleeps and a return of 2. There is no upper bound
        /// on the number of polls.
        /// </summary>
        private UInt32 ResetAlarm(ushort axis)
        {
            UInt32 ret = COMPLETED;

            IFunctionServo functionServo = container.Resolve<IFunctionServo>();

            if (functionServo.YeAlarmResetAlarmIF(axis) != RTN_TRUE)
            {
                return RTN_ERROR;
            }

            do
            {
                //リセット順序は100msタイマーポーリング。ここでは短い待ち時間なのでスリープで実装する。
                System.Threading.Thread.Sleep(100);
                UInt16 ignoreCode = 0;
                // The poll overwrites ret with the reported status, which is what the loop
                // condition tests.
                if (functionServo.YeAlarmResetAlarmCompleteIF(axis, ref ret, ref ignoreCode) != RTN_TRUE)
                {
                    ret = RTN_ERROR;
                    break;
                }

            } while (ret != COMPLETED && (ret == WAITING || ret == PROCESSING));

            return ret;
        }

        /// <summary>
        /// Reads number1, queries the parameter count and id list for axis 1, then shows the test
        /// message and progress window through UpdateProgressBar_Lambda. Always returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Int32 MethodXXXX( System.Int32 intPtr)
        { 
            //アプリ情報取得
            Data inputPara = (Data)System.Runtime.InteropServices.Marshal.PtrToStructure(new IntPtr(intPtr), typeof(Data));
            Int32 ret = inputPara.number1;
            Int32 varZero = 0;
            IFunctionServo functionServo = container.Resolve<IFunctionServo>();
            UInt32 result = 0xFFFFFFFF;
            UInt32 axisNumber = 1;
            UInt16 prmNum = 0;

            if(functionServo.YeGetPrmNumberIF(axisNumber,ref prmNum) != 1)
            {
                // On failure the last error code is fetched into result, and execution continues
                // either way.
                functionServo.YeGetLastErrorIF(ref result);
            }

            // If the count query failed, prmNum stays 0 and an empty array is passed to the
            // id-list call.
            UInt32[] prmIdList = new UInt32[prmNum];

            if(functionServo.YeGetPrmIdListIF(axisNumber, ref prmIdList) != 1)
            {
                functionServo.YeGetLastErrorIF(ref result);
            }

            UpdateProgressBar_Lambda(ret);

            return varZero;
        }

        /// <summary>
        /// On the UI thread it shows a message box, then a one-step servo progress window that
        /// counts up after 3 s and closes 3 s later, blocking the UI thread for about 6 s. Off the
        /// UI thread it re-enters itself synchronously through Dispatcher.Invoke.
        /// </summary>
        private void UpdateProgressBar_Lambda(Int32 val)
        {
            if (System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                container.Resolve<IMessageBoxService>().ShowMsg("COM TEST", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                IProgressWindowService progressWindow = container.Resolve<IProgressWindowService>();

                progressWindow.CreateProgressWindow(ProgressType.SERVO, "", false, false, false);
                progressWindow.SetMaxCount(1, 0, 1);
                progressWindow.StartServoID(1);
                progressWindow.ShowProgressWindow();
                System.Threading.Thread.Sleep(3000);
                progressWindow.ServoCountUp();
                System.Threading.Thread.Sleep(3000);
                progressWindow.CloseProgressWindow(1);

            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    UpdateProgressBar_Lambda(val);
                });
            }

            

        }
        /// <summary>
        /// Runs the same sequence as UpdateProgressBar_Lambda, dispatched through
        /// UpdateProgressBarDelegate instead of a lambda.
        /// </summary>
        private void UpdateProgressBar_Delegate(Int32 val)
        {
            if (System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                container.Resolve<IMessageBoxService>().ShowMsg("COM TEST", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                IProgressWindowService myProgressBar = container.Resolve<IProgressWindowService>();

                myProgressBar.CreateProgressWindow(ProgressType.SERVO, "", false, false, false);
                myProgressBar.SetMaxCount(1, 0, 1);
                myProgressBar.StartServoID(1);
                myProgressBar.ShowProgressWindow();
                System.Threading.Thread.Sleep(3000);
                myProgressBar.ServoCountUp();
                System.Threading.Thread.Sleep(3000);
                myProgressBar.CloseProgressWindow(1);
                return;
            }

            // Off the UI thread the sequence is dispatched twice: Invoke runs it and waits, then
            // BeginInvoke queues it again and returns without waiting.
            System.Windows.Application.Current.Dispatcher.Invoke(new UpdateProgressBarDelegate(UpdateProgressBar_Delegate), val);

            System.Windows.Application.Current.Dispatcher.BeginInvoke(new UpdateProgressBarDelegate(UpdateProgressBar_Delegate), val);
        }


        /// <summary>
        /// 安全コンポーネントのSoMを開けるかの可否
        /// <returns>可(1)／否(0xFFFFFFFF)</returns>
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public UInt32 MethodCanOpenSOMAlarmDlg(System.Int32 intPtr)
        {

            AlarmResetPara inputPara = (AlarmResetPara)System.Runtime.InteropServices.Marshal.PtrToStructure(new IntPtr(intPtr), typeof(AlarmResetPara));

            UInt16 axis = inputPara.axis;
            // Unlike MethodOpenSOMAlarmDlg, missing option or alarm info yields the refusal value
            // here.
            UInt32 ret = RTN_ERROR;
            UInt32 compornentId = 0;

            ServoAdapterData servoAdapterData = new ServoAdapterData();

            if (servoAdapterData.GetOptionInfo(axis) == false)
            {
                return ret;
            }

            if ((servoAdapterData.GetAlarmInfo(axis, ref compornentId) == false))
            {
                return ret;
            }

            IFunctionService functionService = container.Resolve<IFunctionService>();

            // The same condition MethodOpenSOMAlarmDlg tests before executing the clear:
            // CanFuncExecute must return 0 and the servo must have the safety option.
            if( (functionService.CanFuncExecute(SigmaFuncExecuteID.SOMALARM_CLEAR, compornentId) ==  0)
                && (servoAdapterData.IsSafetyOption ==true))
            {
                ret = 1;
            }

            return ret;
        }

        /// <summary>
        /// 安全コンポーネントのSoMを開く
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public UInt32 MethodOpenSOMAlarmDlg(System.Int32 intPtr)
        {
            AlarmResetPara inputPara = (AlarmResetPara)System.Runtime.InteropServices.Marshal.PtrToStructure(new IntPtr(intPtr), typeof(AlarmResetPara));

            UInt16 axis = inputPara.axis;
            // Defaults to COMPLETED, so missing option or alarm info, or a refused clear, returns
            // 2 rather than an error. Only an executed clear returns RTN_END.
            UInt32 ret = COMPLETED;
            UInt32 compornentId = 0;

            ServoAdapterData servoAdapterData = new ServoAdapterData();

            if (servoAdapterData.GetOptionInfo(axis) == false)
            {
                return ret;
            }

            if ((servoAdapterData.GetAlarmInfo(axis, ref compornentId) == false))
            {
                return ret;
            }

            IFunctionService functionService = container.Resolve<IFunctionService>();

            if ((functionService.CanFuncExecute(SigmaFuncExecuteID.SOMALARM_CLEAR, compornentId) == 0)
                && (servoAdapterData.IsSafetyOption == true))
            {
                List<UInt32> idList = new List<UInt32>();
                idList.Add(compornentId);
                functionService.FuncExecute(SigmaFuncExecuteID.SOMALARM_CLEAR, idList);
                ret = RTN_END;
            }

            return ret;
        }


    }
}
