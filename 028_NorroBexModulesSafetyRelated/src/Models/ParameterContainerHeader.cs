/*
 * Defines the 96-byte container header and the 84-byte engineering-information block nested inside
 * it, each converted field by field to and from bytes. The header writes five 16-bit fields, then
 * the engineering block, and leaves its last two bytes for the CRC16. CalculateCrc computes that
 * CRC16 over the first 94 bytes through IFunctionServo. Parsing reads the same layout back from
 * index 0, and the header's file-name and version properties forward to its EngineeringInformation
 * instance.
 */
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.SafetyRelated.Models
{
	public class EngineeringInformationClass
	{
		#region ###Fields                         ###
		/// <summary>
		/// 84 = 2 + 32 + 2 + 32 + 16, for the version, name, original version, original name and
		/// reserved bytes.
		/// </summary>
		public const int Size                       = 84;//byte

		private UInt16 _ContainerFilever;
		public const int ContainerFileNameLen       = 32; //byte
		private string _ContainerFileName;

		private UInt16 _OriginalContainerFilever;
		public const int OriginalContainerFileNameLen= 32; //byte
		private string _OriginalContainerFileName;

		public const int ReservedLen                = 16; //byte
		/// <summary>
		/// Reserved bytes are never serialized or parsed; they keep whatever the target buffer
		/// holds, which is zero in a new buffer.
		/// </summary>
		private byte[] _Reserved;
		#endregion

		public EngineeringInformationClass()
		{
			this._ContainerFilever = 0;
			this._ContainerFileName = string.Empty;
			this._OriginalContainerFilever = 0;
			this._OriginalContainerFileName = string.Empty;
			this._Reserved = Enumerable.Repeat<byte>(0x00, EngineeringInformationClass.ReservedLen).ToArray<byte>();
		}
		#region ###Methods                        ###
		public byte[] GetBytes(byte[] bytes = null, int index = 0)
		{
			if (bytes == null)
			{
				bytes = new byte[EngineeringInformationClass.Size];
				Array.Clear(bytes, 0, bytes.Length);
			}

			// Fields are boxed and dispatched on runtime type name, so their order in this array
			// is the byte order relative to index: 0–1 version, 2–33 name, 34–35 original version,
			// 36–67 original name.
			foreach (var obj in new object[] { this._ContainerFilever, this._ContainerFileName, this._OriginalContainerFilever, this._OriginalContainerFileName })
			{
				switch (obj.GetType().Name)
				{
					case "UInt16": byte[] bytesUint16 = BitConverter.GetBytes((UInt16)obj);
						bytes[index++] = bytesUint16[0];
						bytes[index++] = bytesUint16[1];
						break;
					case "String":byte[] bytesString= Encoding.GetEncoding("ASCII").GetBytes((string)obj);
						Array.Copy(bytesString, 0, bytes, index, bytesString.Length);
						// Both name slots are 32 bytes, so advancing by ContainerFileNameLen
						// serves the second name too. ASCII gives one byte per character and the
						// setters cap names at 32 characters, so the copy stays inside the slot.
						index += EngineeringInformationClass.ContainerFileNameLen;
						break;
				}
			}
				return bytes;
		}

		public void SetBytes(byte[] bytes, int offset = 0)
		{
			this._ContainerFilever= BitConverter.ToUInt16(bytes, offset);
			offset += sizeof(UInt16);
			this._ContainerFileName = string.Empty;
			// Scans the slot backwards for its last nonzero byte and decodes up to that byte,
			// dropping trailing zero padding. For example, AB followed by 30 zero bytes stops at i
			// = 2 and yields AB, while interior zeros are kept.
			for (int i = ContainerFileNameLen; 0 < i; i--)
			{
				if ( bytes[offset +i - 1] != 0)
				{

					this._ContainerFileName = Encoding.GetEncoding("ASCII").GetString(bytes.Skip(offset).Take(i).ToArray());
					break;
				}
			}
			offset += EngineeringInformationClass.ContainerFileNameLen;

			this._OriginalContainerFilever= BitConverter.ToUInt16(bytes, offset);
			offset += sizeof(UInt16);
			this._OriginalContainerFileName = string.Empty;
			for (int i = OriginalContainerFileNameLen; 0 < i; i--)
			{
				if (bytes[offset + i - 1] != 0)
				{

					this._OriginalContainerFileName= Encoding.GetEncoding("ASCII").GetString(bytes.Skip(offset).Take(i).ToArray());
					break;
				}
			}
			offset += EngineeringInformationClass.OriginalContainerFileNameLen;

		}
		#endregion

		#region ###Property                       ###
		public UInt16 ContainerFilever
		{
			get { return this._ContainerFilever;}
			set	{ this._ContainerFilever = value;}
		}
		public string ContainerFileName
		{
			get { return this._ContainerFileName; }
			set
			{
				// Longer names are cut to 32 characters so GetBytes can copy them into the fixed
				// slot.
				if (EngineeringInformationClass.ContainerFileNameLen < value.Length)
				{
					this._ContainerFileName = value.Substring(0, EngineeringInformationClass.ContainerFileNameLen);
				}
				else
				{
					this._ContainerFileName = value;
				}
			}
		}
		public UInt16 OriginalContainerFilever
		{
			get { return this._OriginalContainerFilever; }
			set { this._OriginalContainerFilever = value; }
		}
		public string OriginalContainerFileName
		{
			get { return this._OriginalContainerFileName; }
			set
			{
				if (EngineeringInformationClass.OriginalContainerFileNameLen < value.Length)
				{
					this._OriginalContainerFileName = value.Substring(0, EngineeringInformationClass.OriginalContainerFileNameLen);
				}
				else
				{
					this._OriginalContainerFileName = value;
				}
			}
		}
		#endregion
	}

	public class ParameterContainerHeader
	{
		#region ###Fields                         ###
		/// <summary>
		/// 96 = five 2-byte fields (10) + EngineeringInformationClass.Size (84) + CRC16 (2).
		/// </summary>
		public const int Size = 96;
		private UInt16 _ModuleID;
		private UInt16 _ParameterVersion;
		private UInt16 _ParameterSize;
		private UInt16 _ParameterCount;
		private UInt16 _Command;
		private EngineeringInformationClass _EngineeringInformation;
		private UInt16 _CRC16;
		private readonly IFunctionServo _functionServo;
		#endregion

		public ParameterContainerHeader(IUnityContainer container)
		{
			// ModuleID starts at 1; every other field starts at zero.
			this.ModuleID = 1;
			this.ParameterVersion = 0;
			this.ParameterSize = 0;
			this.ParameterCount = 0;
			this.Command = 0;
			this.EngineeringInformation = new EngineeringInformationClass();
			this.CRC16 = 0;

			this._functionServo = container.Resolve<IFunctionServo>();
		}
		#region ###Methods                        ###
		public UInt16 CalculateCrc()
		{
			UInt16 result = 0;


			// Serializes afresh, so the CRC reflects the current field values. The last two bytes,
			// the unwritten CRC16 slot, are excluded, leaving 94 bytes with seed 0xFFFF. The
			// result is also stored in CRC16, which ParameterContainer.GetBytes then copies into
			// its buffer.
			var bytes = this.GetBytes(null);
			var datalen = bytes.Length - sizeof(UInt16);
			result = this._functionServo.YeCalculateCrc16IF(ref bytes, (UInt32)datalen, 0xFFFF);
			this._CRC16 = result;

			return result;
		}
		public byte[] GetBytes(byte[] bytes = null, int offset = 0)
		{
			if (bytes == null)
			{
				bytes = new byte[Size];
				Array.Clear(bytes, 0, bytes.Length);
			}
			// CRC16 is not in this list, so bytes 94–95 are left untouched here;
			// ParameterContainer patches them after CalculateCrc.
			foreach (var obj in new Object[] { ModuleID, ParameterVersion, ParameterSize, ParameterCount, Command, EngineeringInformation } )
			{
				switch (obj.GetType().Name)
				{
					case "UInt16": byte[] bytesUint16 = BitConverter.GetBytes((UInt16)obj);
						bytes[offset++] = bytesUint16[0];
						bytes[offset++] = bytesUint16[1];
						break;
					case "Byte[]"    :byte[] bytesByte = (Byte[])obj;
						Array.Copy(bytesByte, 0, bytes, offset, bytesByte.Length);
						offset += bytesByte.Length;
						break;
					case "EngineeringInformationClass":byte[] bytesEngineeringInfo = ((EngineeringInformationClass)obj).GetBytes();
						Array.Copy(bytesEngineeringInfo, 0, bytes, offset, bytesEngineeringInfo.Length);
						offset += bytesEngineeringInfo.Length;
						break;
				}
			}

			return bytes;
		}

		public void SetBytes(Byte[] bytes)
		{
			// Always parses from index 0, so bytes must begin with the header: fields at 0–9, the
			// engineering block from 10 and the CRC16 from 94.
			int offset = 0;
			this.ModuleID = BitConverter.ToUInt16(bytes, offset);
				offset += sizeof(UInt16);

			this.ParameterVersion = BitConverter.ToUInt16(bytes, offset);
				offset += sizeof(UInt16);

				this.ParameterSize = BitConverter.ToUInt16(bytes, offset);
				offset += sizeof(UInt16);


				this.ParameterCount = BitConverter.ToUInt16(bytes, offset);
				offset += sizeof(UInt16);

				this.Command = BitConverter.ToUInt16(bytes, offset);
				offset += sizeof(UInt16);

				// Only the two versions and names (bytes 10–77) are read; reserved bytes 78–93 are
				// skipped.
				this.EngineeringInformation.SetBytes(bytes, offset);

			offset = Size - sizeof(UInt16);
			this.CRC16 = BitConverter.ToUInt16(bytes, offset);
		}
		#endregion

		#region ###Property                       ###
		public UInt16 ModuleID
		{
			get { return this._ModuleID; }
			set { this._ModuleID = value; }
		}
		public UInt16 ParameterVersion
		{
			get { return this._ParameterVersion; }
			set { this._ParameterVersion = value; }
		}
		public UInt16 ParameterSize
		{
			get { return this._ParameterSize; }
			set { this._ParameterSize = value; }
		}
		public UInt16 ParameterCount
		{
			get { return this._ParameterCount; }
			set { this._ParameterCount = value; }
		}
		public UInt16 Command
		{
			get { return this._Command; }
			set { this._Command = value; }
		}
		public EngineeringInformationClass EngineeringInformation
		{
			get { return this._EngineeringInformation; }
			set { this._EngineeringInformation = value; }
		}
		/// <summary>
		/// These forward to EngineeringInformation, so they act on whatever instance that property
		/// currently holds.
		/// </summary>
		public UInt16 ContainerFilever
		{
			get { return this._EngineeringInformation.ContainerFilever; }
			set { this._EngineeringInformation.ContainerFilever = value; }
		}
		public string ContainerFileName
		{
			get { return this._EngineeringInformation.ContainerFileName; }
			set { this._EngineeringInformation.ContainerFileName = value; }
		}
		public UInt16 OriginalContainerFilever
		{
			get { return this._EngineeringInformation.OriginalContainerFilever; }
			set { this._EngineeringInformation.OriginalContainerFilever = value; }
		}
		public string OriginalContainerFileName
		{
			get { return this._EngineeringInformation.OriginalContainerFileName; }
			set { this._EngineeringInformation.OriginalContainerFileName = value; }
		}

		public UInt16 CRC16
		{
			get { return this._CRC16; }
			set { this._CRC16 = value; }
		}
		#endregion
	}

}
