/*
 * Splits a string array into a Key from element 0 and a Value holding the remaining elements; e.g.
 * {"K","x"} gives Key "K" and Value {"x"}.
 */
namespace NorroBex.Infrastructure.Interfaces
{
    public struct TableEditFileData
    {
        public string Key;
        public string[] Value;

        public TableEditFileData(string[] data)
        {
            Key = data[0];
            // With only a key, Value is null; an empty array throws at data[0].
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
