/*
 * Supplies a fixed set of string names, one per property, covering document, parcel, article,
 * packaging, weight, address and sort values for the shipping slip. The class holds no state and
 * every getter returns a literal, so properties can be read in any order and as often as needed
 * with the same result. Each property is virtual, so a derived class can replace any single name
 * while inheriting the rest. Several names are the long forms of the short keys in
 * BordereauExpeditionBaseRGChampCst, whose remarks pair MemeColis with "BordExpedMemeColis" and
 * CodeArticleTri with "TechniqueExpedArticTri".
 */
namespace Lanlavik.GC.GestionCom.Expeditions {
    /// <summary>
    /// The class is neither static nor sealed, so callers may hold a subclass instance. Reading
    /// names through the instance, rather than copying these literals, keeps any override in
    /// effect.
    /// </summary>
    public class BordereauExpeditionBaseRGChampReserve {

        /// <summary>
        /// This name and the two identifier names below share the "TechniqueExped_" prefix, while
        /// most other names here use "BordExped".
        /// </summary>
        public virtual string ColisageId {
            get {
                return "TechniqueExped_ExpColisageId";
            }
        }

        public virtual string ColisPanache {
            get {
                return "BordExpedColisPanache";
            }
        }

        /// <summary>
        /// Returns the same string as ColisCompose. Overriding only one of the two makes them
        /// differ, so override both if they must stay equal.
        /// </summary>
        public virtual string ArticleCompose {
            get {
                return "BordExpedColisCompose";
            }
        }

        public virtual string DocumentId {
            get {
                return "TechniqueExped_DocumentId";
            }
        }

        public virtual string DocDetailId {
            get {
                return "TechniqueExped_DocDetailId";
            }
        }

        public virtual string CodeArticle {
            get {
                return "BordExpedArtic";
            }
        }

        /// <summary>
        /// This is separate from CodeArticle. The sort variant uses the "TechniqueExped" prefix,
        /// and BordereauExpeditionBaseRGChampCst.CodeArticleTri cites it in its remarks.
        /// </summary>
        public virtual string CodeArticleTri {
            get {
                return "TechniqueExpedArticTri";
            }
        }

        public virtual string MemeColis {
            get {
                return "BordExpedMemeColis";
            }
        }

        public virtual string CondiEmbal {
            get {
                return "BordExpedCondiEmbal";
            }
        }

        /// <summary>
        /// This name and the four document totals after it all end in "DuDocen", which the
        /// line-level names below do not.
        /// </summary>
        public virtual string VolumeDocument {
            get {
                return "BordExpedVolumeDuDocen";
            }
        }

        public virtual string PoidsBrutDocument {
            get {
                return "BordExpedPoidsDuDocen";
            }
        }

        public virtual string PoidsNetDocument {
            get {
                return "BordExpedPoidsNetDuDocen";
            }
        }

        public virtual string QuantiteDocument {
            get {
                return "BordExpedQteDuDocen";
            }
        }

        public virtual string QuantiteEq75Document {
            get {
                return "BordExpedEq75DuDocen";
            }
        }

        /// <summary>
        /// TypeCirculation and EtatFiscal are the long names for the keys of the same name in
        /// BordereauExpeditionBaseRGChampCst. Each one adds only the "BordExped" prefix.
        /// </summary>
        public virtual string TypeCirculation {
            get {
                return "BordExpedTypeCirculation";
            }
        }

        public virtual string EtatFiscal {
            get {
                return "BordExpedEtatFiscal";
            }
        }

        public virtual string NbLignesDocument {
            get {
                return "BordExpedNbLigne";
            }
        }

        public virtual string ColisageNbColis {
            get {
                return "BordExpedNbColis";
            }
        }

        public virtual string ColisageQtParColis {
            get {
                return "BordExpedQtParColis";
            }
        }

        public virtual string ColisageDetailQte {
            get {
                return "BordExpedQte";
            }
        }

        public virtual string ColisageDetailVolume {
            get {
                return "BordExpedVolume";
            }
        }

        public virtual string ColisageDetailQuantiteEq75 {
            get {
                return "BordExpedQuantiteEq75";
            }
        }

        /// <summary>
        /// Same string as ArticleCompose above, so both properties resolve to one name unless a
        /// subclass overrides one of them.
        /// </summary>
        public virtual string ColisCompose {
            get {
                return "BordExpedColisCompose";
            }
        }

        public virtual string NrDocument {
            get {
                return "BordExpedDocen";
            }
        }

        public virtual string TypeDocument {
            get {
                return "BordExpedTypDoc";
            }
        }

        public virtual string TypePortLibelle {
            get {
                return "BordExpedLibTypPort";
            }
        }

        public virtual string Societe {
            get {
                return "BordExpedSocie";
            }
        }

        public virtual string Client {
            get {
                return "BordExpedClien";
            }
        }

