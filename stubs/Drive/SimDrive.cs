// Stand-in for the servo drive's native library: the simulated drive behind Module1.
// It holds the devices found on USB and on the network controller, the axes connected by axis
// index, each device's parameter table, monitors and alarms, the sequences that the
// Begin/Execute/Complete calls run, and the last-error code. The state lives for the process.
using System;
using System.Collections.Generic;

/// <summary>A parameter of one device. Value is what the drive holds; it reads back what was written.</summary>
public sealed class SimParameter
{
    public uint Id;
    public string Number;
    public string Name;
    public string Category;
    public string Unit;
    public ushort Size;
    public int Min;
    public int Max;
    public int Initial;
    public int Value;
    public ushort Decimals;
    /// <summary>Hex parameters are nibble switches; their nibble id is the parameter id + 1.</summary>
    public bool Hex;
    /// <summary>0: takes effect at once, 1: after the power is cycled.</summary>
    public ushort Timing;
    public uint FixedId;
    public SimNibble[] Nibbles = new SimNibble[0];
}

/// <summary>One digit of a nibble switch parameter and the settings it offers.</summary>
public sealed class SimNibble
{
    public ushort Pos;
    public string Name;
    public ushort Initial;
    public string[] Values;
}

/// <summary>A monitor item; Read gives the current value of the axis.</summary>
public sealed class SimMonitor
{
    public uint Id;
    public string Number;
    public string Name;
    public string Unit;
    public ushort Size;
    /// <summary>1: motion (command), 2: status, 3: I/O, as the monitor views ask for them.</summary>
    public ushort Category;
    /// <summary>How a monitor view shows the value: 0 signed, 1 unsigned, 2 hex, 5 current alarm, 7 reference units.</summary>
    public ushort DispType;
    public Func<SimAxis, uint> Read;
}

/// <summary>An alarm or warning the drive can raise.</summary>
public sealed class SimAlarm
{
    public uint Code;
    public string Name;
    /// <summary>0: alarm, 1: warning.</summary>
    public ushort Level;
    public bool Resettable;
}

/// <summary>
/// A sequence started by a Begin/Execute call and followed by Complete/Monitor calls. Each poll
/// counts down; the status goes 1 (processing) until the count runs out, then 2 (completed), or
/// 3 with Error set when the sequence failed.
/// </summary>
public sealed class SimJob
{
    public int Remaining;
    public uint Data;
    public uint Error;
    public ushort Count;
    public Action Done;

    public uint Poll()
    {
        if (Error != 0)
        {
            return 3u;
        }
        if (Remaining > 0)
        {
            Remaining--;
            return 1u;
        }
        if (Done != null)
        {
            Done();
            Done = null;
        }
        return 2u;
    }
}

/// <summary>A servopack model in the drive's catalogue (offline lists and names).</summary>
public sealed class SimModel
{
    public uint ServoId;
    public uint OptionId;
    public string Name;
    public string Comment;
    public uint SeriesId;
    public ushort MotorType;
    public uint ControlType;
    public uint LatestVersion;
    public string Image;
    public uint[] Capacities;
    public uint Voltage;
    /// <summary>Type bits of the catalogue entry: 16 converter, 32 integrated servomotor.</summary>
    public ushort Type;
    /// <summary>Y-model entries: id, type, version.</summary>
    public uint[][] Ymods;
}

