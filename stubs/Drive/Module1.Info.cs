// Stand-in for the servo drive's native library: the product information of a connected axis
// and the drive's catalogue of servopack models, capacities, Y-models and option modules that
// the offline configuration reads.
using System;
using System.Collections.Generic;

public static unsafe partial class Module1
{
    /// <summary>The option modules of the catalogue: type (1 command, 2 safety, 3 feedback), id, name, comment.</summary>
    private static readonly object[][] optionModules =
    {
        new object[] { (ushort)1, 0x0100u, "NBX-OP1", "Network command option" },
        new object[] { (ushort)2, 0x0200u, "NBX-SF1", "Safety option" },
        new object[] { (ushort)3, 0x0300u, "NBX-FB1", "Feedback option" },
    };

    /// <summary>The catalogue models of a motor type (0 rotary, 1 linear, 0xFFFF every type).</summary>
    private static List<SimModel> ModelsOf(ushort motorType)
    {
        return SimDrive.Models.FindAll(m => motorType == 0xFFFF || m.MotorType == motorType);
    }

    private static SimModel Model(uint servoId, uint optionId)
    {
        SimModel model = SimDrive.Models.Find(m => m.ServoId == servoId && (m.OptionId == optionId || optionId == 0xFFFFFFFFu));
        if (model == null)
        {
            SimDrive.LastError = SimDrive.ERR_NOT_FOUND;
        }
        return model;
    }

    private static object[] OptionModule(uint optionId)
    {
        return Array.Find(optionModules, o => (uint)o[1] == optionId);
    }

    /// <summary>The product item A_1 (ProductTypeId) of the axis as text and as a number.</summary>
    private static bool ProductItem(SimAxis a, uint id, out string text, out uint value)
    {
        object[] option = OptionModule(a.Model.OptionId);
        value = 0u;
        text = null;
        switch (id)
        {
            case 0x01: text = a.Model.Name; value = a.Model.ServoId; break;
            case 0x02: value = a.Version; break;
            case 0x03: value = a.Model.Ymods[0][0]; break;
            case 0x04: text = "servo\\" + a.Model.Name + ".htm"; break;
            case 0x05: text = a.SerialNo; break;
            case 0x06: text = "2024.04"; break;
            case 0x11: value = a.Model.Ymods[0][2]; break;
            case 0x15: text = a.MotorName; value = a.MotorId; break;
            case 0x17: value = 16777216u; break;
            case 0x18: text = "NBE-24"; value = a.EncoderId; break;
            case 0x19: value = a.EncoderVersion; break;
            case 0x1A: case 0x1C: text = a.SerialNo + "M"; break;
            case 0x1B: case 0x1D: text = "2024.03"; break;
            case 0x21: text = "NBE-24A"; value = a.EncoderId; break;
            case 0x29: text = option != null ? (string)option[2] : string.Empty; value = a.Model.OptionId; break;
            case 0x2A: text = option != null ? a.SerialNo + "C" : string.Empty; break;
            case 0x2B: text = option != null ? "2024.02" : string.Empty; break;
            case 0x2D: value = option != null ? 1u : 0u; break;
            case 0x2E: value = 0u; break;
            default: return false;
        }
        if (text == null)
        {
            text = value.ToString();
        }
        return true;
    }

