// Stand-in for the servo drive's native library: the input and output signal lists, the table
// edit functions (pages, cells, labels, batch read and write by non-volatile address), the
// dynamic menu, extended addresses, function types and the unset-parameter check.
using System;
using System.Collections.Generic;

public static unsafe partial class Module1
{
    /// <summary>Logical signals: name, allocating parameter, digit.</summary>
    private static readonly object[][] inputSignals =
    {
        new object[] { "S-ON", 0x50Au, 1u }, new object[] { "P-CON", 0x50Au, 2u }, new object[] { "P-OT", 0x50Au, 3u },
    };

    private static readonly object[][] outputSignals =
    {
        new object[] { "COIN", 0x50Eu, 0u }, new object[] { "V-CMP", 0x50Eu, 1u }, new object[] { "TGON", 0x50Eu, 2u }, new object[] { "S-RDY", 0x50Eu, 3u },
    };

    private static readonly string[] inputPins = { "CN1-40", "CN1-41", "CN1-42", "CN1-43", "CN1-44", "CN1-45", "CN1-46" };

    private static readonly string[] outputPins = { "CN1-1/2", "CN1-23/24", "CN1-25/26" };

    /// <summary>Table edit functions: number, extension, page name.</summary>
    private static readonly object[][] tableEditFunctions =
    {
        new object[] { (ushort)1, "prm", "Parameter Table" }, new object[] { (ushort)2, "io", "I/O Signal Table" },
    };