/// <summary>One device (axis) of the simulated drive.</summary>
public sealed class SimAxis
{
    public SimModel Model;
    public string SerialNo;
    public string AxisName;
    public uint Capacity;
    public uint Version;
    public uint MotorId;
    public string MotorName;
    public uint EncoderId;
    public uint EncoderVersion;
    /// <summary>USB node id, or the station address on the network controller.</summary>
    public ushort Address;
    public ushort ExAddr;
    public ushort Slot;
    public bool OnNetwork;
    public bool Dummy;
    public bool ServoOn;
    public int Speed;
    public long Position;
    public uint Alarm;
    public readonly List<uint> AlarmHistory = new List<uint>();
    public readonly SortedDictionary<uint, SimParameter> Parameters = new SortedDictionary<uint, SimParameter>();
    public readonly List<SimMonitor> Monitors = new List<SimMonitor>();
    public readonly Dictionary<string, SimJob> Jobs = new Dictionary<string, SimJob>();
    /// <summary>The modes a Begin call opened and its End call closes (e.g. "UserPrm", "Pass").</summary>
    public readonly HashSet<string> Modes = new HashSet<string>();
    public uint MonitorReads;
    /// <summary>The life assessment readings, in the order of the life assessment info (Module1.LifeAssessment.cs).</summary>
    public readonly uint[] Life = Module1.LifeDefaults();

    public SimParameter Prm(uint id)
    {
        SimParameter prm;
        return Parameters.TryGetValue(id, out prm) ? prm : null;
    }

    /// <summary>The parameter whose fixed id (the id that stays the same across models) is fixedId.</summary>
    public SimParameter PrmByFixedId(uint fixedId)
    {
        foreach (SimParameter prm in Parameters.Values)
        {
            if (prm.FixedId == fixedId)
            {
                return prm;
            }
        }
        return null;
    }

    public SimMonitor Monitor(uint id)
    {
        return Monitors.Find(m => m.Id == id);
    }

    /// <summary>Starts (or restarts) the sequence named key; it completes after polls polls.</summary>
    public SimJob StartJob(string key, int polls = 1, Action done = null)
    {
        SimJob job = new SimJob { Remaining = polls, Done = done };
        Jobs[key] = job;
        return job;
    }

    /// <summary>The sequence named key, or null when none was started.</summary>
    public SimJob Job(string key)
    {
        SimJob job;
        return Jobs.TryGetValue(key, out job) ? job : null;
    }

    /// <summary>Raises an alarm: it becomes the current alarm and goes to the history.</summary>
    public void Raise(uint code)
    {
        Alarm = code;
        AlarmHistory.Insert(0, code);
        if (AlarmHistory.Count > 10)
        {
            AlarmHistory.RemoveAt(10);
        }
        ServoOn = false;
        Speed = 0;
    }

    /// <summary>Clears the current alarm when it can be reset; false when it stays.</summary>
    public bool ResetAlarm()
    {
        SimAlarm alarm = SimDrive.FindAlarm(Alarm);
        if (Alarm != 0 && alarm != null && !alarm.Resettable)
        {
            return false;
        }
        Alarm = 0;
        return true;
    }

    /// <summary>Sets every parameter back to its initial value.</summary>
    public void InitParameters()
    {
        foreach (SimParameter prm in Parameters.Values)
        {
            prm.Value = prm.Initial;
        }
    }
}

/// <summary>The simulated drive: devices, connected axes by index, and the last error.</summary>
public static class SimDrive
{
    public const uint ERR_NOT_INITIALIZED = 0x20000001u;
    public const uint ERR_NOT_CONNECTED = 0x20000002u;
    public const uint ERR_ARGUMENT = 0x20000003u;
    public const uint ERR_NO_PARAMETER = 0x20000004u;
    public const uint ERR_RANGE = 0x20000005u;
    public const uint ERR_NO_MONITOR = 0x20000006u;
    public const uint ERR_NOT_STARTED = 0x20000007u;
    public const uint ERR_PORT = 0x20000008u;
    public const uint ERR_NOT_FOUND = 0x20000009u;
    /// <summary>The operation is not allowed in the axis's present state (servo on, alarm).</summary>
    public const uint ERR_PROHIBITED = 0x21000005u;

