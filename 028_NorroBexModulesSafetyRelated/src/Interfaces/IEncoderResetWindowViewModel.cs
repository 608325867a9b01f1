/*
 * Encoder reset window contract, where Initialize supplies the component ID and unsafe address
 * together.
 */
namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    public interface IEncoderResetWindowViewModel
    {
        uint ComponentId { get; set; }
        uint UnsafeAddress { get; set; }
        void Initialize(uint componentId, uint unsafeAddress);
    }
}
