using System.Collections.Generic;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.Models;

namespace NorroBex.Tests
{
    /// <summary>
    /// One online axis on the drive stand-in, opened in the parameter model (024) as
    /// AssistantViewModel opens it for the I/O signal grids (022).
    /// </summary>
    internal class IOSignalDrive : FunctionDrive
    {
        public readonly ObservableParameterModel Model;
        public readonly List<uint> Axes;

        public IOSignalDrive() : base(new Texts(), project: true)
        {
            Axes = new List<uint> { Axis };
            Model = new ObservableParameterModel(Container);
        }

        /// <summary>The axis as AssistantAddCompornent opens it: ParameterBegin, CategoryInit, ParameterEditInit, SetAxisCol.</summary>
        public void Open()
        {
            Model.ParameterBegin(Axes, SigmaFuncExecuteID.Assistant);
            Model.CategoryInit(Axes);
            Model.ParameterEditInit(Axes, false);
            Model.GetAxisParameterEditlist(Model.DictAxisInfo[Axes[0]], false);
        }
    }
}
