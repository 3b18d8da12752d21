using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class ValeurFiltreInterop.
    /// </summary>
    [DataContract]
    public class ValeurFiltreInterop
    {
        /// <summary>
        /// Le nom du composant dont il faut modifier la valeur
        /// Forme : {NomIterateur}.{NomChamp} (exemple : 'Regroupement.Code')
        /// </summary>
        /// <value>The name of the composant.</value>
        [DataMember]
        public string NomComposant { get; set; }

        /// <summary>
        /// La valeur à appliquer à la composante fournie ci-dessus
        /// </summary>
        /// <value>The valeur.</value>
        [DataMember]
        public string Valeur { get; set; }
    }
}
