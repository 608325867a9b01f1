// Stand-in for the drive's native library (continued from Module1.Functions.cs): the safety
// option module and the safety encoder behind the command registers (YeCommandSetData/GetData,
// YeCommandTableComm, YeCommandTraceComm).
// Safety module: writing 1 to an operation register (mode register + 2) runs the operation of
// the mode set before it and posts its result: access mode 0x1040 (code at mode register + 0x100;
// the first code given becomes the module password) -> status (mode register + 0x112) = 1 complete
// for that password or 0 (0 clears the privilege), 7 refused for another; position reset 0x1045 ->
// the mode register returns to 0; module initialisation 0x10C3 -> reset status 0x80020A0E = 2
// complete; parameter mismatch comparison 0x1042 -> comparison status 0x80004C20 = 1 complete with
// no mismatch listed.
// Safety encoder: one node (address 0x10) on the encoder line. In P0 mode (mode register 18)
// turning direct mode on answers the frame in the command buffer: NOP, read RAM/NVS (8 bytes
// from the frame's address), write RAM (up to 6 bytes, with the password), commit RAM to NVS,
// cancel (RAM back from NVS), initialise (delivery state). The password is the NVS word at 0x20; a wrong one answers with
// the communication-error flag. Its NVS starts with byte 0x22 = 1 (password not set).
using System;

public static unsafe partial class Module1
{
    private const uint SAFETY_ACCESS_MODE = 0x1040u;
    private const uint SAFETY_POSITION_RESET_MODE = 0x1045u;
    private const uint SAFETY_INITIALIZE_MODE = 0x10C3u;
    private const uint SAFETY_COMPARISON_MODE = 0x1042u;
    private const uint SAFETY_INITIALIZE_STATUS = 0x80020A0Eu;
    private const uint SAFETY_COMPARISON_STATUS = 0x80004C20u;
    private const uint SAFETY_MISMATCH_TOTAL = 0x80004C22u;

    private const uint ENCODER_MODE = 0x10012000u;
    private const uint ENCODER_MODE_STATUS = 0x10012800u;
    private const uint ENCODER_CONNECT_NODE = 0x10013010u;
    private const uint ENCODER_NODE_ADDRESS_LIST = 0x10013100u;
    private const uint ENCODER_P0_MODE = 18u;
    // The encoder's RAM and NVS areas are kept in the register memory under these bases.
    private const uint ENCODER_RAM = 0xE0000000u;
    private const uint ENCODER_NVS = 0xE0001000u;
    private const int ENCODER_AREA = 0x100;
    // Operation registers of the password, position reset, mismatch comparison and
    // initialisation modes.
    private static readonly uint[] SafetyOperationRegisters = { 0x80001002u, 0x80005002u, 0x80004002u, 0x80020002u };

    /// <summary>The safety side of a new axis: one encoder node, password not set.</summary>
    private static void SafetyDefaults(FnState s)
    {
        s.Memory[ENCODER_CONNECT_NODE] = 1;
        s.Memory[ENCODER_NODE_ADDRESS_LIST] = 0x10;
        s.Memory[ENCODER_NVS + 0x22] = 1;
        s.Memory[ENCODER_RAM + 0x22] = 1;
    }

    private static uint Word(FnState s, uint address)
    {
        byte lo, hi;
        s.Memory.TryGetValue(address, out lo);
        s.Memory.TryGetValue(address + 1, out hi);
        return (uint)(lo | hi << 8);
    }

    private static void SetWord(FnState s, uint address, uint value)
    {
        s.Memory[address] = (byte)value;
        s.Memory[address + 1] = (byte)(value >> 8);
    }

