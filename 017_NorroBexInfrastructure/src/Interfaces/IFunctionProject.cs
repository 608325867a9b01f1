using System;
using System.Collections.Generic;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// The open project: its servo packs, its file and its temporary folder (implemented by
    /// FunctionProject).
    /// </summary>
    public interface IFunctionProject
    {
        ProjectMgrErrorCode NewProject();
        ProjectMgrErrorCode OpenProject(string in_strProjectFile);
        ProjectMgrErrorCode SaveProject();
        ProjectMgrErrorCode SaveAsProject(string in_strProjectFile, bool in_bEnforce);
        ProjectMgrStatus GetProjectStatus();
        string GetProjectName();
        string GetProjectFilePath();
        bool MakeTempMpeFolderPath();
        string GetTempMpeFolderPath();
        string GetTempSWTraceFolderPath();
        /// <summary>
        /// Size of a file in the component's temporary folder; 0 when it is not there.
        /// </summary>
        int GetSizeTmpFile(int in_nComponentID, string in_strFilePath);
        bool ReadTmpFile(int in_nComponentID, string in_strFilePath, ref byte[] out_buffer);
        bool WriteTmpFile(int in_nComponentID, string in_strFilePath, byte[] in_buffer, int in_nSize);
        bool DeleteTmpFile(int in_nComponentID, string in_strFilePath);
        /// <summary>
        /// Whether in_nAddNum more axes still fit in the project.
        /// </summary>
        bool CheckAddComponentNum(int in_nAddNum);
        /// <summary>
        /// Adds a servo pack (the servo first, then its axes); the ID of the last added
        /// component is handed back.
        /// </summary>
        bool AddServoPack(List<ComponentInfo> in_infoList, ref int out_nLastComponentID, bool isGoonConnect);
        /// <summary>
        /// Replaces the servo pack of a component, keeping the old one until ResumeServoPack.
        /// </summary>
        bool ModServoPack(int in_nComponentID, List<ComponentInfo> in_infoList, bool isGoonConnect);
        void ResumeServoPack(int in_nComponentID);
        bool DeleteServoPack(int in_nComponentID);
    }
}
