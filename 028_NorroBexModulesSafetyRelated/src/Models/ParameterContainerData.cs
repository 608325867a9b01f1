/*
 * Holds parameter items keyed by their 16-bit number and converts them to and from a flat block of
 * records, each a 2-byte number followed by the item's value in Size bytes. GetBytes writes every
 * item in dictionary order, and CalculateCrc checksums that output through IFunctionServo.
 * SetBytes only updates values of items already present in DataList, so the list must be populated
 * before parsing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.SafetyRelated.Models
{
	public class ParameterContainerData
	{
		#region ###Fields                         ###
		private Dictionary<UInt16, ParameterInfomationDataItem> _DataList;
		private readonly IFunctionServo _functionServo;
		#endregion
		public ParameterContainerData(IUnityContainer container)
		{
			this._DataList = new Dictionary<UInt16, ParameterInfomationDataItem>();

			this._functionServo = container.Resolve<IFunctionServo>();
		}
		public Dictionary<UInt16, ParameterInfomationDataItem> DataList
		{
			get{ return this._DataList; }
			set { this._DataList = value; }
		}
		/// <summary>
		/// Each record costs its value size plus 2 bytes for the number; items sized 1 and 4 give 5
		/// + 2 * 2 = 9.
		/// </summary>
		public int Size()
		{
			return this.DataList.Sum(x => x.Value.Size) + (this.DataList.Count * sizeof(UInt16));
		}

		public UInt32 CalculateCrc()
		{
			UInt32 result = 0;


			// This is a CRC32 over a fresh serialization with both extra arguments zero, the same
			// call ParameterContainer.SetBytes uses to verify received data.
			var bytes = this.GetBytes();
			var datalen = (UInt32)bytes.Length;
			result = this._functionServo.YeCalculateCrc32IF(ref bytes, datalen, 0, 0);

			return result;
		}

		/// <summary>
		/// When no buffer is given, a zeroed one of Size() bytes is allocated; otherwise records
		/// are written from index into the caller's buffer, which must have room for them.
		/// </summary>
		public byte[] GetBytes(byte[] bytes = null, int index = 0)
		{
			if (bytes == null)
			{
				bytes = new byte[this.Size()];
				Array.Clear(bytes, 0, bytes.Length);
			}
			try
			{
				foreach (var item in this.DataList)
				{
					Array.Copy(BitConverter.GetBytes(item.Value.Number), 0, bytes, index, (int)ParameterInfomationDataItem.Size_StructType.UINT16);
					index += (int)ParameterInfomationDataItem.Size_StructType.UINT16;

					if (item.Value.Size == (int)ParameterInfomationDataItem.Size_StructType.UINT8)
					{
						// A one-byte item stores only the low eight bits of Value.
						bytes[index++] = (byte)(0xFF & item.Value.Value);
					}
					else if (item.Value.Size == (int)ParameterInfomationDataItem.Size_StructType.UINT16)
					{
						Array.Copy(BitConverter.GetBytes((UInt16)(item.Value.Value)), 0, bytes, index, item.Value.Size);
						index += item.Value.Size;
					}
					else if (item.Value.Size == (int)ParameterInfomationDataItem.Size_StructType.UINT32)
					{
						Array.Copy(BitConverter.GetBytes(item.Value.Value), 0, bytes, index, item.Value.Size);
						index += item.Value.Size;
					}
				}
				return bytes;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public void SetBytes(byte[] bytes, int offset, int len)
		{
			// A scratch buffer reused for every number and value; four bytes fit the largest value
			// size handled.
			byte[] buf = new byte[sizeof(UInt32)];
			int remainLen = len;
			try
			{
				// Records are read until fewer bytes remain than a number or the current item's
				// value needs.
				while (offset < len)
				{
					if (remainLen < (int)ParameterInfomationDataItem.Size_StructType.UINT16)
					{
						break;
					}
					Array.Copy(bytes, offset, buf, 0, (int)ParameterInfomationDataItem.Size_StructType.UINT16);
					offset += (int)ParameterInfomationDataItem.Size_StructType.UINT16;
					remainLen -= (int)ParameterInfomationDataItem.Size_StructType.UINT16;

					UInt16 number = BitConverter.ToUInt16(buf, 0);

					// A number not present in DataList reads no value, and parsing continues two
					// bytes further on.
					if (this.DataList.ContainsKey(number))
					{
						ParameterInfomationDataItem item = this.DataList[number];

						if (remainLen < item.Size)
						{
							break;
						}
						if (item.Size == (int)ParameterInfomationDataItem.Size_StructType.UINT8)
						{
							remainLen--;

							item.Value = bytes[offset++];
						}
						else if (item.Size == (int)ParameterInfomationDataItem.Size_StructType.UINT16)
						{
							Array.Copy(bytes, offset, buf, 0, (int)ParameterInfomationDataItem.Size_StructType.UINT16);
							offset += (int)ParameterInfomationDataItem.Size_StructType.UINT16;
							remainLen -= (int)ParameterInfomationDataItem.Size_StructType.UINT16;

							item.Value = BitConverter.ToUInt16(buf, 0);
						}
						else if (item.Size == (int)ParameterInfomationDataItem.Size_StructType.UINT32)
						{
							Array.Copy(bytes, offset, buf, 0, (int)ParameterInfomationDataItem.Size_StructType.UINT32);
							offset += (int)ParameterInfomationDataItem.Size_StructType.UINT32;
							remainLen -= (int)ParameterInfomationDataItem.Size_StructType.UINT32;

							item.Value = BitConverter.ToUInt32(buf, 0);
						}
					}
				}
			}
			catch (Exception ex)
			{

				throw ex;
			}
		}
	}
}
