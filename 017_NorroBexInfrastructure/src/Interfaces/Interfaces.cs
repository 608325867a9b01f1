/*
 * Holds the dialog services and the plain data types used across the infrastructure. Each of the
 * three message-box classes keeps a map from one view-model type to one window type. CreateView
 * looks up the runtime type of the passed view model, creates the window by reflection, makes the
 * application's main window its owner and binds the view model as its DataContext. ShowModalView
 * or ShowView then displays that window. The other classes hold data: error results, usr file
 * records, serializable network settings with cloning, ordering and address equality, and servo
 * parameter, monitor, alarm and nibble descriptions whose constructors set strings to empty and
 * numbers to zero.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NorroBex.Infrastructure.ViewModels;
using NorroBex.Infrastructure.Views;
using System.Xml.Serialization;

namespace NorroBex.Infrastructure.Interfaces
{

    /// <summary>
    /// Safety messagebox service view model
    /// </summary>
    public class IAsmxSafetyMessageBoxViewModel
    {
        /// <summary>
        /// Maps a view-model type to the window type that displays it. The constructor registers
        /// exactly one pair, so CreateView returns a window only for that view model.
        /// </summary>
        private Dictionary<Type,Type> ViewModels { get; set;}

        public IAsmxSafetyMessageBoxViewModel()
        {
            this.ViewModels = new Dictionary<Type, Type>();
            this.ViewModels.Add(typeof(AsmxSafetyMessageBoxViewModel),typeof(AsmxSafetyMessageBoxView));
        }

        /// <summary>
        /// The lookup uses viewModel.GetType(), the runtime type, not T, and needs an exact key
        /// match. A subclass of the registered view model therefore gets null, and a null viewModel
        /// throws on GetType.
        /// </summary>
        public Window CreateView<T>(T viewModel)
        {
            if (this.ViewModels.ContainsKey(viewModel.GetType()))
            {
                // Activator.CreateInstance needs a public parameterless constructor on the mapped
                // type. The as cast gives null instead of throwing when that type is not a Window,
                // and that null is returned as is.
                Window window = Activator.CreateInstance(this.ViewModels[viewModel.GetType()]) as Window;
                if (null != window)
                {
                    // With the main window as owner, the dialog stays above it and, with
                    // ShowInTaskbar off, gets no taskbar entry of its own. DataContext is set
                    // last, so the view's bindings resolve against the passed view model.
                    window.Owner = Application.Current.MainWindow;
                    window.ShowInTaskbar = false;
                    window.DataContext = viewModel;
                }
                return window;
            }
            else
                return null;
        }

        /// <summary>
        /// Shows the dialog which is related to the view model.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public bool ShowModalView<T>(T viewModel)
        {
            // The result is true in every case, including when no window was created. ShowDialog
            // blocks until the window closes, and its own dialog result is not passed on.
            Window window = CreateView(viewModel);
            if(null != window)
            {
                window.ShowDialog();
            }
            return true;
        }

        /// <summary>
        ///  Shows the dialog which is related to the view model, and continue executing.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public void ShowView<T>(T viewModel)
        {
            // Show returns at once, so the caller keeps running while the window stays open. A
            // view model that is not registered shows nothing and reports nothing.
            Window window = CreateView(viewModel);
            if (null != window)
            {
                window.Show();
            }
        }


    }

    /// <summary>
    /// Danger messagebox service view model
    /// </summary>
    public class IDangerMessageBoxViewModel
    {

        /// <summary>
        /// The same single-entry map as the safety box, pairing DangerMessageBoxViewModel with
        /// DangerMessageBoxView. This class offers only the modal display.
        /// </summary>
        private Dictionary<Type, Type> ViewModels { get; set; }

        public IDangerMessageBoxViewModel()
        {
            this.ViewModels = new Dictionary<Type, Type>();
            this.ViewModels.Add(typeof(DangerMessageBoxViewModel), typeof(DangerMessageBoxView));
        }

        /// <summary>
        /// Uses the same lookup, reflection creation and main-window ownership as the safety box's
        /// CreateView. It returns null when the runtime type is not exactly
        /// DangerMessageBoxViewModel.
        /// </summary>
        public Window CreateView<T>(T viewModel)
        {
            if (this.ViewModels.ContainsKey(viewModel.GetType()))
            {
                Window window = Activator.CreateInstance(this.ViewModels[viewModel.GetType()]) as Window;
                if (null != window)
                {
                    window.Owner = Application.Current.MainWindow;
                    window.ShowInTaskbar = false;
                    window.DataContext = viewModel;
                }
                return window;
            }
            else
                return null;
        }


        /// <summary>
        /// Shows the dialog which is related to the view model.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public bool ShowModalView<T>(T viewModel)
        {
            // Blocks until the dialog closes and returns true even when CreateView gave null.
            Window window = CreateView(viewModel);
            if (null != window)
            {
                window.ShowDialog();
            }
            return true;
        }

    }

    /// <summary>
    /// Error messagebox service view model
    /// </summary>
    public class IErrorMessageBoxViewModel
    {
        /// <summary>
        /// ErrorMessageBoxViewModel paired with ErrorMessageBoxView is the only entry, so other
        /// view models produce no window here.
        /// </summary>
        private Dictionary<Type, Type> ViewModels { get; set; }

        public IErrorMessageBoxViewModel()
        {
            this.ViewModels = new Dictionary<Type, Type>();
            this.ViewModels.Add(typeof(ErrorMessageBoxViewModel), typeof(ErrorMessageBoxView));
        }

        public Window CreateView<T>(T viewModel)
        {
            if (this.ViewModels.ContainsKey(viewModel.GetType()))
            {
                Window window = Activator.CreateInstance(this.ViewModels[viewModel.GetType()]) as Window;
                if (null != window)
                {
                    window.Owner = Application.Current.MainWindow;
                    window.ShowInTaskbar = false;
                    window.DataContext = viewModel;
                }
                return window;
            }
            else
                return null;
        }

        /// <summary>
        /// Shows the dialog which is related to the view model.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public bool ShowModalView<T>(T viewModel)
        {
            Window window = CreateView(viewModel);
            if (null != window)
            {
                window.ShowDialog();
            }
            return true;
        }
        
        /// <summary>
        /// Shows the dialog which is related to the view model.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public void ShowView<T>(T viewModel)
        {
            // The non-blocking counterpart of ShowModalView: the error window opens and control
            // returns immediately.
            Window window = CreateView(viewModel);
            if (null != window)
            {
                window.Show();
            }
        }
    }

    /// <summary>
    /// Error Result Class
    /// </summary>
    public class ErrorResult
    {
        /// <summary>
        /// Starts with code 0, an empty id list and a default ErrorInfo, so no member of a fresh
        /// instance is null.
        /// </summary>
        public ErrorResult()
        {
            Code = 0;
            Ids = new List<uint>();
            ErrorInfo = new ErrorInfo();
        }

        public uint Code { get; set; }
        public List<uint> Ids { get; set; }
        public ErrorInfo ErrorInfo { get; set; }
    }

    /// <summary>
    /// Error Information Class
    /// </summary>
    public class ErrorInfo
    {
        // Result codes of the programmer requests: E_NO_ERROR succeeded, E_TRUE found no programmer to ask.
        public const long E_NO_ERROR = 0;
        public const long E_TRUE = 1;

        /// <summary>
        /// The defaults describe an error box with a single OK button and the error icon, code 0
        /// and empty texts. A caller only sets what differs.
        /// </summary>
        public ErrorInfo()
        {
            Code = 0;
            Description = string.Empty;
            Cause = string.Empty;
            Measure = string.Empty;
            Button = MessageBoxButton.OK;
            Image = MessageBoxImage.Error;
        }

        // Error code
        public uint Code { get; set; }
        // Contents of error
        public string Description { get; set; }
        // Cause of the error
        public string Cause { get; set; }
        // What to do when the error occurred.
        public string Measure { get; set; }
        // MessageBoxButton
        public MessageBoxButton Button { get; set; }
        // MessageBoxImage
        public MessageBoxImage Image { get; set; }        
    }

    /// <summary>
    /// universal license usr fileデータ格納用.
    /// </summary>
    public struct UsrsFileData
    {
        public string Key;
        public string[] Value;

        /// <summary>
        /// Splits one record: the first element becomes Key and the rest become Value. For example,
        /// {"A","1","2"} gives Key "A" and Value {"1","2"}, while {"A"} leaves Value null rather
        /// than an empty array. An empty array throws on data[0], as does a null one.
        /// </summary>
        public UsrsFileData(string[] data)
        {
            Key = data[0];
            if (data.Length < 2)
            {
                Value = null;
            }
            else
            {
                Value = new string[data.Length - 1];
                Array.Copy(data, 1, Value, 0, data.Length - 1);
            }
        }

    }

    /// <summary>
    /// Collects the contents read for one usr file. The properties have private setters, so every
    /// change goes through the Set methods.
    /// </summary>
    public class UsrsFileDataInfo
    {
        /// <summary>
        /// ServoInfo and BTOInfo stay null until their setters run. IsSupported starts at 1,
        /// IsEdited at 0, and all three lists start empty.
        /// </summary>
        public UsrsFileDataInfo()
        {
            FileInfo = new FileHederData();
            ServoInfo = null;
            BTOInfo = null;
            AccessLevel = 0;
            AxisCount = 0;
            AxisInfoList = new List<EvlavanServoAXIS_INFO>();
            CommentList = new List<CommentInfoData>();
            ParameterList = new List<List<ParameterInfoData>>();
            IsSupported = 1;
            IsEdited = 0;
        }

        public void SetFileInfo(FileHederData value)
        {
            FileInfo = value;
        }

        public void SetServoInfo(EvlavanServoAXIS_INFO value)
        {
            ServoInfo = value;
        }

        public void SetBTOInfo(EvlavanServoBTO_AXIS_INFO value)
        {
            BTOInfo = value;
        }

        public void SetAccessLevel(UInt16 value)
        {
            AccessLevel = value;
        }

        /// <summary>
        /// AxisCount is stored as given. Nothing here checks it against the number of entries later
        /// added to AxisInfoList, CommentList or ParameterList.
        /// </summary>
        public void SetAxisCount(UInt16 value)
        {
            AxisCount = value;
        }

        /// <summary>
        /// Appends rather than replaces, so each call adds one axis entry, and passing the same
        /// value twice stores it twice.
        /// </summary>
        public void SetAxisInfo(EvlavanServoAXIS_INFO value)
        {
            AxisInfoList.Add(value);
        }

        public void SetAxisComment(CommentInfoData value)
        {
            CommentList.Add(value);
        }

        /// <summary>
        /// Adds one axis's whole parameter list as a single element of the outer list.
        /// </summary>
        public void SetAxisParam(List<ParameterInfoData> value)
        {
            ParameterList.Add(value);
        }

        public FileHederData FileInfo { get; private set; }
        public EvlavanServoAXIS_INFO ServoInfo { get; private set; }
        public EvlavanServoBTO_AXIS_INFO BTOInfo { get; private set; }
        public UInt16 AccessLevel { get; private set; }
        public UInt16 AxisCount { get; private set; }
        public List<EvlavanServoAXIS_INFO> AxisInfoList { get; private set; }
        public List<CommentInfoData> CommentList { get; private set; }
        public List<List<ParameterInfoData>> ParameterList { get; private set; }
        public UInt16 IsSupported { get; private set; }
        public UInt16 IsEdited { get; private set; }


        public void SetIsSupported(UInt16 value)
        {
            IsSupported = value;
        }

        public void SetIsEdited(UInt16 value)
        {
            IsEdited = value;
        }
    }

    /// <summary>
    /// XmlSerializer reads and writes this type under the root element PCNetworkInfo. It calls the
    /// parameterless constructor first, so elements missing from the XML keep the constructor's
    /// values.
    /// </summary>
    [XmlRoot("PCNetworkInfo")]
    public class PCNetworkInfoData
    {
        public PCNetworkInfoData()
        {
            // Field initializers run before this body, so target and temporary end up as new empty
            // adapters, not null. Backup and autoip start true.
            this.target = new CMAP_NetworkAdapterInfo();
            this.temporary = new CMAP_NetworkAdapterInfo();
            this.backup = true;
            this.autoip = true;
        }

        [XmlElement("target")]
        public CMAP_NetworkAdapterInfo target = null;
        [XmlElement("temporary")]
        public CMAP_NetworkAdapterInfo temporary = null;
        [XmlElement("backup")]
        public bool backup = true;
        [XmlElement("autoip")]
        public bool autoip = true;
 
    }

    /// <summary>
    /// Holds one adapter's addressing as strings. Equal compares these as parsed addresses, not as
    /// text.
    /// </summary>
    public class CMAP_NetworkAdapterIPInfo
    {

        // IPAdress, Subnet Mask, Gateway Adress
        public bool IsValid;
        public bool IsDHCP;
        public string IPAddress;
        public string SubnetMask;
        public string DefaultGateway;

        public CMAP_NetworkAdapterIPInfo()
        {
            this.IsValid = false;
            this.IsDHCP = false;
            this.IPAddress = "";
            this.SubnetMask = "";
            this.DefaultGateway = "";
        }

        /// <summary>
        /// Copies each field into a new instance. Strings are immutable, so later assignments on
        /// the copy or the original do not affect the other.
        /// </summary>
        public CMAP_NetworkAdapterIPInfo Clone()
        {
            CMAP_NetworkAdapterIPInfo temp = new CMAP_NetworkAdapterIPInfo()
            {
                IsValid = this.IsValid,
                IsDHCP = this.IsDHCP,
                IPAddress = this.IPAddress,
                SubnetMask = this.SubnetMask,
                DefaultGateway = this.DefaultGateway,
            };

            return temp;
        }
        public bool Equal(CMAP_NetworkAdapterIPInfo Dst)
        {
            bool IsEquaL = false;

            try
            {
                // Compare 
                if (this.IsValid == Dst.IsValid && this.IsDHCP == Dst.IsDHCP)
                {
                    System.Net.IPAddress srcIP = IpParse(this.IPAddress);
                    System.Net.IPAddress dstIP = IpParse(Dst.IPAddress);
                    if (srcIP.Equals(dstIP))
                    {
                        System.Net.IPAddress srcMask = IpParse(this.SubnetMask);
                        // dstIP is reused for the other side's mask here and for its gateway
                        // below.
                        dstIP = IpParse(Dst.SubnetMask);
                        if (srcMask.Equals(dstIP))
                        {
                            System.Net.IPAddress srcGateway = IpParse(this.DefaultGateway);
                            dstIP = IpParse(Dst.DefaultGateway);
                            if (srcGateway.Equals(dstIP))
                            {
                                IsEquaL = true;
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
                IsEquaL = false;
            }

            return IsEquaL;
        }

        System.Net.IPAddress IpParse(string strIP)
        {
            System.Net.IPAddress ipad = new System.Net.IPAddress(0);

            try
            {
                if (string.IsNullOrWhiteSpace(strIP) || strIP == "...")
                {
                    strIP = "0.0.0.0";
                }

                ipad = System.Net.IPAddress.Parse(strIP);
            }
            catch (Exception)
            {
                throw;
            }


            return ipad;
        }

    }
    /// <summary>
    /// Sorting through this IComparable implementation orders adapters by IFIndex alone.
    /// </summary>
    public class CMAP_NetworkAdapterInfo : IComparable<CMAP_NetworkAdapterInfo> 
    {

        public uint IFIndex;
        public string MacAddress;
        public string AdapterName;
        public string FriendlyName;
        public string Description;
        public CMAP_NetworkAdapterIPInfo IPInfo;

        public CMAP_NetworkAdapterInfo()
        {
            this.IFIndex = 0;
            this.MacAddress = "";
            this.AdapterName = "";
            this.FriendlyName = "";
            this.Description = "";
            this.IPInfo = new CMAP_NetworkAdapterIPInfo();
        }

        /// <summary>
        /// IPInfo is cloned too, so editing the copy's addressing leaves the original untouched.
        /// IPInfo must not be null when this runs.
        /// </summary>
        public CMAP_NetworkAdapterInfo Clone()
        {
            CMAP_NetworkAdapterInfo temp = new CMAP_NetworkAdapterInfo()
            {
                IFIndex     = this.IFIndex,
                MacAddress  = this.MacAddress,
                AdapterName = this.AdapterName,
                FriendlyName = this.FriendlyName,
                Description = this.Description,
                IPInfo = this.IPInfo.Clone()
            };

            return temp;
        }

        /// <summary>
        /// Orders by IFIndex ascending with nulls last. Indices 3 and 7 give -1, two nulls give 0,
        /// and null against any adapter gives 1. Adapters with equal IFIndex compare as 0 even when
        /// their names or addresses differ.
        /// </summary>
        public static int Compare(CMAP_NetworkAdapterInfo Param1, CMAP_NetworkAdapterInfo Param2)
        {
            if (Param1 == null && Param2 == null)
            {
                return 0;
            }
            else if (Param1 == null)
            {
                return 1;
            }
            else if (Param2 == null)
            {
                return -1;
            }
            else if (Param1.IFIndex > Param2.IFIndex)
            {
                return 1;
            }
            else if (Param1.IFIndex < Param2.IFIndex)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Delegates to the static Compare, so instance and static ordering always agree, including
        /// the nulls-last rule for Other.
        /// </summary>
        public virtual int CompareTo(CMAP_NetworkAdapterInfo Other)
        {
            return CMAP_NetworkAdapterInfo.Compare(this, Other);
        }



    }
    public class CMAP_FindInfo
    {
        public string Name;
        public string IPAddress;
        public ushort PortNo;
        /// <summary>
        /// Name and address start as empty strings and PortNo as 0, so a fresh instance has no null
        /// fields.
        /// </summary>
        public CMAP_FindInfo()
        {
            Name = "";
            IPAddress = "";
            PortNo = 0;
        }
    }
    public class EvlavanServoSVCAPACITYINFO
    {
        public string capacity_str;
        public uint voltage;
        public uint capacity;
        public string symbol_str;
        /// <summary>
        /// Strings start empty and numbers at zero, so readers of a fresh instance need no null
        /// checks.
        /// </summary>
        public EvlavanServoSVCAPACITYINFO()
        {
            capacity_str = String.Empty;
            voltage = 0;
            capacity = 0;
            symbol_str = String.Empty;
        }
    }
    public class EvlavanServoPRMINFO
    {
        public uint id;
        public string prm_number;
        public string category;
        public string prm_name;
        public int nibble_id;
        public uint decdata_id;
        public uint decdata_num;
        public uint volatile_addr;
        public uint nonvolatile_addr;
        public ushort size;
        public string unit;
        public float unit_multiplier;
        public string unit_name;
        public int max;
        public int min;
        public ushort max_check;
        public ushort min_check;
        public int initial_value;
        public ushort edit_type;
        public ushort disp_type;
        public ushort user_level;
        public ushort access_level;
        public uint sv_control_type;
        public ushort control_mode;
        public ushort effective_timing;
        public uint fixed_id;
        public string help_id;
        /// <summary>
        /// Every string is set to String.Empty and every number to 0. Because unit_multiplier also
        /// starts at 0.0f, any product with it is 0 until it is assigned.
        /// </summary>
        public EvlavanServoPRMINFO()
        {
            id = 0;
            prm_number = String.Empty;
            category = String.Empty;
            prm_name = String.Empty;
            nibble_id = 0;
            decdata_id = 0;
            decdata_num = 0;
            volatile_addr = 0;
            nonvolatile_addr = 0;
            size = 0;
            unit = String.Empty;
            unit_multiplier = 0.0f;
            unit_name = String.Empty;
            max = 0;
            min = 0;
            max_check = 0;
            min_check = 0;
            initial_value = 0;
            edit_type = 0;
            disp_type = 0;
            user_level = 0;
            access_level = 0;
            sv_control_type = 0;
            control_mode = 0;
            effective_timing = 0;
            fixed_id = 0;
            help_id = String.Empty;
        }
    }

    /// <summary>
    /// Bounds and the initial value are held as strings here, unlike the integer max, min and
    /// initial_value of EvlavanServoPRMINFO. All of them start empty.
    /// </summary>
    public class EvlavanServoPRMRANGEINFO
    {
        public uint id;
        public uint extaxis;
        public ushort sv_control_type;
        public ushort range_type;
        public string max_off;
        public string max_on;
        public string min_off;
        public string min_on;
        public string initial_value;
        public EvlavanServoPRMRANGEINFO()
        {
            id = 0;
            extaxis = 0;
            sv_control_type = 0;
            range_type = 0;
            max_off = String.Empty;
            max_on = String.Empty;
            min_off = String.Empty;
            min_on = String.Empty;
            initial_value = String.Empty;
        }
    }

    public class EvlavanServoPRMLIMITINFO
    {
        public uint id;
        public uint extaxis;
        public ushort sv_control_type;
        public string script;
        /// <summary>
        /// The script starts as an empty string, and the identifying numbers start at 0.
        /// </summary>
        public EvlavanServoPRMLIMITINFO()
        {
            id = 0;
            extaxis = 0;
            sv_control_type = 0;
            script = String.Empty;
        }
    }

    public class EvlavanServoNIBBLE_ELEM
    {
        public ushort access_level;
        public ushort value;
        public string nibble_val_name;
        public string message_str;
        public ushort message_type;
        /// <summary>
        /// Numeric fields start at 0 and both texts start empty.
        /// </summary>
        public EvlavanServoNIBBLE_ELEM()
        {
            access_level = 0;
            value = 0;
            nibble_val_name = String.Empty;
            message_str = String.Empty;
            message_type = 0;
        }
    }

    public class EvlavanServoNIBBLE_EX_INFO
    {
        public ushort pos;
        public ushort size;
        public ushort access_level;
        public ushort initial_value;
        public string nibble_name;
        public ushort num;
        public EvlavanServoNIBBLE_ELEM[] nibble;
        /// <summary>
        /// nibble starts as a zero-length array, not null, so it can be enumerated at once. num is
        /// set separately, and this class does not tie it to the array's length.
        /// </summary>
        public EvlavanServoNIBBLE_EX_INFO()
        {
            pos = 0;
            size = 0;
            access_level = 0;
            initial_value = 0;
            nibble_name = String.Empty;
            num = 0;
            nibble = new EvlavanServoNIBBLE_ELEM[0];
        }
    }


    public class EvlavanServoMONITOR_STATUS
    {
        public uint data;
        public uint execute_status;
        public uint error;
        public EvlavanServoMONITOR_STATUS()
        {
            data = 0;
            execute_status = 0;
            error = 0;
        }
    }

    public class EvlavanServoALARMINFO
    {
        public uint id;
        public string name;
        public ushort alo;
        public string path;
        public string codename;
        public ushort alarm_level;
        /// <summary>
        /// Numbers start at 0 and the name, path and code name start empty.
        /// </summary>
        public EvlavanServoALARMINFO()
        {
            id = 0;
            name = String.Empty;
            alo = 0;
            path = String.Empty;
            codename = String.Empty;
            alarm_level = 0;
        }
    }
    public class EvlavanServoGROUPINFO
    {
        public ushort action;
        public ushort axis;
        public uint mon_id;
        /// <summary>
        /// All three values start at 0 until they are assigned.
        /// </summary>
        public EvlavanServoGROUPINFO()
        {
            action = 0;
            axis = 0;
            mon_id = 0;
        }
    }
    public class EvlavanServoMONINFO
    {
        public uint id;
        public string mon_number;
        public string category;
        public string mon_name;
        public ushort disp_type;
        public string on_content;
        public string off_content;
        public ushort size;
        public string unit;
        public float unit_multiplier;
        public string unit_name;
        public ushort bit_position;
        public uint address;
        public ushort access_level;
        public uint sv_control_type;
        public string help_id;
        public uint decdata_id;
        public uint decdata_num;
        /// <summary>
        /// As with EvlavanServoPRMINFO, unit_multiplier starts at 0.0f. Any product with it is 0
        /// until it is set, and every string starts empty.
        /// </summary>
        public EvlavanServoMONINFO()
        {
            id = 0;
            mon_number = String.Empty;
            category = String.Empty;
            mon_name = String.Empty;
            disp_type = 0;
            on_content = String.Empty;
            off_content = String.Empty;
            size = 0;
            unit = String.Empty;
            unit_multiplier = 0.0f;
            unit_name = String.Empty;
            bit_position = 0;
            address = 0;
            access_level = 0;
            sv_control_type = 0;
            help_id = String.Empty;
            decdata_id = 0;
            decdata_num = 0;
        }
    }
}
