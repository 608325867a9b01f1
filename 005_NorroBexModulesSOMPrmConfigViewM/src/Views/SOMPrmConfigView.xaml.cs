using System.Windows;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SOMPrmConfig.DataItem;
using NorroBex.Modules.SOMPrmConfig.Interface;
using NorroBex.Modules.SOMPrmConfig.Models;
using NorroBex.Modules.SOMPrmConfig.ViewModels;

namespace NorroBex.Modules.SOMPrmConfig.Views
{
    /// <summary>
    /// SOMPrmConfigView.xaml の相互作用ロジック
    /// The caller sets the values with the Set* methods first and then shows the dialog with
    /// Execute (parameter change) or AlarmExecute (alarm clear).
    /// </summary>
    public partial class SOMPrmConfigView : Window, ISOMPrmConfigView
    {
        // ビューモデル
        private readonly SOMPrmConfigViewModel _viewModel;

        private ObservableSOMPrmConfigModel Model
        {
            get { return _viewModel._observableSOMPrmConfigModel; }
        }

        public SOMPrmConfigView()
        {
            InitializeComponent();

            _viewModel = new SOMPrmConfigViewModel(this);
            DataContext = _viewModel;
        }

        #region 画面に渡す情報の設定

        public void SetComponentId(uint compId)
        {
            Model.m_CompId = compId;
        }

        public void SetAxisIndex(ushort axisIndex)
        {
            Model.m_AxisIndex = axisIndex;
        }

        public void SetStatus(ushort nStatus)
        {
            Model.m_nStatus = nStatus;
        }

        public void SetListNum(ushort nListNum)
        {
            Model.m_nListNum = nListNum;
        }

        public void SetIdListPtr(ref uint[] idList)
        {
            Model.m_pIdList = idList;
        }

        public void SetSafetyPrmNum(ushort safetyPrmNum)
        {
            Model.m_SafetyPrmNum = safetyPrmNum;
        }

        public void SetDataListPtr(ref EvlavanServoPRMVALUEINFO[] dataList)
        {
            Model.m_pDataList = dataList;
        }

        public void SetAxisIndexInfo(ref string axisIndexInfo, ref string axisExAddr)
        {
            Model.m_AxisIndexInfo = axisIndexInfo;
            Model.m_AxisExAddr = axisExAddr;
        }

        public void SetSafetyInputErrorIdxPtr(ref uint[] errorIdList)
        {
            Model.m_pSafetyInputErrorPrmIdx = errorIdList;
        }

        public void SetSafetyUnconformInfoPtr(ref ItemSOMPrmConfigSafetyUnconformityInfo unconformInfo)
        {
            Model.m_pSafetyUnconformInfo = unconformInfo;
        }

        #endregion

        #region 画面の実行

        /// <summary>
        /// Parameter change. The first pass ends when Write hides the dialog after the drive has
        /// taken the input (DialogStatus WRITE). The write is then waited for, its result shown,
        /// and the dialog shown again until OK or Cancel. It returns true only for OK.
        /// </summary>
        public bool Execute()
        {
            bool ret = _viewModel.SOMPrmDataSetEnd();

            if (ret == true && _viewModel.DialogStatus == SOMPrmConfigViewModel.DialogResultValue.WRITE)
            {
                // 書き込み完了を待って、書き込み後の値を表示する
                _viewModel.ServoWriteSetAfter(Model.GetServoWriteResult());

                ret = _viewModel.ReShowDialog();
            }

            return ret;
        }

        // 軸アラーム解除時の確認画面
        public bool AlarmExecute()
        {
            return _viewModel.AlarmExecute();
        }

        #endregion
    }
}
