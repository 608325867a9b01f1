using Microsoft.Practices.Unity;
using System;
using System.Threading;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SOMPrmConfig.DataItem;
using NorroBex.Modules.SOMPrmConfig.Interface;
using static NorroBex.Modules.SOMPrmConfig.ViewModels.SOMPrmConfigViewModel;

namespace NorroBex.Modules.SOMPrmConfig.Models
{
    // SOMPrmConfigのモデルクラスです
    public class ObservableSOMPrmConfigModel
    {
        #region 定数定義

        // 書き込み完了待ちのポーリング周期(ms)
        private const int m_pollInterval = 100;

        #endregion
        #region メンバの宣言

        // サーボ機能インターフェース
        public IFunctionServo _functionServo;

        // コンポーネントID・軸インデックス
        public uint m_CompId;
        public ushort m_AxisIndex;

        // 画面表示モード(1:パラメータ変更 2:アラーム解除)
        public ushort m_nStatus;

        // リスト件数・安全パラメータ数
        public ushort m_nListNum;
        public ushort m_SafetyPrmNum;

        // 安全パラメータのIDリストと書込値リスト(FunctionServoから渡される)
        public uint[] m_pIdList;
        public EvlavanServoPRMVALUEINFO[] m_pDataList;

        // 入力照合で不一致になったパラメータID(一致は0)
        public uint[] m_pSafetyInputErrorPrmIdx;

        // 安全パラメータ不適合情報
        public ItemSOMPrmConfigSafetyUnconformityInfo m_pSafetyUnconformInfo;

        // 軸表示用の情報
        public string m_AxisIndexInfo;
        public string m_AxisExAddr;

        // 書込前にサーボから読み込んだ値
        public EvlavanServoPRMVALUEINFO[] m_ServoValueInfo;

        // 画面に表示するパラメータ一覧
        public ListSOMPrmConfig[] SOMServoPrm;

        // エラー判定フラグ(1:エラー)
        public int m_ReadErrorFg;
        public int m_WriteErrorFg;
        public int m_WriteReadErrorFg;
        public int m_WriteCheckErrorFg;

        #endregion

        // The view model hands itself over; the model reaches the drive only through IFunctionServo.
        public ObservableSOMPrmConfigModel(ISOMPrmConfigViewModel viewModel)
        {
            _functionServo = StaticSOMPrmConfigClass.Container.Resolve<IFunctionServo>();
        }

        #region 表示リストの作成

        // 画面表示前の初期化と表示リストの作成
        public void SOMPrmConfigBegin(ushort nStatus)
        {
            m_nStatus = nStatus;
            m_ReadErrorFg = 0;
            m_WriteErrorFg = 0;
            m_WriteReadErrorFg = 0;
            m_WriteCheckErrorFg = 0;

            switch (nStatus)
            {
                case 1:
                    // Every row starts with no input error, until FunctionServo hands over its
                    // comparison through SetSafetyInputErrorIdxPtr.
                    m_pSafetyInputErrorPrmIdx = new uint[m_nListNum];
                    m_ServoValueInfo = new EvlavanServoPRMVALUEINFO[m_nListNum];
                    for (int index = 0; index < m_nListNum; index++)
                    {
                        m_ServoValueInfo[index] = new EvlavanServoPRMVALUEINFO();
                    }
                    // サーボから現在値を読み込む
                    if (GetServoValue(ref m_ServoValueInfo) != 1)
                    {
                        m_ReadErrorFg = 1;
                    }
                    SOMServoPrm = new ListSOMPrmConfig[m_nListNum];
                    for (int index = 0; index < m_nListNum; index++)
                    {
                        EvlavanServoPRMINFO paramInfo = GetPrmInfo(m_pIdList[index]);
                        SOMServoPrm[index] = new ListSOMPrmConfig()
                        {
                            strSOMPrmNo = paramInfo.prm_number,
                            strSOMPrmName = paramInfo.prm_name,
                            strSOMPrmUnit = paramInfo.unit,
                            strSOMPrmSvRead = ToDispString(paramInfo, m_ServoValueInfo[index].lValue),
                            strSOMPrmInput = ToDispString(paramInfo, m_pDataList[index].lValue)
                        };
                    }
                    break;

                case 2:
                    // Alarm clear shows the drive's value against the safety module's value for
                    // each parameter of the unconformity info.
                    SOMServoPrm = new ListSOMPrmConfig[m_pSafetyUnconformInfo.nCount];
                    for (int index = 0; index < m_pSafetyUnconformInfo.nCount; index++)
                    {
                        EvlavanServoPRMINFO paramInfo = GetPrmInfo(m_pSafetyUnconformInfo.nParamNo[index]);
                        uint servoValue = m_pSafetyUnconformInfo.nServoParamValue[index];
                        uint safetyValue = m_pSafetyUnconformInfo.nSafetyParamValue[index];
                        SOMServoPrm[index] = new ListSOMPrmConfig()
                        {
                            strSOMPrmNo = paramInfo.prm_number,
                            strSOMPrmName = paramInfo.prm_name,
                            strSOMPrmUnit = paramInfo.unit,
                            strSOMPrmSvRead = ToDispString(paramInfo, servoValue),
                            strSOMPrmInput = "",
                            strSOMPrmSvWrite = ToDispString(paramInfo, safetyValue),
                            strSOMPrmWriteCheck = (servoValue == safetyValue) ? "OK" : "NG"
                        };
                    }
                    break;
            }
        }

