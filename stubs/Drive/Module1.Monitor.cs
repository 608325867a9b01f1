// Stand-in for the servo drive's native library: monitor items and their values, monitor
// groups, the monitor lists and settings of an axis, specified monitors (a list of items read
// together), meaning-named monitor groups, and the alarm monitor and alarm information.
using System;
using System.Collections.Generic;

public static unsafe partial class Module1
{
    /// <summary>An entry of a monitor setting list (the items a monitor view shows, in order).</summary>
    private sealed class MonitorEntry
    {
        public uint MonitorId;
        public string Name;
        public ushort DispType;
        public uint Order;
        public uint Active;
    }

    private static readonly Dictionary<uint, List<_tagGROUPINFO>> monitorGroups = new Dictionary<uint, List<_tagGROUPINFO>>();
    private static readonly HashSet<uint> runningGroups = new HashSet<uint>();
    private static readonly Dictionary<SimAxis, Dictionary<ushort, List<MonitorEntry>>> monitorSettings = new Dictionary<SimAxis, Dictionary<ushort, List<MonitorEntry>>>();
    private static readonly Dictionary<string, uint[]> specifiedMonitors = new Dictionary<string, uint[]>();
    /// <summary>The alarm code the alarm monitor last reported, by axis.</summary>
    private static readonly Dictionary<SimAxis, uint> reportedAlarms = new Dictionary<SimAxis, uint>();

    /// <summary>Group 17 (status display): meaning function id, monitor id, bit.</summary>
    private static readonly ushort[][] statusGroup =
    {
        new ushort[] { 0x3C, 0x0F0, 0 }, new ushort[] { 0x3D, 0x0F0, 1 }, new ushort[] { 0x3E, 0x0F0, 2 },
        new ushort[] { 0x3F, 0x0F0, 3 }, new ushort[] { 0x40, 0x0F0, 4 }, new ushort[] { 0x41, 0x0F0, 5 },
        new ushort[] { 0x42, 0x0F1, 0 },
    };

    /// <summary>Meaning group 17 (status display), or 18 (Sigma-Link II: function ids 69-84 on items 0x180-0x18F); null for others.</summary>
    private static ushort[][] MeaningGroup(ushort id)
    {
        if (id != 18)
        {
            return id == 17 ? statusGroup : null;
        }
        ushort[][] group = new ushort[16][];
        for (int i = 0; i < group.Length; i++)
        {
            group[i] = new ushort[] { (ushort)(69 + i), (ushort)(0x180 + i), 0 };
        }
        return group;
    }

    /// <summary>The monitors of a category; category 0 is every monitor.</summary>
    private static List<SimMonitor> Monitors(SimAxis a, ushort category)
    {
        return a.Monitors.FindAll(m => category == 0 || m.Category == category);
    }

    /// <summary>The setting list of a category, made from its monitors on first use.</summary>
    private static List<MonitorEntry> Settings(SimAxis a, ushort category)
    {
        Dictionary<ushort, List<MonitorEntry>> lists;
        if (!monitorSettings.TryGetValue(a, out lists))
        {
            lists = new Dictionary<ushort, List<MonitorEntry>>();
            monitorSettings[a] = lists;
        }
        List<MonitorEntry> list;
        if (!lists.TryGetValue(category, out list))
        {
            list = new List<MonitorEntry>();
            foreach (SimMonitor m in Monitors(a, category))
            {
                list.Add(new MonitorEntry { MonitorId = m.Id, Name = m.Name, DispType = m.DispType, Order = (uint)list.Count, Active = 1u });
            }
            lists[category] = list;
        }
        return list;
    }

    private static void FillSetting(_tagMONITORSETTING* p, uint monitorId, string name, ushort dispType, uint order, uint active)
    {
        p->monitor_id = monitorId;
        p->mon_name_id = monitorId;
        PutString(p->mon_name, name, 64);
        p->disp_type = dispType;
        p->disp_order = order;
        p->active = active;
    }

    private static void FillMonInfo(_tagMONINFO* p, SimMonitor m)
    {
        p->id = m.Id;
        PutString(p->mon_number, m.Number, 16);
        PutString(p->category, m.Category == 3 ? "I/O" : m.Category == 2 ? "Status" : "Motion", 64);
        PutString(p->mon_name, m.Name, 128);
        p->disp_type = m.DispType;
        PutString(p->on_content, "ON", 32);
        PutString(p->off_content, "OFF", 32);
        p->size = m.Size;
        PutString(p->unit, m.Unit, 32);
        p->unit_multiplier = 1.0f;
        PutString(p->unit_name, m.Unit, 32);
        p->bit_position = 0;
        p->address = 0x0E00u + m.Id * 2;
        p->access_level = 0;
        p->sv_control_type = 0xFFFFFFFFu;
        PutString(p->help_id, m.Number, 32);
        p->decdata_id = 0u;
        p->decdata_num = 0u;
    }