    public static readonly object Sync = new object();
    public static readonly List<SimModel> Models = new List<SimModel>();
    public static readonly List<SimAxis> UsbDevices = new List<SimAxis>();
    public static readonly List<SimAxis> NetworkDevices = new List<SimAxis>();
    public static readonly List<SimAlarm> Alarms = new List<SimAlarm>();
    private static readonly SimAxis[] connected = new SimAxis[256];

    public static bool Initialized;
    public static uint ApplicationId;
    public static bool UsbOpen;
    public static bool NetworkOpen;
    /// <summary>Axis index given to YeConnectInitialize; the next select registers the axis there.</summary>
    public static ushort PendingAxis;
    public static uint LastError;

    static SimDrive()
    {
        SimModel single = AddModel(0x00010001u, 0u, "NBX-S01A", "Single-axis servopack, rotary", 0x0001u, 0, 0x0021u, new uint[] { 50, 100, 200, 400 });
        // The linear servopack is of series 13, so the functions kept for series 13 and up can be reached.
        SimModel linear = AddModel(0x00010002u, 0u, "NBX-L01A", "Single-axis servopack, linear", 0x000Du, 1, 0x0021u, new uint[] { 200, 400 });
        SimModel network = AddModel(0x00020001u, 0x0100u, "NBX-N02A", "Network servopack", 0x0002u, 0, 0x0031u, new uint[] { 100, 400, 750 });

        Alarms.Add(new SimAlarm { Code = 0x020u, Name = "Parameter Checksum Error", Level = 0, Resettable = false });
        Alarms.Add(new SimAlarm { Code = 0x510u, Name = "Overspeed", Level = 0, Resettable = true });
        Alarms.Add(new SimAlarm { Code = 0x710u, Name = "Instantaneous Overload", Level = 0, Resettable = true });
        Alarms.Add(new SimAlarm { Code = 0x720u, Name = "Continuous Overload", Level = 0, Resettable = true });
        Alarms.Add(new SimAlarm { Code = 0xD00u, Name = "Position Deviation Overflow", Level = 0, Resettable = true });
        Alarms.Add(new SimAlarm { Code = 0x911u, Name = "Vibration", Level = 1, Resettable = true });
        Alarms.Add(new SimAlarm { Code = 0x971u, Name = "Undervoltage", Level = 1, Resettable = true });
        Alarms.Add(new SimAlarm { Code = 0x905u, Name = "Anomaly Detected", Level = 1, Resettable = true });

        UsbDevices.Add(MakeAxis(single, "D0001A", "Axis A", 200u, 1, 0, false));
        UsbDevices.Add(MakeAxis(linear, "D0002A", "Axis B", 400u, 2, 0, false));
        NetworkDevices.Add(MakeAxis(network, "N0001A", "Station 1", 100u, 0x03, 1, true));
        NetworkDevices.Add(MakeAxis(network, "N0002A", "Station 2", 400u, 0x04, 1, true));
        NetworkDevices.Add(MakeAxis(network, "N0003A", "Station 3", 750u, 0x05, 1, true));
        NetworkDevices[1].Raise(0x911u);
        NetworkDevices[1].Raise(0x710u);
    }

    /// <summary>Success: clears the last error and returns 1.</summary>
    public static uint Ok()
    {
        LastError = 0;
        return 1u;
    }

    /// <summary>Failure: keeps code for YeGetLastError and returns 0.</summary>
    public static uint Fail(uint code)
    {
        LastError = code;
        return 0u;
    }

    /// <summary>The axis connected (or dummy) at index, or null with ERR_NOT_CONNECTED set.</summary>
    public static SimAxis Axis(uint index)
    {
        SimAxis axis = index < connected.Length ? connected[index] : null;
        if (axis == null)
        {
            LastError = ERR_NOT_CONNECTED;
        }
        return axis;
    }

    public static bool IsConnected(uint index)
    {
        return index < connected.Length && connected[index] != null;
    }

