/*
 * Flat, one-row view of a GRC event combined with its tiers' name, address, email and phone
 * fields, its assigned collaborators and its task or appointment details. Every member is
 * serialized under a two-letter name running from AA to BB in declaration order. EmitDefaultValue
 * = false leaves out any member that holds its type's default value, which keeps each row small.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Renaming any DataMember Name changes the wire format, so both ends must use the same
    /// letters. A reader must treat an absent member as null, false, zero or Guid.Empty.
    /// </summary>
    [DataContract]
    public class EvenementGRCListe
    {
        #region Attributs et Accesseurs

        #region Id evenement
        /// <summary>
        /// IdEvenement and TiersID are non-nullable Guids, so a Guid.Empty value is left out of the
        /// output rather than sent.
        /// </summary>
        [Key]
        [DataMember(Name = "AA", EmitDefaultValue = false)]
        public Guid IdEvenement { get; set; }
        #endregion

        #region ActionCommercialeId
        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public Guid? ActionCommercialeId { get; set; }
        #endregion

        #region Adresse complete du tiers
        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public string Adresse { get; set; }
        #endregion

        #region CategorieId
        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public Guid? CategorieId { get; set; }
        #endregion

        #region TiersId
        [DataMember(Name = "AE", EmitDefaultValue = false)]
        public Guid TiersID { get; set; }
        #endregion

        #region CodeTiers
        [DataMember(Name = "AF", EmitDefaultValue = false)]
        public string CodeTiers { get; set; }
        #endregion

        #region CodePostal du tiers
        [DataMember(Name = "AG", EmitDefaultValue = false)]
        public string CodePostal { get; set; }
        #endregion

        #region Ids des collaborateurs affectes
        /// <summary>
        /// Starts as an empty list, so a new row still serializes AH as an empty list; only a null
        /// list is omitted.
        /// </summary>
        private List<Guid> _collaborateurIds = new List<Guid>();
        [DataMember(Name = "AH", EmitDefaultValue = false)]
        public List<Guid> CollaborateurIds
        {
            get
            {
                return this._collaborateurIds;
            }
            // The private setter lets the serializer assign the deserialized list; other code adds
            // to the existing list instead of replacing it.
            private set
            {
                this._collaborateurIds = value;
            }
        }
        #endregion

        #region Date de creation
        [DataMember(Name = "AI", EmitDefaultValue = false)]
        public DateTime? Date { get; set; }
        #endregion

        #region Date de cloture
        [DataMember(Name = "AJ", EmitDefaultValue = false)]
        public DateTime? DateEstTermine { get; set; }
        #endregion

        #region email
        [DataMember(Name = "AK", EmitDefaultValue = false)]
        public string Email { get; set; }
        #endregion

        #region termine
        /// <summary>
        /// With EmitDefaultValue false, an unfinished event (false) sends no AL at all, so a
        /// missing AL must also be read as not finished.
        /// </summary>
        [DataMember(Name = "AL", EmitDefaultValue = false)]
        public bool EstTermine { get; set; }
        #endregion

        #region Etat d'avancement du pb
        /// <summary>
        /// This is nullable, so a row that is not a task can carry no progress value. A task at
        /// progress 0 still emits AM, because 0 in an int? is not the default null.
        /// </summary>
        [DataMember(Name = "AM", EmitDefaultValue = false)]
        public int? EtatAvancement { get; set; }
        #endregion

        #region Libelle evenement
        [DataMember(Name = "AN", EmitDefaultValue = false)]
        public string Libelle { get; set; }
        #endregion

        #region Type du rdv
        [DataMember(Name = "AO", EmitDefaultValue = false)]
        public GRCTypeRDVEnum? TypeRDV { get; set; }
        #endregion

        #region Nom Tiers
        [DataMember(Name = "AP", EmitDefaultValue = false)]
        public string NomTiers { get; set; }
        #endregion

        #region Objet
        [DataMember(Name = "AQ", EmitDefaultValue = false)]
        public string Objet { get; set; }
        #endregion

        #region Prenom du tiers
        [DataMember(Name = "AR", EmitDefaultValue = false)]
        public string PrenomTiers { get; set; }
        #endregion

        #region Priorite
        [DataMember(Name = "AS", EmitDefaultValue = false)]
        public PrioriteEnum? Priorite { get; set; }
        #endregion

        #region Rappel
        [DataMember(Name = "AT", EmitDefaultValue = false)]
        public bool Rappel { get; set; }
        #endregion

        #region Sens
        [DataMember(Name = "AU", EmitDefaultValue = false)]
        public GRCSensEnum? Sens { get; set; }
        #endregion

        #region Date de fin
        [DataMember(Name = "AV", EmitDefaultValue = false)]
        public DateTime? DateFin { get; set; }
        #endregion

        #region SocieteId
        [DataMember(Name = "AW", EmitDefaultValue = false)]
        public Guid SocieteId { get; set; }
        #endregion

        #region Telephone fixe
        [DataMember(Name = "AX", EmitDefaultValue = false)]
        public string TelephoneFixe { get; set; }
        #endregion

        #region Telephone portable
        [DataMember(Name = "AY", EmitDefaultValue = false)]
        public string TelephonePortable { get; set; }
        #endregion

        #region TypeEvenement
        /// <summary>
        /// This enum is non-nullable, so its member with value 0 counts as the default and is left
        /// out; readers get 0 back when AZ is missing.
        /// </summary>
        [DataMember(Name = "AZ", EmitDefaultValue = false)]
        public GRCTypeEvenementEnum TypeEvenement { get; set; }
        #endregion

        #region Adresse - Commune
        [DataMember(Name = "BA", EmitDefaultValue = false)]
        public string Commune { get; set; }
        #endregion

        #region Drapeau : no evenement
        [DataMember(Name = "BB", EmitDefaultValue = false)]
        public bool EstEvenementParadox { get; set; }
        #endregion

        #endregion
    }
}
