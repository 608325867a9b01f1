/*
 * Holds display data for an edit file information window: the imported container file's model,
 * parameter version, version number and name, the original file's version and name, and which file
 * kind and direction apply. The constructor sets nothing, so every property keeps its default
 * until a caller assigns it.
 */
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    /// <summary>
    /// 編集ファイル情報表示ウインドウ オブジェクトを提供します
    /// </summary>
    internal class ContainerFileInfomationViewModel : IContainerFileInfomationViewModel
    {
        /// <summary>
        /// Pairs a file kind, container or parameter info, with a direction, import or export,
        /// giving four combinations.
        /// </summary>
        public enum KindFileAndRoute
        {
            ContainerAndImport,
            ContainerAndExport,
            PrmInfoAndImport,
            PrmInfoAndExport
        };

        public DelegateCommand OKBtnClick { get; }
        public string ImportContainerFileModel { get; set; }
        public string ImportContainerFilePrmVer { get; set; }
        public ushort ImportContainerFileVer { get; set; }
        public string ImportContainerFileName { get; set; }
        public ushort OriginalFileVer { get; set; }
        public string OriginalFileName { get; set; }
        public KindFileAndRoute KindFileAndRouteValue { get; set; }

        public ContainerFileInfomationViewModel(IUnityContainer container)
        {
        }
    }
}
