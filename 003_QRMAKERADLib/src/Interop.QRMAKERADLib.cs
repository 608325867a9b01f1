/*
 * Declares the managed COM interop surface for an ActiveX control that produces QR images.
 * QRmakerAdClass is an imported coclass whose extern members have no managed body; the runtime
 * routes each call to the COM object through the dispatch ids declared on _DQRmakerAd.
 * _DQRmakerAdEvents_SinkHelper is the managed object that implements the control's event source
 * interface. The caller sets InputData and the cell settings, then reads Picture, draws or copies
 * the image, or writes a metafile.
 */
namespace QRMAKERADLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Classe para tratamento somente do Source Interface (COM) do evento QRmakerAd.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DQRmakerAdEvents_SinkHelper : QRMAKERADLib._DQRmakerAdEvents
    {
        /// <summary>
        /// Public and mutable, so code outside this class can assign it; it stays zero until then.
        /// </summary>
        public int m_dwCookie = 0;

        /// <summary>
        /// Internal, so only code in this assembly can create a sink.
        /// </summary>
        internal _DQRmakerAdEvents_SinkHelper()
        {
        }
    }


    /// <summary>
    /// With ComImport, the Guid is the class id that `new QRmakerAdClass()` asks COM to create. The
    /// type library flags mark the class as creatable, licensed and a control. The source-interface
    /// string ends in two null characters because the attribute takes a null-separated list of
    /// interface names.
    /// </summary>
    [Guid("2702FBCA-F0EB-4104-B34B-72653671DD26")]
    [ComSourceInterfaces("QRMAKERADLib._DQRmakerAdEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [ComImport()]
    public class QRmakerAdClass : _DQRmakerAd, QRMAKERADLib.QRmakerAd, _DQRmakerAdEvents_Event
    {
        // Métodos do tipo void não possuem retorno e não requerem "[return:...]"
        [DispId(-550)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Refresh();

        // Properties used by the AxQRmakerAd wrapper.
        [DispId(1)]
        public virtual extern string InputData { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The cell settings travel as 16-bit values under dispatch ids 2 to 5, so a value must fit
        /// in a short before it reaches the control.
        /// </summary>
        [DispId(2)]
        public virtual extern short CellUnit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(3)]
        public virtual extern short CellPitch { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(4)]
        public virtual extern short CellAdjust { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(5)]
        public virtual extern short QuietZone { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Read-only property; the control returns an IDispatch pointer, which is handed to managed
        /// code as a plain object.
        /// </summary>
        [DispId(6)]
        public virtual extern object Picture { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Dispatch ids -550 and -552 are the standard OLE ids for Refresh and AboutBox, so hosts
        /// can call them without knowing this control.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AboutBox();

        
        // Métodos NÃO VOID possuem retorno no tipo especificado em sua assinatura.
        [return: MarshalAs(UnmanagedType.I2)]
        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern short CreateQrMetaFile([ComAliasName("stdole.OLE_HANDLE"), MarshalAs(UnmanagedType.I4), In] int hDC, [In, MarshalAs(UnmanagedType.Struct)] object fileName, [MarshalAs(UnmanagedType.I2)] short enhancedSw);

        /// <summary>
        /// The short result and the enhancedSw flag are passed exactly as 16-bit integers (I2).
        /// </summary>
        [return: MarshalAs(UnmanagedType.I2)]
        [DispId(51)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern short QrImageCopy([MarshalAs(UnmanagedType.I2), In] short enhancedSw);
        
        /// <summary>
        /// The x and y values have no MarshalAs attribute, so they are passed as default 32-bit
        /// integers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I2)]
        [DispId(50)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern short DrawQrImage([ComAliasName("stdole.OLE_HANDLE"), MarshalAs(UnmanagedType.I4), In] int hDC, [In] int x, [In] int y);
    }


    /// <summary>
    /// Because this is a dispatch-only interface, each call is resolved by its DispId through
    /// IDispatch. Member order is irrelevant, which is why the class can list members in a
    /// different order, but each id must match what the control expects.
    /// </summary>
    [Guid("22F7723D-3BB6-41B0-B904-163784C4C69E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _DQRmakerAd
    {
        /// <summary>
        /// Text encoded into the code. The cell settings below are 16-bit values, as the control
        /// takes them.
        /// </summary>
        [DispId(1)]
        string InputData { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// CellUnit goes through dispatch id 2.
        /// </summary>
        [DispId(2)]
        short CellUnit { get; set; }

        /// <summary>
        /// CellPitch goes through dispatch id 3.
        /// </summary>
        [DispId(3)]
        short CellPitch { get; set; }

        /// <summary>
        /// CellAdjust goes through dispatch id 4.
        /// </summary>
        [DispId(4)]
        short CellAdjust { get; set; }

        /// <summary>
        /// QuietZone goes through dispatch id 5.
        /// </summary>
        [DispId(5)]
        short QuietZone { get; set; }

        /// <summary>
        /// The drawn code, handed out as a picture object (IPictureDisp under COM).
        /// </summary>
        [DispId(6)]
        object Picture { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The device context is passed as a 32-bit OLE_HANDLE. fileName is marshalled as a VARIANT
        /// (Struct), so it accepts any object that COM can wrap, such as a string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I2)]
        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        short CreateQrMetaFile([ComAliasName("stdole.OLE_HANDLE"), MarshalAs(UnmanagedType.I4), In] int hDC, [In, MarshalAs(UnmanagedType.Struct)] object fileName, [MarshalAs(UnmanagedType.I2)] short enhancedSw);

        /// <summary>
        /// Takes the device context to draw into and the x and y position on it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I2)]
        [DispId(50)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        short DrawQrImage([ComAliasName("stdole.OLE_HANDLE"), MarshalAs(UnmanagedType.I4), In] int hDC, [In] int x, [In] int y);

        /// <summary>
        /// Declared with no arguments and no result under the standard refresh id.
        /// </summary>
        [DispId(-550)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Refresh();

        /// <summary>
        /// This uses the same enhancedSw argument as CreateQrMetaFile, but without a device context
        /// or file name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I2)]
        [DispId(51)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        short QrImageCopy([MarshalAs(UnmanagedType.I2), In] short enhancedSw);

        /// <summary>
        /// Uses the standard about-box dispatch id and exchanges no data.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AboutBox();
    }
}