    /// <summary>The safety module and encoder side of a register write; true when the write was
    /// answered here (the generic direct-mode echo is then skipped).</summary>
    private static bool SafetyRegisterWritten(FnState s, uint address, uint data)
    {
        if (address == ENCODER_MODE)
        {
            SetWord(s, ENCODER_MODE_STATUS, data);
            return false;
        }
        if (address == DIRECT_MODE_CONTROL)
        {
            if (Word(s, ENCODER_MODE_STATUS) != ENCODER_P0_MODE)
            {
                return false;
            }
            // Direct mode off keeps the encoder's answer in the response buffer.
            if (data == 0)
            {
                SetWord(s, NODE_STATUS, 0u);
                return true;
            }
            EncoderCommand(s);
            return true;
        }
        if (Array.IndexOf(SafetyOperationRegisters, address) < 0 || data != 1u)
        {
            return false;
        }
        uint modeRegister = address - 2u;
        switch (Word(s, modeRegister))
        {
            case SAFETY_ACCESS_MODE:
                uint code = Word(s, modeRegister + 0x100u);
                if (s.ModulePassword == 0)
                {
                    s.ModulePassword = code;
                }
                SetWord(s, modeRegister + 0x112u, code == 0 || code == s.ModulePassword ? 1u : 7u);
                break;
            case SAFETY_POSITION_RESET_MODE:
                SetWord(s, modeRegister, 0u);
                break;
            case SAFETY_INITIALIZE_MODE:
                SetWord(s, SAFETY_INITIALIZE_STATUS, 2u);
                break;
            case SAFETY_COMPARISON_MODE:
                SetWord(s, SAFETY_MISMATCH_TOTAL, 0u);
                SetWord(s, SAFETY_COMPARISON_STATUS, 1u);
                break;
        }
        return true;
    }

    /// <summary>Answers the P0 frame in the command buffer (16 bytes, one 16-bit word per 32-bit
    /// entry) in the response buffer and reports received | ready.</summary>
    private static void EncoderCommand(FnState s)
    {
        byte[] frame = new byte[16];
        for (uint i = 0; i < 8; i++)
        {
            uint word = Word(s, COMMAND_BUFFER + i * 4);
            frame[i * 2] = (byte)word;
            frame[i * 2 + 1] = (byte)(word >> 8);
        }

        byte[] response = new byte[16];
        Array.Copy(frame, 2, response, 2, 4);
        response[0] = frame[0];
        uint area = frame[3];
        uint size = Math.Min(frame[5], 8u);
        uint password = (uint)(frame[6] | frame[7] << 8);
        switch (frame[0])
        {
            case 0xA1:
                uint from = frame[2] == 1 ? ENCODER_RAM : ENCODER_NVS;
                for (uint i = 0; i < size && area + i < ENCODER_AREA; i++)
                {
                    byte b;
                    s.Memory.TryGetValue(from + area + i, out b);
                    response[6 + i] = b;
                }
                break;
            case 0xA2:
                if (password != Word(s, ENCODER_NVS + 0x20))
                {
                    response[1] = 0x02;
                    break;
                }
                for (uint i = 0; i < ENCODER_AREA; i++)
                {
                    byte b;
                    if (frame[2] == 1 && i >= area && i < area + Math.Min(size, 6u))
                    {
                        s.Memory[ENCODER_RAM + i] = frame[8 + i - area];
                    }
                    else if (frame[2] == 2 && s.Memory.TryGetValue(ENCODER_RAM + i, out b))
                    {
                        s.Memory[ENCODER_NVS + i] = b;
                    }
                    else if (frame[2] == 3 && s.Memory.TryGetValue(ENCODER_NVS + i, out b))
                    {
                        s.Memory[ENCODER_RAM + i] = b;
                    }
                }
                break;
            case 0xA0:
                // Initialisation: RAM and NVS back to their delivery state.
                for (uint i = 0; i < ENCODER_AREA; i++)
                {
                    s.Memory.Remove(ENCODER_RAM + i);
                    s.Memory.Remove(ENCODER_NVS + i);
                }
                s.Memory[ENCODER_NVS + 0x22] = 1;
                s.Memory[ENCODER_RAM + 0x22] = 1;
                break;
        }

        for (uint i = 0; i < 8; i++)
        {
            uint word = (uint)(response[i * 2] | response[i * 2 + 1] << 8);
            Store(s, RESPONSE_BUFFER + i * 4, (byte*)&word, 4);
        }
        uint status = 0x05u;
        Store(s, NODE_STATUS, (byte*)&status, 2);
    }
}
