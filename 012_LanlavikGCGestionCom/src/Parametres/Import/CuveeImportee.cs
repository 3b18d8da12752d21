/*
 * Adds an integer NumeroLigne data member to Cuvee for import.
 */
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Parametres.Import
{
    [DataContract]
    public class CuveeImportee : Cuvee
    {
        [DataMember]
        public int NumeroLigne { get; set; }
    }
}
