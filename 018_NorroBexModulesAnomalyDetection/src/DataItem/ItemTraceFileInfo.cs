/*
 * Internal class with no members, so it carries no trace file data.
 */
using NorroBex.Modules.AnomalyDetection;

namespace NorroBex.Modules.AnomalyDetection.DataItem
{
    class ItemTraceFileInfo
    {
    }
}
