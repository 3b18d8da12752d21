using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Paramètre pour la méthode VerifierLivraisonFactureeSurPeriode dans InterOpService.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ParamVerifierLivraisonFactureeSurPeriode
    {
        /// <summary>
        /// Date de fin du calcul chiffre d'affaire
        /// </summary>
        [DataMember(Order = 0)]
        public DateTime DtFin { get; set; }

        /// <summary>
        /// Code de la société
        /// </summary>
        [DataMember(Order = 1)]
        public String SocieteCode { get; set; }
    }
}
