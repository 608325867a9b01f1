/*
 * Turns a string array into a Key (element 0) and a Value (elements 1 onward); e.g. {"P","3","4"}
 * gives Key "P" and Value {"3","4"}.
 */
namespace NorroBex.Infrastructure.Interfaces
{
    public struct Ucs7FileData
    {
        public string Key;
        public string[] Value;

        public Ucs7FileData(string[] data)
        {
            // An empty array throws here, and a single element leaves Value null.
            Key = data[0];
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