    /// <summary>Allocating parameter ids of the signals.</summary>
    private static uint SignalPrmIds(bool input, uint* list)
    {
        lock (SimDrive.Sync)
        {
            if (list != null)
            {
                list[0] = input ? 0x50Au : 0x50Eu;
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeGetInputSignalPrmIDNumber(ushort A_0, ushort* A_1)
    {
        return CountOf(A_0, A_1, 1);
    }

    public static uint YeGetInputSignalPrmIDList(ushort A_0, uint* A_1)
    {
        return SimDrive.Axis(A_0) == null ? 0u : SignalPrmIds(true, A_1);
    }

    public static uint YeGetOutputSignalPrmIDNumber(ushort A_0, ushort* A_1)
    {
        return CountOf(A_0, A_1, 1);
    }

    public static uint YeGetOutputSignalPrmIDList(ushort A_0, uint* A_1)
    {
        return SimDrive.Axis(A_0) == null ? 0u : SignalPrmIds(false, A_1);
    }

    private static uint CountOf(ushort axis, ushort* number, int count)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(axis) == null)
            {
                return 0u;
            }
            *number = (ushort)count;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetInputNumber(ushort A_0, ushort* A_1)
    {
        return CountOf(A_0, A_1, inputSignals.Length);
    }

    public static uint YeGetOutputNumber(ushort A_0, ushort* A_1)
    {
        return CountOf(A_0, A_1, outputSignals.Length);
    }

    public static uint YeGetInputPhysicalNumber(ushort A_0, ushort* A_1)
    {
        return CountOf(A_0, A_1, inputPins.Length);
    }

    public static uint YeGetOutputPhysicalNumber(ushort A_0, ushort* A_1)
    {
        return CountOf(A_0, A_1, outputPins.Length);
    }

    /// <summary>The logical signals with their allocating parameter digit and its present setting.</summary>
    private static uint SignalList(ushort axis, uint mode, _tagSIGNALLIST* list, object[][] signals)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(axis);
            if (a == null)
            {
                return 0u;
            }
            for (int i = 0; i < signals.Length; i++)
            {
                SimParameter prm = a.Prm((uint)signals[i][1]);
                int digit = (int)(uint)signals[i][2];
                PutString(list[i].name, (string)signals[i][0], 64);
                list[i].mark = 0;
                list[i].id = prm.Id;
                list[i].digit_place = (uint)digit;
                list[i].riverse = 0;
                list[i].initial_value = (uint)((prm.Value >> (digit * 4)) & 0xF);
                PutString(list[i].help_id, (string)signals[i][0], 32);
                list[i].ExtAxis = 0;
                list[i].group = 0;
                list[i].mode = mode;
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeGetInputList(ushort A_0, uint A_1, _tagSIGNALLIST* A_2)
    {
        return SignalList(A_0, A_1, A_2, inputSignals);
    }

    public static uint YeGetOutputList(ushort A_0, uint A_1, _tagSIGNALLIST* A_2)
    {
        return SignalList(A_0, A_1, A_2, outputSignals);
    }

    /// <summary>The terminals; an output terminal names its polarity parameter digit.</summary>
    private static uint PhysicalList(ushort axis, _tagPHYSICALINFO* list, string[] pins, bool output)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(axis) == null)
            {
                return 0u;
            }
            for (int i = 0; i < pins.Length; i++)
            {
                PutString(list[i].name, (output ? "SO" : "SI") + (i + 1), 64);
                PutString(list[i].pinNo, pins[i], 16);
                list[i].id = output ? 0x512u : 0u;
                list[i].digit_place = (ushort)(output ? i : 0);
                list[i].ExtAxis = 0;
                list[i].group = 0;
                list[i].mode = 0u;
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeGetInputPhysicalName(ushort A_0, _tagPHYSICALINFO* A_1)
    {
        return PhysicalList(A_0, A_1, inputPins, false);
    }

    public static uint YeGetOutputPhysicalName(ushort A_0, _tagPHYSICALINFO* A_1)
    {
        return PhysicalList(A_0, A_1, outputPins, true);
    }

    public static uint YeTableEditBegin(ushort A_0)
    {
        return Mode(A_0, "TableEdit", true);
    }

    public static uint YeTableEditEnd(ushort A_0)
    {
        return Mode(A_0, "TableEdit", false);
    }

    /// <summary>Stores the values written by the table edit function A_1 (the parameters keep them here).</summary>
    public static uint YeTableEditSaveFlash(ushort A_0, ushort A_1)
    {
        return YePrmSaveFlash(A_0);
    }

    private static void FillExtension(_tagTableEditEXTENSIONINFO* p, object[] function)
    {
        p->func_no = (ushort)function[0];
        PutString(p->extension, (string)function[1], 32);
        PutString(p->extension_name, (string)function[2], 64);
    }

    /// <summary>The page of table edit function A_1.</summary>
    public static uint YeGetTableEditExtensionInfo(ushort A_0, uint A_1, _tagTableEditEXTENSIONINFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            object[] function = Array.Find(tableEditFunctions, f => (ushort)f[0] == A_1);
            if (function == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            FillExtension(A_2, function);
            return SimDrive.Ok();
        }
    }

    /// <summary>The page whose extension is the text A_1.</summary>
    public static uint YeGetTableEditExtensionInfoByName(ushort A_0, sbyte* A_1, _tagTableEditEXTENSIONINFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            string extension = GetString(A_1, 32);
            object[] function = Array.Find(tableEditFunctions, f => (string)f[1] == extension);
            if (function == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            FillExtension(A_2, function);
            return SimDrive.Ok();
        }
    }

    /// <summary>Every value the digits of a hex parameter can take, named by their settings.</summary>
    private static List<KeyValuePair<uint, string>> HexSettings(SimParameter prm)
    {
        List<KeyValuePair<uint, string>> list = new List<KeyValuePair<uint, string>> { new KeyValuePair<uint, string>(0u, null) };
        foreach (SimNibble nibble in prm.Nibbles)
        {
            List<KeyValuePair<uint, string>> next = new List<KeyValuePair<uint, string>>();
            foreach (KeyValuePair<uint, string> item in list)
            {
                for (int v = 0; v < nibble.Values.Length; v++)
                {
                    uint value = item.Key | (uint)v << (nibble.Pos * 4);
                    next.Add(new KeyValuePair<uint, string>(value, item.Value == null ? nibble.Values[v] : item.Value + " / " + nibble.Values[v]));
                }
            }
            list = next;
        }
        return list;
    }

    /// <summary>The select list A_3 of a hex cell (its nibble id, parameter id + 1) for function A_1, at most A_2 entries.</summary>
    public static uint YeGetTableEditSelectListInfo(ushort A_0, uint A_1, uint A_2, uint A_3, _tagSELECTPRMINFO* A_4)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            SimParameter prm = a == null ? null : NibbleParameter(a, A_3);
            if (prm == null)
            {
                return 0u;
            }
            List<KeyValuePair<uint, string>> settings = HexSettings(prm);
            for (int i = 0; i < settings.Count && i < A_2; i++)
            {
                A_4[i].value = settings[i].Key;
                PutString(A_4[i].description, settings[i].Value, 64);
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>The cell of parameter A_2 in table edit function A_1; it is read and written at its non-volatile address.</summary>
    public static uint YeGetTableEditInfo(ushort A_0, uint A_1, uint A_2, _tagTableEditINFO* A_3)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            SimParameter prm = a.Prm(A_2);
            if (prm == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NO_PARAMETER);
            }
            A_3->parameter_id = prm.Id;
            PutString(A_3->parameter_name, prm.Name, 128);
            A_3->nibble_id = prm.Hex ? (int)prm.Id + 1 : 0;
            // A hex cell selects its value from a list (YeGetTableEditSelectListInfo).
            A_3->list_id = prm.Hex ? prm.Id + 1 : 0u;
            A_3->list_num = prm.Hex ? (uint)HexSettings(prm).Count : 0u;
            A_3->nonvolatile_addr = prm.Id * 2;
            A_3->nonvolatile_offset = 0u;
            A_3->nonvolatile_offset_bit = 0u;
            A_3->nonvolatile_valid_bit = prm.Size * 8u;
            A_3->nonvolatile_num = 1u;
            A_3->size = prm.Size;
            PutString(A_3->unit, prm.Unit, 32);
            A_3->unit_multiplier = (float)Math.Pow(10, -prm.Decimals);
            PutString(A_3->unit_name, prm.Unit, 32);
            A_3->max = prm.Max;
            A_3->min = prm.Min;
            A_3->max_check = 1;
            A_3->min_check = 1;
            A_3->initial_value = prm.Initial;
            A_3->isEditable = 1;
            A_3->isVisible = 1;
            A_3->isReadOnly = 0;
            A_3->flash = 1;
            A_3->disp_type = (ushort)(prm.Hex ? 3 : prm.Min < 0 ? 1 : 2);
            A_3->access_level = 0xFFFF;
            A_3->sv_control_type = 0xFFFFFFFFu;
            A_3->control_mode = 0;
            A_3->effective_timing = prm.Timing;
            A_3->fixed_id = prm.FixedId;
            A_3->help_id = (int)prm.Id;
            return SimDrive.Ok();
        }
    }

    /// <summary>Label A_2 of a table edit page: the name of the A_2-th parameter group (1-based).</summary>
    public static uint YeGetTableEditLabelInfo(ushort A_0, uint A_1, uint A_2, _tagTableEditLabelINFO* A_3)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<string> groups = PrmGroups(a);
            if (A_2 == 0 || A_2 > groups.Count)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            A_3->label_id = A_2;
            PutString(A_3->label, groups[(int)A_2 - 1], 128);
            return SimDrive.Ok();
        }
    }

    /// <summary>The layout databases for a model: one per catalogue model, at most A_5 entries; *A_6 gets the count.</summary>
    public static uint YeGetTableEditLayoutFileInfo(ushort A_0, uint A_1, uint A_2, uint A_3, uint A_4, _tagTableEditLayoutFileINFO* A_5, ushort A_6, ushort* A_7)
    {
        lock (SimDrive.Sync)
        {
            SimModel model = Model(A_1, A_2);
            if (model == null)
            {
                return 0u;
            }
            if (A_6 > 0)
            {
                PutString(A_5[0].model_name, model.Name, 64);
                PutString(A_5[0].db_date, "2024.04.01", 16);
                // A series 13 database carries the series code at characters 2-5, where the tool looks for it.
                PutString(A_5[0].dbfilename, "TE" + (model.SeriesId == 0xDu ? "SGDX" : string.Empty) + model.Name + "_" + A_3 + ".db", 128);
            }
            *A_7 = (ushort)Math.Min(1, (int)A_6);
            return SimDrive.Ok();
        }
    }

    /// <summary>The register areas of function A_1: a common area, then one area per axis.</summary>
    public static uint YeGetTableEditSlotRegisterInfo(ushort A_0, uint A_1, uint A_2, _tagTableEditSlotRegisterINFO* A_3)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            A_3->com_start_addr = 0x0000u;
            A_3->com_size = 0x0400u;
            A_3->first_axis_start_addr = 0x0400u;
            A_3->first_axis_size = 0x0C00u;
            A_3->axis_offset = 0x1000u;
            return SimDrive.Ok();
        }
    }

    public static uint YeTableEditCheckPrmSet(ushort A_0, uint A_1, uint A_2, ushort* A_3)
    {
        return YeUserPrmCheckPrmSet(A_0, A_1, A_2, A_3);
    }

    /// <summary>
    /// Reads (or writes) the A_3 cells of A_2 by non-volatile address; each gets its success flag.
    /// An address lies in the common area or in an axis area (YeGetTableEditSlotRegisterInfo); the
    /// cell's own address is its offset in that area.
    /// </summary>
    private static uint TableEditBatch(ushort axis, _tagTableEditRWTargetINFO* list, ushort count, bool write)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(axis);
            if (a == null)
            {
                return 0u;
            }
            for (int i = 0; i < count; i++)
            {
                uint address = list[i].address < 0x0400u ? list[i].address : (list[i].address - 0x0400u) % 0x1000u;
                SimParameter prm = address % 2 == 0 ? a.Prm(address / 2) : null;
                bool ok = prm != null && (!write || WritePrm(prm, (int)list[i].value));
                list[i].success = (ushort)(ok ? 1 : 0);
                if (ok)
                {
                    list[i].value = (uint)prm.Value;
                }
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeGetTableEditValueBatch(ushort A_0, ushort A_1, _tagTableEditRWTargetINFO* A_2, ushort A_3)
    {
        return TableEditBatch(A_0, A_2, A_3, false);
    }

    public static uint YeSetTableEditValueBatch(ushort A_0, ushort A_1, _tagTableEditRWTargetINFO* A_2, ushort A_3)
    {
        return TableEditBatch(A_0, A_2, A_3, true);
    }

    /// <summary>The dynamic menu lists the table edit functions (function id 74, the table editor).</summary>
    public static uint YeGetDynamicMenuNumber(ushort A_0, ushort* A_1)
    {
        return CountOf(A_0, A_1, tableEditFunctions.Length);
    }

    public static uint YeGetDynamicMenuInfo(ushort A_0, ushort A_1, _tagDynamicMenuInfo* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            for (int i = 0; i < tableEditFunctions.Length && i < A_1; i++)
            {
                A_2[i].sfunction_id = 74u;
                A_2[i].func_no = (ushort)tableEditFunctions[i][0];
                PutString(A_2[i].func_name, (string)tableEditFunctions[i][2], 64);
                PutString(A_2[i].func_name_detail, (string)tableEditFunctions[i][2] + " of " + a.Model.Name, 128);
                A_2[i].category_no = 1u;
                A_2[i].is_multi_control = 0;
                A_2[i].tree_parent_no = 0;
                A_2[i].tree_child_no = (ushort)(i + 1);
                A_2[i].online_use = 1;
                A_2[i].offline_use = 1;
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>A single-axis drive: extended address 0 only, in slot 0 with the axis's capacity.</summary>
    public static uint YeGetExAddrInfo(ushort A_0, _tagEXADDR_INFO* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            A_1->bStatus[0] = 1;
            A_1->MaxExAddrCount = 1;
            A_1->ExAddrDisplayOffset = 0;
            A_1->PwmAmp[0] = 0;
            A_1->PwmAmp[1] = (ushort)a.Capacity;
            return SimDrive.Ok();
        }
    }

    /// <summary>The type of function A_1 on the axis: 1 (runs online) on a drive, 0 on a dummy.</summary>
    public static uint YeGetFuncType(ushort A_0, uint A_1, ushort* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_2 = (ushort)(a.Dummy ? 0 : 1);
            return SimDrive.Ok();
        }
    }

    /// <summary>The parameters of user group A_1 that still hold their initial value (not yet set).</summary>
    private static List<SimParameter> UnsetParameters(SimAxis a, uint group)
    {
        List<string> groups = PrmGroups(a);
        List<SimParameter> list = new List<SimParameter>();
        foreach (SimParameter prm in a.Parameters.Values)
        {
            if ((group == 0 || (group <= groups.Count && prm.Category == groups[(int)group - 1])) && prm.Value == prm.Initial)
            {
                list.Add(prm);
            }
        }
        return list;
    }

    public static uint YeSettingStatCheck(ushort A_0, uint A_1, _tagSETTING_STAT* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            int count = UnsetParameters(a, A_1).Count;
            A_2->stat = (ushort)(count > 0 ? 1 : 0);
            A_2->num = (ushort)count;
            return SimDrive.Ok();
        }
    }

    public static uint YeSettingStatGetInfo(ushort A_0, uint A_1, ushort A_2, _tagNIBBLEPRM_INFO* A_3)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<SimParameter> list = UnsetParameters(a, A_1);
            for (int i = 0; i < list.Count && i < A_2; i++)
            {
                A_3[i].prm_id = list[i].Id;
                A_3[i].digit = 0;
                A_3[i].value = (ushort)list[i].Value;
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeSettingStatGetMessage(ushort A_0, ushort A_1, uint A_2, sbyte* A_3, int A_4)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            int count = UnsetParameters(a, A_2).Count;
            PutString(A_3, count == 0 ? "All parameters are set." : count + " parameter(s) still hold their initial values.", A_4);
            return SimDrive.Ok();
        }
    }
}
