// Stand-in for the servo drive's native library: opening the USB port and the network
// controller, finding the devices on them (auto-detect, slot scan), and registering an axis (a
// found device, or a dummy for an offline axis) at an axis index.
using System;

public static unsafe partial class Module1
{
    /// <summary>Fills a native axis record from a device.</summary>
    private static void FillAxisInfo(_tagAXIS_INFO* p, SimAxis a)
    {
        p->axis = a.Address;
        p->axis_no = a.OnNetwork ? (ushort)((a.Slot << 8) | (byte)(a.Address - 1)) : (ushort)0;
        p->servo = a.Model.ServoId;
        PutString(p->servo_str, a.Model.Name, 64);
        p->y_mod = a.Model.Ymods[0][0];
        p->version = a.Version;
        p->devversion = 0u;
        p->capacity = a.Capacity;
        p->option = a.Model.OptionId;
        PutString(p->option_str, a.Model.OptionId != 0 ? "NBX-OP1" : string.Empty, 64);
        p->op_y_mod = 0u;
        p->op_version = a.Model.OptionId != 0 ? 1u : 0u;
        p->motor = a.MotorId;
        PutString(p->motor_str, a.MotorName, 64);
        p->encoder = a.EncoderId;
        p->en_version = a.EncoderVersion;
        p->spec_ver = 1;
        p->sv_control_type = a.Model.ControlType;
        PutString(p->cSerialNo, a.SerialNo, 32);
        p->lSeriesID = a.Model.SeriesId;
        p->nOptionNum = (ushort)(a.Model.OptionId != 0 ? 1 : 0);
        _tagOPTION_INFO* options = &p->option0;
        for (int i = 0; i < 3; i++)
        {
            options[i].nType = (ushort)(i == 0 && a.Model.OptionId != 0 ? 1 : 0);
            options[i].option = i == 0 ? a.Model.OptionId : 0u;
            PutString(options[i].option_str, i == 0 && a.Model.OptionId != 0 ? "NBX-OP1" : string.Empty, 64);
            options[i].op_y_mod = 65535u;
            options[i].op_version = options[i].option != 0 ? 1u : 0u;
            options[i].op_ymod_type = 65535u;
            options[i].op_ymod_version = 65535u;
        }
        p->exaddr = a.ExAddr;
        p->inputMask = 0xFFFFu;
        p->outputMask = 0xFFFFu;
        p->y_mod_version = a.Model.Ymods[0][2];
        p->y_mod_type = a.Model.Ymods[0][1];
        p->servo_state = 1u;
        PutString(p->logicalName, a.AxisName, 32);
        p->op_version2 = 0u;
        p->search_cm_servoid = a.Model.ServoId;
        PutString(p->motor_serial_no, a.SerialNo + "M", 32);
    }

    private static SimAxis FindDevice(string serial, uint node)
    {
        foreach (SimAxis a in SimDrive.Devices())
        {
            if ((serial.Length > 0 && a.SerialNo == serial) || (serial.Length == 0 && a.Address == node))
            {
                return a;
            }
        }
        return null;
    }

    /// <summary>Starts a connection session; A_2 is the axis index the next select registers at.</summary>
    public static uint YeConnectInitialize(ushort A_0, ushort A_1, ushort A_2, ushort A_3, ushort* A_4)
    {
        lock (SimDrive.Sync)
        {
            SimDrive.PendingAxis = A_2;
            return SimDrive.Ok();
        }
    }

    public static uint YeConnectTerminate(ushort A_0, ushort A_1, ushort A_2)
    {
        lock (SimDrive.Sync)
        {
            SimDrive.PendingAxis = 0;
            return SimDrive.Ok();
        }
    }

