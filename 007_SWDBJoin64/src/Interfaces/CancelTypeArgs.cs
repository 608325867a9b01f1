/*
 * Event data carrying an integer cancel type for progress cancellation handlers.
 */
using System;
using System.Windows.Controls;

using SWDBJoin64.Properties;

namespace SWDBJoin64.Interfaces
{
    public class CancelTypeArgs : EventArgs
    {
        public int CancelType
        { get; set; }
    }
}
