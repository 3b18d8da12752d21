/*
 * Data contract holding a form type and a form code, serialized in that order in the empty
 * namespace.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    [DataContract(Namespace = "")]
    public class ImpressionParam
    {
        [DataMember(Order = 0)]
        public string TypeForme
        {
            get;
            set;
        }

        [DataMember(Order = 1)]
        public string CodeForme
        {
            get;
            set;
        }
    }
}
