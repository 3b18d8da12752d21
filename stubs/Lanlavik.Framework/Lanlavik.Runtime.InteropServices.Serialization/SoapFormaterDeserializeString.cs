// Stands in for the maker's framework (Lanlavik.Runtime.InteropServices.Serialization.SoapFormater.DeserializeString):
// reads an object from the data-contract XML the native world passed as a string.
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Lanlavik.Runtime.InteropServices.Serialization
{
    public static partial class SoapFormater
    {
        public static void DeserializeString<T>(string xml, ref T value)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                value = (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
            }
        }
    }
}
