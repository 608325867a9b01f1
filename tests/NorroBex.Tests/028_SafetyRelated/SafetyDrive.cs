namespace NorroBex.Tests
{
    /// <summary>
    /// The container the safety module's models resolve from (as the program registers it), with
    /// a servo unit and its axis connected to the drive stand-in.
    /// </summary>
    internal class SafetyDrive : FunctionDrive
    {
        public SafetyDrive() : base(new Texts())
        {
        }

        /// <summary>Writes a safety register of the drive (0 = success, as the callers test).</summary>
        public void Set(uint address, uint value)
        {
            Xunit.Assert.Equal(0u, Servo.YeCommandSetDataIF(Index, address, 2, value, 8));
        }

        /// <summary>Reads a 16-bit safety register of the drive.</summary>
        public ushort Get(uint address)
        {
            byte[] data = new byte[2];
            Xunit.Assert.Equal(0u, Servo.YeCommandGetDataIF(Index, address, 2, ref data));
            return System.BitConverter.ToUInt16(data, 0);
        }
    }
}
