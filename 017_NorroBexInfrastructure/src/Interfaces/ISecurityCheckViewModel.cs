/*
 * A disposable view model holding project password, logon name and logon password strings.
 */
using System;

namespace NorroBex.Infrastructure.Interfaces {
    public interface ISecurityCheckViewModel : IDisposable {
        string ProjectPass { get; set; }
        string LogonName { get; set; }
        string LogonPass { get; set; }
    }
}
