/*
 * Cash movement keyed by Id. It holds a decimal amount and quantity, an optional VAT rate, a
 * category, a type and a direction. Each movement ties to a caisse, a journée, a société and a
 * collaborator by Guid, and it carries a sync state.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Reglements
{
    [DataContract]
    public class TPVMvtEspece
    {
        [DataMember]
        public Guid CaisseId { get; set; }

        [DataMember]
        public Guid CategorieId { get; set; }

        [DataMember]
        public Guid CollaborateurId { get; set; }

        [DataMember]
        public string Commentaire { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public CommonCst.EtatSynchro EtatSynchroId { get; set; }

        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid JourneeCaisseId { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public decimal Montant { get; set; }

        [DataMember]
        public decimal Quantite { get; set; }

        /// <summary>
        /// Direction is stored twice: as the SensId enum and as the Sens object, whose Id has the
        /// same enum type. Nothing here keeps the two equal, so code that sets one must set the
        /// other.
        /// </summary>
        [DataMember]
        public ReglementCst.SensMvtEspece SensId { get; set; }

        [DataMember]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// Nullable, so a movement can carry no VAT rate at all, which is distinct from a rate of
        /// zero.
        /// </summary>
        [DataMember]
        public decimal? TauxTva { get; set; }

        [DataMember]
        public ReglementCst.TypeMvtEspece TypeMvtEspeceId { get; set; }

        [DataMember]
        public bool Validation { get; set; }

        [DataMember]
        public TPVMvtEspeceSens Sens { get; set; }
    }
}
