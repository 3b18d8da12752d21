using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Classe contenant les paramétres d'impression par type des documents de caisse et entrepot
    /// </summary>
    [DataContract(Namespace = "")]
    public class ImpressionTPVParam
    {
        /// <summary>
        /// Date de la période
        /// </summary>
        [DataMember(Order=0)]
        public System.DateTime DateDebut { get; set; }

        /// <summary>
        /// Date de fin de la période.
        /// </summary>
        [DataMember(Order=1)]
        public System.DateTime DateFin { get; set; }

        /// <summary>
        /// Print Tickets option
        /// </summary>
        [DataMember(Order=2)]
        public bool Tickets { get; set; }

        /// <summary>
        /// Print Factures option
        /// </summary>
        [DataMember(Order=3)]
        public bool Factures { get; set; }

        /// <summary>
        /// La liste des Sociétés
        /// </summary>
        [DataMember(Order=4)]
        public GuidCollectionContainer Societes { get; set; }

        /// <summary>
        /// La liste des Sites
        /// </summary>
        [DataMember(Order=5)]
        public GuidCollectionContainer Sites { get; set; }

        /// <summary>
        /// L'impression spécial pour TypeXCaisse
        /// </summary>
        [DataMember(Order=6)]
        public bool ImpressionTypeXCaisse { get; set; }

        /// <summary>
        /// La forme de l'impression pour TypeXCaisse
        /// </summary>
        [DataMember(Order=7)]
        public string CodeForme { get; set; }

        /// <summary>
        /// La liste des Modes de paiement
        /// </summary>
        [DataMember(Order=8)]
        public string ModesReglements { get; set; }
    }
}
