namespace QRMAKERADLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of the control (coclass QRmakerAd): the properties and methods of
    /// _DQRmakerAd plus the events.
    /// </summary>
    [Guid("22F7723D-3BB6-41B0-B904-163784C4C69E")]
    [CoClass(typeof(QRmakerAdClass))]
    [ComImport()]
    public interface QRmakerAd : _DQRmakerAd, _DQRmakerAdEvents_Event
    {
    }

    /// <summary>
    /// COM source interface of the QRmakerAd events. The control raises no event used here.
    /// </summary>
    [Guid("D4EEA490-B2EB-4A39-8BB5-A241CC27A228")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _DQRmakerAdEvents
    {
    }

    /// <summary>
    /// .NET side of the events: bound to the source interface by _DQRmakerAdEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_DQRmakerAdEvents), typeof(_DQRmakerAdEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _DQRmakerAdEvents_Event
    {
    }
}
