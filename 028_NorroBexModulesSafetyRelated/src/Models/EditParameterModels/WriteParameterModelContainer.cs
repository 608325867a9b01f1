/*
 * Converts a parameter container between its byte layout and an object model, checks its two CRCs,
 * and builds display rows for its parameters. The layout is a 96-byte header whose last two bytes
 * hold a CRC16 over the first 94, then a data part of records (a 2-byte parameter number followed
 * by its value bytes), then a 4-byte CRC32 footer over the data part. The constructor turns the
 * edit settings into a size map and per-field display settings; GetContainerFile reads value
 * widths from that size map, and GetCheckParameterSetting reads the display settings. The public
 * GetContainerBytes and the model-based CheckContainerFileCrc both serialize through the private
 * GetContainerBytes, and all CRCs come from the servo interface's routines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModel;

namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    /// <summary>
    /// コンテナファイルの読み込み書き出しを行うモデルです。
    /// </summary>
    public class WriteParameterModelContainer
    {
        /// <summary>ヘッダー部のサイズ</summary>
        private const int HEADER_PART_SIZE = 96;
        /// <summary>CRC算出時の初期値</summary>
        private const ushort CRC_INPUT = 0xffff;

        /// <summary>機能サーボです。</summary>
        private readonly IFunctionServo _FunctionServo;
        /// <summary>軸番です。</summary>
        private readonly ushort _AxisNumber;
        /// <summary>書き込みパラメータ情報です。</summary>
        private readonly WriteParameterSetting _WriteParameterSetting;

        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        /// <param name="functionServo">機能サーボ</param>
        /// <param name="axisNumber">書き込み先の軸番</param>
        /// <param name="parameterEditSetting">パラメーター編集情報</param>
        public WriteParameterModelContainer(IFunctionServo functionServo, ushort axisNumber, ParameterEditSetting parameterEditSetting)
        {
            this._FunctionServo = functionServo;
            this._AxisNumber = axisNumber;

            // Built once, before any other method runs. Its SizeMap decides how many value bytes
            // GetContainerFile reads for each parameter number, so a container holding a number
            // absent from the edit settings cannot be parsed by this instance.
            this._WriteParameterSetting = GetWriteParameterSetting(parameterEditSetting);
        }

        /// <summary>
        /// コンテナファイルを取得します。
        /// </summary>
        /// <param name="containerBytes">コンテナバイト列</param>
        /// <param name="containerFile">コンテナファイル情報（出力）</param>
        /// <returns>戻り値で正常終了、異常を判断してください：正常、異常</returns>
        public WriteParameterModel.WriteParameterResult GetContainerFile(
            byte[] containerBytes, out WriteParameterContainerFile containerFile)
        {
            // Assigned before the try, so the caller gets a non-null object even when NG is
            // returned; on NG it may be partly filled.
            containerFile = new WriteParameterContainerFile();

            // Only the exception types in the filter become NG; any other type propagates. A
            // buffer too short for a field makes BitConverter throw ArgumentException or
            // ArgumentOutOfRangeException, both of which are caught.
            try
            {
                // ヘッダー部の取得
                using (var memoryStreamHeader = new MemoryStream(containerBytes.Take(HEADER_PART_SIZE).ToArray()))
                using (var binaryReaderHeader = new BinaryReader(memoryStreamHeader))
                {
                    // Fields are read in layout order using BitConverter's platform byte order.
                    // Six 2-byte values fill offsets 0–11, the name takes 12–43, the original
                    // version 44–45, the original name 46–77, the reserved bytes 78–93 and CRC16
                    // 94–95, totalling the 96 header bytes.
                    containerFile.HeaderPart.ModuleID = BitConverter.ToUInt16(binaryReaderHeader.ReadBytes(2).ToArray(), 0);
                    containerFile.HeaderPart.ParameterVersion = BitConverter.ToUInt16(binaryReaderHeader.ReadBytes(2).ToArray(), 0);
                    containerFile.HeaderPart.ParameterSize = BitConverter.ToUInt16(binaryReaderHeader.ReadBytes(2).ToArray(), 0);
                    containerFile.HeaderPart.ParameterCount = BitConverter.ToUInt16(binaryReaderHeader.ReadBytes(2).ToArray(), 0);
                    containerFile.HeaderPart.Command = BitConverter.ToUInt16(binaryReaderHeader.ReadBytes(2).ToArray(), 0);
                    containerFile.HeaderPart.EngineeringInformation.ContainerFileVersion = BitConverter.ToUInt16(binaryReaderHeader.ReadBytes(2).ToArray(), 0);
                    // Trim('\0') strips zero padding from both ends, so a field holding "ABC" and
                    // 29 zeros yields "ABC". The serializer pads it back to 32 bytes.
                    containerFile.HeaderPart.EngineeringInformation.ContainerFileName = Encoding.ASCII.GetString(binaryReaderHeader.ReadBytes(32)).Trim('\0');
                    containerFile.HeaderPart.EngineeringInformation.OriginalContainerFileVersion = BitConverter.ToUInt16(binaryReaderHeader.ReadBytes(2).ToArray(), 0);
                    containerFile.HeaderPart.EngineeringInformation.OriginalContainerFileName = Encoding.ASCII.GetString(binaryReaderHeader.ReadBytes(32)).Trim('\0');
                    // The reserved bytes are discarded and the serializer writes zeros in their
                    // place. The model-based CRC check therefore matches only when these bytes
                    // were zero in the source.
                    binaryReaderHeader.ReadBytes(16); // Reserved 16
                    containerFile.HeaderPart.CRC16 = BitConverter.ToUInt16(binaryReaderHeader.ReadBytes(2).ToArray(), 0);
                }

                // データ部の取得
                using (var memoryStreamData = new MemoryStream(containerBytes.Skip(HEADER_PART_SIZE).Take(containerBytes.Length - HEADER_PART_SIZE - 4).ToArray()))
                using (var binaryReaderData = new BinaryReader(memoryStreamData))
                {
                    // The data stream holds every byte between the 96-byte header and the 4-byte
                    // footer. For a 110-byte container that is bytes 96–105, ten bytes in all.
                    var dataSettings = new List<WriteParameterContainerDataSetting>();

                    // Exactly ParameterCount records are read. Bytes left over after them are
                    // ignored, and running out of bytes while reading a number makes ToUInt16
                    // throw, which gives NG.
                    foreach (var parameterIndex in Enumerable.Range(0, containerFile.HeaderPart.ParameterCount))
                    {
                        var parmeterNumber = BitConverter.ToUInt16(binaryReaderData.ReadBytes(2).ToArray(), 0);
                        // A number missing from the size map throws KeyNotFoundException, which
                        // the filter turns into NG.
                        var parmeterSize = this._WriteParameterSetting.SizeMap[parmeterNumber];
                        // Reads ParmeterSize bytes, pads with four zero bytes and keeps the first
                        // four for ToInt32. A 2-byte value 0x34 0x12 becomes 0x00001234 with the
                        // upper bytes zero, so it is never sign-extended. Sizes above 4 keep only
                        // the first four bytes.
                        var parmeterValue = BitConverter.ToInt32(binaryReaderData.ReadBytes(parmeterSize).Concat(new byte[4]).Take(4).ToArray(), 0);

                        // The size is stored with each record so the serializer writes back the
                        // same number of value bytes.
                        dataSettings.Add(new WriteParameterContainerDataSetting
                        {
                            ParmeterNumber = parmeterNumber,
                            ParmeterSize = parmeterSize,
                            ParmeterValue = parmeterValue,
                        });
                    }

                    containerFile.DataPart.DataSettings = dataSettings.ToArray();
                }

                // フッター部の取得
                containerFile.CRC32Part = BitConverter.ToUInt32(containerBytes.Skip(containerBytes.Length - 4).ToArray(), 0);

                return WriteParameterResult.OK;
            }
            catch (Exception e)
                when (
                e is KeyNotFoundException ||
                e is ArgumentException ||
                e is ArgumentNullException ||
                e is ArgumentOutOfRangeException ||
                e is DecoderFallbackException ||
                e is IOException ||
                e is ObjectDisposedException)
            {
                // No exception detail is kept; the caller sees only NG.
                return WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// コンテナファイルの書き込みを行います。
        /// </summary>
        /// <param name="containerFile">コンテナファイル</param>
        /// <param name="command">書き込むコマンド</param>
        /// <param name="containerBytes">コンテナバイト列（出力）</param>
        /// <returns>戻り値で正常終了、異常を判断してください：正常、異常</returns>
        public WriteParameterModel.WriteParameterResult GetContainerBytes(
            WriteParameterContainerFile containerFile, ushort command, out byte[] containerBytes)
        {
            // Empty rather than null, so the output is usable even on NG.
            containerBytes = Array.Empty<byte>();

            try
            {
                // Works on a copy so the caller's object is left unchanged. Command gets the extra
                // bits OR-ed in: a stored 0x0001 with command 0x0100 gives 0x0101, so bits can be
                // added but never cleared. Both CRC fields are zeroed before serialization.
                var _containerFile = new WriteParameterContainerFile
                {
                    HeaderPart =
                    {
                        ModuleID = containerFile.HeaderPart.ModuleID,
                        ParameterVersion = containerFile.HeaderPart.ParameterVersion,
                        ParameterSize = containerFile.HeaderPart.ParameterSize,
                        ParameterCount = containerFile.HeaderPart.ParameterCount,
                        Command = (ushort)(containerFile.HeaderPart.Command | command),
                        EngineeringInformation =
                        {
                            ContainerFileVersion = containerFile.HeaderPart.EngineeringInformation.ContainerFileVersion,
                            ContainerFileName = containerFile.HeaderPart.EngineeringInformation.ContainerFileName,
                            OriginalContainerFileVersion = containerFile.HeaderPart.EngineeringInformation.OriginalContainerFileVersion,
                            OriginalContainerFileName = containerFile.HeaderPart.EngineeringInformation.OriginalContainerFileName,
                        },
                        CRC16 = 0,
                    },
                    DataPart =
                    {
                        DataSettings = containerFile.DataPart.DataSettings.Select(x => new WriteParameterContainerDataSetting
                        {
                            ParmeterNumber = x.ParmeterNumber, 
                            ParmeterSize = x.ParmeterSize, 
                            ParmeterValue = x.ParmeterValue,
                        }).ToArray(),
                    },
                    CRC32Part = 0,
                };

                // The private overload lays out the bytes with zero CRCs, and these are replaced
                // below. Its NG result is passed through unchanged.
                var result = GetContainerBytes(_containerFile, out containerBytes);
                if (result.IsError())
                {
                    return result;
                }

                // Splits at the same boundaries the parser uses: 96 header bytes, then everything
                // except the last 4 bytes.
                var headerPartBytes = containerBytes.Take(HEADER_PART_SIZE).ToArray();
                var dataPartBytes = containerBytes.Skip(HEADER_PART_SIZE).Take(containerBytes.Length - HEADER_PART_SIZE - 4).ToArray();

                // ヘッダー部のCRC作成
                var headerPartCrcTargetBytes = headerPartBytes.Take(headerPartBytes.Length - 2).ToArray();
                // CRC16 is computed over header bytes 0–93 with seed CRC_INPUT, and its two bytes
                // replace the zeroed CRC16 field at offsets 94–95.
                var headerPartCrcValue = _FunctionServo.YeCalculateCrc16IF(ref headerPartCrcTargetBytes, (uint)headerPartCrcTargetBytes.Length, CRC_INPUT);
                headerPartBytes = headerPartBytes.Take(headerPartBytes.Length - 2).Concat(BitConverter.GetBytes(headerPartCrcValue)).ToArray();

                // データ部のCRC作成
                var dataPartCrcBytes = BitConverter.GetBytes(_FunctionServo.YeCalculateCrc32IF(ref dataPartBytes, (uint)dataPartBytes.Length, 0, 0)).ToArray();

                // バイト列のまとめ
                containerBytes = headerPartBytes
                    .Concat(dataPartBytes)
                    .Concat(dataPartCrcBytes)
                    .ToArray();

                // Only the returned bytes carry the new CRCs and Command. The caller's CRC16,
                // CRC32Part and Command stay as they were.
                return WriteParameterResult.OK;
            }
            catch (Exception e)
                when (
                    e is ArgumentNullException)
            {
                // A null DataSettings makes Select throw ArgumentNullException, which is caught
                // here.
                return WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// コンテナファイルに格納されたCRCの値が正しいかどうか確認します。
        /// </summary>
        /// <param name="containerFile">コンテナファイル情報</param>
        /// <returns>戻り値で正常終了、異常を判断してください：正常、異常、CRCエラー</returns>
        public WriteParameterModel.WriteParameterResult CheckContainerFileCrc(WriteParameterContainerFile containerFile)
        {
            // Re-serializes the model and recomputes both CRCs, so OK requires serialization to
            // reproduce the original bytes. That means names re-padded with zeros, reserved bytes
            // of zero, and each value written with its recorded size.
            try
            {
                // バイト列の作成
                var containerBytes = Array.Empty<byte>();

                // The stored CRC fields are serialized too, but they lie outside both checked
                // ranges (header bytes 0–93 and the data part without its footer), so they do not
                // feed into the recomputation.
                var result = GetContainerBytes(containerFile, out containerBytes);
                if (result.IsError())
                {
                    return result;
                }

                // ヘッダー部のCRC値チェック
                var headerTargetBytes = containerBytes.Take(94).ToArray();
                // 94 is HEADER_PART_SIZE minus the two CRC16 bytes. This is the same range and
                // seed the public GetContainerBytes uses when it writes the CRC.
                var headerCrcValue = _FunctionServo.YeCalculateCrc16IF(ref headerTargetBytes, (uint)headerTargetBytes.Length, CRC_INPUT);
                if (headerCrcValue != containerFile.HeaderPart.CRC16)
                {
                    return WriteParameterResult.CRC_ERROR;
                }

                // データ部のCRC値チェック
                var dataTargetBytes = containerBytes.Skip(HEADER_PART_SIZE).Take(containerBytes.Length - HEADER_PART_SIZE - 4).ToArray();
                // Uses the same (0, 0) arguments as the writer. The header is checked first, and a
                // mismatch in either part returns CRC_ERROR.
                var dataCrcValue = _FunctionServo.YeCalculateCrc32IF(ref dataTargetBytes, (uint)dataTargetBytes.Length, 0, 0);
                if (dataCrcValue != containerFile.CRC32Part)
                {
                    return WriteParameterResult.CRC_ERROR;
                }

                return WriteParameterResult.OK;
            }
            catch (Exception e)
                when (
                    e is ArgumentNullException)
            {
                return WriteParameterResult.NG;
            }
        }
        /// <summary>
        /// コンテナファイルに格納されたCRCの値が正しいかどうか確認します。
        /// （画面入力向けに最適化した内容）
        /// </summary>
        /// <param name="containerBytes">読み込んだバイト列</param>
        /// <param name="containerFile">コンテナファイル情報</param>
        /// <returns>戻り値で正常終了、異常を判断してください：正常、異常、CRCエラー</returns>
        public WriteParameterModel.WriteParameterResult CheckContainerFileCrc(byte[] containerBytes, WriteParameterContainerFile containerFile)
        {
            // Checks the raw bytes as read instead of re-serializing them, so reserved-byte
            // content, name padding and value widths are covered exactly as stored. containerFile
            // supplies only the expected CRC16 and CRC32Part, so it should come from
            // GetContainerFile on these same bytes.
            try
            {
                // ヘッダー部のCRC値チェック
                var headerTargetBytes = containerBytes.Take(94).ToArray();
                // Same 94-byte range and seed as the writer.
                var headerCrcValue = _FunctionServo.YeCalculateCrc16IF(ref headerTargetBytes, (uint)headerTargetBytes.Length, CRC_INPUT);
                if (headerCrcValue != containerFile.HeaderPart.CRC16)
                {
                    return WriteParameterResult.CRC_ERROR;
                }

                // データ部のCRC値チェック
                var dataTargetBytes = containerBytes.Skip(HEADER_PART_SIZE).Take(containerBytes.Length - HEADER_PART_SIZE - 4).ToArray();
                // For a container shorter than 100 bytes, Take gets a negative count and yields an
                // empty data part, so the CRC32 is computed over zero bytes.
                var dataCrcValue = _FunctionServo.YeCalculateCrc32IF(ref dataTargetBytes, (uint)dataTargetBytes.Length, 0, 0);
                if (dataCrcValue != containerFile.CRC32Part)
                {
                    return WriteParameterResult.CRC_ERROR;
                }

                return WriteParameterResult.OK;
            }
            catch (Exception e)
                when (
                    e is ArgumentNullException)
            {
                // A null containerBytes makes Take throw ArgumentNullException, which gives NG.
                return WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// パラメータチェック画面向けのパラメーター情報を取得します。
        /// </summary>
        /// <param name="containerFile">コンテナファイル情報</param>
        /// <param name="parameterSetting">パラメータ情報</param>
        /// <returns>戻り値で正常終了、異常を判断してください：正常、異常</returns>
        public WriteParameterModel.WriteParameterResult GetCheckParameterSetting(WriteParameterContainerFile containerFile, out CheckParameterValueModel.CheckParameterSetting parameterSetting)
        {
            // Assigned before the try so a non-null, empty setting is returned on NG.
            parameterSetting = new CheckParameterValueModel.CheckParameterSetting();

            try
            {
                var parameterDataSettings = new List<CheckParameterValueModel.CheckParameterDataSetting>();
                // Each data record is matched against every display setting with the same
                // parameter number. A record with no match adds no row, and one with several
                // matches adds one row per setting, each showing its own field of the value.
                foreach (var parameter in containerFile.DataPart.DataSettings)
                {
                    foreach (var writeParameter in this._WriteParameterSetting.WriteParameterDataSettings.Where(x => x.ParameterNumber == parameter.ParmeterNumber))
                    {
                        string servoValue = "-";
                        bool isHorizontalAlignmentRight = false;
                        // With no value map the whole value is shown and right-aligned: decimal
                        // via ToString, otherwise hex with two digits per byte and a trailing "
                        // H".
                        if (!writeParameter.ValueMap.Any())
                        {
                            servoValue = parameter.ParmeterValue.ToString();
                            isHorizontalAlignmentRight = true;
                            if (!writeParameter.IsDecimal)
                            {
                                // Builds a format string from the byte size. For a 2-byte
                                // parameter it is "{0:X04}", so 0x1A prints as "001A H".
                                var hexForm = string.Format("{{0:X0{0}}}", parameter.ParmeterSize * 2);
                                servoValue = string.Format("{0} H", string.Format(hexForm, parameter.ParmeterValue));
                            }
                        }
                        else
                        {
                            // Extracts one field, treating Start and Size as counts of 4-bit
                            // digits. With value 0x1234, Start 1 and Size 1, the result is (0x1234
                            // >> 4) & 0xF = 3.
                            var value = (parameter.ParmeterValue >> (writeParameter.Start * 4)) & ((1 << (writeParameter.Size * 4)) - 1);

                            var content = string.Empty;
                            // A field value with no map entry is still shown, with empty text
                            // after the colon, for example "3:".
                            if (writeParameter.ValueMap.TryGetValue(value, out var outputContent))
                            {
                                content = outputContent;
                            }

                            // Decimal form pairs the number with its map text, for example
                            // "3:text".
                            servoValue = String.Format("{0}:{1}", value, content);

                            if (!writeParameter.IsDecimal)
                            {
                                // The hex width equals Size digits. With Size 1 the format is
                                // "{0:X1}", so 11 prints as "B:text".
                                var hexForm = string.Format("{{0:X{0}}}", writeParameter.Size);
                                servoValue = String.Format("{0}:{1}", string.Format(hexForm, value), content);
                            }
                        }

                        // Rows for which IsDisableParameterRelatedPc170 returns true are left out.
                        // Their value text has already been built at this point.
                        if (!SafetyFunctionRelatedPc170Model.IsDisableParameterRelatedPc170(writeParameter))
                        {
                            parameterDataSettings.Add(new CheckParameterValueModel.CheckParameterDataSetting
                            {
                                CategoryNameId = writeParameter.CategoryNameId,
                                DispCategoryName = writeParameter.DispCategoryName,
                                DispUserConstant = writeParameter.DispUserConstant,
                                DispParameterName = writeParameter.DispParameterName,
                                ServoVal = servoValue,
                                IsHorizontalAlignmentRight = isHorizontalAlignmentRight,
                            });
                        }
                    }
                }

                // Rows are sorted by category id and then by the display constant string under the
                // default comparer, so the row order does not follow the data part.
                parameterSetting.DataSettings = parameterDataSettings
                    .OrderBy(x => x.CategoryNameId)
                    .ThenBy(x => x.DispUserConstant)
                    .ToArray();

                return WriteParameterResult.OK;
            }
            catch (Exception e)
                when (
                e is ArgumentNullException)
            {
                return WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// コンテナファイルの書き込みを行います。
        /// </summary>
        /// <param name="containerFile">コンテナファイル</param>
        /// <param name="containerBytes">コンテナバイト列（出力）</param>
        /// <returns>戻り値で正常終了、異常を判断してください：正常、異常</returns>
        private WriteParameterModel.WriteParameterResult GetContainerBytes(
            WriteParameterContainerFile containerFile, out byte[] containerBytes)
        {
            // The inverse of the parsing in GetContainerFile. CRC16 and CRC32Part are written
            // exactly as given, so callers that need valid CRCs go through the public overload.
            containerBytes = Array.Empty<byte>();

            try
            {
                // ヘッダー部の作成
                var headerPartBytes = Array.Empty<byte>();
                using (var memoryStreamHeader = new MemoryStream())
                using (var binaryWriterHeader = new BinaryWriter(memoryStreamHeader))
                {
                    // BinaryWriter.Write(byte[]) writes the raw bytes, so each field lands at the
                    // same offset the parser reads from.
                    binaryWriterHeader.Write(BitConverter.GetBytes(containerFile.HeaderPart.ModuleID).ToArray()); // ModuleID
                    binaryWriterHeader.Write(BitConverter.GetBytes(containerFile.HeaderPart.ParameterVersion).ToArray()); // ParameterVersion
                    binaryWriterHeader.Write(BitConverter.GetBytes(containerFile.HeaderPart.ParameterSize).ToArray()); // ParameterSize
                    binaryWriterHeader.Write(BitConverter.GetBytes(containerFile.HeaderPart.ParameterCount).ToArray()); // ParameterCount
                    binaryWriterHeader.Write(BitConverter.GetBytes(containerFile.HeaderPart.Command).ToArray()); // Command
                    binaryWriterHeader.Write(BitConverter.GetBytes(containerFile.HeaderPart.EngineeringInformation.ContainerFileVersion).ToArray()); // ContainerFileVersion
                    // The name is ASCII-encoded, then zero-padded or cut to exactly 32 bytes,
                    // which keeps the header at 96 bytes. Characters outside ASCII become '?', and
                    // a null name makes GetBytes throw ArgumentNullException, which gives NG.
                    binaryWriterHeader.Write(Encoding.ASCII.GetBytes(containerFile.HeaderPart.EngineeringInformation.ContainerFileName).Concat(new byte[32]).Take(32).ToArray()); // ContainerFileName
                    binaryWriterHeader.Write(BitConverter.GetBytes(containerFile.HeaderPart.EngineeringInformation.OriginalContainerFileVersion).ToArray()); // OriginalContainerFileVersion
                    binaryWriterHeader.Write(Encoding.ASCII.GetBytes(containerFile.HeaderPart.EngineeringInformation.OriginalContainerFileName).Concat(new byte[32]).Take(32).ToArray()); // OriginalContainerFileName
                    // Reserved bytes are always written as zeros.
                    binaryWriterHeader.Write((new byte[16])); // Reserved 16
                    binaryWriterHeader.Write(BitConverter.GetBytes(containerFile.HeaderPart.CRC16).ToArray()); // CRC16
                    binaryWriterHeader.Flush();

                    // Read only after Flush, so every written field is included.
                    headerPartBytes = memoryStreamHeader.ToArray();
                }

                // データ部の作成
                var dataPartBytes = Array.Empty<byte>();
                using (var memoryStreamData = new MemoryStream())
                using (var binaryWriterData = new BinaryWriter(memoryStreamData))
                {
                    foreach (var parameter in containerFile.DataPart.DataSettings)
                    {
                        // The number is cast to ushort, so only its low 16 bits are stored.
                        binaryWriterData.Write(BitConverter.GetBytes((ushort)parameter.ParmeterNumber).ToArray());
                        // Writes the first ParmeterSize bytes of the value in platform byte order.
                        // With size 2 and value 0x1234 on a little-endian machine the bytes are
                        // 0x34 0x12, matching what the parser pads back.
                        binaryWriterData.Write(BitConverter.GetBytes(parameter.ParmeterValue).Take(parameter.ParmeterSize).ToArray());
                    }

                    binaryWriterData.Flush();

                    // Record order follows DataSettings, and the records are written back to back
                    // with no separators.
                    dataPartBytes = memoryStreamData.ToArray();
                }

                // フッター部の作成
                var footerPartBytes = BitConverter.GetBytes(containerFile.CRC32Part).ToArray();

                // バイト列のまとめ
                containerBytes = headerPartBytes
                    .Concat(dataPartBytes)
                    .Concat(footerPartBytes)
                    .ToArray();

                return WriteParameterResult.OK;
            }
            catch (Exception e)
                when (e is IOException || e is ObjectDisposedException || e is ArgumentNullException)
            {
                return WriteParameterResult.NG;
            }
        }

        /// <summary>
        /// 書き込みパラメーター情報を取得します。
        /// </summary>
        /// <param name="parameterEditSetting">パラメーター編集情報</param>
        /// <returns>書き込みパラメーター情報</returns>
        private WriteParameterSetting GetWriteParameterSetting(ParameterEditSetting parameterEditSetting)
        {
            // Walks each display entry once, building both the size map and the display settings
            // that the other methods read.
            var writeParameterSetting = new WriteParameterSetting();
            foreach (var item in parameterEditSetting.DispData)
            {
                // The same parameter number can come from several entries, one per field of a
                // split value.
                var parameterNumber = GetParameterNumber(item.DispUserConstant);

                // Only entries with ClassNo 0 supply sizes, and the first one per parameter number
                // wins. The ContainsKey check keeps later duplicates from throwing in Add.
                if (item.ClassNo == 0 &&
                    !writeParameterSetting.SizeMap.ContainsKey(parameterNumber))
                {
                    writeParameterSetting.SizeMap.Add(parameterNumber, item.Size);
                }

                // Entries with ClassFlg set get no display setting and therefore no check-screen
                // row.
                if (!item.ClassFlg)
                {
                    var valueMap = new Dictionary<int, string>();
                    var isDecimal = true;

                    // The edit entry is matched on ParameterId, ClassNo and ClassPos, and the
                    // first match is used.
                    var classValue = parameterEditSetting.EditData.FirstOrDefault(x => x.ParameterId == item.ParameterId &&
                                            x.ClassNo == item.ClassNo &&
                                            x.ClassPos == item.ClassPos);

                    // With no match the field keeps an empty value map and decimal display.
                    if (classValue != null)
                    {
                        // Keys are converted to int so they compare with the field value extracted
                        // in GetCheckParameterSetting.
                        valueMap = classValue.ClassNibbleContent.ToDictionary(x => (int)x.Key, x => x.Value);
                        // DispType values up to 0x02 count as decimal; larger ones switch display
                        // to hex.
                        isDecimal = classValue.DispType <= 0x02;
                    }

                    writeParameterSetting.WriteParameterDataSettings.Add(new WriteParameterDataSetting()
                    {
                        ParameterNumber = parameterNumber,
                        CategoryNameId = (int)item.CategoryNameId,
                        DispCategoryName = item.DispCategoryName,
                        DispUserConstant = item.DispUserConstant,
                        DispParameterName = item.DispParameterName,
                        Start = item.ClassPos,
                        Size = item.Size,
                        ValueMap = valueMap,
                        IsDecimal = isDecimal,
                    });
                }
            }

            return writeParameterSetting;
        }

        /// <summary>
        /// 定数番号を取得します。
        /// </summary>
        /// <param name="dispUserConstant">画面上のパラメータ番号</param>
        /// <returns>定数番号</returns>
        private int GetParameterNumber(string dispUserConstant)
        {
            // Example: "Pc0A.1" loses its prefix, then everything from the first dot, leaving
            // "0A", which parses as hex 10.
            var parameterNumber = 0;
            var workDispUserConstant = dispUserConstant;
            if (workDispUserConstant.StartsWith("Pc"))
            {
                workDispUserConstant = workDispUserConstant.Substring("Pc".Length);
            }

            var delimiterIndex = workDispUserConstant.IndexOf(".");
            if (0 <= delimiterIndex)
            {
                workDispUserConstant = workDispUserConstant.Substring(0, delimiterIndex);
            }

            // A remainder that does not parse, such as an empty string, leaves 0, so all such
            // entries share parameter number 0.
            if (int.TryParse(workDispUserConstant, NumberStyles.HexNumber, null, out var outParameterNumber))
            {
                parameterNumber = outParameterNumber;
            }

            return parameterNumber;
        }

        #region Model

        /// <summary>
        /// パラメーター編集情報を保持します。
        /// </summary>
        public class ParameterEditSetting
        {
            /// <summary>
            /// DispDataを取得または設定します。
            /// </summary>
            public List<DataItem.ItemParameterDisp> DispData { get; set; }

            /// <summary>
            /// EditDataを取得または設定します。
            /// </summary>
            public IList<DataItem.ItemParameterEditValue> EditData { get; set; }
        }

        /// <summary>
        /// 書き込みパラメーター情報を保持します。
        /// </summary>
        public class WriteParameterSetting
        {
            /// <summary>
            /// WriteParameterDataSettingsを取得または設定します。
            /// </summary>
            public List<WriteParameterDataSetting> WriteParameterDataSettings { get; set; } = new List<WriteParameterDataSetting>();

            /// <summary>
            /// SizeMapを取得または設定します。
            /// </summary>
            public Dictionary<int, int> SizeMap { get; set; } = new Dictionary<int, int>();
        }

        /// <summary>
        /// 書き込みパラメーター情報を保持します。
        /// </summary>
        public class WriteParameterDataSetting
        {
            /// <summary>
            /// 定数番号を取得または設定します。
            /// </summary>
            public int ParameterNumber { get; set; }

            /// <summary>
            /// カテゴリ名称のIDを取得または設定します。
            /// </summary>
            public int CategoryNameId { get; set; }

            /// <summary>
            /// 表示時のカテゴリ名称を設定または設定します。
            /// </summary>
            public string DispCategoryName { get; set; }

            /// <summary>
            /// 非表示のParameterNumberを含めた表示時の定数番号を取得または設定します。
            /// </summary>
            public string DispUserConstant { get; set; }

            /// <summary>
            /// 表示時の定数名を取得または設定します。
            /// </summary>
            public string DispParameterName { get; set; }

            /// <summary>
            /// 値の開始位置を取得または設定します。
            /// </summary>
            public int Start { get; set; }

            /// <summary>
            /// 値のサイズを取得または設定します。
            /// </summary>
            public int Size { get; set; }

            /// <summary>
            /// 値に対する文字列情報を取得または設定します。
            /// </summary>
            public Dictionary<int, string> ValueMap = new Dictionary<int, string>();

            /// <summary>
            /// 進数情報を取得または設定します。
            /// </summary>
            public bool IsDecimal { get; set; }
        }

        /// <summary>
        /// コンテナファイルを保持します。
        /// </summary>
        public class WriteParameterContainerFile
        {
            /// <summary>
            /// ヘッダー部情報を取得または設定します。
            /// </summary>
            public WriteParameterContainerHeader HeaderPart { get; set; } = new WriteParameterContainerHeader();

            /// <summary>
            /// データ部情報を取得または設定します。
            /// </summary>
            public WriteParameterContainerData DataPart { get; set; } = new WriteParameterContainerData();

            /// <summary>
            /// CRC32情報を取得または設定します。
            /// </summary>
            public uint CRC32Part { get; set; }
        }

        /// <summary>
        /// コンテナファイルのヘッダー部を保持します。
        /// </summary>
        public class WriteParameterContainerHeader
        {
            /// <summary>
            /// モジュールIDを取得または設定します。
            /// </summary>
            public ushort ModuleID { get; set; }

            /// <summary>
            /// パラメーター定義バージョンを取得または設定します。
            /// </summary>
            public ushort ParameterVersion { get; set; }

            /// <summary>
            /// パラメーターサイズを取得または設定します。
            /// </summary>
            public ushort ParameterSize { get; set; }

            /// <summary>
            /// パラメーター数を取得または設定します。
            /// </summary>
            public ushort ParameterCount { get; set; }

            /// <summary>
            /// コマンドを取得または設定します。
            /// </summary>
            public ushort Command { get; set; }

            /// <summary>
            /// 工学単位情報を取得または設定します。
            /// </summary>
            public WriteParameterContainerHeaderEngineeringInformation EngineeringInformation { get; set; } = new WriteParameterContainerHeaderEngineeringInformation();

            /// <summary>
            /// CRC16情報を取得または設定します。
            /// </summary>
            public ushort CRC16 { get; set; }
        }

        /// <summary>
        /// コンテナファイルのヘッダー部の工学単位情報を保持します。
        /// </summary>
        public class WriteParameterContainerHeaderEngineeringInformation
        {
            /// <summary>
            /// コンテナファイル作成バージョンを取得または設定します。
            /// </summary>
            public ushort ContainerFileVersion { get; set; }

            /// <summary>
            /// コンテナファイル名を取得または設定します。
            /// </summary>
            public string ContainerFileName { get; set; } = string.Empty;

            /// <summary>
            /// 前回変更していない時のコンテナファイル作成バージョンを取得または設定します。
            /// </summary>
            public ushort OriginalContainerFileVersion { get; set; }

            /// <summary>
            /// 前回変更していない時のコンテナファイル名を取得または設定します。
            /// </summary>
            public string OriginalContainerFileName { get; set; } = string.Empty;
        }

        /// <summary>
        /// コンテナファイルのデータ部を保持します。
        /// </summary>
        public class WriteParameterContainerData
        {
            /// <summary>
            /// パラメーター情報を取得または設定します。
            /// </summary>
            public WriteParameterContainerDataSetting[] DataSettings { get; set; }

        }

        /// <summary>
        /// パラメーター情報を保持します。
        /// </summary>
        public class WriteParameterContainerDataSetting
        {
            /// <summary>
            /// パラメーター番号を取得または設定します。
            /// </summary>
            public int ParmeterNumber { get; set; }

            /// <summary>
            /// パラメーターサイズ。（byte）を取得または設定します。
            /// </summary>
            public int ParmeterSize { get; set; }

            /// <summary>
            /// 定数値を取得または設定します。
            /// </summary>
            public int ParmeterValue { get; set; }
        }

        #endregion
    }
}
