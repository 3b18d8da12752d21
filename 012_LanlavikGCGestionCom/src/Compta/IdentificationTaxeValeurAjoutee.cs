using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Informations permettants l'identification de la TVA.
    /// </summary>
    [DataContract]
    public class IdentificationTaxeValeurAjoutee
    {
        /// <summary>
        /// Compte comptable. Lié au titre dans la fenêtre création d'une tva.
        /// </summary>
        [DataMember(Name = "B")]
        public string Compte { get; set; }

        /// <summary>
        /// Libellé de la TVA. Lié au champ "Libellé TVA" de la fenêtre de création d'une tva.
        /// </summary>
        [DataMember(Name = "C")]
        public string Libelle { get; set; }

        /// <summary>
        /// Type de TVA (Achat ou Vente).
        /// </summary>
        [DataMember(Name = "D")]
        public TypeTVA TypeTVA { get; set; }

        /// <summary>
        /// Liste des différentes valeurs du taux associées à cette Tva.
        /// </summary>
        [DataMember(Name = "A")]
        public List<ValeurTauxTVA> ListeValeurTauxTVA { get; private set; } = new List<ValeurTauxTVA>();
    }
}
