// Missing from the first commit, written from its callers (part 015's ChorusPro and CodeOnLine web-service helpers and
// the GRC campaign modules): the reader and the writer a WebServiceRESTHelper is given for JSON data contracts.
using System.IO;
using System.Runtime.Serialization.Json;

namespace Lanlavik.GC.Common
{
    /// <summary>Reads a REST answer's body into its type.</summary>
    public interface ILecteurReponseREST
    {
        T Lire<T>(Stream flux);
    }

    /// <summary>Writes a REST request's body from its object.</summary>
    public interface IRedacteurRequeteREST
    {
        void Ecrire<T>(Stream flux, T corps);
    }

    /// <summary>Reads an answer as the JSON of a data contract.</summary>
    public class DataContractJsonLecteurResponse : ILecteurReponseREST
    {
        public T Lire<T>(Stream flux)
        {
            return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(flux);
        }
    }

    /// <summary>Writes a request body as the JSON of a data contract.</summary>
    public class DataContractJsonRedacteurRequete : IRedacteurRequeteREST
    {
        public void Ecrire<T>(Stream flux, T corps)
        {
            new DataContractJsonSerializer(typeof(T)).WriteObject(flux, corps);
        }
    }
}