    /// <summary>Registers axis at index (the pending index of YeConnectInitialize when index is 0).</summary>
    public static ushort Attach(ushort index, SimAxis axis)
    {
        if (index == 0)
        {
            index = PendingAxis;
        }
        if (index == 0 || index >= connected.Length)
        {
            index = 1;
            while (index < connected.Length - 1 && connected[index] != null)
            {
                index++;
            }
        }
        connected[index] = axis;
        return index;
    }

    public static void Detach(uint index)
    {
        if (index < connected.Length)
        {
            connected[index] = null;
        }
    }

    public static SimAlarm FindAlarm(uint code)
    {
        return Alarms.Find(a => a.Code == code);
    }

    public static SimModel FindModel(uint servoId)
    {
        return Models.Find(m => m.ServoId == servoId);
    }

    /// <summary>Every device the drive can reach, USB first.</summary>
    public static IEnumerable<SimAxis> Devices()
    {
        foreach (SimAxis axis in UsbDevices)
        {
            yield return axis;
        }
        foreach (SimAxis axis in NetworkDevices)
        {
            yield return axis;
        }
    }

    /// <summary>A new device of model, used for the found devices and for dummy (offline) axes.</summary>
    public static SimAxis MakeAxis(SimModel model, string serial, string name, uint capacity, ushort address, ushort slot, bool network)
    {
        SimAxis axis = new SimAxis
        {
            Model = model,
            SerialNo = serial,
            AxisName = name,
            Capacity = capacity,
            Version = model.LatestVersion,
            MotorId = model.MotorType == 0 ? 0x0101u : 0x0201u,
            MotorName = model.MotorType == 0 ? "NBM-R" + capacity + "W" : "NBM-L" + capacity + "W",
            EncoderId = 0x0024u,
            EncoderVersion = 3u,
            Address = address,
            Slot = slot,
            OnNetwork = network,
        };
        AddParameters(axis);
        AddMonitors(axis);
        return axis;
    }

    private static SimModel AddModel(uint servoId, uint optionId, string name, string comment, uint series, ushort motorType, uint version, uint[] capacities)
    {
        SimModel model = new SimModel
        {
            ServoId = servoId,
            OptionId = optionId,
            Name = name,
            Comment = comment,
            SeriesId = series,
            MotorType = motorType,
            ControlType = 1u,
            LatestVersion = version,
            Image = name + ".png",
            Capacities = capacities,
            Voltage = 200u,
            Ymods = new uint[][] { new uint[] { 0u, 0u, 1u }, new uint[] { 1u, 1u, 1u } },
        };
        Models.Add(model);
        return model;
    }

    private static SimParameter Prm(SimAxis axis, uint id, string name, string category, string unit, ushort size, int min, int max, int initial, ushort decimals = 0)
    {
        SimParameter prm = new SimParameter
        {
            Id = id,
            Number = "Pn" + id.ToString("X3"),
            Name = name,
            Category = category,
            Unit = unit,
            Size = size,
            Min = min,
            Max = max,
            Initial = initial,
            Value = initial,
            Decimals = decimals,
            FixedId = id,
        };
        axis.Parameters[id] = prm;
        return prm;
    }

    private static void Hex(SimParameter prm, params SimNibble[] nibbles)
    {
        prm.Hex = true;
        prm.Timing = 1;
        prm.Nibbles = nibbles;
    }

    private static SimNibble Nibble(ushort pos, string name, params string[] values)
    {
        return new SimNibble { Pos = pos, Name = name, Values = values };
    }

