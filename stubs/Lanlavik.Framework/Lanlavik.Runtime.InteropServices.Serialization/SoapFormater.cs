// Stand-in for the maker's framework (Lanlavik.Runtime.InteropServices.Serialization.SoapFormater):
// writes and reads objects in the XML of the data contracts, as exchanged with the native world.
// (Moved here from Part001/Helpers.cs, where it stood in namespace Lanlavik.Data: its callers name
// this namespace.)
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Lanlavik.Runtime.InteropServices.Serialization
{
    public static partial class SoapFormater
    {
        public static void Deserialize<T>(Stream stream, out T value)
        {
            value = (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
        }

        public static void Serialize(object value, Stream stream)
        {
            new DataContractSerializer(value.GetType()).WriteObject(stream, value);
        }

        public static string Serialize(object value)
        {
            using (var stream = new MemoryStream())
            {
                Serialize(value, stream);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
