/*
 * Acts as the WCF duplex callback: calls from the service are forwarded to TraceModel and its bool
 * results become OK or NG codes, while trace status and data published on the event aggregator are
 * pushed back through Service. Reentrant concurrency lets the service call in again while this
 * object is making an outgoing call. Service is set after connecting; the two senders skip work
 * while it is null, and ExitApp clears it. Dispose removes the two subscriptions made in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Events;
using NorroBex.Modules.Trace.MaServiceRef;
using static NorroBex.Modules.Trace.Events.TraceEvents;
using MaTraceType = NorroBex.Modules.Trace.MaServiceRef.MaTraceType;

namespace NorroBex.Modules.Trace.Models
{
    /// <summary>
    /// トレースプログラム(IMaService)とのやり取り。
    /// トレースプログラムからの要求(コールバック)をTraceModelで実行し、
    /// トレースの状態と結果をトレースプログラムへ送る。
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class MaServiceCallback : IMaServiceCallback, IDisposable
    {
        #region フィールド
        private readonly IEventAggregator _eventAggregator;
        private readonly TraceModel m_TraceModel;
        private SubscriptionToken m_StatusToken;
        private SubscriptionToken m_DataToken;
        #endregion

        /// <summary>
        /// トレースプログラムのサービス(接続後に設定する)
        /// </summary>
        public IMaService Service { get; set; }

        /// <summary>
        /// トレース設定画面を表示する(OKで閉じた場合true)
        /// </summary>
        public Func<List<ItemServoInfo>, List<MaTraceFileData>, bool> ShowTraceSetting { get; set; }

        /// <summary>
        /// サーボが削除された
        /// </summary>
        public event Action<uint> ServoDeleted;

        /// <summary>
        /// トレースプログラムが終了した
        /// </summary>
        public event System.Action AppExited;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="eventAggregator">イベント</param>
        /// <param name="traceModel">トレースモデル</param>
        public MaServiceCallback(IEventAggregator eventAggregator, TraceModel traceModel)
        {
            _eventAggregator = eventAggregator;
            m_TraceModel = traceModel;
            // Subscribing with true keeps a strong reference, so this object stays subscribed
            // until Dispose; the handlers run on the publisher's thread.
            m_StatusToken = _eventAggregator.GetEvent<SetTraceStatusEvent>().Subscribe(SendTraceStatus, true);
            m_DataToken = _eventAggregator.GetEvent<SetTraceDataEvent>().Subscribe(SendTraceData, true);
        }

        #region トレースプログラムへの送信
        /// <summary>
        /// サーボをトレースプログラムに追加する
        /// </summary>
        /// <param name="servoCompId">サーボのコンポーネントID</param>
        /// <param name="info">追加したサーボ情報</param>
        /// <param name="data">追加したサーボの設定データ</param>
        /// <returns>true:追加した</returns>
        public bool AddServo(uint servoCompId, ref DataItem.MaServoInfo info, ref MaTraceFileData data)
        {
            // AddNewServo fills info and data through ref; the service is informed only when the
            // model accepted the servo.
            if (!m_TraceModel.AddNewServo(servoCompId, ref info, ref data))
            {
                return false;
            }
            // Unlike the two senders, this call needs Service to be set already; true means both
            // the model and the service succeeded.
            return Service.SetServoInfo(info, data) == MaReturnCode.OK;
        }

        /// <summary>
        /// トレース状態の送信
        /// </summary>
        private void SendTraceStatus(SetTraceStatusArgs arg)
        {
            // Status published before connecting or after ExitApp is dropped.
            if (Service != null)
            {
                Service.SetSWTraceStatus(arg.ServoCompID, arg.status);
            }
        }

        /// <summary>
        /// トレース結果の送信
        /// </summary>
        private void SendTraceData(SetTraceDataArgs arg)
        {
            if (Service != null)
            {
                Service.SetSWTraceData(arg.ServoCompID, arg.data);
            }
        }
        #endregion

        #region IMaServiceCallback
        public MaReturnCode StartTrace()
        {
            // Only online servos are started, each as a Single trace; the type list is built from
            // ids, so entry i pairs with servo i.
            List<uint> ids = m_TraceModel.m_ServoInfo.Where(x => x.IsOnline).Select(x => x.ServoComponentID).ToList();
            return ToCode(m_TraceModel.StartTraceSW(ids.Select(x => MaTraceType.Single).ToList(), ids));
        }

        public MaReturnCode StartTraceSW(MaTraceType[] maType, uint[] startServoID)
        {
            // Null arrays would fail in ToList before TraceModel is reached.
            return ToCode(m_TraceModel.StartTraceSW(maType.ToList(), startServoID.ToList()));
        }

        public MaReturnCode StopTraceSW(uint[] startServoID)
        {
            return ToCode(m_TraceModel.StopTraceSW(startServoID.ToList()));
        }

        public MaReturnCode StopTrace()
        {
            // Unlike StartTrace, every known servo is included, online or not.
            return ToCode(m_TraceModel.StopTraceSW(m_TraceModel.m_ServoInfo.Select(x => x.ServoComponentID).ToList()));
        }

        public MaReturnCode GetSTDFileData(string sFilePath, ref MaTraceFileData fileData)
        {
            return ToCode(m_TraceModel.ReadSTDFile(sFilePath, ref fileData));
        }

        public MaReturnCode DeleteServo(uint servoCompornentID)
        {
            // Always reports OK; ServoDeleted fires after the model has removed the servo.
            m_TraceModel.DeleteServoInfo(servoCompornentID);
            ServoDeleted?.Invoke(servoCompornentID);
            return MaReturnCode.OK;
        }

        public MaReturnCode SaveFileDataSW(string sFilePath, MaTraceFileData fileData)
        {
            return ToCode(m_TraceModel.SaveFileDataSW(sFilePath, fileData));
        }

        public MaReturnCode OverwriteSaveFileDataSW(string sFilePath, MaTraceFileData fileData)
        {
            return ToCode(m_TraceModel.OverwriteSaveFileDataSW(sFilePath, fileData));
        }

        public MaReturnCode SaveCSVDataSW(string sFilePath, string sFileNm, MaTraceFileData fileData)
        {
            return ToCode(m_TraceModel.SaveCSVDataSW(sFilePath, sFileNm, fileData));
        }

        public MaReturnCode BulkExportFileDataSW(string sFilePath, MaTraceFileData fileData)
        {
            return ToCode(m_TraceModel.BulkExportFileDataSW(sFilePath, fileData));
        }

        public MaReturnCode SetSWTraceSetting(uint[] servoCompornentIDs, ref bool bChange, ref MaTraceFileData[] fileData)
        {
            // Reset first so every early return reports no change.
            bChange = false;
            // オンラインのサーボだけを設定対象とする(設定データが渡されなければ現在の設定から作る)
            List<ItemServoInfo> servos = new List<ItemServoInfo>();
            List<MaTraceFileData> datas = new List<MaTraceFileData>();
            for (int i = 0; i < servoCompornentIDs.Length; i++)
            {
                ItemServoInfo isi = m_TraceModel.GetServoInfo(servoCompornentIDs[i]);
                if (isi == null || !isi.IsOnline)
                {
                    continue;
                }
                // The settings index follows the position in servoCompornentIDs, not in the
                // filtered list: IDs 5, 7, 9 with 7 offline and settings a, b, c pair 5 with a and
                // 9 with c; a missing or null entry is null here.
                MaTraceFileData data = (fileData != null && i < fileData.Length) ? fileData[i] : null;
                // A missing setting is created from the servo's current state; if that fails the
                // whole call returns NG with bChange false and fileData untouched.
                if (data == null && !m_TraceModel.CreateSettingOnlyMaFiledata(isi, ref data))
                {
                    return MaReturnCode.NG;
                }
                servos.Add(isi);
                datas.Add(data);
            }
            // No online servo, no dialog delegate, or a cancelled dialog all return OK with
            // bChange still false.
            if (servos.Count == 0 || ShowTraceSetting == null || !ShowTraceSetting(servos, datas))
            {
                return MaReturnCode.OK;
            }

            // After OK, every result is rebuilt from the servo state, starting from a null
            // element, rather than taken from the datas list given to the dialog.
            MaTraceFileData[] result = new MaTraceFileData[servos.Count];
            for (int i = 0; i < servos.Count; i++)
            {
                if (!m_TraceModel.CreateSettingOnlyMaFiledata(servos[i], ref result[i]))
                {
                    return MaReturnCode.NG;
                }
            }
            // fileData is replaced only when every rebuild succeeded, and its length is the number
            // of online servos, which can be shorter than the ID array.
            fileData = result;
            bChange = true;
            return MaReturnCode.OK;
        }

        public MaReturnCode SetTraceSetting()
        {
            bool bChange = false;
            MaTraceFileData[] fileData = null;
            // Covers every known servo; the changed flag and rebuilt settings are discarded and
            // only the code is returned.
            return SetSWTraceSetting(m_TraceModel.m_ServoInfo.Select(x => x.ServoComponentID).ToArray(), ref bChange, ref fileData);
        }

        public MaReturnCode OpenParamView(string sFilePath, MaTraceFileData data)
        {
            return ToCode(m_TraceModel.OpenParamView(sFilePath, data));
        }

        public MaReturnCode ExitApp(MaApplicationConfig appConfig, MaServiceRef.MaTraceData traceData)
        {
            // The model exits first, then Service is cleared so later status and data events are
            // not sent, and only then is AppExited raised.
            m_TraceModel.ExitApp();
            Service = null;
            AppExited?.Invoke();
            return MaReturnCode.OK;
        }
        #endregion

        /// <summary>
        /// Maps true to OK and false to NG for every forwarded call.
        /// </summary>
        private static MaReturnCode ToCode(bool result)
        {
            return result ? MaReturnCode.OK : MaReturnCode.NG;
        }

        public void Dispose()
        {
            // Removes only the subscriptions; Service keeps its current value.
            _eventAggregator.GetEvent<SetTraceStatusEvent>().Unsubscribe(m_StatusToken);
            _eventAggregator.GetEvent<SetTraceDataEvent>().Unsubscribe(m_DataToken);
        }
    }
}
