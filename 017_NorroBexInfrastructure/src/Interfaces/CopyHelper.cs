/*
 * Deep-clones an object by writing it with BinaryFormatter into a memory stream and reading it
 * back as a new object graph; every type reached must be serializable or Serialize throws.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace NorroBex.Infrastructure.Interfaces
{
    //==========================================================================================
    /// <summary>
    /// Copy
    /// </summary>
    public static class CopyHelper
    {
        /// <summary>
        /// Class Copy
        /// </summary>
        public static T DeepCopy<T>(this T src)
        {
            using (var memoryStream = new MemoryStream())
            {
                var binaryFormatter
                    = new BinaryFormatter();
                binaryFormatter.Serialize(memoryStream, src);

                // Rewind first, since Serialize leaves the position at the end of the stream.
                memoryStream.Position = 0;
                return (T)binaryFormatter.Deserialize(memoryStream);
            }
        }
    }
}
