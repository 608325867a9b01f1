namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// 接続デバイスの種別(IComponentService.GetComponentDeviceType の値と比べる)
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// PCのインターフェースに直接接続(USB)
        /// </summary>
        PcIF = ComponentInfo.DeviceTypeNum.DEVICE_USB,
        /// <summary>
        /// コントローラ(MP)配下のスレーブ
        /// </summary>
        Slave = ComponentInfo.DeviceTypeNum.DEVICE_MP,
    }
}