    public static uint YeGetMonitorNumber(ushort A_0, ushort A_1, ushort* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_2 = (ushort)Monitors(a, A_1).Count;
            return SimDrive.Ok();
        }
    }

    /// <summary>The id of the A_2-th (0-based) monitor of category A_1.</summary>
    public static uint YeGetMonitorID(ushort A_0, ushort A_1, ushort A_2, uint* A_3)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<SimMonitor> list = Monitors(a, A_1);
            if (A_2 >= list.Count)
            {
                return SimDrive.Fail(SimDrive.ERR_NO_MONITOR);
            }
            *A_3 = list[A_2].Id;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetMonitorInfo(ushort A_0, uint A_1, _tagMONINFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            SimMonitor m = a.Monitor(A_1);
            if (m == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NO_MONITOR);
            }
            FillMonInfo(A_2, m);
            return SimDrive.Ok();
        }
    }

    /// <summary>The present value of a monitor item.</summary>
    public static uint YeGetMonValue(ushort A_0, uint A_1, uint* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            SimMonitor m = a.Monitor(A_1);
            if (m == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NO_MONITOR);
            }
            *A_2 = m.Read(a);
            return SimDrive.Ok();
        }
    }

    /// <summary>Adds A_1 items to monitor group A_0 (a group is named by the caller).</summary>
    public static uint YeAddMonitorGroup(uint A_0, ushort A_1, _tagGROUPINFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            List<_tagGROUPINFO> group;
            if (!monitorGroups.TryGetValue(A_0, out group))
            {
                group = new List<_tagGROUPINFO>();
                monitorGroups[A_0] = group;
            }
            for (int i = 0; i < A_1; i++)
            {
                SimAxis a = SimDrive.Axis(A_2[i].axis);
                if (a == null)
                {
                    return 0u;
                }
                if (a.Monitor(A_2[i].mon_id) == null)
                {
                    return SimDrive.Fail(SimDrive.ERR_NO_MONITOR);
                }
                group.Add(A_2[i]);
            }
            return SimDrive.Ok();
        }
    }

    private static uint GroupAction(uint group, bool? run)
    {
        lock (SimDrive.Sync)
        {
            if (!monitorGroups.ContainsKey(group))
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            if (run == true)
            {
                runningGroups.Add(group);
            }
            else if (run == false)
            {
                runningGroups.Remove(group);
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeStartMonitor(uint A_0)
    {
        return GroupAction(A_0, true);
    }

    public static uint YeStopMonitor(uint A_0)
    {
        return GroupAction(A_0, false);
    }

    /// <summary>Sets the action of every item of the group that belongs to list A_1.</summary>
    public static uint YeModifyMonitorAction(uint A_0, ushort A_1, ushort A_2)
    {
        lock (SimDrive.Sync)
        {
            List<_tagGROUPINFO> group;
            if (!monitorGroups.TryGetValue(A_0, out group))
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            for (int i = 0; i < group.Count; i++)
            {
                _tagGROUPINFO item = group[i];
                item.action = A_2;
                group[i] = item;
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeClearMonitorGroup(uint A_0)
    {
        lock (SimDrive.Sync)
        {
            monitorGroups.Remove(A_0);
            runningGroups.Remove(A_0);
            return SimDrive.Ok();
        }
    }

    /// <summary>The monitor table of a category is built from the drive's items on demand; nothing to do.</summary>
    public static uint YeMakeMonitorTable(ushort A_0, ushort A_1)
    {
        lock (SimDrive.Sync)
        {
            return SimDrive.Axis(A_0) == null ? 0u : SimDrive.Ok();
        }
    }

    public static uint YeMakeIOMonitorTable(ushort A_0, ushort A_1)
    {
        return YeMakeMonitorTable(A_0, A_1);
    }

    public static uint YeClearIOMonitorTable(ushort A_0, ushort A_1)
    {
        return YeMakeMonitorTable(A_0, A_1);
    }

    /// <summary>A_2[0] gets the number of monitors of category A_1.</summary>
    public static uint YeGetMonitorListNumWithCategory(ushort A_0, ushort A_1, uint* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            A_2[0] = (uint)Monitors(a, A_1).Count;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetMonitorListNumWithCategory2(ushort A_0, ushort A_1, uint* A_2)
    {
        return YeGetMonitorListNumWithCategory(A_0, A_1, A_2);
    }

    /// <summary>The monitors of category A_1 as list entries, in the drive's order.</summary>
    public static uint YeGetMonitorListWithCategory(ushort A_0, ushort A_1, _tagMONITORSETTING* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<SimMonitor> list = Monitors(a, A_1);
            for (int i = 0; i < list.Count; i++)
            {
                FillSetting(&A_2[i], list[i].Id, list[i].Name, list[i].DispType, (uint)i, 1u);
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeGetMonitorListWithCategory2(ushort A_0, ushort A_1, _tagMONITORSETTING* A_2)
    {
        return YeGetMonitorListWithCategory(A_0, A_1, A_2);
    }

    /// <summary>A_2[0] gets the number of entries of setting list A_1.</summary>
    public static uint YeGetMonitorSettingNum(ushort A_0, ushort A_1, uint* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            A_2[0] = (uint)Settings(a, A_1).Count;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetMonitorSetting(ushort A_0, ushort A_1, _tagMONITORSETTING* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<MonitorEntry> list = Settings(a, A_1);
            for (int i = 0; i < list.Count; i++)
            {
                FillSetting(&A_2[i], list[i].MonitorId, list[i].Name, list[i].DispType, list[i].Order, list[i].Active);
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>Replaces setting list A_1 with the A_2 entries given; each must name a monitor of the axis.</summary>
    public static uint YeSetMonitorSetting(ushort A_0, ushort A_1, uint A_2, _tagMONITORSETTING* A_3)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<MonitorEntry> list = new List<MonitorEntry>();
            for (int i = 0; i < A_2; i++)
            {
                if (a.Monitor(A_3[i].monitor_id) == null)
                {
                    return SimDrive.Fail(SimDrive.ERR_NO_MONITOR);
                }
                list.Add(new MonitorEntry { MonitorId = A_3[i].monitor_id, Name = GetString(A_3[i].mon_name, 64), DispType = A_3[i].disp_type, Order = A_3[i].disp_order, Active = A_3[i].active });
            }
            Settings(a, A_1);
            monitorSettings[a][A_1] = list;
            return SimDrive.Ok();
        }
    }

    /// <summary>Swaps entries A_1 and A_2 of the first setting list.</summary>
    public static uint YeSwapMonitorListInfo(ushort A_0, ushort A_1, ushort A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<MonitorEntry> list = Settings(a, 0);
            if (A_1 >= list.Count || A_2 >= list.Count)
            {
                return SimDrive.Fail(SimDrive.ERR_ARGUMENT);
            }
            MonitorEntry entry = list[A_1];
            list[A_1] = list[A_2];
            list[A_2] = entry;
            return SimDrive.Ok();
        }
    }

    /// <summary>Starts reading the A_3 items of A_4 together under function id A_1.</summary>
    public static uint YeStartSpecifiedMonitor(ushort A_0, ushort A_1, ushort A_2, ushort A_3, uint* A_4)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            uint[] ids = new uint[A_3];
            for (int i = 0; i < A_3; i++)
            {
                ids[i] = A_4[i];
            }
            specifiedMonitors[A_0 + ":" + A_1] = ids;
            return SimDrive.Ok();
        }
    }

    public static uint YeStopSpecifiedMonitor(ushort A_0, ushort A_1)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            specifiedMonitors.Remove(A_0 + ":" + A_1);
            return SimDrive.Ok();
        }
    }

    /// <summary>
    /// The present values of the items started under A_1, at most A_3 of them: data is the
    /// value, status 2; an item the axis does not have gives status 3 and ERR_NO_MONITOR.
    /// </summary>
    public static uint YeGetSpecifiedMonitorData(ushort A_0, ushort A_1, _tagMONITOR_STATUS* A_2, ushort A_3)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            uint[] ids;
            if (!specifiedMonitors.TryGetValue(A_0 + ":" + A_1, out ids))
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_STARTED);
            }
            for (int i = 0; i < ids.Length && i < A_3; i++)
            {
                SimMonitor m = a.Monitor(ids[i]);
                A_2[i].data = m != null ? m.Read(a) : 0u;
                A_2[i].execute_status = m != null ? 2u : 3u;
                A_2[i].error = m != null ? 0u : SimDrive.ERR_NO_MONITOR;
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>The item text of monitor A_1 at its present value ("value unit").</summary>
    public static uint YeIdxGetItemInfo(ushort A_0, uint A_1, _tagINDEXVALUETOITEM* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            SimMonitor m = a.Monitor(A_1);
            if (m == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NO_MONITOR);
            }
            int value = (int)m.Read(a);
            A_2->id = A_1;
            A_2->value = value;
            PutString(A_2->str, value + " " + m.Unit, 64);
            return SimDrive.Ok();
        }
    }

    /// <summary>The number of entries of meaning-named group A_1 (17: status display).</summary>
    public static uint YeGetMeaningMonGrpNum(ushort A_0, ushort A_1, ushort* A_2)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            ushort[][] group = MeaningGroup(A_1);
            if (group == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            *A_2 = (ushort)group.Length;
            return SimDrive.Ok();
        }
    }

    /// <summary>The entries of group A_1: meaning function id, monitor id, bit and its present value.</summary>
    public static uint YeGetMeaningMonGrpInfo(ushort A_0, ushort A_1, _tagMEANINGMON_INFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            ushort[][] group = MeaningGroup(A_1);
            if (group == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            for (int i = 0; i < group.Length; i++)
            {
                A_2[i].func_id = group[i][0];
                A_2[i].mon_id = group[i][1];
                A_2[i].figure = group[i][2];
                A_2[i].value = (ushort)((a.Monitor(group[i][1]).Read(a) >> group[i][2]) & 1);
            }
            return SimDrive.Ok();
        }
    }

    private static List<SimMonitor> RefUnitMonitors(SimAxis a)
    {
        return a.Monitors.FindAll(m => m.Unit == "reference units");
    }

    public static uint YeGetRefUnitMonitorInfoNum(ushort A_0, uint A_1, uint A_2, ushort* A_3)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_3 = (ushort)RefUnitMonitors(a).Count;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetRefUnitMonitorInfo(ushort A_0, ushort A_1, uint A_2, uint A_3, _tagMONINFO* A_4)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<SimMonitor> list = RefUnitMonitors(a);
            for (int i = 0; i < list.Count && i < A_1; i++)
            {
                FillMonInfo(&A_4[i], list[i]);
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeStartAlarmMonitor(ushort A_0)
    {
        return Mode(A_0, "AlarmMonitor", true);
    }

    public static uint YeStopAlarmMonitor(ushort A_0)
    {
        return Mode(A_0, "AlarmMonitor", false);
    }

    /// <summary>
    /// The alarm monitor: data is the current alarm code (0: none), status 2; fails until
    /// started. A newly seen alarm is passed on to the adapter (Module1.Adapter.cs).
    /// </summary>
    public static uint YeGetAlarmMonitor(ushort A_0, _tagMONITOR_STATUS* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            if (!a.Modes.Contains("AlarmMonitor"))
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_STARTED);
            }
            A_1->data = a.Alarm;
            A_1->execute_status = 2u;
            A_1->error = 0u;
            // A new alarm is passed on to the application's adapter.
            uint reported;
            reportedAlarms.TryGetValue(a, out reported);
            reportedAlarms[a] = a.Alarm;
            if (a.Alarm != 0 && a.Alarm != reported)
            {
                NotifyAlarm(A_0);
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeGetAlarm(ushort A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_1 = a.Alarm;
            return SimDrive.Ok();
        }
    }

    private static void FillAlarmInfo(_tagALARMINFO* p, uint code, SimAlarm alarm)
    {
        p->id = code;
        PutString(p->name, alarm != null ? alarm.Name : "Normal", 64);
        p->alo = (ushort)((code >> 4) & 0x7);
        PutString(p->path, code != 0 ? "alarm\\A" + code.ToString("X3") + ".htm" : string.Empty, 128);
        PutString(p->codename, code != 0 ? "A." + code.ToString("X3") : string.Empty, 16);
        p->alarm_level = alarm != null ? alarm.Level : (ushort)0;
    }

    /// <summary>The information of alarm code A_1; an unknown code fails.</summary>
    public static uint YeGetAlarmInfo(ushort A_0, uint A_1, _tagALARMINFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            SimAlarm alarm = SimDrive.FindAlarm(A_1);
            if (alarm == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            FillAlarmInfo(A_2, A_1, alarm);
            return SimDrive.Ok();
        }
    }

    /// <summary>As YeGetAlarmInfo for an alarm monitor value: 0 gives id 0 and the name "Normal".</summary>
    public static uint YeGetAlarmInfoData(ushort A_0, uint A_1, _tagALARMINFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            if (A_1 != 0)
            {
                return YeGetAlarmInfo(A_0, A_1, A_2);
            }
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            FillAlarmInfo(A_2, 0u, null);
            return SimDrive.Ok();
        }
    }
}
