/*
 * Declares an error store with two scopes: overloads without an id, and overloads taking a uint
 * component id, each able to set, read the last, and delete the latest or all errors. ErrorResult
 * values from GetLastError can then be shown.
 */
using System;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Keeps the errors of each component and shows them (implemented by ErrorService).
    /// </summary>
    public interface IErrorService
    {
        ErrorResult GetLastError();
        uint GetLastError(uint id);
        void SetError(uint code);
        void SetError(uint id, uint code);
        void SetErrorException(Exception exception);
        /// <summary>
        /// Records an ExcutiveStatus result, such as ERROR or DATA_RANGE_ERR, against a component
        /// in place of a numeric code.
        /// </summary>
        void SetCommStatusError(uint id, ExcutiveStatus status);
        void DeleteLatest();
        void DeleteLatest(uint id);
        void DeleteAll();
        void DeleteAll(uint id);
        ErrorInfo GetErrorInfo(uint code);
        void ShowError(ErrorResult result);
        void ShowCommStatusError(ExcutiveStatus status, ErrorResult result);
        void ReSetMessageBoxTitle();
    }
}
