/*
 * Declares safety option (ASMX) queries about one servo axis, each taking its
 * EvlavanServoAXIS_INFO, plus filtering of parameter category IDs and a table of parameter
 * versions.
 */
using System.Collections.Generic;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Safety option (ASMX) data of a servo axis (implemented by AsmxComponentManager).
    /// </summary>
    public interface IAsmxComponentService
    {
        bool GetServoAxisOptionIsAsmx(EvlavanServoAXIS_INFO axisInfo);
        int GetServoAxisOptionAsmxVersion(EvlavanServoAXIS_INFO axisInfo);
        /// <summary>
        /// Takes the category IDs as a List and hands the kept ones back as a uint array.
        /// </summary>
        uint[] FilterContainerSafetyPrmCategoryID(List<uint> categoryIdList);
        /// <summary>
        /// Keys are uint values, each mapped to a list of int versions.
        /// </summary>
        Dictionary<uint, List<int>> GetAsmxPrmVerList();
        string GetAsmxXmlFileNonConformanceTableDataParameterGroup(EvlavanServoAXIS_INFO axisInfo);
        string GetAsmxXmlFileNonConformanceTableDataSafetyRelatedFunction(EvlavanServoAXIS_INFO axisInfo);
        string GetAsmxAxisInfo(EvlavanServoAXIS_INFO axisInfo);
    }
}