    private static void AddParameters(SimAxis axis)
    {
        Hex(Prm(axis, 0x000u, "Basic Function Select Switch 0", "Basic", "-", 2, 0, 0x10B1, 0x0000),
            Nibble(0, "Rotation Direction", "Forward for positive reference", "Reverse for positive reference"),
            Nibble(1, "Control Method", "Speed control", "Position control", "Torque control"),
            Nibble(2, "Reserved", "-"),
            Nibble(3, "Motor Type", "Rotary", "Linear"));
        Hex(Prm(axis, 0x001u, "Application Function Select Switch 1", "Basic", "-", 2, 0, 0x1122, 0x0000),
            Nibble(0, "Stopping Method", "Dynamic brake", "Coast"),
            Nibble(1, "Overtravel Stopping", "Same as servo off", "Torque limit stop"),
            Nibble(2, "Main Circuit Power Input", "AC", "DC"),
            Nibble(3, "Warning Code Output", "Alarm codes only", "Alarm and warning codes"));
        Hex(Prm(axis, 0x002u, "Application Function Select Switch 2", "Basic", "-", 2, 0, 0x4113, 0x0011),
            Nibble(0, "Speed Limit", "None", "Use T-REF"),
            Nibble(1, "Torque Limit", "None", "Use T-REF"),
            Nibble(2, "Encoder Usage", "Absolute", "Incremental"),
            Nibble(3, "External Encoder", "Not used", "Used"));
        Prm(axis, 0x100u, "Speed Loop Gain", "Gain", "0.1 Hz", 2, 10, 20000, 400, 1);
        Prm(axis, 0x101u, "Speed Loop Integral Time Constant", "Gain", "0.01 ms", 2, 15, 51200, 2000, 2);
        // Fixed ids are the same on every model; these two are looked up by tuning functions.
        Prm(axis, 0x102u, "Position Loop Gain", "Gain", "0.1/s", 2, 10, 20000, 400, 1).FixedId = 602u;
        Prm(axis, 0x103u, "Moment of Inertia Ratio", "Gain", "%", 2, 0, 20000, 100).FixedId = 70u;
        Prm(axis, 0x109u, "Feedforward", "Gain", "%", 2, 0, 100, 0);
        Prm(axis, 0x20Eu, "Electronic Gear Ratio (Numerator)", "Position", "-", 4, 1, 1073741824, 64).Timing = 1;
        Prm(axis, 0x210u, "Electronic Gear Ratio (Denominator)", "Position", "-", 4, 1, 1073741824, 1).Timing = 1;
        Prm(axis, 0x304u, "Jog Speed", "Speed", "min-1", 2, 0, 10000, 500);
        Prm(axis, 0x305u, "Soft Start Acceleration Time", "Speed", "ms", 2, 0, 10000, 0);
        Prm(axis, 0x401u, "First Torque Reference Filter Time Constant", "Torque", "0.01 ms", 2, 0, 65535, 100, 2);
        Prm(axis, 0x402u, "Forward Torque Limit", "Torque", "%", 2, 0, 800, 800);
        Prm(axis, 0x403u, "Reverse Torque Limit", "Torque", "%", 2, 0, 800, 800);
        Prm(axis, 0x409u, "First Notch Filter Frequency", "Torque", "Hz", 2, 50, 5000, 5000);
        Hex(Prm(axis, 0x50Au, "Input Signal Selections 1", "I/O", "-", 2, 0, 0xFFFF, 0x1881),
            Nibble(0, "Input Signal Allocation Mode", "Fixed", "Free"),
            Nibble(1, "S-ON Allocation", "CN1-40", "CN1-41", "CN1-42", "CN1-43", "CN1-44", "CN1-45", "CN1-46", "Always active", "Always inactive"),
            Nibble(2, "P-CON Allocation", "CN1-40", "CN1-41", "CN1-42", "CN1-43", "CN1-44", "CN1-45", "CN1-46", "Always active", "Always inactive"),
            Nibble(3, "P-OT Allocation", "CN1-40", "CN1-41", "CN1-42", "CN1-43", "CN1-44", "CN1-45", "CN1-46", "Always active", "Always inactive"));
        Hex(Prm(axis, 0x50Eu, "Output Signal Selections 1", "I/O", "-", 2, 0, 0x3333, 0x0000),
            Nibble(0, "COIN Allocation", "Disabled", "CN1-1/2", "CN1-23/24", "CN1-25/26"),
            Nibble(1, "V-CMP Allocation", "Disabled", "CN1-1/2", "CN1-23/24", "CN1-25/26"),
            Nibble(2, "TGON Allocation", "Disabled", "CN1-1/2", "CN1-23/24", "CN1-25/26"),
            Nibble(3, "S-RDY Allocation", "Disabled", "CN1-1/2", "CN1-23/24", "CN1-25/26"));
        Prm(axis, 0x522u, "Positioning Completed Width", "Position", "reference units", 4, 0, 1073741824, 7);
        Prm(axis, 0x531u, "Program Jog Movement Distance", "Program Jog", "reference units", 4, 1, 1073741824, 32768);
        Prm(axis, 0x533u, "Program Jog Movement Speed", "Program Jog", "min-1", 2, 1, 10000, 500);
        Prm(axis, 0x534u, "Program Jog Acceleration/Deceleration Time", "Program Jog", "ms", 2, 2, 10000, 100);
        Prm(axis, 0x535u, "Program Jog Waiting Time", "Program Jog", "ms", 2, 0, 10000, 100);
        Prm(axis, 0x536u, "Program Jog Number of Movements", "Program Jog", "times", 2, 0, 1000, 1);
        // Anomaly detection (fixed ids 2100-2112): the switch (digit 0 detection on/off, digit 1 trace
        // record), then per specimen 1-3 the detection points of data 1 (0.01 % of the 1024 points), the
        // judgment level of data 1 (0.01), and the same two of data 2.
        SimParameter anomaly = Prm(axis, 0x834u, "Anomaly Detection Switch", "Anomaly Detection", "-", 2, 0, 0x0011, 0x0000);
        anomaly.FixedId = 2100u;
        Hex(anomaly, Nibble(0, "Anomaly Detection", "Disabled", "Enabled"), Nibble(1, "Trace Record", "Do not record", "Record"));
        for (uint i = 1; i <= 12; i++)
        {
            bool level = i % 2 == 0;
            string name = "Specimen " + (i + 3) / 4 + " Data " + ((i - 1) % 4 / 2 + 1) + (level ? " Judgment Level" : " Detection Points");
            Prm(axis, 0x834u + i, name, "Anomaly Detection", level ? "-" : "%", 2, 0, level ? 17000 : 10000, 1000, 2).FixedId = 2100u + i;
        }
        // Sigma-Link II node settings (fixed ids 2113-2129): the encoder node (digits 0-1 address,
        // digit 2 master), response data 1-8 and command data 1-4 (bits 0-15 the hub's data number,
        // 16-23 the node address, 24-27 the master), sequence input 1-2 and output 1 (low byte the
        // data, high byte the start bit), and the input signal selection (digit 0: 1 off, 2 on).
        Prm(axis, 0x841u, "Sigma-Link II Encoder Node", "Sigma-Link II", "-", 2, 0, 0x0FFF, 0x0000);
        for (uint i = 1; i <= 12; i++)
        {
            Prm(axis, 0x841u + i, (i <= 8 ? "Sigma-Link II Response Data " + i : "Sigma-Link II Command Data " + (i - 8)), "Sigma-Link II", "-", 4, 0, 0x0FFFFFFF, 0);
        }
        Prm(axis, 0x84Eu, "Sigma-Link II Sequence Input 1", "Sigma-Link II", "-", 2, 0, 0xFFFF, 0x0000);
        Prm(axis, 0x84Fu, "Sigma-Link II Sequence Input 2", "Sigma-Link II", "-", 2, 0, 0xFFFF, 0x0000);
        Prm(axis, 0x850u, "Sigma-Link II Sequence Output 1", "Sigma-Link II", "-", 2, 0, 0xFFFF, 0x0000);
        Prm(axis, 0x851u, "Sigma-Link II Input Signal Selection", "Sigma-Link II", "-", 2, 1, 2, 1);
        foreach (SimParameter prm in axis.Parameters.Values)
        {
            if (prm.Hex)
            {
                foreach (SimNibble nibble in prm.Nibbles)
                {
                    nibble.Initial = (ushort)((prm.Initial >> (nibble.Pos * 4)) & 0xF);
                }
            }
        }
    }

