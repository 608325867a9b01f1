/*
 * Drives a safety encoder on one servo axis through IFunctionServo. Parameter bytes go into
 * encoder RAM in 6-byte writes, are read back in 8-byte reads, and are checked against a CRC16;
 * they can then be committed to NVS, cancelled, initialized or read from NVS. Each public
 * operation first reads CONNECT_NODE and returns OK without acting when it reads zero. It then
 * switches MODE to P0_MODE and confirms the switch through MODE_STATUS. Each command is framed to
 * 16 bytes by SetP0Command, posted through COMMAND_BUFFER under DIRECT_MODE_CONTROL, and, where
 * needed, answered by polling RESPONS_BUFFER in GetResponseData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorroBex.Infrastructure.Interfaces;
using System.Threading;

namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    /// <summary>
    /// Apart from the servo interface and axis number it keeps no state between calls. Mode, node
    /// address and direct-mode control are servo registers that each method writes again as it
    /// runs.
    /// </summary>
    public class WriteParameterModelSafetyEncoder
    {
        // コンストラクタ
        public WriteParameterModelSafetyEncoder(
            IFunctionServo functionServo,
            ushort axisNumber)
        {
            // Every IFunctionServo call in the class goes through this interface and passes this
            // axis number as its first argument.
            _FunctionServo = functionServo;
            _AxisNumber = axisNumber;
        }

        // publicフィールド
        public const ushort AreaSizeSafetyEncoderID = 11;

        // プライベートフィールド
        private readonly IFunctionServo _FunctionServo;
        private readonly ushort _AxisNumber;

        // 定数
        private const ushort PRIORITY = 8;
        /// <summary>
        /// Payload size of one WriteRAM frame. SetP0Command pads or cuts the data field to exactly
        /// this many bytes, so WriteRAM splits its input into chunks of this size.
        /// </summary>
        private const int WRITE_SIZE = 6;
        /// <summary>
        /// Bytes requested per ReadRAM or ReadNVS. Callers take this many bytes starting at offset
        /// 6 of the 16-byte narrowed response.
        /// </summary>
        private const int READ_SIZE = 8;
        private const int P0_COMMAND_TRANS_UNIT = 8;
        /// <summary>
        /// CYCLIC_MODE and P0_MODE are the values written to MODE. The first byte of MODE_STATUS is
        /// compared against them to tell which mode is active.
        /// </summary>
        private const uint CYCLIC_MODE = 1;
        private const uint P0_MODE = 18;
        private const uint CONTROL_ON = 1;
        private const uint CONTROL_OFF = 0;
        /// <summary>
        /// Limits each polling loop in SetP0Command and GetResponseData separately, counted from
        /// that loop's own start. One command plus its response can therefore take up to twice this
        /// long.
        /// </summary>
        private const uint TIME_OUT_SECONDS = 10;
        /// <summary>
        /// Index of the ResponseStatus byte within the 16-byte narrowed response, that is, the
        /// second byte of the first 16-bit value.
        /// </summary>
        private const int STATUS_FLG_POS = 1;
        /// <summary>
        /// Pause between RESPONS_BUFFER polls. The NODE_STATUS poll in SetP0Command does not sleep
        /// at all.
        /// </summary>
        private const int WAITTIME_MILLISECONDS = 10;

        // 列挙体
        private enum ServoAddress : uint
        {
            /// <summary>
            /// Register addresses passed to the IFunctionServo calls. COMMAND_BUFFER and
            /// RESPONS_BUFFER are accessed as eight 32-bit words, matching the 0x20-byte arrays
            /// used with them.
            /// </summary>
            MODE = 0x1001_2000,
            DIRECT_MODE_CONTROL = 0x1001_2004,
            NODE_ADDRESS = 0x1001_2030,
            COMMAND_BUFFER = 0x1001_2200,
            RESPONS_BUFFER = 0x1001_2400,
            NODE_STATUS = 0x1001_2520,
            MODE_STATUS = 0x1001_2800,
            CONNECT_NODE = 0x1001_3010,
        }

        /// <summary>
        /// Flags read from response[STATUS_FLG_POS]. ComErr ends GetResponseData with NG, and
        /// polling continues while Busy is set.
        /// </summary>
        [Flags]
        private enum ResponseStatus : byte
        {
            Busy = 0x01,
            ComErr = 0x02
        }

        /// <summary>
        /// Flags in the first byte read from NODE_STATUS, which SetP0Command interprets after each
        /// frame is posted.
        /// </summary>
        [Flags]
        private enum NodeStatusResponse
        {
            Receive = 0x0001,
            ReceiveError = 0x0002,
            Ready = 0x0004,
            CommandWarning = 0x0008,
            CommandError = 0x0010,
        }

        /// <summary>
        /// Selects a frame layout in SetP0Command. These numeric values are never written into a
        /// frame, which uses its own literal header bytes instead.
        /// </summary>
        private enum P0Command
        {
            NOP = 0x00,
            ReadRAM = 0x01,
            ReadNVS = 0x02,
            WriteRAM = 0x03,
            WriteNVS = 0x04,
            WriteCancel = 0x05,
            Init = 0x06,
        }
        /// <summary>
        /// Byte addresses in the encoder's memory. Each writable category has a start address and a
        /// separate address where its two-byte CRC is written. SafetyEncoderID is used only as a
        /// read start.
        /// </summary>
        private enum SafetyAddress : byte
        {
            //Application Parameter 1
            ApplicationParameter1 = 0x20,
            /// <summary>
            /// With the start at 0x20, this leaves 14 address bytes, 0x20 to 0x2D, between the
            /// start of the area and its CRC.
            /// </summary>
            ApplicationParameter1CRC = 0x2E,

            //Communication Parameter
            CommunicationParameter = 0x30,
            CommunicationParameterCRC = 0x5E,


            //Application Parameter 2
            ApplicationParameter2 = 0x60,
            ApplicationParameter2CRC = 0xFE,

            //Safety EncoderID
            SafetyEncoderID = 0x00,
        }

        //カテゴリ列挙体
        public enum Category
        {
            /// <summary>
            /// Public area selector. WriteRAM's lookup table covers only the first three values,
            /// while the NVS reads map all four to a start address.
            /// </summary>
            ApplicationParameter1,
            CommunicationParameter,
            ApplicationParameter2,
            SafetyEncoderID
        }

        public enum SafetyEncoderID
        {
            SoftwareVersion = 0x04,
            SpecialVerison = 0x06,
        }

        /// <summary>
        /// Out result of WriteRAM. Any field that WriteRAM did not reach before returning keeps its
        /// default of 0, 0 or null.
        /// </summary>
        public class WriteRamData
        {
            /// <summary>
            /// CRC16 that WriteRAM computes over the caller's bytes and writes to the category's
            /// CRC address.
            /// </summary>
            public ushort WriteCRC { get; set; }
            /// <summary>
            /// Value read back from the CRC address. WriteRAM returns CRC_ERROR when it differs
            /// from WriteCRC.
            /// </summary>
            public ushort ReadCRC { get; set; }

            /// <summary>
            /// Read back in whole 8-byte blocks, so it can be longer than the written data; for
            /// example, 14 written bytes give 16 read bytes. WriteRAM only stores these bytes; the
            /// CRC comparison alone decides CRC_ERROR.
            /// </summary>
            public byte[] ReadBytes { get; set; }
        }

        /// <summary>
        /// Writes writeBytes into the category's RAM area and writes their CRC16 to the category's
        /// CRC address. It then reads both back and compares the CRCs. Connection, mode and node
        /// selection come first, and each later step returns the first non-OK result it meets.
        /// </summary>
        public WriteParameterModel.WriteParameterResult WriteRAM(uint nonSafeAddress, ushort password, Category category, byte[] writeBytes, out WriteRamData writeRamData)
        {
            // Created before any check, so the caller receives a non-null object even on the early
            // returns.
            writeRamData = new WriteRamData();
            byte[] response = Array.Empty<byte>();

            // Maps a category to its start and CRC addresses. SafetyEncoderID has no entry, so
            // once the node is found connected, that category throws KeyNotFoundException at its
            // first lookup, and the catch filter below does not take it.
            var safetyAddress = new Dictionary<Category, Tuple<SafetyAddress, SafetyAddress>>
            {
                { Category.ApplicationParameter1,
                    Tuple.Create(WriteParameterModelSafetyEncoder.SafetyAddress.ApplicationParameter1, WriteParameterModelSafetyEncoder.SafetyAddress.ApplicationParameter1CRC) },
                { Category.CommunicationParameter,
                    Tuple.Create(WriteParameterModelSafetyEncoder.SafetyAddress.CommunicationParameter, WriteParameterModelSafetyEncoder.SafetyAddress.CommunicationParameterCRC) },
                { Category.ApplicationParameter2,
                    Tuple.Create(WriteParameterModelSafetyEncoder.SafetyAddress.ApplicationParameter2, WriteParameterModelSafetyEncoder.SafetyAddress.ApplicationParameter2CRC) },
            };

            try
            {
                //ノード接続 Check
                byte[] responseArray = new byte[2];
                uint safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.CONNECT_NODE, (ushort)responseArray.Length, ref responseArray);
                if (safetyResult != 0)
                {
                    return WriteParameterModel.WriteParameterResult.NG;
                }

                // Only the first of the two bytes read is examined. Any non-zero value counts as
                // connected.
                if (responseArray[0] == 0)
                {
                    //未接続（書込み対象外）
                    return WriteParameterModel.WriteParameterResult.OK;
                }

                //モード切り替え
                safetyResult = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.MODE, 0x2, P0_MODE, PRIORITY);
                if (safetyResult != 0)
                {
                    return WriteParameterModel.WriteParameterResult.NG;
                }

                // The switch is confirmed by reading MODE_STATUS back. Its first byte must equal
                // P0_MODE, or the method returns NG before any node is addressed.
                responseArray = new byte[2];
                safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.MODE_STATUS, (ushort)responseArray.Length, ref responseArray);
                if ((safetyResult != 0) || (responseArray[0] != P0_MODE))
                {
                    return WriteParameterModel.WriteParameterResult.NG;
                }

                // nonSafeAddress is written to NODE_ADDRESS before any P0 command is posted in
                // this method.
                safetyResult = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.NODE_ADDRESS, 0x02, nonSafeAddress, 8);
                if (safetyResult != 0)
                {
                    return WriteParameterModel.WriteParameterResult.NG;
                }

                //ノード接続直後のNodeStatusチェック
                WriteParameterModel.WriteParameterResult result = SetP0Command(P0Command.NOP);
                // The NOP round trip right after node selection must succeed before any user data
                // is written.
                if (result.IsError())
                {
                    return result;
                }

                response = Array.Empty<byte>();
                result = GetResponseData(out response);
                if (result.IsError())
                {
                    return result;
                }

                // ユーザエリア書き込み
                int writeLoopCount = (writeBytes.Length + WRITE_SIZE - 1) / WRITE_SIZE;
                // The chunk count rounds up: 14 bytes give (14 + 5) / 6 = 3 chunks at start, start
                // + 6 and start + 12. The last chunk carries 2 bytes, which SetP0Command pads to 6
                // with zeros while its size field says 2. For ApplicationParameter1 the chunks go
                // to 0x20, 0x26 and 0x2C. Empty input skips the loop but still writes the CRC of
                // zero bytes.
                foreach (int index in Enumerable.Range(0, writeLoopCount))
                {
                    // The sum is cast to byte, so addresses past 0xFF keep only their low eight
                    // bits.
                    int address = (byte)safetyAddress[category].Item1 + index * WRITE_SIZE;
                    var writeBytesSplit = writeBytes.Skip(index * WRITE_SIZE).Take(WRITE_SIZE).ToArray();
                    result = SetP0Command(P0Command.WriteRAM, password, (byte)address, (byte)writeBytesSplit.Length, writeBytesSplit);
                    if (result.IsError())
                    {
                        return result;
                    }

                    result = GetResponseData(out response);
                    if (result.IsError())
                    {
                        return result;
                    }

                    // Each chunk's response is awaited, and then a NOP is posted and its response
                    // awaited too, before the next chunk is sent.
                    result = SetP0Command(P0Command.NOP);
                    if (result.IsError())
                    {
                        return result;
                    }

                    response = Array.Empty<byte>();
                    result = GetResponseData(out response);
                    if (result.IsError())
                    {
                        return result;
                    }
                }

                // CRC算出
                byte[] bytes = writeBytes.ToArray();
                // The CRC covers exactly the caller's bytes, not the zero padding of the last
                // chunk. ToArray gives a separate array for the by-ref parameter, keeping
                // writeBytes itself out of the call.
                writeRamData.WriteCRC = _FunctionServo.YeCalculateSafetyEncoderCrc16IF((uint)bytes.Length, ref bytes);

                // BitConverter uses the machine's byte order, so on little-endian hardware a CRC
                // of 0x1234 is sent as 0x34, 0x12. The readback at offset 6 is decoded with the
                // same converter, so the comparison uses one byte order throughout.
                byte[] sendData = BitConverter.GetBytes(writeRamData.WriteCRC);
                result = SetP0Command(P0Command.WriteRAM, password, (byte)safetyAddress[category].Item2, (byte)sendData.Length, sendData);
                if (result.IsError())
                {
                    return result;
                }

                result = GetResponseData(out response);
                if (result.IsError())
                {
                    return result;
                }

                // ユーザエリア読み出し
                List<byte> readArray = new List<byte>();
                int readLoopCount = (writeBytes.Length + READ_SIZE - 1) / READ_SIZE;
                // Reads back whole 8-byte blocks: 14 written bytes give (14 + 7) / 8 = 2 reads, at
                // start and start + 8, for 16 bytes in all.
                foreach (int index in Enumerable.Range(0, readLoopCount))
                {
                    int address = (byte)safetyAddress[category].Item1 + index * READ_SIZE;
                    result = SetP0Command(P0Command.ReadRAM, password, (byte)address, READ_SIZE);
                    if (result.IsError())
                    {
                        return result;
                    }

                    result = GetResponseData(out response);
                    if (result.IsError())
                    {
                        return result;
                    }

                    // Block data starts at byte 6 of the 16-byte narrowed response. Skip leaves 10
                    // bytes, and Take keeps the first 8 of them.
                    readArray.AddRange(response.Skip(6).Take(READ_SIZE).ToArray());

                    // The NOP is posted without awaiting its response. The next GetResponseData
                    // call comes only after the following ReadRAM or the CRC read has been posted.
                    result = SetP0Command(P0Command.NOP);
                    if (result.IsError())
                    {
                        return result;
                    }
                }

                // Set before the CRC check, so ReadBytes is filled even when CRC_ERROR is
                // returned.
                writeRamData.ReadBytes = readArray.ToArray();

                // CRC読み出し
                result = SetP0Command(P0Command.ReadRAM, password, (byte)safetyAddress[category].Item2, sizeof(ushort));
                if (result.IsError())
                {
                    return result;
                }

                result = GetResponseData(out response);
                if (result.IsError())
                {
                    return result;
                }

                // The CRC read asked for sizeof(ushort) = 2 bytes. They are decoded from offset 6,
                // the same place block data is taken from.
                writeRamData.ReadCRC = BitConverter.ToUInt16(response, 6);
                if (writeRamData.WriteCRC != writeRamData.ReadCRC)
                {
                    return WriteParameterModel.WriteParameterResult.CRC_ERROR;
                }

                return WriteParameterModel.WriteParameterResult.OK;
            }
            catch (Exception ex) when (ex is ArgumentException ||
                                  ex is ArgumentNullException ||
                                  ex is ArgumentOutOfRangeException ||
                                  ex is OverflowException)
            {
                // Argument and overflow exceptions raised inside the try become NG. Other types
                // propagate, such as the NullReferenceException from a null writeBytes or the
                // KeyNotFoundException noted above.
                return WriteParameterModel.WriteParameterResult.NG;
            }
        }


        /// <summary>
        /// Posts a WriteNVS frame carrying the password and waits for its response. It does not
        /// write NODE_ADDRESS, so the register keeps whatever value an earlier call, such as
        /// WriteRAM, left in it.
        /// </summary>
        public WriteParameterModel.WriteParameterResult WriteNVS(ushort password)
        {
            //ノード接続 Check
            byte[] responseArray = new byte[2];
            uint safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.CONNECT_NODE, (ushort)responseArray.Length, ref responseArray);
            if (safetyResult != 0)
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            if (responseArray[0] == 0)
            {
                //未接続（書込み対象外）
                return WriteParameterModel.WriteParameterResult.OK;
            }

            //モード切り替え
            safetyResult = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.MODE, 0x2, P0_MODE, PRIORITY);
            if (safetyResult != 0)
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            responseArray = new byte[2];
            safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.MODE_STATUS, (ushort)responseArray.Length, ref responseArray);
            if ((safetyResult != 0) || (responseArray[0] != P0_MODE))
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            // The frame carries the password but no address, size or data; like every 14-byte
            // layout, it is finished with a CRC.
            WriteParameterModel.WriteParameterResult result = SetP0Command(P0Command.WriteNVS, password);
            if (result.IsError())
            {
                return result;
            }

            byte[] response = Array.Empty<byte>();
            result = GetResponseData(out response);
            if (result.IsError())
            {
                return result;
            }

            return WriteParameterModel.WriteParameterResult.OK;
        }

        /// <summary>
        /// Runs the same checks as WriteNVS, then posts a WriteCancel frame with the password. It
        /// returns once SetP0Command sees the node ready, without reading RESPONS_BUFFER.
        /// </summary>
        public WriteParameterModel.WriteParameterResult WriteCancel(ushort password)
        {
            //ノード接続 Check
            byte[] responseArray = new byte[2];
            uint safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.CONNECT_NODE, (ushort)responseArray.Length, ref responseArray);
            if (safetyResult != 0)
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            if (responseArray[0] == 0)
            {
                //未接続（書込み対象外）
                return WriteParameterModel.WriteParameterResult.OK;
            }

            //モード切り替え
            safetyResult = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.MODE, 0x2, P0_MODE, PRIORITY);
            if (safetyResult != 0)
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            responseArray = new byte[2];
            safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.MODE_STATUS, (ushort)responseArray.Length, ref responseArray);
            if ((safetyResult != 0) || (responseArray[0] != P0_MODE))
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            WriteParameterModel.WriteParameterResult result = SetP0Command(P0Command.WriteCancel, password);
            if (result.IsError())
            {
                return result;
            }

            return WriteParameterModel.WriteParameterResult.OK;
        }


        /// <summary>
        /// NVS読み出し
        /// </summary>
        public WriteParameterModel.WriteParameterResult ReadNVS(uint nonSafeAddress, Category category, int readLength, out byte[] readNvsData)
        {
            // Preset to readLength zero bytes, which is what the caller gets on every non-OK
            // return. A negative readLength throws OverflowException here, before the servo is
            // touched.
            readNvsData = new byte[readLength];
            byte[] response = Array.Empty<byte>();

            // A category value outside the switch keeps 0x00, the same start as SafetyEncoderID.
            byte address = 0x00;
            switch (category)
            {
                case Category.ApplicationParameter1:
                    address = (byte)SafetyAddress.ApplicationParameter1;
                    break;
                case Category.ApplicationParameter2:
                    address = (byte)SafetyAddress.ApplicationParameter2;
                    break;
                case Category.CommunicationParameter:
                    address = (byte)SafetyAddress.CommunicationParameter;
                    break;
                case Category.SafetyEncoderID:
                    address = (byte)SafetyAddress.SafetyEncoderID;
                    break;
            }

            //ノード接続 Check
            byte[] responseArray = new byte[2];
            uint safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.CONNECT_NODE, (ushort)responseArray.Length, ref responseArray);
            if (safetyResult != 0)
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            if (responseArray[0] == 0)
            {
                //未接続（書込み対象外）
                return WriteParameterModel.WriteParameterResult.OK;
            }

            // Records whether the unit was in cyclic mode before the switch. The finally block
            // uses this to switch back, including after the early returns inside the try.
            bool isCyclicMode = false;
            try
            {
                // モード判定
                responseArray = new byte[2];
                safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.MODE_STATUS, (ushort)responseArray.Length, ref responseArray);
                if (safetyResult != 0)
                {
                    return WriteParameterModel.WriteParameterResult.NG;
                }

                // Any other first byte leaves the unit in P0_MODE after the method ends.
                if (responseArray[0] == CYCLIC_MODE)
                {
                    isCyclicMode = true;
                }

                //モード切り替え
                safetyResult = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.MODE, 0x2, P0_MODE, PRIORITY);
                if (safetyResult != 0)
                {
                    return WriteParameterModel.WriteParameterResult.NG;
                }

                responseArray = new byte[2];
                safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.MODE_STATUS, (ushort)responseArray.Length, ref responseArray);
                if ((safetyResult != 0) || (responseArray[0] != P0_MODE))
                {
                    return WriteParameterModel.WriteParameterResult.NG;
                }

                // The connection check above runs outside the try, so returning there never
                // triggers the cyclic-mode restore.
                safetyResult = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.NODE_ADDRESS, 0x2, nonSafeAddress, PRIORITY);
                if (safetyResult != 0)
                {
                    return WriteParameterModel.WriteParameterResult.NG;
                }

                //ノード接続直後のNodeStatusチェック
                WriteParameterModel.WriteParameterResult result = SetP0Command(P0Command.NOP);
                if (result.IsError())
                {
                    return result;
                }

                response = Array.Empty<byte>();
                result = GetResponseData(out response);
                if (result.IsError())
                {
                    return result;
                }

                List<byte> readArray = new List<byte>();
                // readLength 10 gives (10 + 7) / 8 = 2 reads, at address and address + 8, so
                // readNvsData comes back with 16 bytes, not 10. readLength 0 skips the loop and
                // returns an empty array with OK.
                int readLoopCount = (readLength + READ_SIZE - 1) / READ_SIZE;
                foreach (int index in Enumerable.Range(0, readLoopCount))
                {
                    // Each read starts 8 bytes after the previous one from the category start
                    // address, with a fixed size of 8 and no password.
                    result = SetP0Command(P0Command.ReadNVS, 0, (byte)(address + index * READ_SIZE), READ_SIZE);
                    if (result.IsError())
                    {
                        return result;
                    }

                    result = GetResponseData(out response);
                    if (result.IsError())
                    {
                        return result;
                    }

                    readArray.AddRange(response.Skip(6).Take(READ_SIZE).ToArray());

                    // Each read is followed by a NOP whose response is awaited before the next
                    // read is posted.
                    result = SetP0Command(P0Command.NOP);
                    if (result.IsError())
                    {
                        return result;
                    }

                    response = Array.Empty<byte>();
                    result = GetResponseData(out response);
                    if (result.IsError())
                    {
                        return result;
                    }
                }

                // Replaced only after every block has succeeded, so a partial read never reaches
                // the caller.
                readNvsData = readArray.ToArray();
            }
            finally
            {
                //サイクリックモードに戻す
                if (isCyclicMode)
                {
                    // The return code is not checked. A failed restore does not change the result
                    // already decided in the try.
                    _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.MODE, 0x2, CYCLIC_MODE, PRIORITY);
                }
            }

            return WriteParameterModel.WriteParameterResult.OK;
        }

        /// <summary>
        /// NVS読み出し
        /// ※安全モードへの移行判断で利用
        /// </summary>
        public WriteParameterModel.WriteParameterResult ReadNVSForGetSafeMode(uint nonSafeAddress, Category category, int readLength, out byte[] readNvsData)
        {
            // Runs the same read sequence as ReadNVS but without the try/finally. The MODE_STATUS
            // read only has to succeed, its value is not kept, and the unit is left in P0_MODE
            // when the method returns.
            readNvsData = new byte[readLength];
            byte[] response = Array.Empty<byte>();

            byte address = 0x00;
            switch (category)
            {
                case Category.ApplicationParameter1:
                    address = (byte)SafetyAddress.ApplicationParameter1;
                    break;
                case Category.ApplicationParameter2:
                    address = (byte)SafetyAddress.ApplicationParameter2;
                    break;
                case Category.CommunicationParameter:
                    address = (byte)SafetyAddress.CommunicationParameter;
                    break;
                case Category.SafetyEncoderID:
                    address = (byte)SafetyAddress.SafetyEncoderID;
                    break;
            }

            //ノード接続 Check
            byte[] responseArray = new byte[2];
            uint safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.CONNECT_NODE, (ushort)responseArray.Length, ref responseArray);
            if (safetyResult != 0)
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            if (responseArray[0] == 0)
            {
                //未接続（書込み対象外）
                return WriteParameterModel.WriteParameterResult.OK;
            }

            // サイクリックモードからの切り替えも行う
            {
                responseArray = new byte[2];
                // The value read here is not compared; the block switches to P0_MODE whatever mode
                // was active.
                safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.MODE_STATUS, (ushort)responseArray.Length, ref responseArray);
                if (safetyResult != 0)
                {
                    return WriteParameterModel.WriteParameterResult.NG;
                }

                //モード切り替え
                safetyResult = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.MODE, 0x2, P0_MODE, PRIORITY);
                if (safetyResult != 0)
                {
                    return WriteParameterModel.WriteParameterResult.NG;
                }

                responseArray = new byte[2];
                safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.MODE_STATUS, (ushort)responseArray.Length, ref responseArray);
                if ((safetyResult != 0) || (responseArray[0] != P0_MODE))
                {
                    return WriteParameterModel.WriteParameterResult.NG;
                }

                safetyResult = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.NODE_ADDRESS, 0x2, nonSafeAddress, PRIORITY);
                if (safetyResult != 0)
                {
                    return WriteParameterModel.WriteParameterResult.NG;
                }

                //ノード接続直後のNodeStatusチェック
                WriteParameterModel.WriteParameterResult result = SetP0Command(P0Command.NOP);
                if (result.IsError())
                {
                    return result;
                }

                response = Array.Empty<byte>();
                result = GetResponseData(out response);
                if (result.IsError())
                {
                    return result;
                }

                List<byte> readArray = new List<byte>();
                // Sizes match ReadNVS: the result holds readLoopCount times 8 bytes and replaces
                // the zero preset only after all reads succeed.
                int readLoopCount = (readLength + READ_SIZE - 1) / READ_SIZE;
                foreach (int index in Enumerable.Range(0, readLoopCount))
                {
                    result = SetP0Command(P0Command.ReadNVS, 0, (byte)(address + index * READ_SIZE), READ_SIZE);
                    if (result.IsError())
                    {
                        return result;
                    }

                    result = GetResponseData(out response);
                    if (result.IsError())
                    {
                        return result;
                    }

                    readArray.AddRange(response.Skip(6).Take(READ_SIZE).ToArray());

                    result = SetP0Command(P0Command.NOP);
                    if (result.IsError())
                    {
                        return result;
                    }

                    response = Array.Empty<byte>();
                    result = GetResponseData(out response);
                    if (result.IsError())
                    {
                        return result;
                    }
                }

                readNvsData = readArray.ToArray();
            }

            return WriteParameterModel.WriteParameterResult.OK;
        }


        /// <summary>
        /// Selects the node, checks it with a NOP round trip, then posts Init and waits for its
        /// response.
        /// </summary>
        public WriteParameterModel.WriteParameterResult WriteInit(uint nonSafeAddress)
        {
            //ノード接続 Check
            byte[] responseArray = new byte[2];
            uint safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.CONNECT_NODE, (ushort)responseArray.Length, ref responseArray);
            if (safetyResult != 0)
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            if (responseArray[0] == 0)
            {
                //未接続（書込み対象外）
                return WriteParameterModel.WriteParameterResult.OK;
            }

            //モード切り替え
            safetyResult = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.MODE, 0x2, P0_MODE, PRIORITY);
            if (safetyResult != 0)
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            responseArray = new byte[2];
            safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.MODE_STATUS, (ushort)responseArray.Length, ref responseArray);
            if ((safetyResult != 0) || (responseArray[0] != P0_MODE))
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            safetyResult = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.NODE_ADDRESS, 0x2, nonSafeAddress, PRIORITY);
            if (safetyResult != 0)
            {
                return WriteParameterModel.WriteParameterResult.NG;
            }

            //ノード接続直後のNodeStatusチェック
            WriteParameterModel.WriteParameterResult result = SetP0Command(P0Command.NOP);
            if (result.IsError())
            {
                return result;
            }

            byte[] response = Array.Empty<byte>();
            result = GetResponseData(out response);
            if (result.IsError())
            {
                return result;
            }

            // The Init frame carries no password, address or data, only its fixed header, zero
            // fill and CRC.
            result = SetP0Command(P0Command.Init);
            if (result.IsError())
            {
                return result;
            }

            response = Array.Empty<byte>();
            result = GetResponseData(out response);
            if (result.IsError())
            {
                return result;
            }

            return WriteParameterModel.WriteParameterResult.OK;
        }

        /// <summary>
        /// Polls RESPONS_BUFFER until the Busy flag clears and returns the last decoded 16-byte
        /// response through the out parameter. ComErr, a failed read or the timeout end the loop
        /// with NG or TIMEOUT_ERROR. On those paths, response holds whatever was last decoded, or
        /// stays empty.
        /// </summary>
        private WriteParameterModel.WriteParameterResult GetResponseData(out byte[] response)
        {
            // Cleared first so that a failure before the first decode hands out an empty array.
            response = Array.Empty<byte>();
            try
            {
                var start = DateTime.Now;
                while (true)
                {
                    // TimeOut Check
                    if (DateTime.Now > start.AddSeconds(TIME_OUT_SECONDS))
                    {
                        return WriteParameterModel.WriteParameterResult.TIMEOUT_ERROR;
                    }

                    byte[] responseArray = new byte[0x20];
                    // The buffer is read as eight 32-bit words, 0x20 bytes in all. Only the low 16
                    // bits of each word are kept below.
                    uint safetyResult = _FunctionServo.YeCommandTraceCommIF(_AxisNumber, (uint)ServoAddress.RESPONS_BUFFER, 0x2, 0x8, ref responseArray);
                    if (safetyResult != 0)
                    {
                        return WriteParameterModel.WriteParameterResult.NG;
                    }

                    // 呼び出し元が期待するフォーマット変換
                    response = new byte[0x10];
                    // Each 4-byte word is narrowed to its low 16 bits, two bytes per word. On
                    // little-endian hardware, words 0x0000_0201 and 0x0000_0403 become bytes 01 02
                    // 03 04, so eight words give the 16-byte response.
                    foreach (var index in Enumerable.Range(0, 0x8))
                    {
                        Array.Copy(BitConverter.GetBytes((ushort)BitConverter.ToUInt32(responseArray, index * 0x4)), 0x00,
                            response, index * 0x2, 0x2);
                    }

                    // ComErr is checked before Busy, so an error reported together with Busy ends
                    // the wait at once.
                    if (((ResponseStatus)response[STATUS_FLG_POS]).HasFlag(ResponseStatus.ComErr) == true)
                    {
                        return WriteParameterModel.WriteParameterResult.NG;
                    }

                    if (((ResponseStatus)response[STATUS_FLG_POS]).HasFlag(ResponseStatus.Busy) == false)
                    {
                        break;
                    }

                    // Busy is still set, so the loop waits 10 ms and reads again. The timeout
                    // clock includes these sleeps and the interface calls.
                    Thread.Sleep(WAITTIME_MILLISECONDS);
                }

                return WriteParameterModel.WriteParameterResult.OK;
            }
            catch (Exception ex) when (ex is ArgumentNullException ||
                                       ex is ArgumentOutOfRangeException)
            {
                // ArgumentNullException and ArgumentOutOfRangeException raised in the loop become
                // NG. Other exceptions propagate, including a plain ArgumentException.
                return WriteParameterModel.WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// コマンド切り出しメソッド
        /// </summary>
        private WriteParameterModel.WriteParameterResult SetP0Command(P0Command command, ushort password = 0, byte address = 0, byte size = 0, byte[] writeBytes = null)
        {
            // Builds one command frame, and for 14-byte layouts appends a two-byte CRC, so every
            // command in the switch ends at 16 bytes. NOP is 2 + 14 = 16 with no CRC. ReadRAM and
            // ReadNVS are 6 + 8 = 14; WriteRAM is 6 + 2 + 6 = 14; WriteNVS and WriteCancel are 6 +
            // 2 + 6 = 14; Init is 3 + 11 = 14. Each of these 14-byte frames gets 2 CRC bytes.
            List<byte> fullData = new List<byte>();
            switch (command)
            {
                case P0Command.NOP:
                    fullData.Add(0x00); // Send-header1
                    fullData.Add(0xFF); // Send-header2
                    fullData.AddRange(new byte[0x0E]); // Send-header3-0
                    break;
                case P0Command.ReadRAM:
                case P0Command.ReadNVS:
                    fullData.Add(0xA1); // Send-header1
                    fullData.Add(0xFF); // Send-header2
                    // ReadRAM and ReadNVS share one layout and differ only in this byte.
                    fullData.Add((byte)((command == P0Command.ReadRAM) ? 0x01 : 0x02)); // Send-header3-0
                    fullData.Add(address); // Send-header4-0
                    fullData.Add(0x00); // Send-header4-1
                    fullData.Add(size); // Send-header5-0
                    // The password argument is not placed in read frames, so the value callers
                    // pass for reads has no effect.
                    fullData.AddRange(new byte[0x08]); // Send-header5-1
                    break;
                case P0Command.WriteRAM:
                    fullData.Add(0xA2); // Send-header1
                    fullData.Add(0xFF); // Send-header2
                    fullData.Add(0x01); // Send-header3-0
                    fullData.Add(address); // Send-header4-0
                    fullData.Add(0x00); // Send-header4-1
                    fullData.Add(size); // Send-header5-0
                    // BitConverter writes the two password bytes in machine byte order, right
                    // after the size byte.
                    fullData.AddRange(BitConverter.GetBytes(password)); // Send-header3-0
                    // Concat followed by Take(6) pads short chunks with zeros and cuts longer
                    // ones, so the data field is always 6 bytes; for example, AA BB becomes AA BB
                    // 00 00 00 00. A null writeBytes throws ArgumentNullException here, which this
                    // method does not catch.
                    fullData.AddRange(writeBytes.Concat(new byte[0x06]).Take(0x06)); // Send-Data
                    break;
                case P0Command.WriteNVS:
                case P0Command.WriteCancel:
                    fullData.Add(0xA2); // Send-header1
                    fullData.Add(0xFF); // Send-header2
                    // WriteNVS and WriteCancel share one layout and differ only in this byte.
                    fullData.Add((byte)((command == P0Command.WriteNVS) ? 0x02 : 0x03)); // Send-header3-0
                    fullData.Add(0x00); // Send-header4-0
                    fullData.Add(0x00); // Send-header4-1
                    fullData.Add(0x00); // Send-header5-0
                    fullData.AddRange(BitConverter.GetBytes(password)); // Send-header6-1
                    fullData.AddRange(new byte[0x06]); // Send-Data
                    break;
                case P0Command.Init:
                    fullData.Add(0xA0); // Send-header1
                    fullData.Add(0xFF); // Send-header2
                    fullData.Add(0x01); // Send-header3-0
                    fullData.AddRange(new byte[0x0B]); // Send-Data
                    break;
            }

            // 事後計算
            if (fullData.Count == 0x0E)
            {
                // Only 14-byte layouts get a CRC. NOP is already 16 bytes and is sent as built.
                // The CRC is computed over all 14 bytes and appended in machine byte order.
                var bytes = fullData.ToArray();
                var crc = _FunctionServo.YeCalculateSafetyEncoderCrc16IF((uint)bytes.Length, ref bytes);
                fullData.AddRange(BitConverter.GetBytes(crc));
            }

            // A frame shorter than 16 bytes, such as the empty list left by a value outside the
            // switch, makes the byte overload fail during conversion and return NG.
            return SetP0Command(fullData.ToArray());
        }

        /// <summary>
        /// Posts a 16-byte frame and waits until the node reports it ready. The frame is widened to
        /// eight 32-bit words and written to COMMAND_BUFFER. DIRECT_MODE_CONTROL is then raised and
        /// NODE_STATUS polled, and control is lowered again in finally whenever it was raised.
        /// </summary>
        private WriteParameterModel.WriteParameterResult SetP0Command(byte[] bytes)
        {
            // Lets finally write CONTROL_OFF only after a successful raise, so nothing is written
            // there when the buffer write or the raise itself failed.
            bool startDirectMode = false;
            WriteParameterModel.WriteParameterResult result = WriteParameterModel.WriteParameterResult.OK;
            try
            {
                // Starts from 0x20 zero bytes. Each 16-bit pair of the frame becomes the low half
                // of a 32-bit word; on little-endian hardware, A1 FF becomes A1 FF 00 00. Fewer
                // than 16 input bytes throw inside this loop and end in NG.
                var commandArray = Enumerable.Repeat<byte>(0x00, 0x20).ToArray();
                foreach (var index in Enumerable.Range(0, 0x8))
                {
                    Array.Copy(BitConverter.GetBytes((uint)BitConverter.ToUInt16(bytes, index * 2)), 0x00,
                        commandArray, index * 4, 0x4);
                }

                uint safetyResult = _FunctionServo.YeCommandTableCommIF(_AxisNumber, (uint)ServoAddress.COMMAND_BUFFER, 0x0002, 0x000000008, ref commandArray);
                if (safetyResult != 0)
                {
                    result = WriteParameterModel.WriteParameterResult.NG;
                    return result;
                }

                safetyResult = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.DIRECT_MODE_CONTROL, 0x2, CONTROL_ON, PRIORITY);
                if (safetyResult != 0)
                {
                    result = WriteParameterModel.WriteParameterResult.NG;
                    return result;
                }

                // Set only after the raise succeeded. From here on, every exit passes through the
                // CONTROL_OFF write in finally.
                startDirectMode = true;

                // The loop polls without sleeping. If Receive is unset it keeps waiting;
                // ReceiveError or CommandError ends with NG; Ready without CommandWarning ends
                // with OK. Any other status with Receive set keeps polling until the timeout. For
                // example, 0x05 succeeds, 0x0D (CommandWarning set) keeps waiting, and 0x11
                // (CommandError set) fails.
                NodeStatusResponse status = 0x0000;
                DateTime start = DateTime.Now;
                while (true)
                {
                    // TimeOut Check
                    if (DateTime.Now > start.AddSeconds(TIME_OUT_SECONDS))
                    {
                        result = WriteParameterModel.WriteParameterResult.TIMEOUT_ERROR;
                        break;
                    }

                    byte[] responseArray = new byte[2];
                    safetyResult = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoAddress.NODE_STATUS, (ushort)responseArray.Length, ref responseArray);
                    if (safetyResult != 0)
                    {
                        result = WriteParameterModel.WriteParameterResult.NG;
                        break;
                    }

                    // Only the first byte is cast, and all five flags fit within it.
                    status = (NodeStatusResponse)responseArray[0];
                    if ((status & NodeStatusResponse.Receive) != NodeStatusResponse.Receive)
                    {
                        // continue skips the flag checks but not the timeout test at the top of
                        // the loop.
                        continue;
                    }

                    if ((status & NodeStatusResponse.ReceiveError) == NodeStatusResponse.ReceiveError ||
                        (status & NodeStatusResponse.CommandError) == NodeStatusResponse.CommandError)
                    {
                        result = WriteParameterModel.WriteParameterResult.NG;
                        break;
                    }

                    if ((status & NodeStatusResponse.Ready) == NodeStatusResponse.Ready &&
                        (status & NodeStatusResponse.CommandWarning) != NodeStatusResponse.CommandWarning)
                    {
                        // The loop exits with break rather than return, so the value returned at
                        // the end reflects any NG set in finally.
                        break;
                    }
                }
            }
            catch (Exception ex) when (ex is ArgumentException ||
                                       ex is ArgumentNullException ||
                                       ex is ArgumentOutOfRangeException)
            {
                result = WriteParameterModel.WriteParameterResult.NG;
            }
            finally
            {
                try
                {
                    if (startDirectMode)
                    {
                        // A failed CONTROL_OFF replaces an OK or TIMEOUT_ERROR result with NG.
                        uint safetyResult = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoAddress.DIRECT_MODE_CONTROL, 0x2, CONTROL_OFF, PRIORITY);
                        if (safetyResult != 0)
                        {
                            result = WriteParameterModel.WriteParameterResult.NG;
                        }
                    }
                }
                catch (Exception ex) when (ex is ArgumentException ||
                                           ex is ArgumentNullException ||
                                           ex is ArgumentOutOfRangeException)
                {
                    // An argument exception while lowering control also ends in NG rather than
                    // leaving the method.
                    result = WriteParameterModel.WriteParameterResult.NG;
                }
            }

            return result;
        }
    }
}
