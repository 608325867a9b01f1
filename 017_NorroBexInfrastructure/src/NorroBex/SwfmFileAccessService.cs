using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex
{
	/// <summary>
	/// Reads and writes user-parameter files as comma-separated Shift-JIS lines, either on disk or
	/// through project temporary storage. Each line is a key followed by its values. Per-axis keys
	/// carry no suffix for the first axis and "-N" for later axes.
	/// </summary>
	public class SwfmFileAccessService : ISwfmFileService
	{
		private readonly IFunctionProject _functionProject;
		private readonly IApplicationInfoService _appService;
		private IFunctionServo _functionServo;
		/// <summary>
		/// Option ID stored when a card slot or a fixed-option servo has no real option. Reading
		/// converts DEF_OPTIONCARD_NONE to this value through CheckOptionId.
		/// </summary>
		private const uint DEF_OPTIONID = 65533u;
		/// <summary>
		/// Marks a field as not present. SERVO-SOFT and the option-card YMOD and SOFT values are
		/// written as 0 instead, and a read 0 is turned back into this value, so the marker never
		/// appears in the file for those fields.
		/// </summary>
		private const uint DEF_OPTIONCARD_NONE = 65535u;
		private const uint SERVOID_SGD7C = 120u;
		/// <summary>
		/// Written unchanged for every axis as CompatibleMapNum (6) and CompatibleMap. Reading
		/// never consults these keys, so changing this table only changes the files that are
		/// produced.
		/// </summary>
		private static short[] CompatibleMAP = new short[] { 0, 3, 3, 6, 6, 10 };

		// Constructor.
		public SwfmFileAccessService(IUnityContainer container)
		{
			this._functionProject = container.Resolve<IFunctionProject>();
			this._appService = container.Resolve<IApplicationInfoService>();
			this._functionServo = container.Resolve<IFunctionServo>();
		}
	
		#region Implement Methods.

		/// <summary>
		/// Check file type.
		/// </summary>
		/// <param name="filePath">File path.</param>
		/// <returns>File type.</returns>
		public ParameterFileType CheckFileType(string filePath)
		{
			var corType = ParameterFileType.Other;
			string extension = string.Empty;

			extension = System.IO.Path.GetExtension(filePath);
			if (!string.IsNullOrEmpty(extension))
			{
				switch (extension)
				{
					case ".usrs":
						corType = ParameterFileType.Usrs;
						break;
					case ".usr":
						corType = ParameterFileType.Usr;
						break;
					default:
						break;
				}
			}
			return corType;
		}
		/// <summary>
		/// Read File data.
		/// </summary>
		/// <param name="filePath">File path.</param>
		/// <param name="fileData">List of file data</param>
		/// <returns>status</returns>
		public bool ReadFileData(string filePath, out List<UsrsFileData> fileData)
		{
			var cFlag = false;
			FileStream fileStream = null;
			StreamReader reader = null;
			fileData = null;
			// Create a file stream.
			try
			{
				// FileShare.None makes the open fail if another handle holds the file. The
				// exception is swallowed, so the caller only sees false.
				fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
				if (null != fileStream)
				{
					// Create stream reader object.
					reader = new StreamReader(fileStream, System.Text.Encoding.GetEncoding("Shift_JIS"));
					if (null != reader)
					{
						// A stream or decoding error inside ReadFile is swallowed by the catch,
						// and fileData may then hold a partial list while false is returned.
						cFlag = this.ReadFile(reader, out fileData);
					}
				}
			}
			catch
			{

			}
			// Close the file.
			if (null != fileStream)
			{
				// Closing the FileStream also releases the reader, which was never closed on its
				// own.
				fileStream.Close();
			}
			return cFlag;
		}
		/// <summary>
		/// Read Project data.
		/// </summary>
		/// <param name="compornentId">ID.</param>
		/// <param name="filePath">File path.</param>
		/// <param name="fileData">List of file data</param>
		/// <returns>status</returns>
		public bool ReadProjectData(uint compornentId, string filePath, out List<UsrsFileData> fileData)
		{
			var cFlag = false;
			int nFileSize = 0;
			byte[] bytes = null;
			StreamReader reader = null;
			fileData = null;
			// Get the file size.
			nFileSize = this._functionProject.GetSizeTmpFile((int)compornentId, filePath);
			// A size of 0 is treated as "no such file" and returns false without calling
			// ReadTmpFile.
			if (0 != nFileSize)
			{
				// Create a buffer for file data.
				bytes = new byte[nFileSize];
				// Read the temporary file data.
				if (this._functionProject.ReadTmpFile((int)compornentId, filePath, ref bytes))
				{
					// Create stream reader object.
					reader = new StreamReader(new MemoryStream(bytes), System.Text.Encoding.GetEncoding("Shift_JIS"));
					if (null != reader)
					{
						try
						{
							// Only ReadFile is guarded here. An exception from GetSizeTmpFile or
							// ReadTmpFile escapes to the caller.
							cFlag = this.ReadFile(reader, out fileData);
						}
						catch
						{

						}
					}
				}
			}
			// Close the file.
			if (null != reader)
			{
				reader.Close();
			}
			return cFlag;
		}
		/// <summary>
		/// Write File data.
		/// </summary>
		/// <param name="filePath">File path.</param>
		/// <param name="data">File data information</param>
		/// <returns>status</returns>
		public bool WriteFileData(string filePath, UsrsFileDataInfo data)
		{
			var cFlag = false;
			FileStream fileStream = null;
			StreamWriter writer = null;
			// Create a file stream.
			try
			{
				// FileMode.Create truncates any existing file before anything is written, so a
				// failure partway leaves a partial file on disk.
				fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
				if (null != fileStream)
				{
					// Create stream writer object.
					writer = new StreamWriter(fileStream, System.Text.Encoding.GetEncoding("Shift_JIS"));
					if (null != writer)
					{
						// AutoFlush is set inside WriteFile, so every line has already reached the
						// FileStream when the stream is closed below.
						cFlag = this.WriteFile(writer, data);
					}
				}
			}
			catch
			{

			}
			// Close the file.
			if (null != fileStream)
			{
				fileStream.Close();
			}
			return cFlag;
		}
		/// <summary>
		/// Write Project data.
		/// </summary>
		/// <param name="compornentId">ID.</param>
		/// <param name="filePath">File path.</param>
		/// <param name="data">File data information</param>
		/// <returns>status</returns>
		public bool WriteProjectData(uint compornentId, string filePath, UsrsFileDataInfo data)
		{
			var cFlag = false;
			string tmpPath = string.Empty;
			FileStream fileStream = null;
			StreamWriter writer = null;
			byte[] bytes = null;
			try
			{
				// Get temporary file path.
				tmpPath = System.IO.Path.GetTempFileName();
				// Create a file stream.
				fileStream = new FileStream(tmpPath, FileMode.Create, FileAccess.Write, FileShare.None);
				if (null != fileStream)
				{
					// Create stream writer object.
					writer = new StreamWriter(fileStream, System.Text.Encoding.GetEncoding("Shift_JIS"));
					if (null != writer)
					{
						cFlag = this.WriteFile(writer, data);
						if (cFlag)
						{
							// Close the file.
							fileStream.Close();
							// Open temporary file.
							fileStream = new FileStream(tmpPath, FileMode.Open, FileAccess.Read, FileShare.None);
							if (null != fileStream)
							{
								bytes = new byte[fileStream.Length];
								// Assumes a single Read fills the buffer. For a FileStream on a
								// local file this returns the whole length.
								fileStream.Read(bytes, 0, bytes.Length);
								// Save the file data to the project file.
								cFlag = this._functionProject.WriteTmpFile((int)compornentId, filePath, bytes, bytes.Length);
							}
						}
					}
				}
			}
			catch
			{

			}
			// Close the file.
			if (null != fileStream)
			{
				fileStream.Close();
			}
			// Delete temporary file.
			if (!string.IsNullOrEmpty(tmpPath))
			{
				System.IO.File.Delete(tmpPath);
			}
			return cFlag;
		}
		/// <summary>
		/// Get file data information.
		/// </summary>
		/// <param name="fileData">File data.</param>
		/// <param name="dataInfo">File data information</param>
		/// <returns>status</returns>
		public bool GetFileDataInfo(List<UsrsFileData> fileData, out UsrsFileDataInfo dataInfo)
		{
			var cFlag = false;
			dataInfo = null;
			if (null != fileData)
			{
				cFlag = this.CreateFileDataInfo(fileData, out dataInfo);
			}
			return cFlag;
		}
		/// <summary>
		/// Get value from file data.
		/// </summary>
		/// <param name="key">Acquisition key.</param>
		/// <param name="fileData">File data.</param>
		/// <returns>Acquired value</returns>
		public string[] GetValue(string key, List<UsrsFileData> fileData)
		{
			string[] value = null;
			if (null != fileData)
			{
				// When a key repeats, only the first matching line is used. Repeated keys such as
				// UserPrm need GetValueList.
				if (fileData.Exists(x => x.Key == key))
				{
					value = fileData.Find(x => x.Key == key).Value;
				}
			}
			return value;
		}
		/// <summary>
		/// Get value list from file data.
		/// </summary>
		/// <param name="key">Acquisition key.</param>
		/// <param name="fileData">File data.</param>
		/// <returns>Acquired value list</returns>
		public IList<UsrsFileData> GetValueList(string key, List<UsrsFileData> fileData)
		{
			List<UsrsFileData> list = null;
			if (null != fileData)
			{
				if (fileData.Exists(x => x.Key == key))
				{
					// Returns null rather than an empty list when no line has the key. Callers
					// must check for null.
					list = new List<UsrsFileData>(fileData.FindAll(x => x.Key == key));
				}
			}
			return list;
		}
		/// <summary>
		/// Get Axis key.
		/// </summary>
		/// <param name="index">Axis index.</param>
		/// <param name="key">Key.</param>
		/// <returns>Axis key</returns>
		public string GetAxisKey(ushort index, string key)
		{
			string axisKey = string.Empty;
			// Example: index 0 with "MOTOR-ID" gives "MOTOR-ID", while index 1 gives "MOTOR-ID-2".
			// The suffix is one-based and omitted for the first axis.
			if (0 == index)
			{
				axisKey = key;
			}
			else
			{
				axisKey = string.Format("{0}-{1}", key, index + 1);
			}
			return axisKey;
		}
		/// <summary>
		/// Check the option ID so that there is no problem.
		/// </summary>
		/// <param name="optionId">Option ID.</param>
		public void CheckOptionId(ref uint optionId)
		{
			// Normalises the "none" marker to DEF_OPTIONID, so later range checks of the form 0 <
			// id < DEF_OPTIONID treat the slot as empty.
			if (optionId == DEF_OPTIONCARD_NONE)
			{
				optionId = DEF_OPTIONID;
			}
		}
		#endregion

		#region Private Methods.

		/// <summary>
		/// Get file line data list.
		/// </summary>
		/// <param name="lineData">Line data.</param>
		/// <returns>list</returns>
		private string[] GetUsrsFileLineDataList(string lineData)
		{
			// This is a plain split with no quoting. A comma inside a comment or name splits that
			// value into extra fields, which the comment reader joins back together.
			return lineData.Split(',');
		}
		/// <summary>
		/// Read file.
		/// </summary>
		/// <param name="reader">Stream reader.</param>
		/// <param name="dataList">File data list.</param>
		/// <returns>status</returns>
		private bool ReadFile(StreamReader reader, out List<UsrsFileData> dataList)
		{
			var cFlag = false;
			dataList = new List<UsrsFileData>();
			// Peek returns -1 at end of stream, so the loop runs until every line has been
			// consumed.
			while (0 <= reader.Peek())
			{
				// Read the file to the end.
				string storageLine = reader.ReadLine();
				// Only truly empty lines are skipped. A line of spaces still becomes an entry.
				if (storageLine == string.Empty)
				{
					continue;
				}
				// Get the line data list.
				string[] lineData = this.GetUsrsFileLineDataList(storageLine);
				// Create file data information and add it to the list.
				UsrsFileData fileData = new UsrsFileData(lineData);
				dataList.Add(fileData);
			}
			cFlag = true;
			return cFlag;
		}
		/// <summary>
		/// Write file.
		/// </summary>
		/// <param name="writer">Stream writer.</param>
		/// <param name="data">File data.</param>
		/// <returns>status</returns>
		private bool WriteFile(StreamWriter writer, UsrsFileDataInfo data)
		{
			// Set auto flash.
			writer.AutoFlush = true;
			// Write file data.
			string line = "File-Spec";
			line += ",";
			// File format version written as "3". CreateFileInfo keeps the read value as a string
			// without checking it.
			line += ((short)3).ToString();
			writer.WriteLine(line);
            // FileType
            line = "FileType";
            line += ",";
            line += "User Parameters Data File";
            writer.WriteLine(line);
			// Made-by
			line = "Made-by";
			line += ",";
			line += _appService.GetApplicationTitle();
			writer.WriteLine(line);
			// DateTime
			line = "DateTime";
			line += ",";
			// Uses the current culture's date format, so the text depends on the machine's locale.
			// It is only stored back as a string on read.
			line += DateTime.Now.ToString();
			writer.WriteLine(line);
			// SERVO-TYPE
			line = "SERVO-TYPE";
			line += ",";
			line += data.ServoInfo.servo_str;
			writer.WriteLine(line);
			// SERVO-ID
			line = "SERVO-ID";
			line += ",";
			line += data.ServoInfo.servo;
			writer.WriteLine(line);
			// SERVO-YMOD
			line = "SERVO-YMOD";
			line += ",";
			line += data.ServoInfo.y_mod;
			writer.WriteLine(line);
			// SERVO-SPEC
			line = "SERVO-SPEC";
			// Add 0 if the length is less than 2 digits.
			line += ",";
			// Example: a y_mod_type of 5 is written as "05". The read side parses it back to 5.
			line += data.ServoInfo.y_mod_type.ToString().PadLeft(2, '0');
			writer.WriteLine(line);
			// SERVO-SOFT
			line = "SERVO-SOFT";
			line += ",";
			// Writes 0 for "none". The reader at SERVO-SOFT converts 0 back to
			// DEF_OPTIONCARD_NONE.
			if (data.ServoInfo.version == DEF_OPTIONCARD_NONE)
			{
				line += 0;
			}
			else
			{
				line += data.ServoInfo.version;
			}
			writer.WriteLine(line);
			// SERVO-CAPACITY
			line = "SERVO-CAPACITY";
			line += ",";
			line += data.ServoInfo.capacity;
			writer.WriteLine(line);
			// SerialNo
			line = "SerialNo";
			line += ",";
			line += data.BTOInfo.szServoSerialNo;
			writer.WriteLine(line);
			// BTOFlag
			line = "BTOFlag";
			line += ",";
			line += data.BTOInfo.nBtoFlag;
			writer.WriteLine(line);
			// BTO-ID
			line = "BTO-ID";
			line += ",";
			line += data.BTOInfo.szServoBtoNo;
			writer.WriteLine(line);
			// IS-SUPPORTED
			line = "IS-SUPPORTED";
			line += ",";
			line += data.IsSupported;
			writer.WriteLine(line);
			// IS-EDITED
			line = "IS-EDITED";
			line += ",";
			line += data.IsEdited;
			writer.WriteLine(line);
			// MachineName
			line = "MachineName";
			line += ",";
			line += string.Empty;
			writer.WriteLine(line);
			// OP-TYPE
			line = "OP-TYPE";
			line += ",";
			line += data.ServoInfo.option_str;
			writer.WriteLine(line);
			// OP-ID
			line = "OP-ID";
			line += ",";
			line += data.ServoInfo.option;
			writer.WriteLine(line);
			// OP-YMOD
			line = "OP-YMOD";
			line += ",";
			line += data.ServoInfo.op_y_mod;
			writer.WriteLine(line);
			// OP-SOFT
			line = "OP-SOFT";
			line += ",";
			line += data.ServoInfo.op_version;
			writer.WriteLine(line);
			// Writes every slot in clsOption, while the reader only reads OP1 to OP3. Any slots
			// beyond three are written but not read back.
			for (short i = 0; i < data.ServoInfo.clsOption.Length; i++)
			{
				// OP-TYPE
				line = string.Format("OP{0}-TYPE", i + 1);
				line += ",";
				line += data.ServoInfo.clsOption[i].option_str;
				writer.WriteLine(line);
				// OP-TYPEID
				line = string.Format("OP{0}-TYPEID", i + 1);
				line += ",";
				line += data.ServoInfo.clsOption[i].nType;
				writer.WriteLine(line);
				// OP-ID
				line = string.Format("OP{0}-ID", i + 1);
				line += ",";
				line += data.ServoInfo.clsOption[i].option;
				writer.WriteLine(line);
				// OP-YMOD
				line = string.Format("OP{0}-YMOD", i + 1);
				line += ",";
				// For a real option card (0 < id < DEF_OPTIONID), the "none" marker is written as
				// 0. CreateServoInfo reverses this for the same range.
				if (DEF_OPTIONID > data.ServoInfo.clsOption[i].option && 0 < data.ServoInfo.clsOption[i].option
					&& DEF_OPTIONCARD_NONE == data.ServoInfo.clsOption[i].op_y_mod)
                {
					line += 0;
				}
				else
				{
					line += data.ServoInfo.clsOption[i].op_y_mod;
				}
				writer.WriteLine(line);
				// OP-YMODTYPE
				line = string.Format("OP{0}-YMODTYPE", i + 1);
				line += ",";
				// Add 0 if the length is less than 2 digits.
				line += data.ServoInfo.clsOption[i].op_ymod_type.ToString().PadLeft(2, '0');
				writer.WriteLine(line);
				// OP-SOFT
				line = string.Format("OP{0}-SOFT", i + 1);
				line += ",";
				if (DEF_OPTIONID > data.ServoInfo.clsOption[i].option && 0 < data.ServoInfo.clsOption[i].option
					&& DEF_OPTIONCARD_NONE == data.ServoInfo.clsOption[i].op_version)
				{
					line += 0;
				}
				else
				{
					line += data.ServoInfo.clsOption[i].op_version;
				}
				writer.WriteLine(line);
			}
			// ACCESS-LEVEL
			line = "ACCESS-LEVEL";
			line += ",";
			line += data.AccessLevel;
			writer.WriteLine(line);
			// SpecVersion
			line = "SpecVersion";
			line += ",";
			line += data.ServoInfo.spec_ver;
			writer.WriteLine(line);
			// AXIS-NUM
			line = "AXIS-NUM";
			line += ",";
			line += data.AxisCount;
			writer.WriteLine(line);
			// Axis count
			for (ushort i = 0; data.AxisCount > i; i++)
			{
				// AxisInfoList, CommentList and ParameterList must each hold at least AxisCount
				// entries, or indexing throws.
				EvlavanServoAXIS_INFO axisInfo = data.AxisInfoList[i];
				CommentInfoData comment = data.CommentList[i];
				List<ParameterInfoData> paramList = data.ParameterList[i];
				// MOTOR-TYPE
				line = GetAxisKey(i, "MOTOR-TYPE");
				line += ",";
				line += axisInfo.motor_str;
				writer.WriteLine(line);
				// MOTOR-ID
				line = GetAxisKey(i, "MOTOR-ID");
				line += ",";
				line += axisInfo.motor;
				writer.WriteLine(line);
				// ENCODER-ID
				line = GetAxisKey(i, "ENCODER-ID");
				line += ",";
				line += axisInfo.encoder;
				writer.WriteLine(line);
				// ENCODER-SOFT
				line = GetAxisKey(i, "ENCODER-SOFT");
				line += ",";
				line += axisInfo.en_version;
				writer.WriteLine(line);
				// ServoControlType
				line = GetAxisKey(i, "ServoControlType");
				line += ",";
				line += axisInfo.sv_control_type;
				writer.WriteLine(line);
				// CompatibleMapNum
				line = GetAxisKey(i, "CompatibleMapNum");
				line += ",";
				line += (short)CompatibleMAP.Length;
				writer.WriteLine(line);
				// CompatibleMap
				line = GetAxisKey(i, "CompatibleMap");
				for (short j = 0; CompatibleMAP.Length > j; j++)
                {
					line += ",";
					line += CompatibleMAP[j].ToString();
				}
				writer.WriteLine(line);
				// CommentCnt
				line = GetAxisKey(i, "CommentCnt");
				line += ",";
				// The count is the comment's length in Shift-JIS bytes, not in characters, so a
				// double-byte character counts as 2. The reader ignores this value and relies on
				// the Comment line.
				line += Encoding.GetEncoding("Shift_JIS").GetByteCount(comment.Comment).ToString();
                writer.WriteLine(line);
				// Comment
				line = GetAxisKey(i, "Comment");
				line += ",";
				line += comment.Comment;
				writer.WriteLine(line);
				// ServoNameComment
				line = GetAxisKey(i, "ServoNameComment");
				line += ",";
				line += comment.AxisComment;
				writer.WriteLine(line);
				// UserPrmCnt
				line = GetAxisKey(i, "UserPrmCnt");
				line += ",";
				line += paramList.Count;
				writer.WriteLine(line);
				// UserPrm
				for (int j = 0; j < paramList.Count; j++)
				{
					// Every parameter line repeats the same key. The reader relies on their order
					// in the file to rebuild the list.
					line = GetAxisKey(i, "UserPrm");
					line += ",";
					line += paramList[j].No;
					line += ",";
					line += paramList[j].Value;
					line += ",";
					line += paramList[j].Size;
					line += ",";
					line += paramList[j].BTOFlag;
					writer.WriteLine(line);
				}
			}
            // A fixed custom block with one empty group. Nothing is read back from this section.
            writer.WriteLine("Custom");
            // CustomGroupNum
            line = "CustomGroupNum";
            line += ",";
            line += (short)1;
            writer.WriteLine(line);
            // CustomGroup
            for (short i = 0; i < 1; ++i)
            {
                line = string.Format("Gp{0}_Begin", i + 1);
                writer.WriteLine(line);
                line = "GroupName";
                line += ",";
                line += string.Empty;
                writer.WriteLine(line);
                line = "Num";
                line += ",";
                line += (short)0;
                writer.WriteLine(line);
                line = string.Format("Gp{0}_End", i + 1);
                writer.WriteLine(line);
            }
            return true;
		}
		/// <summary>
		/// Create file data information.
		/// </summary>
		/// <param name="dataList">File data list.</param>
		/// <param name="info">File data information.</param>
		/// <returns>status</returns>
		private bool CreateFileDataInfo(List<UsrsFileData> dataList, out UsrsFileDataInfo info)
		{
			var cFlag = false;
			info = new UsrsFileDataInfo();
			// Get file information.
			if (this.CreateFileInfo(dataList, out FileHederData fileInfo))
			{
				info.SetFileInfo(fileInfo);
				// Get Servo information, access level and axis count.
				if (this.CreateServoInfo(dataList, out EvlavanServoAXIS_INFO servoInfo, out EvlavanServoBTO_AXIS_INFO btoInfo, out ushort accessLevel, out ushort axisCount))
				{
					info.SetServoInfo(servoInfo);
					info.SetBTOInfo(btoInfo);
					info.SetAccessLevel(accessLevel);
					info.SetAxisCount(axisCount);
					cFlag = true;
					// Get axis information for each axis count.
					for (ushort i = 0; i < axisCount; i++)
					{
						// Get axis information.
						if (!this.CreateAxisInfo(dataList, i, out EvlavanServoAXIS_INFO axisInfo))
						{
							cFlag = false;
							break;
						}
						// Get comment information.
						if (!this.CreateCommentInfo(dataList, i, out CommentInfoData comment))
						{
							cFlag = false;
							break;
						}
						// Get parameter informtion.
						if (!this.CreateParameterInfo(dataList, i, out List<ParameterInfoData> parameter))
						{
							cFlag = false;
							break;
						}
						// Set information.
						info.SetAxisInfo(axisInfo);
						info.SetAxisComment(comment);
						info.SetAxisParam(parameter);
					}
				}
			}
			return cFlag;
		}
		/// <summary>
		/// Create file information.
		/// </summary>
		/// <param name="dataList">File data list.</param>
		/// <param name="info">Information.</param>
		/// <returns>status</returns>
		private bool CreateFileInfo(List<UsrsFileData> dataList, out FileHederData info)
		{
			var cFlag = false;
			string[] value = null;
			info = new FileHederData();
			// Get file storage format version.
			value = this.GetValue("File-Spec", dataList);
			if (null != value)
			{
				info.FileSpec = value[0];
			}
            // Get file type.
            value = this.GetValue("FileType", dataList);
            if (null != value)
			{
				info.FileType = value[0];
			}
			// Get application title.
			value = this.GetValue("Made-by", dataList);
			if (null != value)
			{
				info.MadeBy = value[0];
			}
			// Get the date and time the file was created.
			value = this.GetValue("DateTime", dataList);
			if (null != value)
			{
				info.DateTime = value[0];
			}
			cFlag = true;
			return cFlag;
		}
		/// <summary>
		/// Create servo information.
		/// </summary>
		/// <param name="dataList">File data list.</param>
		/// <param name="servoInfo">Servo information</param>
		/// <param name="btoInfo">Servo BTO information</param>
		/// <param name="accessLevel">Access level.</param>
		/// <param name="axisCount">Axis count.</param>
		/// <returns>status</returns>
		private bool CreateServoInfo(List<UsrsFileData> dataList, out EvlavanServoAXIS_INFO servoInfo, out EvlavanServoBTO_AXIS_INFO btoInfo, out ushort accessLevel, out ushort axisCount)
		{
			var cFlag = false;
			string[] value = null;
			servoInfo = new EvlavanServoAXIS_INFO();
			btoInfo = new EvlavanServoBTO_AXIS_INFO();
			accessLevel = 0;
			axisCount = 0;

			// Get servo type.
			value = this.GetValue("SERVO-TYPE", dataList);
			if (null != value)
			{
				servoInfo.servo_str = value[0];
			}
			// Get the servo ID.
			value = this.GetValue("SERVO-ID", dataList);
			if (null != value)
			{
				uint.TryParse(value[0], out servoInfo.servo);
				_functionServo.YeGetSeriesIDIF(servoInfo.servo, ref servoInfo.lSeriesID);
			}
			// Get YMOD of the servo.
			value = this.GetValue("SERVO-YMOD", dataList);
			if (null != value)
			{
				uint.TryParse(value[0], out servoInfo.y_mod);
			}
			// Get YMOD specifications.
			value = this.GetValue("SERVO-SPEC", dataList);
			if (null != value)
			{
				// SERVO-SPEC is copied into szServoBtoNo first. A later BTO-ID line overwrites it,
				// so that line wins whenever it is present.
				btoInfo.szServoBtoNo = value[0];
				uint.TryParse(value[0], out servoInfo.y_mod_type);
			}
			// Get servo software version.
			value = this.GetValue("SERVO-SOFT", dataList);
			if (null != value)
			{
				uint.TryParse(value[0], out servoInfo.version);
				// A stored 0 means the version is absent and becomes DEF_OPTIONCARD_NONE
				// internally. This mirrors the writer.
				if (0 == servoInfo.version)
				{
                    servoInfo.version = DEF_OPTIONCARD_NONE;
				}
			}
			// Get motor capacity.
			value = this.GetValue("SERVO-CAPACITY", dataList);
			if (null != value)
			{
				uint.TryParse(value[0], out servoInfo.capacity);
			}
			// Get servo serial number.
			value = this.GetValue("SerialNo", dataList);
			if (null != value)
			{
				btoInfo.szServoSerialNo = value[0];
			}
			// Get BTO flag.
			value = this.GetValue("BTOFlag", dataList);
			if (null != value)
			{
				ushort.TryParse(value[0], out btoInfo.nBtoFlag);
			}
			// Get BTO-ID.
			value = this.GetValue("BTO-ID", dataList);
			if (null != value)
			{
				btoInfo.szServoBtoNo = value[0];
			}
			// Get option type.
			value = this.GetValue("OP-TYPE", dataList);
			if (null != value)
			{
				servoInfo.option_str = value[0];
			}
			// Get option ID.
			value = this.GetValue("OP-ID", dataList);
			if (null != value)
			{
				// Series 6 or servo ID SERVOID_SGD7C force the fixed option values, and the file's
				// value is ignored. lSeriesID is only set when SERVO-ID was present.
				if(6 == servoInfo.lSeriesID || SERVOID_SGD7C == servoInfo.servo)
				{
                    servoInfo.option = DEF_OPTIONID;
				}else{
					uint.TryParse(value[0], out servoInfo.option);
				}
			}
			// Get YMOD of option.
			value = this.GetValue("OP-YMOD", dataList);
			if (null != value)
			{
				if(6 == servoInfo.lSeriesID || SERVOID_SGD7C == servoInfo.servo)
				{
                    servoInfo.op_y_mod = DEF_OPTIONCARD_NONE;
				}else{
					uint.TryParse(value[0], out servoInfo.op_y_mod);
				}
			}
			// Get option software version.
			value = this.GetValue("OP-SOFT", dataList);
			if (null != value)
			{
				if(6 == servoInfo.lSeriesID || SERVOID_SGD7C == servoInfo.servo)
				{
                    servoInfo.op_version = DEF_OPTIONCARD_NONE;
				}else{
					uint.TryParse(value[0], out servoInfo.op_version);
				}
			}
			// Get option type from option N.
			for (short i = 0; 3 > i; i++)
			{
				// Get option type.
				value = this.GetValue(string.Format("OP{0}-TYPE", i + 1), dataList);
				if (null != value)
				{
                    // Option type text is truncated to 40 characters.
                    if(40 < value[0].Length)
                    {
                        servoInfo.clsOption[i].option_str = value[0].Substring(0, 40);
                    }else{
                        servoInfo.clsOption[i].option_str = value[0];
                    }
				}
				// Get option type ID.
				value = this.GetValue(string.Format("OP{0}-TYPEID", i + 1), dataList);
				if (null != value)
				{
					ushort.TryParse(value[0], out servoInfo.clsOption[i].nType);
				}
				// Get option ID.
				value = this.GetValue(string.Format("OP{0}-ID", i + 1), dataList);
				if (null != value)
				{
					uint.TryParse(value[0], out servoInfo.clsOption[i].option);
					// A stored DEF_OPTIONCARD_NONE is converted to DEF_OPTIONID, which leaves the
					// slot outside the real-card range checked below.
					this.CheckOptionId(ref servoInfo.clsOption[i].option);
				}
				// Get YMOD of option.
				value = this.GetValue(string.Format("OP{0}-YMOD", i + 1), dataList);
				if (null != value)
				{
					uint.TryParse(value[0], out servoInfo.clsOption[i].op_y_mod);
				}
				// Get YMOD specifications.
				value = this.GetValue(string.Format("OP{0}-YMODTYPE", i + 1), dataList);
				if (null != value)
				{
					uint.TryParse(value[0], out servoInfo.clsOption[i].op_ymod_type);
				}
				// Get option software version.
				value = this.GetValue(string.Format("OP{0}-SOFT", i + 1), dataList);
				if (null != value)
				{
					uint.TryParse(value[0], out servoInfo.clsOption[i].op_version);
				}

				// For a real card, 0 for YMOD or version is turned back into the "none" marker,
				// undoing the writer's substitution, and the slot is marked supported.
				if (0 < servoInfo.clsOption[i].option && DEF_OPTIONID > servoInfo.clsOption[i].option)
				{
					if (0 == servoInfo.clsOption[i].op_y_mod)
					{
						servoInfo.clsOption[i].op_y_mod = DEF_OPTIONCARD_NONE;
					}
					if (0 == servoInfo.clsOption[i].op_version)
					{
						servoInfo.clsOption[i].op_version = DEF_OPTIONCARD_NONE;
					}
                    servoInfo.clsOption[i].op_support = 1;
				}
			}
			// Get access level.
			value = this.GetValue("ACCESS-LEVEL", dataList);
			if (null != value)
			{
				// ACCESS-LEVEL takes precedence. AccessLevel is only read when ACCESS-LEVEL is
				// absent.
				ushort.TryParse(value[0], out accessLevel);
			}
			else
			{
				value = this.GetValue("AccessLevel", dataList);
				if (null != value)
				{
					ushort.TryParse(value[0], out accessLevel);
				}
			}
			// Get specification version.
			value = this.GetValue("SpecVersion", dataList);
			if (null != value)
			{
				ushort.TryParse(value[0], out servoInfo.spec_ver);
			}
			// Get axis count.
			value = this.GetValue("AXIS-NUM", dataList);
			if (null != value)
			{
				ushort.TryParse(value[0], out axisCount);
			}
			else
			{
				// A file without AXIS-NUM is read as a single axis.
				axisCount = 1;
			}
			cFlag = true;
			return cFlag;
		}
		// Create axis information.
		private bool CreateAxisInfo(List<UsrsFileData> dataList, ushort index, out EvlavanServoAXIS_INFO info)
		{
			var cFlag = false;
			string[] value = null;
			info = new EvlavanServoAXIS_INFO();

			// Get the motor type.
			value = this.GetValue(this.GetAxisKey(index, "MOTOR-TYPE"), dataList);
			if (null != value)
			{
				info.motor_str = value[0];
			}
			// Get motor ID.
			value = this.GetValue(this.GetAxisKey(index, "MOTOR-ID"), dataList);
			if (null != value)
			{
				uint.TryParse(value[0], out info.motor);
			}
			// Get encoder ID.
			value = this.GetValue(this.GetAxisKey(index, "ENCODER-ID"), dataList);
			if (null != value)
			{
				uint.TryParse(value[0], out info.encoder);
			}
			// Get encoder software version.
			value = this.GetValue(this.GetAxisKey(index, "ENCODER-SOFT"), dataList);
			if (null != value)
			{
				uint.TryParse(value[0], out info.en_version);
			}
			// Get servo control type.
			value = this.GetValue(this.GetAxisKey(index, "ServoControlType"), dataList);
			if (null != value)
			{
				uint.TryParse(value[0], out info.sv_control_type);
			}
			cFlag = true;
			return cFlag;
		}
		/// <summary>
		/// Create comment information.
		/// </summary>
		/// <param name="dataList">File data list.</param>
		/// <param name="index">Axis index.</param>
		/// <param name="info">Comment information.</param>
		/// <returns>status</returns>
		private bool CreateCommentInfo(List<UsrsFileData> dataList, ushort index, out CommentInfoData info)
		{
			var cFlag = false;
			string[] value = null;
			info = new CommentInfoData();

			// Get the comment.
			value = this.GetValue(this.GetAxisKey(index, "Comment"), dataList);
			if (null != value)
			{
				info.Comment = string.Join(",", value);
			}
			// Get the servo name.
			value = this.GetValue(this.GetAxisKey(index, "ServoNameComment"), dataList);
			if (null != value)
			{
				info.AxisComment = string.Join(",", value);
			}
			cFlag = true;
			return cFlag;
		}
		/// <summary>
		/// Create parameter information.
		/// </summary>
		/// <param name="dataList">File data list.</param>
		/// <param name="index">Axis index.</param>
		/// <param name="infoList">List of parameter information.</param>
		/// <returns>status</returns>
		private bool CreateParameterInfo(List<UsrsFileData> dataList, ushort index, out List<ParameterInfoData> infoList)
		{
			var cFlag = false;
			string[] value = null;
			int size = 0;
			infoList = new List<ParameterInfoData>();

			value = this.GetValue(this.GetAxisKey(index, "UserPrmCnt"), dataList);
			if (null != value)
			{
				// UserPrmCnt limits how many UserPrm lines are taken. If the key is missing or
				// invalid, size stays 0 and no parameters are read, even when UserPrm lines exist.
				int.TryParse(value[0], out size);
			}
			IList<UsrsFileData> paramLines = this.GetValueList(this.GetAxisKey(index, "UserPrm"), dataList);
			ParameterInfoData info = new ParameterInfoData();
			for (int i = 0; i < size; i++)
			{
				// When fewer UserPrm lines exist than UserPrmCnt says, the extra indices are
				// skipped rather than failing.
				value = (null != paramLines && i < paramLines.Count) ? paramLines[i].Value : null;
				if (null != value)
				{
					info = new ParameterInfoData();
					info.No = value[0];
					// A UserPrm line with only a number and no value causes an index exception,
					// which escapes this method. Size and BTOFlag are optional.
					info.Value = value[1];
					if (2 < value.Length)
					{
						info.Size = value[2];
					}
					if (3 < value.Length)
					{
						info.BTOFlag = value[3];
					}
					infoList.Add(info);
				}
			}
			cFlag = true;
			return cFlag;
		}
		#endregion
	}
}
