/*
 * Encoder password-setting window contract, where Initialize supplies the component ID, unsafe
 * address and safe mode in one call, and password text changes are reported separately.
 */
namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    public interface IEncoderSetPasswordWindowViewModel
    {
        uint ComponentId { get; set; }
        uint UnsafeAddress { get; set; }
        byte SafeMode { get; set; }
        void ChangedPasswordBoxText();
        void Initialize(uint componentId, uint unsafeAddress, byte safeMode);
    }
}