    /// <summary>Opens the USB port and lists the devices on it, one entry each.</summary>
    public static uint YeConnectUSBOpenComm(ushort A_0, _tagUSB_OPEN_OUT* A_1, ushort A_2)
    {
        lock (SimDrive.Sync)
        {
            SimDrive.UsbOpen = true;
            for (int i = 0; i < SimDrive.UsbDevices.Count && i < A_2; i++)
            {
                SimAxis a = SimDrive.UsbDevices[i];
                A_1[i].nID = (ushort)(i + 1);
                A_1[i].lAxis = 1u;
                PutString(A_1[i].cSerialNo, a.SerialNo, 32);
                A_1[i].lNodeID = a.Address;
                PutString(A_1[i].cDeviceName, a.Model.Name, 64);
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeConnectUSBCloseComm(ushort A_0)
    {
        lock (SimDrive.Sync)
        {
            SimDrive.UsbOpen = false;
            return SimDrive.Ok();
        }
    }

    /// <summary>Detects the servos on the open USB port: at most A_1 entries, status 1 for each found.</summary>
    public static uint YeConnectUSBAutoDetectServo(_tagDETECT_INFO* A_0, ushort A_1, ushort* A_2, ushort* A_3)
    {
        lock (SimDrive.Sync)
        {
            if (!SimDrive.UsbOpen)
            {
                return SimDrive.Fail(SimDrive.ERR_PORT);
            }
            ushort found = 0;
            foreach (SimAxis a in SimDrive.UsbDevices)
            {
                if (found >= A_1)
                {
                    break;
                }
                A_0[found].nID = (ushort)(found + 1);
                FillAxisInfo(&A_0[found].axis, a);
                PutString(A_0[found].axis_name, a.AxisName, 64);
                A_0[found].lNodeID = a.Address;
                A_3[found] = 1;
                found++;
            }
            *A_2 = found;
            return SimDrive.Ok();
        }
    }

    /// <summary>Compares the firmware with what the library supports; 0 in *A_1 means it fits.</summary>
    public static uint YeConnectUSBCheckVer(ushort A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_1 = a.Version > a.Model.LatestVersion ? 1u : 0u;
            return SimDrive.Ok();
        }
    }

    public static uint YeConnectUSBDeviceUpdate(ushort A_0, ushort* A_1)
    {
        lock (SimDrive.Sync)
        {
            return SimDrive.Ok();
        }
    }

    /// <summary>Registers the detected servo (found by serial number, else node) at the session's axis index.</summary>
    public static uint YeConnectSelectServo(_tagDETECT_INFO* A_0)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = FindDevice(GetString(A_0->axis.cSerialNo, 32), A_0->lNodeID);
            if (a == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            SimDrive.Attach(0, a);
            return SimDrive.Ok();
        }
    }

    /// <summary>Registers a dummy axis of the given model for offline work.</summary>
    public static uint YeConnectSelectDummy(_tagAXIS_INFO* A_0, ushort A_1)
    {
        lock (SimDrive.Sync)
        {
            SimModel model = SimDrive.FindModel(A_0->servo);
            if (model == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            SimAxis a = SimDrive.MakeAxis(model, GetString(A_0->cSerialNo, 32), GetString(A_0->logicalName, 32), A_0->capacity, A_0->axis, 0, false);
            a.Dummy = true;
            SimDrive.Attach(0, a);
            return SimDrive.Ok();
        }
    }

    public static uint YeConnectReleaseServo(ushort A_0)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            SimDrive.Detach(A_0);
            return SimDrive.Ok();
        }
    }

    public static uint YeConnectReleaseDummy(ushort A_0)
    {
        return YeConnectReleaseServo(A_0);
    }