    public static uint YeGetProductName(ushort A_0, uint A_1, sbyte* A_2, int A_3)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            string text;
            uint value;
            if (!ProductItem(a, A_1, out text, out value))
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            PutString(A_2, text, A_3);
            return SimDrive.Ok();
        }
    }

    public static uint YeGetProductValue(ushort A_0, uint A_1, uint* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            string text;
            uint value;
            if (!ProductItem(a, A_1, out text, out value))
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            *A_2 = value;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetServopackNumber(ushort* A_0)
    {
        lock (SimDrive.Sync)
        {
            *A_0 = (ushort)SimDrive.Models.Count;
            return SimDrive.Ok();
        }
    }

    /// <summary>The servo ids and option ids of every catalogue model, in two parallel lists.</summary>
    public static uint YeGetServopackIdList(uint* A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            for (int i = 0; i < SimDrive.Models.Count; i++)
            {
                A_0[i] = SimDrive.Models[i].ServoId;
                A_1[i] = SimDrive.Models[i].OptionId;
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeGetGroupServopackNumber(ushort A_0, ushort* A_1)
    {
        lock (SimDrive.Sync)
        {
            *A_1 = (ushort)ModelsOf(A_0).Count;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetGroupServopackIdList(ushort A_0, uint* A_1, uint* A_2)
    {
        lock (SimDrive.Sync)
        {
            List<SimModel> list = ModelsOf(A_0);
            for (int i = 0; i < list.Count; i++)
            {
                A_1[i] = list[i].ServoId;
                A_2[i] = list[i].OptionId;
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>
    /// The model name (with the capacity code when A_1 is one of its capacities; 0xFFFFFFFF for
    /// none), its comment and in *A_5 the position of the capacity code in the name.
    /// </summary>
    public static uint YeGetServopackName(uint A_0, uint A_1, uint A_2, sbyte* A_3, sbyte* A_4, uint* A_5)
    {
        lock (SimDrive.Sync)
        {
            SimModel model = Model(A_0, A_2);
            if (model == null)
            {
                return 0u;
            }
            string name = model.Name;
            if (Array.IndexOf(model.Capacities, A_1) >= 0)
            {
                name = name.Substring(0, 4) + A_1.ToString("D4") + name.Substring(4);
            }
            PutString(A_3, name, 64);
            PutString(A_4, model.Comment, 128);
            *A_5 = 4u;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetYmodNumber(uint A_0, uint A_1, ushort* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimModel model = Model(A_0, A_1);
            if (model == null)
            {
                return 0u;
            }
            *A_2 = (ushort)model.Ymods.Length;
            return SimDrive.Ok();
        }
    }

    /// <summary>The Y-models of a model (type at 0, id at 4, version at 8).</summary>
    public static uint YeGetYmodList(uint A_0, uint A_1, ushort A_2, _ymod_info* A_3)
    {
        lock (SimDrive.Sync)
        {
            SimModel model = Model(A_0, A_1);
            if (model == null)
            {
                return 0u;
            }
            for (int i = 0; i < model.Ymods.Length; i++)
            {
                A_3[i].id = model.Ymods[i][0];
                A_3[i].type = model.Ymods[i][1];
                A_3[i].version = model.Ymods[i][2];
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>The control types a motor type allows, as a bit mask (1 speed, 2 position, 4 torque).</summary>
    public static uint YeGetOfflineSvControlTypeMaskValue(ushort A_0, ushort* A_1)
    {
        lock (SimDrive.Sync)
        {
            *A_1 = (ushort)(A_0 == 1 ? 0x0003 : 0x0007);
            return SimDrive.Ok();
        }
    }

    public static uint YeGetCapacityNumber(uint A_0, uint A_1, ushort* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimModel model = Model(A_0, A_1);
            if (model == null)
            {
                return 0u;
            }
            *A_2 = (ushort)model.Capacities.Length;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetCapacityList(uint A_0, uint A_1, _tagSVCAPACITYINFO* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimModel model = Model(A_0, A_1);
            if (model == null)
            {
                return 0u;
            }
            for (int i = 0; i < model.Capacities.Length; i++)
            {
                uint capacity = model.Capacities[i];
                PutString(A_2[i].capacity_str, capacity >= 1000 ? (capacity / 1000.0) + " kW" : capacity + " W", 32);
                A_2[i].voltage = model.Voltage;
                A_2[i].capacity = capacity;
                PutString(A_2[i].symbol_str, capacity.ToString("D4"), 16);
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeGetOffServopackInfoNumber(ushort* A_0)
    {
        lock (SimDrive.Sync)
        {
            *A_0 = (ushort)SimDrive.Models.Count;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetOffServopackInfo(_tagOFF_MODEL_INFO* A_0)
    {
        lock (SimDrive.Sync)
        {
            for (int i = 0; i < SimDrive.Models.Count; i++)
            {
                SimModel model = SimDrive.Models[i];
                A_0[i].lServoID = model.ServoId;
                A_0[i].lOptionID = model.OptionId;
                A_0[i].lSeriesID = model.SeriesId;
                A_0[i].nOptionSupport = (ushort)(model.OptionId != 0 ? 1 : 0);
                A_0[i].nLinearFlag = model.MotorType;
                A_0[i].nType = model.Type;
                A_0[i].lSrvAxisNum = 1u;
                PutString(A_0[i].strSrvFormInfo, model.Comment, 64);
                PutString(A_0[i].strSrvFormatName, model.Name, 64);
                PutString(A_0[i].strSeriesName, "NBX-" + model.SeriesId, 64);
                PutString(A_0[i].strSrvBasicName, model.Name.Substring(0, 5), 64);
                PutString(A_0[i].strSrvIFName, model.OptionId != 0 ? "Network" : "Analog/Pulse", 64);
                PutString(A_0[i].strSrvImageFile, model.Image, 128);
            }
            return SimDrive.Ok();
        }
    }

    public static uint YeGetMotorImageName(uint A_0, sbyte* A_1, int A_2)
    {
        lock (SimDrive.Sync)
        {
            PutString(A_1, "MT_" + A_0.ToString("X4") + ".png", A_2);
            return SimDrive.Ok();
        }
    }

    public static uint YeGetSeriesID(uint A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimModel model = SimDrive.FindModel(A_0);
            if (model == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            *A_1 = model.SeriesId;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetServoLatestVersion(uint A_0, uint A_1, uint* A_2)
    {
        lock (SimDrive.Sync)
        {
            SimModel model = Model(A_0, A_1);
            if (model == null)
            {
                return 0u;
            }
            *A_2 = model.LatestVersion;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetFeedbackOpLatestVersion(uint A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            if (OptionModule(A_0) == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            *A_1 = 1u;
            return SimDrive.Ok();
        }
    }

    /// <summary>The option module types a servopack takes, as bits (1 command, 2 safety, 4 feedback).</summary>
    public static uint YeGetOptionModuleSupport(uint A_0, ushort* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimModel model = SimDrive.FindModel(A_0);
            if (model == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            *A_1 = (ushort)(model.OptionId != 0 ? 0x0007 : 0x0006);
            return SimDrive.Ok();
        }
    }

    public static uint YeGetOptionModuleNumber(ushort* A_0, ushort* A_1, ushort* A_2)
    {
        lock (SimDrive.Sync)
        {
            *A_0 = 1;
            *A_1 = 1;
            *A_2 = 1;
            return SimDrive.Ok();
        }
    }

    private static void FillOptionModule(_tagOPTION_MODULE* p, object[] option)
    {
        p->nType = (ushort)option[0];
        p->lID = (uint)option[1];
        p->lInfo = 0u;
        p->lArea = 0u;
        PutString(p->name, (string)option[2], 64);
        PutString(p->comment, (string)option[3], 128);
        PutString(p->path, "option\\" + (string)option[2] + ".htm", 128);
    }

    /// <summary>The command, safety and feedback option modules of the catalogue.</summary>
    public static uint YeGetOptionModuleList(_tagOPTION_MODULE* A_0, _tagOPTION_MODULE* A_1, _tagOPTION_MODULE* A_2)
    {
        lock (SimDrive.Sync)
        {
            FillOptionModule(A_0, optionModules[0]);
            FillOptionModule(A_1, optionModules[1]);
            FillOptionModule(A_2, optionModules[2]);
            return SimDrive.Ok();
        }
    }

    /// <summary>Option modules have one Y-model each (id 0, type A_1, version 1).</summary>
    public static uint YeGetOptionYmodNumber(uint A_0, uint A_1, ushort* A_2)
    {
        lock (SimDrive.Sync)
        {
            if (OptionModule(A_0) == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            *A_2 = 1;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetOptionYmodList(uint A_0, uint A_1, _ymod_info* A_2)
    {
        lock (SimDrive.Sync)
        {
            if (OptionModule(A_0) == null)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            A_2[0].id = 0u;
            A_2[0].type = A_1;
            A_2[0].version = 1u;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetOptionCardName(ushort A_0, uint A_1, sbyte* A_2, int A_3)
    {
        lock (SimDrive.Sync)
        {
            object[] option = OptionModule(A_1);
            if (option == null || (ushort)option[0] != A_0)
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_FOUND);
            }
            PutString(A_2, (string)option[3], A_3);
            return SimDrive.Ok();
        }
    }

    /// <summary>The option units fitted to the axis (its option id, when it has one).</summary>
    public static uint YeGetOptionUnitList(uint A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            if (a.Model.OptionId != 0)
            {
                A_1[0] = a.Model.OptionId;
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>The motors the axis drives: its own motor.</summary>
    public static uint YeGetMotorIdList(ushort A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            A_1[0] = a.MotorId;
            return SimDrive.Ok();
        }
    }

    /// <summary>The motor category of the axis (0 rotary, 1 linear).</summary>
    public static uint YeGetMotorCategory(ushort A_0, ushort* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_1 = a.Model.MotorType;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetServoOn(ushort A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_1 = a.ServoOn ? 1u : 0u;
            return SimDrive.Ok();
        }
    }

    /// <summary>The axis name; *A_3 is 1 when it is longer than the short name field.</summary>
    public static uint YeGetAxisName(ushort A_0, sbyte* A_1, int A_2, byte* A_3)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            PutString(A_1, a.AxisName, A_2);
            *A_3 = (byte)(a.AxisName.Length > 16 ? 1 : 0);
            return SimDrive.Ok();
        }
    }

    /// <summary>1 in *A_2 when the device supports serial-number read-out (every device here).</summary>
    public static uint YeGetSupportProductSN(ushort A_0, uint A_1, ushort* A_2)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            *A_2 = 1;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetSvControlTypeForceRead(ushort A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_1 = a.Model.ControlType;
            return SimDrive.Ok();
        }
    }

    /// <summary>The control method the axis runs now (digit 1 of Pn000: 0 speed, 1 position, 2 torque).</summary>
    public static uint YeGetServoControlType(ushort A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            *A_1 = (uint)((a.Prm(0x000u).Value >> 4) & 0xF);
            return SimDrive.Ok();
        }
    }

    public static uint YeIsIntegratedServomotor(ushort A_0, byte* A_1)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            *A_1 = 0;
            return SimDrive.Ok();
        }
    }

    public static uint YeGetBtoAxisInfo(ushort A_0, _tagBTO_AXIS_INFO* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            PutString(A_1->szServoSerialNo, a.SerialNo, 32);
            A_1->nServoYmodClass = (ushort)a.Model.Ymods[0][1];
            A_1->nBtoFlag = 0;
            PutString(A_1->szServoBtoNo, string.Empty, 32);
            return SimDrive.Ok();
        }
    }

    /// <summary>0 in *A_1 while the axis is reachable, ERR_NOT_CONNECTED once it is not.</summary>
    public static uint YeGetServoConnectStatus(ushort A_0, uint* A_1)
    {
        lock (SimDrive.Sync)
        {
            *A_1 = SimDrive.IsConnected(A_0) ? 0u : SimDrive.ERR_NOT_CONNECTED;
            return SimDrive.Ok();
        }
    }

    /// <summary>The support flags of the drive's 16 function groups (1: supported): all of them on a drive, none on a dummy.</summary>
    public static uint YeGetFunctionSupport(ushort A_0, ushort* A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            for (int i = 0; i < 16; i++)
            {
                A_1[i] = (ushort)(a.Dummy ? 0 : 1);
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>The parameters that may not be edited: none without a safety option module.</summary>
    public static uint YeGetDisablePrmID(ushort A_0, ushort A_1, ushort A_2, uint* A_3)
    {
        lock (SimDrive.Sync)
        {
            if (SimDrive.Axis(A_0) == null)
            {
                return 0u;
            }
            if (A_1 != 0)
            {
                A_3[0] = 0x50Au;
            }
            return SimDrive.Ok();
        }
    }

    /// <summary>Sets the STO discordance time limit (kept in the axis's safety table).</summary>
    public static uint YeSetSafetyStopTime(ushort A_0, uint A_1)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            a.StartJob("SafetyStopTime", 0).Data = A_1;
            return SimDrive.Ok();
        }
    }
}
