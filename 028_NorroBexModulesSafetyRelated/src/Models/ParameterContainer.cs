/*
 * Serializes and parses a parameter container laid out as a 96-byte header, a variable data block
 * and a trailing 4-byte CRC32. GetBytes fills the header's size and count from the data, writes
 * both parts, then patches in the header CRC16 and the data CRC32. SetBytes parses both parts and
 * sets CheckCRC only when both stored checksums match values recomputed through the resolved
 * IFunctionServo.
 */
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.SafetyRelated.Models
{
	public class ParameterContainer
	{
		public enum CrcCalcDirectionEnum : ushort
		{
			FORWORD_DIR_CRC = 0,
			BACKWARD_DIR_CRC = 1
		}
		private readonly IFunctionServo _functionServo;

		public ParameterContainerHeader _Header;
		public ParameterContainerData _Data;

		private uint _CRC32;
		private bool _CheckCRC;

		public ParameterContainer(IUnityContainer container)
		{
			this._functionServo = container.Resolve<IFunctionServo>();
			this._Header = new ParameterContainerHeader(container);
			this._Data = new ParameterContainerData(container);
			this._CRC32 = 0;
			this._CheckCRC = true;
		}

		public ParameterContainerHeader Header { get { return this._Header; } }
		public ParameterContainerData Data { get { return this._Data; } }
		public uint CRC32
		{
			get { return this._CRC32; }
			set { this._CRC32 = value; }
		}
		public bool CheckCRC
		{
			get { return this._CheckCRC; }
			set { this._CheckCRC = value;  }
		}

		/// <summary>
		/// Total image length; for example, a 9-byte data block gives 96 + 9 + 4 = 109.
		/// </summary>
		public int Size()
		{
			return ParameterContainerHeader.Size
				 + this._Data.Size()
				 + sizeof(UInt32);
		}
		public byte[] GetBytes(byte[] bytes = null, int offset = 0)
		{
			if (bytes == null)
			{
				int sizeBytes = ParameterContainerHeader.Size
							  + this._Data.Size()
							  + sizeof(UInt32);
				bytes = Enumerable.Repeat<byte>(0x00, sizeBytes).ToArray<byte>();
			}

			// The data goes right after the header. ParameterSize and ParameterCount must be
			// updated before the header is serialized and its CRC computed, because the CRC covers
			// both fields.
			this._Data.GetBytes(bytes, ParameterContainerHeader.Size + offset);
			this._Header.ParameterSize = (UInt16)this._Data.Size();
			this._Header.ParameterCount = (UInt16)this._Data.DataList.Count();
			this._Header.GetBytes(bytes,offset);
			this._Header.CalculateCrc();
			{ // CRC計算時にCRC16の領域をClearする必要がないため上書き 
				// Offset 94 is the CRC16 slot, the last two bytes of the 96-byte header.
				Array.Copy(BitConverter.GetBytes(this._Header.CRC16), 0, bytes, 94, sizeof(UInt16));
			}

			this._CRC32 = this._Data.CalculateCrc();

			byte[] bCrc32 = BitConverter.GetBytes(this._CRC32);
			int iCrc32 = this.Size() - sizeof(UInt32);
			Array.Copy(bCrc32, 0, bytes, iCrc32, sizeof(UInt32));


			return bytes;
		}

		public bool SetBytes(byte[] bytes)
		{
			bool result_b = false;
			{
				// Cleared up front so that null, empty, unparsable or mismatching input leaves
				// CheckCRC false.
				this._CheckCRC = false;
			}
			try
			{
				if(bytes != null && (0 < bytes.Length))
				{
					this._Header.SetBytes(bytes);
					this._Data.SetBytes(bytes, ParameterContainerHeader.Size, (bytes.Length - sizeof(UInt32)));

					int offset_i = bytes.Length - sizeof(UInt32);
					this._CRC32 = BitConverter.ToUInt32(bytes, offset_i);

					{//CRC計算
						UInt32 headerLen_ui = 94;
						byte[] headerBytes = new byte[headerLen_ui];
						Array.Copy(bytes, 0, headerBytes, 0, headerLen_ui);
						// The header CRC16 is recomputed over received bytes 0–93 with seed
						// 0xFFFF, the same length and seed that
						// ParameterContainerHeader.CalculateCrc uses.
						var _header_crc16 = this._functionServo.YeCalculateCrc16IF(ref bytes, headerLen_ui, 0xFFFF);
						if(this._Header.CRC16 == _header_crc16)
						{
							// The data CRC32 covers everything between the header and the trailing
							// four bytes, with the same arguments as
							// ParameterContainerData.CalculateCrc. It is checked only once the
							// header CRC matches.
							UInt32 dataLen_ui = (UInt32)(bytes.Length - ParameterContainerHeader.Size - sizeof(UInt32));
							byte[] dataBytes = new byte[dataLen_ui];
							Array.Copy(bytes, ParameterContainerHeader.Size, dataBytes, 0, dataLen_ui);
							//変数bytesにCRC領域が混ざっているため、新しく配列にデータを格納する
							var _data_crc32 = this._functionServo.YeCalculateCrc32IF(ref dataBytes, dataLen_ui, 0, 0);

							if (this._CRC32 == _data_crc32)
							{
								this._CheckCRC = true;
							}
						}
					}
					// True means parsing finished, not that the checksums matched, so callers must
					// read CheckCRC for that. The listed exceptions are swallowed and yield false.
					result_b = true;
				}
			}
			catch (Exception ex) when (ex is KeyNotFoundException || ex is ArgumentException ||
									   ex is ArgumentNullException || ex is ArgumentOutOfRangeException ||
									   ex is ObjectDisposedException)
			{
				
			}
			return result_b;
		}
	}
}
