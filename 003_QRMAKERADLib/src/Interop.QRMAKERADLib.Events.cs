namespace QRMAKERADLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface padrão do controle (coclass QRmakerAd): propriedades e métodos de _DQRmakerAd
    /// mais os eventos.
    /// </summary>
    [Guid("22F7723D-3BB6-41B0-B904-163784C4C69E")]
    [CoClass(typeof(QRmakerAdClass))]
    [ComImport()]
    public interface QRmakerAd : _DQRmakerAd, _DQRmakerAdEvents_Event
    {
    }

    /// <summary>
    /// Source Interface (COM) dos eventos do QRmakerAd. O controle não dispara eventos usados aqui.
    /// </summary>
    [Guid("D4EEA490-B2EB-4A39-8BB5-A241CC27A228")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _DQRmakerAdEvents
    {
    }

    /// <summary>
    /// Lado .NET dos eventos: ligado ao Source Interface pelo _DQRmakerAdEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_DQRmakerAdEvents), typeof(_DQRmakerAdEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _DQRmakerAdEvents_Event
    {
    }
}
