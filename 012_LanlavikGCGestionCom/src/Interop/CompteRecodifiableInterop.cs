using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe de données permettant de gérer les comptes codifiables 
    /// qui ont été recodifiée à l'intégration
    /// </summary>
    public class CompteRecodifiableInterop
    {
        #region Properties

        /// <summary>
        /// Code change made during integration: the old tiers code maps to the new one, with
        /// EstRecodClient telling whether it was a client account.
        /// </summary>
        [DataMember]
        public string AncienCodeTiers { get; set; }

        [DataMember]
        public string NouveauCodeTiers { get; set; }

        [DataMember]
        public bool EstRecodClient { get; set; }
        #endregion
    }
}
