/*
 * Carries an axis's error tooltip text, its tuning result and its notch, A-type damping and
 * vibration suppression flags, which start false.
 */
namespace NorroBex.Modules.Tuning.DataItem.MultiTuning
{
    public class MultiTuningRunningData
    {
        public string ToolTipError { get; set; }
        public MultiTuningAxisResult ResultTuning { get; set; }
        public bool IsNotchOn = false;
        public bool IsTypeADampingOn = false;
        public bool IsVibSuppressionOn = false;
    }
}
