/*
 * Adds an integer NumeroLigne data member to FamArt for import.
 */
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Parametres.Import
{
    [DataContract]
    public class FamArtImportee : FamArt
    {
        [DataMember]
        public int NumeroLigne { get; set; }
    }
}
