using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Shipment state for a document; DocumentId and ExpeditionId together form the key.
    /// </summary>
    [DataContract]
    public class DocumentExpedition
    {
        [Key]
        [DataMember]
        public Guid DocumentId { get; set; }

        [Key]
        [DataMember]
        public Guid ExpeditionId { get; set; }

        /// <summary>
        /// Indique si l'étiquette Colis a été éditée au moins une fois pour cette expédition
        /// </summary>
        [DataMember]
        public bool EstEtiquetteColisEditee { get; set; }

        /// <summary>
        /// Indique si la Préparation des Produits a été éditée au moins une fois pour cette expédition
        /// </summary>
        [DataMember]
        public bool EstPreparationProduitsEditee { get; set; }

        /// <summary>
        /// Each Est...Editee flag records whether that print was produced at least once for this
        /// shipment.
        /// </summary>
        [DataMember]
        public bool EstBordereauExpeditionEditee { get; set; }

        [DataMember]
        public bool EstPropositionColisageEditee { get; set; }

        [DataMember]
        public bool EstEtiquettePaletteEditee { get; set; }

        [DataMember]
        public bool EstPackingListEditee { get; set; }

        [DataMember]
        public bool EstAvisExpeditionEditee { get; set; }

        [DataMember]
        public bool EstDAADSAEditee { get; set; }

        /// <summary>
        /// Indique si l'expédition a été expédiée
        /// </summary>
        [DataMember]
        public bool EstExpedie { get; set; }

        /// <summary>
        /// Détails des consignes de l'expédition
        /// </summary>
        [DataMember]
        public string ConsignesExpedition { get; set; }

        /// <summary>
        /// Informant logements des documents qui ont été fournis au transporteur lors de cette expédition
        /// Ex : CMR, lettres de voiture
        /// </summary>
        [DataMember]
        public string CMRDocsFournis { get; set; }

        [DataMember]
        public Guid? TransporteurId { get; set; }

        /// <summary>
        /// Date de la livraison
        /// </summary>
        [DataMember]
        public DateTime DtLivraison { get; set; }

        [DataMember]
        public int NrOrdre { get; set; }

    }

    /// <summary>
    /// Classe de description de la colonne NrOrdre sur une RG
    /// </summary>
    public class DocumentExpeditionBaseRGIteration : RGIterationBase
    {
        #region Implementation of RGIterationBase

        /// <summary>
        /// Nom identifies this iteration source; keep it stable because it is matched by name.
        /// </summary>
        public override string Nom
        {
            get { return "DocumentExpedition"; }
        }

        #endregion

        public DocumentExpeditionBaseRGIteration(string alias)
        {
            // The alias is passed through so the field resolves against the caller's table alias
            // in the generated query.
            TableDocumentExpedition tableDocExp = new TableDocumentExpedition(alias);
            Champs.Add(new RGChampBase() { NomId = "NrDocument", TypeValeur = typeof(Int32), ChampBDD = new Common.FieldDescription("NrOrdre", tableDocExp) });
        }
    }
}