        // パラメータ番号・名称・単位・表示タイプの取得
        private EvlavanServoPRMINFO GetPrmInfo(uint prmId)
        {
            EvlavanServoPRMINFO paramInfo = new EvlavanServoPRMINFO();
            _functionServo.YeGetPrmInfoIF(m_CompId, prmId, ref paramInfo);
            return paramInfo;
        }

        // 情報タイプに応じた表示文字列(disp_type 3は16進)
        private string ToDispString(EvlavanServoPRMINFO paramInfo, uint lValue)
        {
            if (paramInfo.disp_type == 3)
            {
                return lValue.ToString("x4") + " H";
            }
            return lValue.ToString();
        }

        #endregion

        #region サーボとの読み書き

        /// <summary>
        /// Hands the input values to the drive's safety write. FunctionServo holds this dialog at
        /// status 1 while it is shown, so the call takes its compare-and-write branch: it reports
        /// the input errors through SetSafetyInputErrorIdxPtr and starts the write only when all
        /// values match. It returns 1 when the write was started.
        /// </summary>
        public long SetServoValue()
        {
            IntPtr ptrParamIDList = IntPtr.Zero;
            IntPtr ptrValueList = IntPtr.Zero;

            return _functionServo.YeSafetyOptionSetPrmValueBatchIF(m_CompId, 0, m_SafetyPrmNum, ref m_pIdList, ref m_pDataList, ref ptrParamIDList, ref ptrValueList);
        }

        /// <summary>
        /// Waits for the write SetServoValue started. It returns true only when the drive reports
        /// completion (status 2); a failed poll or an error status returns false.
        /// </summary>
        public bool GetServoWriteResult()
        {
            EvlavanServoMONITOR_STATUS status = new EvlavanServoMONITOR_STATUS();
            ushort totalNum = 0;

            while (true)
            {
                if (_functionServo.YeSafetyOptionSetPrmValueBatchCompleteIF(m_CompId, ref status, ref totalNum) != 1)
                {
                    return false;
                }
                // 0:異常なし 1:処理進行中 の間は待つ
                if (status.execute_status != 0 && status.execute_status != 1)
                {
                    break;
                }
                Thread.Sleep(m_pollInterval);
            }

            return (status.execute_status == 2);
        }

        /// <summary>
        /// Reads every listed parameter from the drive into paramValueInfo, with nSuccess 1 for
        /// each value read. It returns 1 when all were read and 0 when any failed.
        /// </summary>
        public long GetServoValue(ref EvlavanServoPRMVALUEINFO[] paramValueInfo)
        {
            long lRet = 1;

            for (int index = 0; index < m_nListNum; index++)
            {
                uint value = 0;
                if (_functionServo.YeGetPrmValueIF(m_CompId, 0, m_pIdList[index], ref value) == 1)
                {
                    paramValueInfo[index].nSuccess = 1;
                    paramValueInfo[index].lValue = value;
                }
                else
                {
                    paramValueInfo[index].nSuccess = 0;
                    lRet = 0;
                }
            }

            return lRet;
        }

        #endregion
    }
}
