/*
 * Encoder parameter edit window contract: Initialize sets the target component and unsafe address,
 * and ChangedWriteValueBoxText reports edits to the write value.
 */
namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    public interface IEncoderEditParameterWindowViewModel
    {
        uint ComponentId { get; set; }
        uint UnsafeAddress { get; set; }
        void ChangedWriteValueBoxText();
        void Initialize(uint componentId, uint unsafeAddress);
    }
}
