// Stand-in for the servo drive's native library: the parameter table of an axis. Reads give
// what was last written; writes outside a parameter's range fail with ERR_RANGE. Batch reads
// and writes run as sequences polled by their Complete call; their id and value lists are held
// by the library until the next batch of the same function.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static unsafe partial class Module1
{
    /// <summary>Native lists handed out by the batch calls, by axis, function and kind.</summary>
    private static readonly Dictionary<string, IntPtr[]> batchLists = new Dictionary<string, IntPtr[]>();

    /// <summary>Selectable settings by list id (the decdata id of PRMINFO).</summary>
    private static readonly string[][] selectLists = { new string[0], new[] { "Disabled", "Enabled" }, new[] { "Rotary", "Linear" } };

    /// <summary>Gives the two native lists of a batch, freeing those of the previous batch.</summary>
    private static void BatchLists(string key, uint idBytes, uint valueBytes, out uint* ids, out byte* values)
    {
        IntPtr[] old;
        if (batchLists.TryGetValue(key, out old))
        {
            im((void*)old[0]);
            im((void*)old[1]);
        }
        ids = (uint*)il(idBytes);
        values = (byte*)il(valueBytes);
        batchLists[key] = new[] { (IntPtr)ids, (IntPtr)values };
    }

    private static void FillPrmInfo(_tagPRMINFO* p, SimParameter prm)
    {
        p->id = prm.Id;
        PutString(p->prm_number, prm.Number, 16);
        PutString(p->category, prm.Category, 64);
        PutString(p->prm_name, prm.Name, 128);
        p->nibble_id = prm.Hex ? (int)prm.Id + 1 : 0;
        p->decdata_id = 0u;
        p->decdata_num = 0u;
        p->volatile_addr = 0x1000u + prm.Id * 2;
        p->nonvolatile_addr = prm.Id * 2;
        p->size = prm.Size;
        PutString(p->unit, prm.Unit, 32);
        p->unit_multiplier = (float)Math.Pow(10, -prm.Decimals);
        PutString(p->unit_name, prm.Unit, 32);
        p->max = prm.Max;
        p->min = prm.Min;
        p->max_check = 1;
        p->min_check = 1;
        p->initial_value = prm.Initial;
        // Edit and display types as the tool reads them: 1 signed, 2 unsigned, 3 hex (nibble switch).
        p->edit_type = (ushort)(prm.Hex ? 3 : prm.Min < 0 ? 1 : 2);
        p->disp_type = p->edit_type;
        p->user_level = 0;
        // Operation staff level (15), the level the tool exports; it shows a parameter when
        // access_level & level != 0.
        p->access_level = 15;
        p->sv_control_type = 0xFFFFFFFFu;
        p->control_mode = 0;
        p->effective_timing = prm.Timing;
        p->fixed_id = prm.FixedId;
        PutString(p->help_id, prm.Number, 32);
    }

    /// <summary>Writes a value within the parameter's range; false (ERR_RANGE) outside it.</summary>
    private static bool WritePrm(SimParameter prm, int value)
    {
        if (prm.Hex ? ((uint)value > (uint)prm.Max) : (value < prm.Min || value > prm.Max))
        {
            SimDrive.LastError = SimDrive.ERR_RANGE;
            return false;
        }
        prm.Value = value;
        return true;
    }

    public static uint YeGetPrmNumber(ushort A_0, ushort* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_1 = (ushort)a.Parameters.Count;
            return SimDrive.Ok();
        }
    }

    /// <summary>The ids of all parameters, in id order.</summary>
    public static uint YeGetPrmIdList(ushort A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            int i = 0;
            foreach (uint id in a.Parameters.Keys)
            {
                A_1[i++] = id;
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeGetPrmInfo(ushort A_0, uint A_1, _tagPRMINFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            SimParameter prm = a.Prm(A_1);
            if (prm == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NO_PARAMETER);
            }
            FillPrmInfo(A_2, prm);
            return SimDrive.Ok();
        }
    }

    /// <summary>Reads a parameter. The target (RAM or flash) holds the same value here.</summary>
    public static uint YeGetPrmValue(ushort A_0, ushort A_1, uint A_2, uint* A_3)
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
            *A_3 = (uint)prm.Value;
            return SimDrive.Ok();
        }
    }

    public static uint YeSetPrmValue(ushort A_0, ushort A_1, uint A_2, uint A_3)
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
            return WritePrm(prm, (int)A_3) ? SimDrive.Ok() : 0u;
        }
    }

    /// <summary>Writes a parameter given by its number from the start of a parameter table.</summary>
    public static uint YeSetPrmValueAdr(ushort A_0, ushort A_1, uint A_2, ushort A_3, uint A_4)
    {
        return YeSetPrmValue(A_0, A_1, A_3 + A_2, A_4);
    }

    public static uint YePrmSaveFlash(ushort A_0)
    {
        lock (SimDrive.Sync)
        {
            return SimDrive.Axis(A_0) == null ? 0u : SimDrive.Ok();
        }
    }

    /// <summary>The simulated drive shows its parameter table as its CDO objects too.</summary>
    public static uint YeGetPrmCDONumber(ushort A_0, ushort* A_1)
    {
        return YeGetPrmNumber(A_0, A_1);
    }

    public static uint YeGetPrmCDOIdList(ushort A_0, uint* A_1)
    {
        return YeGetPrmIdList(A_0, A_1);
    }

    public static uint YeGetPrmCDOInfo(ushort A_0, uint A_1, _tagPRMINFO* A_2)
    {
        return YeGetPrmInfo(A_0, A_1, A_2);
    }

    /// <summary>The simulated drive has no container-safety or security parameters.</summary>

    public static uint YeGetPrmContainerSafetyNumber(ushort A_0, ushort* A_1)
    {
        return EmptyList(A_0, A_1);
    }

    public static uint YeGetPrmContainerSafetyIdList(ushort A_0, uint* A_1)
    {
        return EmptyList(A_0, null);
    }

    public static uint YeGetPrmContainerSafetyInfo(ushort A_0, uint A_1, _tagPRMINFO* A_2)
    {
        return NoEntry(A_0, SimDrive.ERR_NO_PARAMETER);
    }

    public static uint YeExistSecurityPrm(ushort A_0, ushort* A_1)
    {
        return EmptyList(A_0, A_1);
    }

    private static uint EmptyList(ushort axis, ushort* number)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(axis) == null)
            {
                return 0u;
            }
            if (number != null)
            {
                *number = 0;
            }
            return SimDrive.Ok();
        }
    }

    private static uint NoEntry(ushort axis, uint code)
    {
        lock (SimDrive.Sync)
        {
            return SimDrive.Axis(axis) == null ? 0u : SimDrive.Fail(code);
        }
    }

    /// <summary>The parameters whose range depends on the control type: the 4-byte ones.</summary>
    private static List<SimParameter> RangeParameters(SimAxis a)
    {
        List<SimParameter> list = new List<SimParameter>();
        foreach (SimParameter prm in a.Parameters.Values)
        {
            if (prm.Size == 4)
            {
                list.Add(prm);
            }
        }
        return list;
    }

    public static uint YeGetPrmRangeNumber(ushort A_0, ushort* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_1 = (ushort)RangeParameters(a).Count;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetPrmRangeIdList(ushort A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<SimParameter> list = RangeParameters(a);
            for (int i = 0; i < list.Count; i++)
            {
                A_1[i] = list[i].Id;
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>Range with the option off and on, as text (the "on" range is half the "off" one).</summary>
    public static uint YeGetPrmRangeInfo(ushort A_0, uint A_1, _tagPRMRANGEINFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            SimParameter prm = a.Prm(A_1);
            if (prm == null || prm.Size != 4)
            {
                return SimDrive.Fail(SimDrive.ERR_NO_PARAMETER);
            }
            A_2->id = prm.Id;
            A_2->extaxis = 0u;
            A_2->sv_control_type = 1;
            A_2->range_type = 1;
            PutString(A_2->max_off, prm.Max.ToString(), 32);
            PutString(A_2->max_on, (prm.Max / 2).ToString(), 32);
            PutString(A_2->min_off, prm.Min.ToString(), 32);
            PutString(A_2->min_on, prm.Min.ToString(), 32);
            PutString(A_2->initial_value, prm.Initial.ToString(), 32);
            return SimDrive.Ok();
        }
    }

    /// <summary>One limit: the electronic gear ratio must stay between 0.001 and 64000.</summary>
    public static uint YeGetPrmLimitNumber(ushort A_0, ushort* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_1 = 1;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetPrmLimitIdList(ushort A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            A_1[0] = 0x20Eu;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetPrmLimitInfo(ushort A_0, uint A_1, _tagPRMLIMITINFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            if (A_1 != 0x20Eu)
            {
                return SimDrive.Fail(SimDrive.ERR_NO_PARAMETER);
            }
            A_2->id = A_1;
            A_2->extaxis = 0u;
            A_2->sv_control_type = 1;
            // 0.001 <= Pn20E / Pn210 <= 64000 in whole numbers, the parameters as quoted "kind:id:conv"
            // keywords (kind 1: a parameter's value; id decimal).
            PutString(A_2->script, "\"1:526:0\" * 1000L >= \"1:528:0\" && \"1:526:0\" <= \"1:528:0\" * 64000L", 256);
            return SimDrive.Ok();
        }
    }

    /// <summary>The hex parameter of a nibble id (parameter id + 1).</summary>
    private static SimParameter NibbleParameter(SimAxis a, uint nibbleId)
    {
        SimParameter prm = nibbleId == 0 ? null : a.Prm(nibbleId - 1);
        if (prm == null || !prm.Hex)
        {
            SimDrive.LastError = SimDrive.ERR_NO_PARAMETER;
            return null;
        }
        return prm;
    }

    public static uint YeGetPrmNibbleInfoNum(ushort A_0, uint A_1, ushort* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            SimParameter prm = a == null ? null : NibbleParameter(a, A_1);
            if (prm == null)
            {
                return 0u;
            }
            *A_2 = (ushort)prm.Nibbles.Length;
            return SimDrive.Ok();
        }
    }

    /// <summary>The digits of a nibble switch, each with the number of its settings.</summary>
    public static uint YeGetPrmNibbleInfoBase(ushort A_0, uint A_1, _tagNIBBLE_EX_INFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            SimParameter prm = a == null ? null : NibbleParameter(a, A_1);
            if (prm == null)
            {
                return 0u;
            }
            for (int i = 0; i < prm.Nibbles.Length; i++)
            {
                SimNibble nibble = prm.Nibbles[i];
                A_2[i].pos = nibble.Pos;
                // Position and size count in digits (nibbles), as the tool cuts them from the value.
                A_2[i].size = 1;
                A_2[i].access_level = 0;
                A_2[i].initial_value = nibble.Initial;
                PutString(A_2[i].nibble_name, nibble.Name, 64);
                A_2[i].num = (ushort)nibble.Values.Length;
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>As YeGetPrmNibbleInfoBase, and the settings of all digits one after another in A_3.</summary>
    public static uint YeGetPrmNibbleInfo(ushort A_0, uint A_1, _tagNIBBLE_EX_INFO* A_2, _tagNIBBLE_ELEM* A_3)
    {
        lock (SimDrive.Sync)
        {
            if (YeGetPrmNibbleInfoBase(A_0, A_1, A_2) == 0u)
            {
                return 0u;
            }
            SimParameter prm = SimDrive.Axis(A_0).Prm(A_1 - 1);
            int k = 0;
            foreach (SimNibble nibble in prm.Nibbles)
            {
                for (int v = 0; v < nibble.Values.Length; v++, k++)
                {
                    A_3[k].access_level = 0;
                    A_3[k].value = (ushort)v;
                    PutString(A_3[k].nibble_val_name, v.ToString("X"), 64);
                    PutString(A_3[k].message_str, nibble.Values[v], 128);
                    A_3[k].message_type = 0;
                }
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>
    /// The parameter digit behind a nibble switch function. The simulated drive serves the
    /// function ids from its nibble switch digits in turn (id modulo the number of digits);
    /// functions 532 and 533 (anomaly detection on/off, trace record) are the first two digits
    /// of the anomaly detection switch (fixed id 2100), which serves no other function.
    /// </summary>
    public static uint YeGetNibbleSwitchInfo(ushort A_0, ushort A_1, _tagNIBBLEPRM_INFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            SimParameter anomaly = a.PrmByFixedId(2100u);
            List<SimParameter> hex = new List<SimParameter>();
            foreach (SimParameter prm in a.Parameters.Values)
            {
                if (prm.Hex && prm != anomaly)
                {
                    hex.Add(prm);
                }
            }
            int n = A_1 % (hex.Count * 4);
            SimParameter target = hex[n / 4];
            if (anomaly != null && (A_1 == 532 || A_1 == 533))
            {
                n = A_1 - 532;
                target = anomaly;
            }
            A_2->prm_id = target.Id;
            A_2->digit = (ushort)(n % 4);
            A_2->value = (ushort)((target.Value >> (n % 4 * 4)) & 0xF);
            return SimDrive.Ok();
        }
    }

    /// <summary>The selectable settings of list A_2, at most A_1 of them.</summary>
    public static uint YeGetSelectPrmInfo(ushort A_0, uint A_1, uint A_2, _tagSELECTPRMINFO* A_3)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            if (A_2 == 0 || A_2 >= selectLists.Length)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            for (int i = 0; i < selectLists[A_2].Length && i < A_1; i++)
            {
                A_3[i].value = (uint)i;
                PutString(A_3[i].description, selectLists[A_2][i], 64);
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>Reads A_4 parameters (all of them when A_3 is not 0) into lists held by the library.</summary>
    private static uint PrmValueBatch(string kind, ushort A_0, ushort A_1, ushort A_3, ushort A_4, uint* A_5, uint** A_6, byte** A_7, int entrySize, bool initial)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            // Mode 0 reads the ids the tool gives; any other mode reads the drive's own list.
            List<uint> ids = new List<uint>();
            if (A_3 == 0)
            {
                for (int i = 0; i < A_4; i++)
                {
                    ids.Add(A_5[i]);
                }
            }
            else
            {
                ids.AddRange(a.Parameters.Keys);
            }
            uint* idList;
            byte* values;
            BatchLists(A_0 + ":" + kind + ":" + A_1, (uint)Math.Max(1, ids.Count) * 4u, (uint)Math.Max(1, ids.Count) * (uint)entrySize, out idList, out values);
            uint failed = 0;
            for (int i = 0; i < ids.Count; i++)
            {
                SimParameter prm = a.Prm(ids[i]);
                idList[i] = ids[i];
                byte* entry = values + i * entrySize;
                *(ushort*)entry = (ushort)(prm != null ? 1 : 0);
                int value = prm == null ? 0 : initial ? prm.Initial : prm.Value;
                if (entrySize == 10)
                {
                    *(ulong*)(entry + 2) = (uint)value;
                }
                else
                {
                    *(int*)(entry + 2) = value;
                }
                if (prm == null && failed == 0)
                {
                    failed = ids[i];
                }
            }
            *A_6 = idList;
            *A_7 = values;
            SimJob job = a.StartJob(kind + A_1);
            job.Count = (ushort)ids.Count;
            job.Data = failed;
            job.Error = failed != 0 ? SimDrive.ERR_NO_PARAMETER : 0u;
            return SimDrive.Ok();
        }
    }

    /// <summary>Polls a batch: status 1 while running, 2 done, 3 failed (data = first failed id).</summary>
    private static uint BatchComplete(string kind, ushort A_0, ushort A_1, _tagMONITOR_STATUS* A_2, ushort* A_3)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            SimJob job = a.Job(kind + A_1);
            if (job == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_STARTED);
            }
            A_2->execute_status = job.Poll();
            A_2->data = job.Data;
            A_2->error = job.Error;
            *A_3 = job.Count;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetPrmValueBatch(ushort A_0, ushort A_1, ushort A_2, ushort A_3, ushort A_4, uint* A_5, uint** A_6, _tagPRMVALUEINFO** A_7)
    {
        return PrmValueBatch("PrmRead", A_0, A_1, A_3, A_4, A_5, A_6, (byte**)A_7, 6, false);
    }

    public static uint YeGetPrmValueBatch_CDO(ushort A_0, ushort A_1, ushort A_2, ushort A_3, ushort A_4, uint* A_5, uint** A_6, _tagPRMLONGVALUEINFO** A_7)
    {
        return PrmValueBatch("PrmRead", A_0, A_1, A_3, A_4, A_5, A_6, (byte**)A_7, 10, false);
    }

    public static uint YeGetPrmValueBatchComplete(ushort A_0, ushort A_1, _tagMONITOR_STATUS* A_2, ushort* A_3)
    {
        return BatchComplete("PrmRead", A_0, A_1, A_2, A_3);
    }

    public static uint YeGetPrmInitValueBatch(ushort A_0, ushort A_1, ushort A_2, ushort A_3, ushort A_4, uint* A_5, uint** A_6, _tagPRMVALUEINFO** A_7)
    {
        return PrmValueBatch("PrmInitRead", A_0, A_1, A_3, A_4, A_5, A_6, (byte**)A_7, 6, true);
    }

    public static uint YeGetPrmInitValueBatchComplete(ushort A_0, ushort A_1, _tagMONITOR_STATUS* A_2, ushort* A_3)
    {
        return BatchComplete("PrmInitRead", A_0, A_1, A_2, A_3);
    }

    /// <summary>
    /// Writes A_4 parameters. Each result entry tells whether its value was taken; the first
    /// refused id becomes the status data and the batch ends with status 3.
    /// </summary>
    private static uint SetBatch(string kind, ushort A_0, ushort A_1, ushort A_4, uint* A_5, _tagPRMVALUEINFO* A_6, uint** A_7, _tagPRMVALUEINFO** A_8)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            uint* idList;
            byte* values;
            BatchLists(A_0 + ":" + kind + ":" + A_1, Math.Max(1u, A_4) * 4u, Math.Max(1u, A_4) * 6u, out idList, out values);
            _tagPRMVALUEINFO* results = (_tagPRMVALUEINFO*)values;
            uint failed = 0;
            uint error = 0;
            for (int i = 0; i < A_4; i++)
            {
                SimParameter prm = a.Prm(A_5[i]);
                bool ok = prm != null && WritePrm(prm, A_6[i].lValue);
                idList[i] = A_5[i];
                results[i].nSuccess = (ushort)(ok ? 1 : 0);
                results[i].lValue = A_6[i].lValue;
                if (!ok && failed == 0)
                {
                    failed = A_5[i];
                    error = prm == null ? SimDrive.ERR_NO_PARAMETER : SimDrive.ERR_RANGE;
                }
            }
            *A_7 = idList;
            *A_8 = results;
            SimJob job = a.StartJob(kind + A_1);
            job.Count = A_4;
            job.Data = failed;
            job.Error = error;
            return SimDrive.Ok();
        }
    }

    public static uint YeSetPrmValueBatch(ushort A_0, ushort A_1, ushort A_2, ushort A_3, ushort A_4, uint* A_5, _tagPRMVALUEINFO* A_6, uint** A_7, _tagPRMVALUEINFO** A_8)
    {
        return SetBatch("PrmWrite", A_0, A_1, A_4, A_5, A_6, A_7, A_8);
    }

    /// <summary>Polls a batch write; A_4 gets the write target (0: RAM).</summary>
    public static uint YeSetPrmValueBatchComplete(ushort A_0, ushort A_1, _tagMONITOR_STATUS* A_2, ushort* A_3, ushort* A_4)
    {
        *A_4 = 0;
        return BatchComplete("PrmWrite", A_0, A_1, A_2, A_3);
    }

    /// <summary>Writes the safety option module's parameters (the same table as the servo's here).</summary>
    public static uint YeSafetyOptionSetPrmValueBatch(ushort A_0, ushort A_1, ushort A_2, uint* A_3, _tagPRMVALUEINFO* A_4, uint** A_5, _tagPRMVALUEINFO** A_6)
    {
        return SetBatch("SafetyWrite", A_0, 0, A_2, A_3, A_4, A_5, A_6);
    }

    public static uint YeSafetyOptionSetPrmValueBatchComplete(ushort A_0, _tagMONITOR_STATUS* A_1, ushort* A_2)
    {
        return BatchComplete("SafetyWrite", A_0, 0, A_1, A_2);
    }

    /// <summary>Opens (A_1 != 0) or closes a mode of the axis named by its Begin/End calls.</summary>
    private static uint Mode(ushort axis, string mode, bool open)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(axis);
            if (a == null)
            {
                return 0u;
            }
            if (open)
            {
                a.Modes.Add(mode);
            }
            else
            {
                a.Modes.Remove(mode);
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeUserPrmBegin(ushort A_0)
    {
        return Mode(A_0, "UserPrm", true);
    }

    public static uint YeUserPrmEnd(ushort A_0)
    {
        return Mode(A_0, "UserPrm", false);
    }

    public static uint YePassBegin(ushort A_0)
    {
        return Mode(A_0, "Pass", true);
    }

    public static uint YePassEnd(ushort A_0)
    {
        return Mode(A_0, "Pass", false);
    }

    /// <summary>1 while the pass mode is open, else 0.</summary>
    public static uint YePassGetStatus(ushort A_0, ushort* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_1 = (ushort)(a.Modes.Contains("Pass") ? 1 : 0);
            return SimDrive.Ok();
        }
    }

    public static uint YeProductBegin(ushort A_0)
    {
        return Mode(A_0, "Product", true);
    }

    public static uint YeProductEnd(ushort A_0)
    {
        return Mode(A_0, "Product", false);
    }

    public static uint YeSafetyOptionAlarmBegin(ushort A_0)
    {
        return Mode(A_0, "SafetyAlarm", true);
    }

    public static uint YeSafetyOptionAlarmEnd(ushort A_0)
    {
        return Mode(A_0, "SafetyAlarm", false);
    }

    /// <summary>Clears the current alarm of the axis when it can be reset.</summary>
    public static uint YeSafetyOptionAlarmClear(ushort A_0)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            return a.ResetAlarm() ? SimDrive.Ok() : SimDrive.Fail(SimDrive.ERR_PROHIBITED);
        }
    }

    /// <summary>Starts setting every parameter back to its initial value; not while the servo is on.</summary>
    public static uint YeUserPrmInitialPrm(ushort A_0, ushort A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            if (a.ServoOn)
            {
                return SimDrive.Fail(SimDrive.ERR_PROHIBITED);
            }
            a.StartJob("UserPrmInit" + 0, 2, a.InitParameters); // the key its Monitor call polls (kind + 0)
            return SimDrive.Ok();
        }
    }

    public static uint YeUserPrmInitialPrmMonitor(ushort A_0, _tagMONITOR_STATUS* A_1, ushort* A_2)
    {
        ushort count;
        *A_2 = 0;
        return BatchComplete("UserPrmInit", A_0, 0, A_1, &count);
    }

    /// <summary>0 in *A_3 when the firmware versions fit the parameter set of the axis, else 1.</summary>
    public static uint YeUserPrmCheckPrmSet(ushort A_0, uint A_1, uint A_2, ushort* A_3)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_3 = (ushort)(A_1 > a.Model.LatestVersion ? 1 : 0);
            return SimDrive.Ok();
        }
    }

    /// <summary>The user parameter groups are the parameter categories, in order of first use.</summary>
    private static List<string> PrmGroups(SimAxis a)
    {
        List<string> groups = new List<string>();
        foreach (SimParameter prm in a.Parameters.Values)
        {
            if (!groups.Contains(prm.Category))
            {
                groups.Add(prm.Category);
            }
        }
        return groups;
    }

    private static void FillGroup(_tagUSER_PRM_GPINFO* p, SimAxis a, List<string> groups, int index)
    {
        ushort count = 0;
        foreach (SimParameter prm in a.Parameters.Values)
        {
            if (prm.Category == groups[index])
            {
                count++;
            }
        }
        p->lID = (uint)(index + 1);
        PutString(p->cName, groups[index], 64);
        p->nPrmNum = count;
        PutString(p->cHelpID, "GROUP" + (index + 1), 32);
    }

    public static uint YeUserPrmGetGroupNum(ushort A_0, ushort* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_1 = (ushort)PrmGroups(a).Count;
            return SimDrive.Ok();
        }
    }

    public static uint YeUserPrmGetGroupInfo(ushort A_0, _tagUSER_PRM_GPINFO* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<string> groups = PrmGroups(a);
            for (int i = 0; i < groups.Count; i++)
            {
                FillGroup(&A_1[i], a, groups, i);
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>The group at position A_1 (0-based).</summary>
    public static uint YeUserPrmGetAddGroupInfo(ushort A_0, ushort A_1, _tagUSER_PRM_GPINFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<string> groups = PrmGroups(a);
            if (A_1 >= groups.Count)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            FillGroup(A_2, a, groups, A_1);
            return SimDrive.Ok();
        }
    }

    /// <summary>The ids of group A_1 (the group id from the group information).</summary>
    public static uint YeUserPrmGetGroupPrmList(ushort A_0, ushort A_1, uint* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<string> groups = PrmGroups(a);
            if (A_1 == 0 || A_1 > groups.Count)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            int i = 0;
            foreach (SimParameter prm in a.Parameters.Values)
            {
                if (prm.Category == groups[A_1 - 1] && A_2 != null)
                {
                    A_2[i++] = prm.Id;
                }
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>The parameters set in reference units, for the model and option given.</summary>
    private static List<SimParameter> RefUnitParameters(SimAxis a)
    {
        List<SimParameter> list = new List<SimParameter>();
        foreach (SimParameter prm in a.Parameters.Values)
        {
            if (prm.Unit == "reference units")
            {
                list.Add(prm);
            }
        }
        return list;
    }

    public static uint YeGetRefUnitParamInfoNum(ushort A_0, uint A_1, uint A_2, ushort* A_3)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_3 = (ushort)RefUnitParameters(a).Count;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetRefUnitParamInfo(ushort A_0, ushort A_1, uint A_2, uint A_3, _tagPRMINFO* A_4)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            List<SimParameter> list = RefUnitParameters(a);
            for (int i = 0; i < list.Count && i < A_1; i++)
            {
                FillPrmInfo(&A_4[i], list[i]);
            }
            return SimDrive.Ok();
        }
    }
}