        public virtual string Conditionnement {
            get {
                return "BordExpedCondi";
            }
        }

        public virtual string ConditionnementLibelle {
            get {
                return "BordExpedLibelleCondi";
            }
        }

        public virtual string Emballage {
            get {
                return "BordExpedEmbal";
            }
        }

        public virtual string EmballageLibelle {
            get {
                return "BordExpedLibelleEmbal";
            }
        }

        /// <summary>
        /// The three Interop names and InteropSocieteDocumentId are returned with no prefix,
        /// exactly matching their property names.
        /// </summary>
        public virtual string InteropProduitId {
            get {
                return "InteropProduitId";
            }
        }

        public virtual string InteropCondiProduitId {
            get {
                return "InteropCondiProduitId";
            }
        }

        public virtual string InteropEmbalProduitId {
            get {
                return "InteropEmbalProduitId";
            }
        }

        public virtual string InteropSocieteDocumentId {
            get {
                return "InteropSocieteDocumentId";
            }
        }

        /// <summary>
        /// The "Docen_" and "Docli_" names here and below use a different prefix family from the
        /// "BordExped" names.
        /// </summary>
        public virtual string DocenOrdreLiv {
            get {
                return "Docen_OrdreLiv";
            }
        }

        public virtual string BordExpedNrColisDiff {
            get {
                return "BordExpedNrColisDiff";
            }
        }

        public virtual string DocliPuHt {
            get {
                return "Docli_PuHt";
            }
        }

        public virtual string ColisageDetailArtAssEnId {
            get {
                return "ColisageDetailArtAssEnId";
            }
        }

        public virtual string ColisageDetailLibarId {
            get {
                return "ColisageDetailLibarId";
            }
        }

        public virtual string LibarLib {
            get {
                return "Docli_LibarLib";
            }
        }

        public virtual string ArticleLibarLib {
            get {
                return "ArticleLibar_Lib";
            }
        }

        /// <summary>
        /// Propriétaire : Code de substitution
        /// </summary>
        public virtual string BordExpedLibSubst {
            // The returned string is identical to the property name.
            get {
                return "BordExpedLibSubst";
            }
        }
        /// <summary>
        /// Propriétaire : Lot
        /// </summary>
        public virtual string DocliLot {
            get {
                return "Docli_Lot";
            }
        }

        /// <summary>
        /// The property name contains "Embal", but the string it returns does not: it is
        /// "BordExpedCubage".
        /// </summary>
        public virtual string BordExpedEmbalCubage {
            get {
                return "BordExpedCubage";
            }
        }

        public virtual string BordExpedTypeTitre {
            get {
                return "BordExpedTypeTitre";
            }
        }

        /// <summary>
        /// The four sort names use the longer "BordExpedition_" prefix. Their suffixes match the
        /// short keys TriDocument, TriArticleEmballageTitreMvt, TriTiersLivre and TriTransporteur
        /// in BordereauExpeditionBaseRGChampCst.
        /// </summary>
        public virtual string BordExpedTriDocument {
            get {
                return "BordExpedition_TriDocument";
            }
        }

        public virtual string BordExpedTriArticleEmballageTitreMvt {
            get {
                return "BordExpedition_TriArticleEmballageTitreMvt";
            }
        }

        public virtual string BordExpedTriTiersLivre {
            get {
                return "BordExpedition_TriTiersLivre";
            }
        }

        public virtual string BordExpedTriTransporteur {
            get {
                return "BordExpedition_TriTransporteur";
            }
        }

        public virtual string BordExpedCapaciteTheorique {
            get {
                return "BordExpedCapaciteTheorique";
            }
        }

        /// <summary>
        /// This is the long name for the ConsignePreparation key in
        /// BordereauExpeditionBaseRGChampCst. That key's summary says it indicates whether the
        /// packing follows the order-preparation instructions.
        /// </summary>
        public virtual string BordExpedConsignePreparation {
            get {
                return "BordExpedConsignePreparation";
            }
        }

        /// <summary>
        /// Propriétaire : Adresse livraison
        /// </summary>
        public virtual string AdresseSocieDocAdresseSeule {
            // The value combines the "Adres_", "Socie_" and "Doc_" segments. Unlike the other
            // names, it is built from underscore-separated parts.
            get {
                return "Adres_Socie_Doc_AdresseSeule";
            }
        }

        /// <summary>
        /// Propriétaire : Code type tiers livré entreprise
        /// </summary>
        public virtual string TypeEntrepriseTiersDoc {
            // Returns "Clien_TypeTiers", the same value as
            // BordereauExpeditionBaseRGChampCst.TypeTiers. For this entry, the name and the short
            // key are the same string, so changing one without the other breaks their equality.
            get {
                return "Clien_TypeTiers";
            }
        }
    }
}