    private static void Mon(SimAxis axis, uint id, string name, string unit, ushort size, ushort category, Func<SimAxis, uint> read, ushort dispType = 0)
    {
        axis.Monitors.Add(new SimMonitor { Id = id, Number = "Un" + id.ToString("X3"), Name = name, Unit = unit, Size = size, Category = category, DispType = dispType, Read = read });
    }

    private static void AddMonitors(SimAxis axis)
    {
        // The values follow the clock, so two reads a moment apart differ.
        Mon(axis, 0x000u, "Motor Speed", "min-1", 2, 1, a => (uint)(a.ServoOn ? a.Speed + (int)(Math.Sin(Environment.TickCount / 200.0) * 3) : 0));
        Mon(axis, 0x001u, "Speed Reference", "min-1", 2, 1, a => (uint)(a.ServoOn ? a.Speed : 0));
        Mon(axis, 0x002u, "Torque Reference", "%", 2, 1, a => (uint)(int)(Math.Sin(Environment.TickCount / 300.0) * (a.ServoOn ? 40 : 2)));
        Mon(axis, 0x005u, "Input Signal Monitor", "-", 2, 3, a => a.ServoOn ? 0x0001u : 0x0000u, 2);
        Mon(axis, 0x006u, "Output Signal Monitor", "-", 2, 3, a => (a.Alarm == 0 ? 0x0008u : 0u) | (a.ServoOn && a.Speed == 0 ? 0x0001u : 0u), 2);
        Mon(axis, 0x009u, "Accumulated Load Ratio", "%", 2, 1, a => (uint)(a.ServoOn ? 20 + (Environment.TickCount / 1000) % 5 : 0));
        Mon(axis, 0x00Cu, "Position Reference Counter", "reference units", 4, 1, a => (uint)a.Position, 7);
        Mon(axis, 0x00Du, "Feedback Pulse Counter", "pulse", 4, 1, a => (uint)(a.Position + (a.ServoOn ? (long)a.Speed * Environment.TickCount / 60 : 0)));
        Mon(axis, 0x012u, "Total Operation Time", "100 ms", 4, 2, a => (uint)(Environment.TickCount / 100) + (++a.MonitorReads), 1);
        // Where the axis is in encoder pulses, as the motor encoder reads it (the ripple range dialog shows it).
        Mon(axis, 0x040u, "Motor Encoder Position", "pulse", 4, 1, a => (uint)a.Position);
        // Drive status bits: 0 main power, 1 servo on, 2 hard-wired baseblock, 3 emergency stop,
        // 4 forward and 5 reverse overtravel. The current alarm code is its own item.
        Mon(axis, 0x0F0u, "Drive Status", "-", 2, 2, a => 0x0001u | (a.ServoOn ? 0x0002u : 0u), 2);
        Mon(axis, 0x0F1u, "Current Alarm", "-", 2, 2, a => a.Alarm, 5);
        // Sigma-Link II items (meaning group 18); the Sigma-Link II calls read the values.
        string[] sigmaLink = { "Operation", "Save", "Connected Nodes", "Configuration Status", "Save Status", "Error Code", "Node Alarm", "Node 1 Address",
            "Node 1 Format", "Node Address", "Node Vendor ID", "Node Product ID", "Node Product Version", "Node Power Consumption", "Node Format", "Node Device Type" };
        for (uint i = 0; i < sigmaLink.Length; i++)
        {
            Mon(axis, 0x180u + i, "Sigma-Link II " + sigmaLink[i], "-", 4, 2, a => 0u, 2);
        }
    }
}
