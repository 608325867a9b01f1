/*
 * Adds a private error-code enum to this partial view model for cell-range copy results, with
 * failures as negative values.
 */
using System;
using Microsoft.Practices.Prism.Mvvm;

using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.Parameter.ViewModels
{ 
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        private enum ErrCodeCellRangeCopy { ErrNone =0, NoHitParamNumber=-1, NonNumeric=-2};
    }
}
