/*
 * Splits a string array into a Key (first element) and a Value (the rest); e.g. {"A","1","2"}
 * gives Key "A" and Value {"1","2"}.
 */
namespace NorroBex.Infrastructure.Interfaces
{
    public struct SwfmFileData
    {
        public string Key;
        public string[] Value;

        public SwfmFileData(string[] data)
        {
            Key = data[0];
            // A one-element array leaves Value null, not empty.
            if (data.Length < 2)
            {
                Value = null;
            }
            else
            {
                Value = new string[data.Length - 1];
                System.Array.Copy(data, 1, Value, 0, data.Length - 1);
            }
        }
    }
}
