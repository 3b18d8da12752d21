/*
 * Adds an integer NumeroLigne and a VolumeEnL held as a string, not a number, to Conditionnement
 * for import.
 */
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Parametres.Import
{
    [DataContract]
    public class ConditionnementImporte : Conditionnement
    {
        [DataMember]
        public int NumeroLigne { get; set; }

        [DataMember]
        public string VolumeEnL { get; set; }
    }
}
