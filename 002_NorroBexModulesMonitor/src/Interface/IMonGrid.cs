/*
 * Declares what a monitor grid view model offers its owner: rebuilding axis columns, connecting,
 * disconnecting or removing components by id, switching filter columns and filters, reference-unit
 * updates and closing. MonBaseGrid below implements every member.
 */
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.Monitor.Interface
{
    public interface IMonGrid
    {
        void SetAxisCol();
        void ConnectCompornent(List<uint> compIdList);
        void DisconnectCompornent(List<uint> compIdList);
        void RemoveCompornent(List<uint> compIdList);
        void ChangeFilterCol(object sender, bool? bFlg);
        void LoadStandardFilter(object sender, EventArgs e);
        void ClearFilter(object sender, EventArgs e);
        void ChangeRefUnitInfo(bool RefUnitToggleCheck);
        void UpdateRefUnitInfo(NorroBex.Infrastructure.Events.UpdateRefUnitInfoEventArgs e, bool RefUnitToggleCheck);
        void Close();
    }
}