    /// <summary>Opens a message master on the network controller; the handle comes back in the out record.</summary>
    public static uint YeConnectCMOpenComm(_tagCM_MESSAGE_MASTER_OPEN* A_0, _tagCM_MESSAGE_MASTER_OPEN* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimDrive.NetworkOpen = true;
            *A_1 = *A_0;
            A_1->pHandle = 1u;
            return SimDrive.Ok();
        }
    }

    /// <summary>Opens the network controller and reports the slave addresses on it.</summary>
    public static uint YeConnectCMOpenCommByOpenInfo(ushort A_0, _tagMP_MESSAGE_MASTER_OPEN_IN* A_1, _tagMP_MESSAGE_MASTER_OPEN_OUT* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimDrive.NetworkOpen = true;
            A_2->usDeviceIndex = A_1->usDeviceIndex;
            A_2->ErrCode = 0u;
            A_2->ErrSts = 0u;
            A_2->MasterType = A_1->MasterType;
            A_2->BitRate = A_1->BitRate;
            A_2->szIField = A_1->szIField;
            A_2->tTransCycle = A_1->tTransCycle;
            A_2->bC2SlotWhenC1 = A_1->bC2SlotWhenC1;
            A_2->nSlaves = (uint)SimDrive.NetworkDevices.Count;
            for (int i = 0; i < SimDrive.NetworkDevices.Count; i++)
            {
                A_2->pSlaveAdrs[i] = (byte)SimDrive.NetworkDevices[i].Address;
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeConnectCMCloseComm(ushort A_0)
    {
        lock (SimDrive.Sync)
        {
            SimDrive.NetworkOpen = false;
            return SimDrive.Ok();
        }
    }

    /// <summary>
    /// Detects the servos on the open network controller: those at the A_0 addresses of A_1, or
    /// all when A_0 is 0. At most A_4 entries; A_3 holds the 64-byte axis names.
    /// </summary>
    public static uint YeConnectCMAutoDetectServo(ushort A_0, byte* A_1, _tagAXIS_INFO* A_2, sbyte* A_3, ushort A_4, ushort* A_5, ushort* A_6)
    {
        lock (SimDrive.Sync)
        {
            if (!SimDrive.NetworkOpen)
            {
                return SimDrive.Fail(SimDrive.ERR_PORT);
            }
            ushort found = 0;
            foreach (SimAxis a in SimDrive.NetworkDevices)
            {
                bool wanted = A_0 == 0;
                for (int i = 0; i < A_0; i++)
                {
                    wanted |= A_1[i] == a.Address;
                }
                if (!wanted || found >= A_4)
                {
                    continue;
                }
                FillAxisInfo(&A_2[found], a);
                PutString(A_3 + found * 64, a.AxisName, 64);
                A_6[found] = 1;
                found++;
            }
            *A_5 = found;
            return SimDrive.Ok();
        }
    }

    private static void FillSlave(_tagSLOT_SLAVE* s, SimAxis a, int axisNo)
    {
        s->AxisNo = (byte)axisNo;
        s->Adrs = (byte)a.Address;
        s->ExAdrs = (byte)a.ExAddr;
        s->State = 1u;
        s->Type = 1u;
        s->SeriesID = a.Model.SeriesId;
        s->ServoID = a.Model.ServoId;
        PutString(s->Name, a.Model.Name, 32);
        PutString(s->StationName, a.AxisName, 32);
        PutString(s->LogicalName, a.AxisName, 32);
    }

    /// <summary>Scans the controller's slots: every network device is reported in its slot.</summary>
    public static uint YeConnectCMSlotScan(_tagMP_OPEN_INFO* A_0, _tagMP_SLOT_DATA_OUT* A_1)
    {
        lock (SimDrive.Sync)
        {
            A_1->ErrCode = 0u;
            A_1->ErrSts = 0u;
            for (int slot = 0; slot < 16; slot++)
            {
                A_1->nCyclicSlaves[slot] = 0u;
            }
            foreach (SimAxis a in SimDrive.NetworkDevices)
            {
                int slot = a.Slot - 1;
                int n = (int)A_1->nCyclicSlaves[slot];
                FillSlave(_tagMP_SLOT_DATA_OUT.Slave(A_1, slot, n), a, n + 1);
                A_1->nCyclicSlaves[slot] = (uint)(n + 1);
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>
    /// Completes a slot scan the caller already holds: each listed slave whose address is a
    /// network device gets that device's names and ids.
    /// </summary>
    public static uint YeConnectCMSlotScanDummy(_tagMP_OPEN_INFO* A_0, _tagMP_SLOT_DATA_OUT* A_1)
    {
        lock (SimDrive.Sync)
        {
            for (int slot = 0; slot < 16; slot++)
            {
                for (int i = 0; i < A_1->nCyclicSlaves[slot] && i < 255; i++)
                {
                    _tagSLOT_SLAVE* s = _tagMP_SLOT_DATA_OUT.Slave(A_1, slot, i);
                    SimAxis a = SimDrive.NetworkDevices.Find(d => d.Address == s->Adrs);
                    if (a != null)
                    {
                        FillSlave(s, a, s->AxisNo);
                    }
                }
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>Slot scan through the controller's disk image; A_0 is the temporary folder.</summary>
    public static uint YeConnectCMSlotScanHD(sbyte* A_0, _tagMP_SLOT_DATA_OUT* A_1)
    {
        return YeConnectCMSlotScan(null, A_1);
    }

    /// <summary>The axis information of the axis connected at the index.</summary>
    public static uint YeGetConnectAxisInfo(ushort A_0, _tagAXIS_INFO* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            FillAxisInfo(A_1, a);
            return SimDrive.Ok();
        }
    }

    /// <summary>The axis information of the dummy (offline) axis at the index.</summary>
    public static uint YeConnectGetOfflineAxisInfo(ushort A_0, _tagAXIS_INFO* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            if (!a.Dummy)
            {
                return SimDrive.Fail(SimDrive.ERR_ARGUMENT);
            }
            FillAxisInfo(A_1, a);
            return SimDrive.Ok();
        }
    }

    /// <summary>Checks that the option of the axis record fits its servopack model.</summary>
    public static uint YeConnectCheckOptionConbiInfo(_tagAXIS_INFO* A_0)
    {
        lock (SimDrive.Sync)
        {
            SimModel model = SimDrive.FindModel(A_0->servo);
            if (model == null || (A_0->option != 0 && A_0->option != model.OptionId))
            {
                return SimDrive.Fail(SimDrive.ERR_ARGUMENT);
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>Nonzero when the station at the address is held by the controller's panel.</summary>
    public static int YeConnectCMCheckPanelFlag(short A_0)
    {
        return 0;
    }
}
