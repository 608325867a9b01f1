/*
 * Extends IConnectService with a servo component id, read-only online state, a status change
 * event, Loaded, and queries for axis count and selected axis ids.
 */
using System;
using System.Collections.Generic;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 機能ダイアログのサーボ表示ビューモデル
    /// </summary>
    public interface IFunctionServoViewModel : IConnectService
    {
        uint ServoCompornentId { get; set; }
        bool IsOnline { get; }

        event EventHandler StatusChangeEvent;

        void Loaded();
        int GetAxisListCount();
        bool GetSelectAxisIdList(ref List<uint> axisIdList);
    }
}
