/*
 * Holds the lookup keys for the commercial-management module's blocking error messages, grouped
 * into nested static classes by area: stock inventory, cellar register, stock movements,
 * documents, payments, point-of-sale cash desk, tickets and third-party work. Each public field is
 * a static readonly string whose value is a dotted key, not the message text. Callers hand that
 * key to a resource lookup and must qualify the field with its nested class, as in
 * BusinessErrorResGestionCom.Ticket.TicketInexistant. Nothing here changes after type
 * initialization, so no call order applies. Most keys are written out literally, while
 * MvtStockDetail builds most of its keys from a private prefix.
 */
using System;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Classe regroupant les constantes de messages bloquants des gestion commerciale
    /// </summary>
    public static partial class BusinessErrorResGestionCom
    {
        public static partial class Inventaire
        {
            #region Ressources GestionCom.Stock.Erreur.Inventaire.

            /// <summary>
            /// In this group each key is GestionCom.Stock.Erreur.Inventaire. followed by the field
            /// name, so SuppressionImpossible maps to
            /// GestionCom.Stock.Erreur.Inventaire.SuppressionImpossible. Only the string value
            /// takes part in a resource lookup. Renaming a field therefore leaves lookups working,
            /// while editing the string means the resource entry must carry the new text.
            /// </summary>
            public static readonly string SuppressionImpossible = "GestionCom.Stock.Erreur.Inventaire.SuppressionImpossible";
            public static readonly string SuppressionLigneImpossible = "GestionCom.Stock.Erreur.Inventaire.SuppressionLigneImpossible";
            public static readonly string AucuneLigneInventaire = "GestionCom.Stock.Erreur.Inventaire.AucuneLigneInventaire";
            public static readonly string LigneIncomplete = "GestionCom.Stock.Erreur.Inventaire.LigneIncomplete";
            public static readonly string CuveeObligatoire = "GestionCom.Stock.Erreur.Inventaire.CuveeObligatoire";
            public static readonly string DepotNonFiscal = "GestionCom.Stock.Erreur.Inventaire.DepotNonFiscal";
            public static readonly string MoisSuivantCloture = "GestionCom.Stock.Erreur.Inventaire.MoisSuivantCloture";
            public static readonly string InventaireFinCpgDepotExistant = "GestionCom.Stock.Erreur.Inventaire.InventaireFinCpgDepotExistant";
            public static readonly string InventaireFinCpgExistant = "GestionCom.Stock.Erreur.Inventaire.InventaireFinCpgExistant";

            /// <summary>
            /// Inventaire is declared partial, like its outer class, so fields can be added to it
            /// from another part of BusinessErrorResGestionCom. The compiler rejects a field name
            /// declared in two parts. It does not reject two different fields that hold the same
            /// key string.
            /// </summary>
            public static readonly string InventaireExistant = "GestionCom.Stock.Erreur.Inventaire.InventaireExistant";
            public static readonly string VolumeCalculeIncorrectFmt = "GestionCom.Stock.Erreur.Inventaire.VolumeCalculeIncorrectFmt";
            public static readonly string DateInventairePosterieure = "GestionCom.Stock.Erreur.Inventaire.DateInventairePosterieure";
            public static readonly string AvertExclusionLignesDejaExistantes = "GestionCom.Stock.Erreur.Inventaire.AvertExclusionLignesDejaExistantes";
            public static readonly string LigneDejaExistante = "GestionCom.Stock.Erreur.Inventaire.LigneDejaExistante";
            public static readonly string InventaireRegulierEntrFiscPerteMensuelles = "GestionCom.Stock.Erreur.Inventaire.InventaireRegulierEntrFiscPerteMensuelles";
            public static readonly string ArticlesInutilisables = "GestionCom.Stock.Erreur.Inventaire.ArticlesInutilisables";
            public static readonly string DernierJourCampagneInventaireRegulier = "GestionCom.Stock.Erreur.Inventaire.DernierJourCampagneInventaireRegulier";
            /// <summary>
            /// Another field named QuantiteNegative exists in MvtEspece with a different key.
            /// Because each nested class is its own scope, the names do not clash, but an
            /// unqualified reference inside one class always resolves to that class's own field.
            /// </summary>
            public static readonly string QuantiteNegative = "GestionCom.Stock.Erreur.Inventaire.QuantiteNegative";
            public static readonly string DepotsEntrepotFiscal = "GestionCom.Stock.Erreur.Inventaire.DepotsEntrepotFiscal";
            public static readonly string StockParEtatFiscalDifferent = "GestionCom.Stock.Erreur.Inventaire.StockParEtatFiscalDifferent";
            public static readonly string InventairePosterieurAutreEtatFiscal = "GestionCom.Stock.Erreur.Inventaire.InventairePosterieurAutreEtatFiscal";
            public static readonly string InventairePreconise = "GestionCom.Stock.Erreur.Inventaire.InventairePreconise";
            public static readonly string InventaireFinCpgDRMNonCloture = "GestionCom.Stock.Erreur.Inventaire.InventaireFinCpgDRMNonCloture";
            public static readonly string IncoherenceParametrageCapsule = "GestionCom.Stock.Erreur.Inventaire.IncoherenceParametrageCapsule";
            public static readonly string IncoherenceParametrageCapsuleCRD = "GestionCom.Stock.Erreur.Inventaire.IncoherenceParametrageCapsuleCRD";
            public static readonly string CorrespondanceDateInventaireCRD = "GestionCom.Stock.Erreur.Inventaire.CorrespondanceDateInventaireCRD";

            /// <summary>
            /// These are static readonly rather than const. An assembly that references them reads
            /// the value at run time instead of copying it in at compile time. They also cannot
            /// appear where C# requires a constant, such as a switch case label or an attribute
            /// argument.
            /// </summary>
            public static readonly string ExistanceDateInventaireCRD = "GestionCom.Stock.Erreur.Inventaire.ExistanceDateInventaireCRD";
            public static readonly string ErreurCorrespondanceDateInventaireCRD = "GestionCom.Stock.Erreur.Inventaire.ErreurCorrespondanceDateInventaireCRD";
            public static readonly string LotObligatoireLieACuverie = "GestionCom.Stock.Erreur.Inventaire.LotObligatoireLieACuverie";
            public static readonly string EditionDefinitive = "GestionCom.Stock.Erreur.Inventaire.EditionDefinitive";
            public static readonly string ObservationObligatoire = "GestionCom.Stock.Erreur.Inventaire.ObservationObligatoire";
            public static readonly string DematDRMDemarre = "GestionCom.Stock.Erreur.Inventaire.DematDRMDemarre";
            public static readonly string DetentionIncoherente = "GestionCom.Stock.Erreur.Inventaire.DetentionIncoherente";
            public static readonly string DetentionAZero = "GestionCom.Stock.Erreur.Inventaire.DetentionAZero";
            public static readonly string ArretCommercialisationAZeroFmt = "GestionCom.Stock.Erreur.Inventaire.ArretCommercialisationAZeroFmt";
            public static readonly string CondiNonLogeFamilleUniquementAcquitte = "GestionCom.Stock.Erreur.Inventaire.CondiNonLogeFamilleUniquementAcquitte";
            public static readonly string DateInventaireCRDIncoherente = "GestionCom.Stock.Erreur.Inventaire.DateInventaireCRDIncoherente";

            public static readonly string QteNonNullePourTypeCommercialisationInterditFmt = "GestionCom.Stock.Erreur.Inventaire.QteNonNullePourTypeCommercialisationInterditFmt";
            public static readonly string TransfertStockNonCommercialisableObligatoire = "GestionCom.Stock.Erreur.Inventaire.TransfertStockNonCommercialisableObligatoire";
            public static readonly string InscriptionPertesIncompatiblesRCAFmt = "GestionCom.Stock.Erreur.Inventaire.InscriptionPertesIncompatiblesRCAFmt";
            /// <summary>
            /// LigneDejaExistanteDoublon is a separate key from LigneDejaExistante. Both end in
            /// their own field names, so the resource set needs an entry for each one.
            /// </summary>
            public static readonly string LigneDejaExistanteDoublon = "GestionCom.Stock.Erreur.Inventaire.LigneDejaExistanteDoublon";
            public static readonly string AjoutLigneTypeCommercialisationFmt = "GestionCom.Stock.Erreur.Inventaire.AjoutLigneTypeCommercialisationFmt";

            public static readonly string StockImpossibleSurLotNonCommercialisable = "GestionCom.Stock.Erreur.Inventaire.StockImpossibleSurLotNonCommercialisable";

            #endregion
        }

        public static class RegistreCave
        {
            #region Ressources GestionCom.Stock.Erreur.RegistreCave.

            /// <summary>
            /// The cellar-register keys sit under the same GestionCom.Stock.Erreur root as
            /// Inventaire, with RegistreCave as the next segment. For example, CodeGCExisteDeja
            /// becomes GestionCom.Stock.Erreur.RegistreCave.CodeGCExisteDeja. The last segment
            /// equals the field name in each of the ten entries.
            /// </summary>
            public static readonly string CodeGCExisteDeja = "GestionCom.Stock.Erreur.RegistreCave.CodeGCExisteDeja";
            public static readonly string CodeGCObligatoire = "GestionCom.Stock.Erreur.RegistreCave.CodeGCObligatoire";
            public static readonly string EcritureExportModifiee = "GestionCom.Stock.Erreur.RegistreCave.EcritureExportModifiee";
            public static readonly string ExportAbandon = "GestionCom.Stock.Erreur.RegistreCave.ExportAbandon";
            public static readonly string ImpressionAbandon = "GestionCom.Stock.Erreur.RegistreCave.ImpressionAbandon";
            public static readonly string PDFInexistant = "GestionCom.Stock.Erreur.RegistreCave.PDFInexistant";
            public static readonly string DtLiaisonIncorrecte = "GestionCom.Stock.Erreur.RegistreCave.DtLiaisonIncorrecte";
            public static readonly string ConvV11Incomplete = "GestionCom.Stock.Erreur.RegistreCave.ConvV11Incomplete";
            public static readonly string StockTireBouche = "GestionCom.Stock.Erreur.RegistreCave.StockTireBouche";
            public static readonly string CompoCodeContientFamille = "GestionCom.Stock.Erreur.RegistreCave.CompoCodeContientFamille";

            #endregion
        }

        public static class CalculPmpa
        {
            #region Ressources GestionCom.Stock.Erreur.CalculPmpa.

            /// <summary>
            /// CalculPmpa keeps the GestionCom.Stock.Erreur root, so its keys differ from the
            /// Inventaire and RegistreCave keys only from the fourth segment on. ExerciceExistePas,
            /// for example, is stored as GestionCom.Stock.Erreur.CalculPmpa.ExerciceExistePas.
            /// </summary>
            public static readonly string ExerciceExistePas = "GestionCom.Stock.Erreur.CalculPmpa.ExerciceExistePas";
            public static readonly string ModifPendantCalculFmt = "GestionCom.Stock.Erreur.CalculPmpa.ModifPendantCalculFmt";
            public static readonly string SaisieMetierManquante = "GestionCom.Stock.Erreur.CalculPmpa.SaisieMetierManquante";

            #endregion
        }

        public static class FamArt
        {
            #region Ressources GestionCom.Stock.Erreur.FamArt.

            /// <summary>
            /// These two keys follow the root-plus-group-plus-field-name pattern with FamArt as the
            /// group segment. A field called ModificationImpossible could be added to another
            /// nested class without conflict, since each class scopes its own members.
            /// </summary>
            public static readonly string ModificationImpossible = "GestionCom.Stock.Erreur.FamArt.ModificationImpossible";
            public static readonly string Introuvable = "GestionCom.Stock.Erreur.FamArt.Introuvable";

            #endregion
        }

        public static class ImpressionAvanceeStock
        {
            #region Ressources GestionCom.Stock.Erreur.ImpressionAvanceeStock.

            /// <summary>
            /// LibelleObligatoire also appears in MvtEspece and Gratuite. Each copy holds a
            /// different key, so choosing the wrong class for a caller yields another group's
            /// message entry rather than a compile error.
            /// </summary>
            public static readonly string FormatFichierXMLIncorrect = "GestionCom.Stock.Erreur.ImpressionAvanceeStock.FormatFichierXMLIncorrect";
            public static readonly string LibelleObligatoire = "GestionCom.Stock.Erreur.ImpressionAvanceeStock.LibelleObligatoire";
            public static readonly string SelectionColEtatFiscMvtImpossible = "GestionCom.Stock.Erreur.ImpressionAvanceeStock.SelectionColEtatFiscMvtImpossible";
            public static readonly string SelectionColLotCodeMvtImpossible = "GestionCom.Stock.Erreur.ImpressionAvanceeStock.SelectionColLotCodeMvtImpossible";

            #endregion
        }

        public static class Document
        {
            private const string ResourceContext = "GestionCom.Documents.Erreur.Document";

            #region Ressources Documents GestionCom.Documents.Erreur.Document.

            /// <summary>
            /// The Document group moves to the GestionCom.Documents.Erreur root. Each public key is
            /// a complete literal; Article289, for instance, is stored as
            /// GestionCom.Documents.Erreur.Document.Article289. In all seven keys the final segment
            /// equals the field name, including the underscore in InterdictionPaysUE_HUE.
            /// </summary>
            public static readonly string InterdictionPaysUE_HUE = "GestionCom.Documents.Erreur.Document.InterdictionPaysUE_HUE";
            public static readonly string SuppressionImpossibleDocumentPasDernier = "GestionCom.Documents.Erreur.Document.SuppressionImpossibleDocumentPasDernier";
            public static readonly string SuppressionImpossibleDocumentEnvoyeSiteCentral = "GestionCom.Documents.Erreur.Document.SuppressionImpossibleDocumentEnvoyeSiteCentral";
            public static readonly string SuppressionImpossibleDocumentComptabilise = "GestionCom.Documents.Erreur.Document.SuppressionImpossibleDocumentComptabilise";
            public static readonly string Article289 = "GestionCom.Documents.Erreur.Document.Article289";
            public static readonly string ModificationImpossibleDocumentDefinitif = "GestionCom.Documents.Erreur.Document.ModificationImpossibleDocumentDefinitif";
            public static readonly string ProduitRCAEtArticleAssocieInterditFmt = "GestionCom.Documents.Erreur.Document.ProduitRCAEtArticleAssocieInterditFmt";

            #endregion
        }

        #region Ressources de MvtStockDetail.
        public static class MvtStockDetail
        {
            /// <summary>
            /// The trailing dot here is what separates the group from the entry name when the keys
            /// below are concatenated. For example, MvtStockDetailResx + "LotObligatoireFmt" yields
            /// GestionCom.Stock.Erreur.MvtStockDetail.LotObligatoireFmt. Without the dot the two
            /// segments would run together. Because the prefix is a const and the suffix a literal,
            /// each concatenation is a constant expression evaluated at compile time, so field
            /// initialization order does not matter.
            /// </summary>
            private const string MvtStockDetailResx = "GestionCom.Stock.Erreur.MvtStockDetail.";

            /// <summary>
            /// This key is written out in full, but it equals what MvtStockDetailResx +
            /// "ProduitInexistantFmt" would produce, so both styles give identical lookups within
            /// this group.
            /// </summary>
            public static readonly string ProduitInexistantFmt = "GestionCom.Stock.Erreur.MvtStockDetail.ProduitInexistantFmt";
            public static readonly string LotObligatoireFmt = MvtStockDetailResx + "LotObligatoireFmt";
            public static readonly string EmplacementObligatoireFmt = MvtStockDetailResx + "EmplacementObligatoireFmt";
            public static readonly string EmplacementNonGereFmt = MvtStockDetailResx + "EmplacementNonGereFmt";
            public static readonly string ConditionnementObligatoireFmt = MvtStockDetailResx + "ConditionnementObligatoireFmt";
            public static readonly string UniteStockDifferenteFmt = MvtStockDetailResx + "UniteStockDifferenteFmt";
            public static readonly string EtatFiscalObligatoireFmt = MvtStockDetailResx + "EtatFiscalObligatoireFmt";
            public static readonly string EtatFiscalIncoherentFmt = MvtStockDetailResx + "EtatFiscalIncoherentFmt";
            public static readonly string DetentionDroitObligatoireFmt = MvtStockDetailResx + "DetentionDroitObligatoireFmt";
            public static readonly string DetentionDroitIncoherentFmt = MvtStockDetailResx + "DetentionDroitIncoherentFmt";
            public static readonly string MillesimeObligatoireFmt = MvtStockDetailResx + "MillesimeObligatoireFmt";
            public static readonly string VolumeZeroFmt = MvtStockDetailResx + "VolumeZeroFmt";
            public static readonly string DegreObligatoireFmt = MvtStockDetailResx + "DegreObligatoireFmt";
            public static readonly string UniteStockObligatoireFmt = MvtStockDetailResx + "UniteStockObligatoireFmt";
            /// <summary>
            /// EtatFiscalObligatoire and EtatFiscalObligatoireFmt are two distinct keys that differ
            /// only by their final suffix, as are DetentionDroitObligatoire and
            /// DetentionDroitObligatoireFmt. The resource set needs one entry per key.
            /// </summary>
            public static readonly string EtatFiscalObligatoire = MvtStockDetailResx + "EtatFiscalObligatoire";
            public static readonly string DetentionDroitObligatoire = MvtStockDetailResx + "DetentionDroitObligatoire";
            public static readonly string ProduitSortirVrac = MvtStockDetailResx + "ProduitSortirVrac";
            public static readonly string LotCommercialisableInterditFmt = MvtStockDetailResx + "LotCommercialisableInterditFmt";
            public static readonly string LotCommercialisableObligatoireFmt = MvtStockDetailResx + "LotCommercialisableObligatoireFmt";
            public static readonly string VinAlcLogeTypeCommercialisableInterditFmt = MvtStockDetailResx + "VinAlcLogeTypeCommercialisableInterditFmt";
            public static readonly string GestionStockLotCommercialisableObligatoireFmt = MvtStockDetailResx + "GestionStockLotCommercialisableObligatoireFmt";
            public static readonly string DelaiCommercialisationIncompatibleFmt = MvtStockDetailResx + "DelaiCommercialisationIncompatibleFmt";

            /// <summary>
            /// The field is built the same way as the ones above it, giving
            /// GestionCom.Stock.Erreur.MvtStockDetail.DateSaisieAnterieurADateTirageFmt.
            /// </summary>
            public static readonly string DateSaisieAnterieurADateTirageFmt = MvtStockDetailResx + "DateSaisieAnterieurADateTirageFmt";
        }
        #endregion

        public static class Client
        {
            #region Ressources GestionCom.TPV.Erreur.Client.

            /// <summary>
            /// Client starts the groups rooted at GestionCom.TPV.Erreur, which FamTiers,
            /// OuvertureClotureCaisse, MvtEspece, RemisePied, Identification, ParamGenCaisse,
            /// Ticket and CatalogueTPV also use. For example, NbMaxAtteint maps to
            /// GestionCom.TPV.Erreur.Client.NbMaxAtteint.
            /// </summary>
            public static readonly string ClientCodeExisteDeja = "GestionCom.TPV.Erreur.Client.ClientCodeExisteDeja";
            public static readonly string NomClientVide = "GestionCom.TPV.Erreur.Client.NomClientVide";
            public static readonly string ClientCodeVide = "GestionCom.TPV.Erreur.Client.ClientCodeVide";
            public static readonly string NbMaxAtteint = "GestionCom.TPV.Erreur.Client.NbMaxAtteint";

            #endregion
        }

        public static class FamTiers
        {
            #region Ressources GestionCom.TPV.Erreur.FamTiers.

            /// <summary>
            /// Both keys follow the GestionCom.TPV.Erreur.FamTiers.&lt;field name&gt; pattern.
            /// HtTtcNonRenseigner, for example, is stored with exactly that spelling as its last
            /// segment.
            /// </summary>
            public static readonly string FamilleTiersNonDef = "GestionCom.TPV.Erreur.FamTiers.FamilleTiersNonDef";
            public static readonly string HtTtcNonRenseigner = "GestionCom.TPV.Erreur.FamTiers.HtTtcNonRenseigner";

            #endregion
        }

        public static class OuvertureClotureCaisse
        {
            #region Ressources GestionCom.TPV.Erreur.OuvertureClotureCaisse.

            /// <summary>
            /// SocieteObligatoire also exists in MvtEspece and Identification, and MontantPositif
            /// in MvtEspece, each with its own key. CaisseOuverte also exists in ParamGenCaisse
            /// under a ParamGenCaisse path. Callers pick the message set by the class they qualify
            /// with.
            /// </summary>
            public static readonly string SocieteObligatoire = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.SocieteObligatoire";
            public static readonly string MontantObligatoire = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.MontantObligatoire";
            public static readonly string MontantPositif = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.MontantPositif";
            public static readonly string CaisseFerme = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.CaisseFerme";
            public static readonly string CaisseClotureeTicket = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.CaisseClotureeTicket";
            public static readonly string CaisseOuverte = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.CaisseOuverte";
            public static readonly string CaisseClotureeMensuelle = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.CaisseClotureeMensuelle";
            /// <summary>
            /// CaisseClotureMensuelleNecessaire and CaisseCloturesMensuellesNecessaires are
            /// separate keys, singular and plural. Each needs its own resource entry.
            /// </summary>
            public static readonly string CaisseClotureMensuelleNecessaire = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.CaisseClotureMensuelleNecessaire";
            public static readonly string CaisseCloturesMensuellesNecessaires = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.CaisseCloturesMensuellesNecessaires";
            public static readonly string JustificationObligatoire = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.JustificationObligatoire";
            /// <summary>
            /// The key's last segment is ToutesCaissesOuvertes, without Deja. The lookup uses only
            /// this string, so the resource entry must carry the key as written, not the field
            /// name. The same holds for ToutesCaissesDejaFermees on the next line, whose key ends
            /// in ToutesCaissesFermees.
            /// </summary>
            public static readonly string ToutesCaissesDejaOuvertes = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.ToutesCaissesOuvertes";
            public static readonly string ToutesCaissesDejaFermees = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.ToutesCaissesFermees";
            public static readonly string ExisteDocNonCompt = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.ExisteDocNonCompt";

            #endregion
        }

        public static class MvtEspece
        {
            #region Ressources GestionCom.TPV.Erreur.MvtEspece.

            /// <summary>
            /// MontantPositif and MontantCaissePositif are distinct keys in this group.
            /// MontantPositif here also differs from OuvertureClotureCaisse.MontantPositif because
            /// the group segment is MvtEspece.
            /// </summary>
            public static readonly string MontantPositif = "GestionCom.TPV.Erreur.MvtEspece.MontantPositif";
            public static readonly string MontantCaissePositif = "GestionCom.TPV.Erreur.MvtEspece.MontantCaissePositif";
            public static readonly string SocieteObligatoire = "GestionCom.TPV.Erreur.MvtEspece.SocieteObligatoire";
            public static readonly string LibelleObligatoire = "GestionCom.TPV.Erreur.MvtEspece.LibelleObligatoire";
            public static readonly string CapaciteZoneDepasse = "GestionCom.TPV.Erreur.MvtEspece.CapaciteZoneDepasse";
            public static readonly string QuantiteNegative = "GestionCom.TPV.Erreur.MvtEspece.QuantiteNegative";
            public static readonly string NatureMvtObligatoire = "GestionCom.TPV.Erreur.MvtEspece.NatureMvtObligatoire";
            #endregion
        }

        public static class RemisePied
        {
            #region Ressources GestionCom.TPV.Erreur.RemisePied.

            /// <summary>
            /// Each of the four keys is GestionCom.TPV.Erreur.RemisePied. followed by the field
            /// name. Taux, for example, is stored as GestionCom.TPV.Erreur.RemisePied.Taux.
            /// </summary>
            public static readonly string MontantSup = "GestionCom.TPV.Erreur.RemisePied.MontantSup";
            public static readonly string MontantInf = "GestionCom.TPV.Erreur.RemisePied.MontantInf";
            public static readonly string Taux = "GestionCom.TPV.Erreur.RemisePied.Taux";
            public static readonly string CategorieTarifaire = "GestionCom.TPV.Erreur.RemisePied.CategorieTarifaire";

            #endregion
        }

        public static class Gratuite
        {
            /// <summary>
            /// Although it sits among the point-of-sale groups, Gratuite uses the
            /// GestionCom.Documents.Erreur root shared with Document. CodeObligatoire here also
            /// differs from Identification.CodeObligatoire, whose key is on a TPV path.
            /// </summary>
            public static readonly string CodeExistant = "GestionCom.Documents.Erreur.Gratuite.CodeExistant";
            public static readonly string LibelleExistant = "GestionCom.Documents.Erreur.Gratuite.LibelleExistant";
            public static readonly string CodeObligatoire = "GestionCom.Documents.Erreur.Gratuite.CodeObligatoire";
            public static readonly string LibelleObligatoire = "GestionCom.Documents.Erreur.Gratuite.LibelleObligatoire";
        }

        public static class Identification
        {
            #region Ressources GestionCom.TPV.Erreur.IdentificationTPV.

            /// <summary>
            /// The class is called Identification, but its keys use the segment IdentificationTPV.
            /// MdpIncorrect, for example, is stored as
            /// GestionCom.TPV.Erreur.IdentificationTPV.MdpIncorrect. Resource entries follow the
            /// key text, not the class name.
            /// </summary>
            public static readonly string MdpIncorrect = "GestionCom.TPV.Erreur.IdentificationTPV.MdpIncorrect";
            public static readonly string MdpObligatoire = "GestionCom.TPV.Erreur.IdentificationTPV.MdpObligatoire";
            public static readonly string CodeObligatoire = "GestionCom.TPV.Erreur.IdentificationTPV.CodeObligatoire";
            public static readonly string SocieteObligatoire = "GestionCom.TPV.Erreur.IdentificationTPV.SocieteObligatoire";
            #endregion
        }

        public static class Reglement
        {
            #region Ressources GestionCom.Reglements.Erreur.Reglement.

            /// <summary>
            /// Reglement and ModeReglement share the GestionCom.Reglements.Erreur root and differ
            /// only in the group segment. ReglementAZero, for example, is stored as
            /// GestionCom.Reglements.Erreur.Reglement.ReglementAZero.
            /// </summary>
            public static readonly string NePasGenererEcart = "GestionCom.Reglements.Erreur.Reglement.NePasGenererEcart";
            public static readonly string AucunReglement = "GestionCom.Reglements.Erreur.Reglement.AucunReglement";
            public static readonly string ReglementAZero = "GestionCom.Reglements.Erreur.Reglement.ReglementAZero";
            
            #endregion
        }

        public static class ParamGenCaisse
        {
            #region Ressources GestionCom.TPV.Erreur.ParamGenCaisse.

            /// <summary>
            /// This is the largest point-of-sale group. Most keys are
            /// GestionCom.TPV.Erreur.ParamGenCaisse. followed by the field name, for example
            /// FormeImpressionObligatoire. The entries that leave that pattern are commented where
            /// they occur.
            /// </summary>
            public static readonly string FormeImpressionObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.FormeImpressionObligatoire";
            public static readonly string ClientPassageObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.ClientPassageObligatoire";
            public static readonly string MontantMaxPositifObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.MontantMaxPositifObligatoire";
            public static readonly string MontantMaxPositif = "GestionCom.TPV.Erreur.ParamGenCaisse.MontantMaxPositif";
            public static readonly string ModeReglementEspeceObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.ModeReglementEspeceObligatoire";
            public static readonly string ProduitPrefObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.ProduitPrefObligatoire";
            public static readonly string ProduitObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.ProduitObligatoire";
            public static readonly string ProduitDejaUtilise = "GestionCom.TPV.Erreur.ParamGenCaisse.ProduitDejaUtilise";
            /// <summary>
            /// UnModeReglementCompteAssocie is a different key from
            /// ModeReglement.ModeReglementCompteAssocie. The two also sit under different roots
            /// (TPV versus Reglements).
            /// </summary>
            public static readonly string UnModeReglementCompteAssocie = "GestionCom.TPV.Erreur.ParamGenCaisse.UnModeReglementCompteAssocie";
            public static readonly string CategTarifaireRemiseQtte = "GestionCom.TPV.Erreur.ParamGenCaisse.CategTarifaireRemiseQtte";
            public static readonly string DepotGereEmplacement = "GestionCom.TPV.Erreur.ParamGenCaisse.DepotGereEmplacement";
            public static readonly string NbExemplaireObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.NbExemplaireObligatoire";
            public static readonly string AucunFormatEnUtilisation = "GestionCom.TPV.Erreur.ParamGenCaisse.AucunFormatEnUtilisation";
            public static readonly string ChevauchementCodeBarre = "GestionCom.TPV.Erreur.ParamGenCaisse.ChevauchementCodeBarre";
            public static readonly string LibelleTPVObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.LibelleTPVObligatoire";
            public static readonly string CaracteristiqueObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.CaracteristiqueObligatoire";
            public static readonly string PortCOMPasTrouve = "GestionCom.TPV.Erreur.ParamGenCaisse.PortCOMPasTrouve";
            public static readonly string PortCOMPasTrouveTest = "GestionCom.TPV.Erreur.ParamGenCaisse.PortCOMPasTrouveTest";
            public static readonly string LibelleEtCompteObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.LibelleEtCompteObligatoire";
            /// <summary>
            /// The key's last segment is spelled TauxTvaObligatoire, in a different letter case
            /// from the field name TauxTVAObligatoire. An ordinal string comparison treats those
            /// two spellings as different, so the resource entry must match the key text.
            /// </summary>
            public static readonly string TauxTVAObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.TauxTvaObligatoire";
            public static readonly string MvtEspeceImpossibleParDefaut = "GestionCom.TPV.Erreur.ParamGenCaisse.MvtEspeceImpossibleParDefaut";
            public static readonly string MvtEspeceImpossibleInutilisable = "GestionCom.TPV.Erreur.ParamGenCaisse.MvtEspeceImpossibleInutilisable";
            public static readonly string CategorieUtilisableParEntrepriseObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.CategorieUtilisableParEntrepriseObligatoire";
            public static readonly string AffectationMultiplePortCom = "GestionCom.TPV.Erreur.ParamGenCaisse.AffectationMultiplePortCom";
            public static readonly string PortComObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.PortComObligatoire";
            public static readonly string LibelleExisteDeja = "GestionCom.TPV.Erreur.ParamGenCaisse.LibelleExisteDeja";
            public static readonly string LibelleExisteDejaInutilisable = "GestionCom.TPV.Erreur.ParamGenCaisse.LibelleExisteDejaInutilisable";
            public static readonly string CaisseOuverte = "GestionCom.TPV.Erreur.ParamGenCaisse.CaisseOuverte";
            public static readonly string NombreMaxCaisse = "GestionCom.TPV.Erreur.ParamGenCaisse.NombreMaxCaisse";
            public static readonly string ParametrageDejaExistant = "GestionCom.TPV.Erreur.ParamGenCaisse.ParametrageDejaExistant";
            public static readonly string DuplicationPasRealisee = "GestionCom.TPV.Erreur.ParamGenCaisse.DuplicationPasRealisee";
            /// <summary>
            /// From here through ImprimanteFactureNonDisponible, the keys sit under
            /// GestionCom.TPV.Erreur.Ticket with names of their own. DeviseSymbole, for example, is
            /// stored as GestionCom.TPV.Erreur.Ticket.ParametrageSymboleDevise. They share a path
            /// with the Ticket class's keys, so a new Ticket key must not reuse one of these five
            /// segments.
            /// </summary>
            public static readonly string DeviseSymbole = "GestionCom.TPV.Erreur.Ticket.ParametrageSymboleDevise";
            public static readonly string NbDecimalesPrixU = "GestionCom.TPV.Erreur.Ticket.ParametrageNbDecimalePrixU";
            public static readonly string FormatDesNombres = "GestionCom.TPV.Erreur.Ticket.ParametrageFormatDesNombres";
            public static readonly string ImprimanteTicketNonDisponible = "GestionCom.TPV.Erreur.Ticket.ImprimanteTicketNonDisponible";
            public static readonly string ImprimanteFactureNonDisponible = "GestionCom.TPV.Erreur.Ticket.ImprimanteFactureNonDisponible";
            /// <summary>
            /// From this entry on, the keys return to the GestionCom.TPV.Erreur.ParamGenCaisse
            /// path. The last segment equals the field name for both this field and
            /// CategorieTarifaireObligatoire.
            /// </summary>
            public static readonly string SynchronisationParametrageModeRglt = "GestionCom.TPV.Erreur.ParamGenCaisse.SynchronisationParametrageModeRglt";
            public static readonly string CategorieTarifaireObligatoire = "GestionCom.TPV.Erreur.ParamGenCaisse.CategorieTarifaireObligatoire";

            #endregion
        }

        public static class TravauxClientFournisseur
        {
            #region Ressources GestionCom.Tiers.TravauxClientFournisseur.

            /// <summary>
            /// These keys use the GestionCom.Tiers.TravauxClientFournisseur root, which has no
            /// Erreur segment. DateInvalide sits directly under it, while every other key in the
            /// group repeats TravauxClientFournisseur. For example, AucunTiersSelectionne is stored
            /// as
            /// GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.AucunTiersSelectionne,
            /// and the resource entries must use these exact paths.
            /// </summary>
            public static readonly string DateInvalide = "GestionCom.Tiers.TravauxClientFournisseur.DateInvalide";
            public static readonly string AucunTiersSelectionne = "GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.AucunTiersSelectionne";
            public static readonly string PlusieursTiersSelectionnesHistorique = "GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.PlusieursTiersSelectionnesHistorique";
            public static readonly string PlusieursTiersSelectionnesGrandLivre = "GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.PlusieursTiersSelectionnesGrandLivre";
            public static readonly string TiersAPasDepot = "GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.TiersAPasDepot";
            /// <summary>
            /// The PlusieursTiersSelectionnes keys differ only by their final word (Stock, Facture,
            /// Livraison, Commande, Reservation, Devis, plus Historique and GrandLivre above). Each
            /// one is a separate resource entry.
            /// </summary>
            public static readonly string PlusieursTiersSelectionnesStock = "GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.PlusieursTiersSelectionnesStock";
            public static readonly string PlusieursTiersSelectionnesFacture = "GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.PlusieursTiersSelectionnesFacture";
            public static readonly string PlusieursTiersSelectionnesLivraison = "GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.PlusieursTiersSelectionnesLivraison";
            public static readonly string PlusieursTiersSelectionnesCommande = "GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.PlusieursTiersSelectionnesCommande";
            public static readonly string PlusieursTiersSelectionnesReservation = "GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.PlusieursTiersSelectionnesReservation";
            public static readonly string PlusieursTiersSelectionnesDevis = "GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.PlusieursTiersSelectionnesDevis";
            public static readonly string OngletListeTemporaireCreer = "GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.OngletListeTemporaireCreer";
            #endregion
        }

        /// <summary>
        /// Classe des ressources des messages de ticket
        /// </summary>
        public static class Ticket
        {
            #region Ressources GestionCom.TPV.Erreur.Ticket.
            /// <summary>
            /// Ticket keys follow GestionCom.TPV.Erreur.Ticket.&lt;field name&gt;; QuantiteSupZero,
            /// for example, is stored as GestionCom.TPV.Erreur.Ticket.QuantiteSupZero. The same
            /// path also holds five keys declared in ParamGenCaisse, so the key set under this path
            /// spans both classes.
            /// </summary>
            public static readonly string QuantiteSupZero = "GestionCom.TPV.Erreur.Ticket.QuantiteSupZero";
            public static readonly string PrixUnitaireNegatif = "GestionCom.TPV.Erreur.Ticket.PrixUnitaireNegatif";
            public static readonly string GratuiteObligatoire = "GestionCom.TPV.Erreur.Ticket.GratuiteObligatoire";
            public static readonly string AugmenterMontantImpossible = "GestionCom.TPV.Erreur.Ticket.AugmenterMontantImpossible";
            public static readonly string TicketInexistant = "GestionCom.TPV.Erreur.Ticket.TicketInexistant";
            public static readonly string TicketAttentePasRecupere = "GestionCom.TPV.Erreur.Ticket.TicketAttentePasRecupere";
            public static readonly string NumeroTicketAbsent = "GestionCom.TPV.Erreur.Ticket.NumeroTicketAbsent";
            /// <summary>
            /// DernierTicketPasRemboursement, RembTicket, ImpossibleRembourTicketSiteDistant and
            /// ImpossibleRembourserDocumentNonRegler are four distinct keys. Each ends in its own
            /// field name, so none can stand in for another in a lookup.
            /// </summary>
            public static readonly string DernierTicketPasRemboursement = "GestionCom.TPV.Erreur.Ticket.DernierTicketPasRemboursement";
            public static readonly string RembTicket = "GestionCom.TPV.Erreur.Ticket.RembTicket";
            public static readonly string SupprTicketImpossible = "GestionCom.TPV.Erreur.Ticket.SupprTicketImpossible";
            public static readonly string FactureImpossible = "GestionCom.TPV.Erreur.Ticket.FactureImpossible";
            public static readonly string CalculMontantTTCImpossible = "GestionCom.TPV.Erreur.Ticket.CalculMontantTTCImpossible";
            public static readonly string ImpossibleChargerVendeurPourRepriseTicket = "GestionCom.TPV.Erreur.Ticket.ImpossibleChargerVendeurPourRepriseTicket";
            public static readonly string ImpossibleRembourTicketSiteDistant = "GestionCom.TPV.Erreur.Ticket.ImpossibleRembourTicketSiteDistant";
            public static readonly string ImpossibleRembourserDocumentNonRegler = "GestionCom.TPV.Erreur.Ticket.ImpossibleRembourserDocumentNonRegler";
            public static readonly string ChangementCategTarifRemiseLigne = "GestionCom.TPV.Erreur.Ticket.ChangementCategTarifRemiseLigne";
            public static readonly string ErreurChargement = "GestionCom.TPV.Erreur.Ticket.ErreurChargement";
            public static readonly string ArticleInconnu = "GestionCom.TPV.Erreur.Ticket.ArticleInconnu";
            public static readonly string SiteCaisseNonTrouve = "GestionCom.TPV.Erreur.Ticket.SiteCaisseNonTrouve";
            /// <summary>
            /// The key's last segment is QuantiteTropGrande, not the field name
            /// QuantiteModeBalanceTropGrande. As elsewhere, the resource entry must match the key
            /// text.
            /// </summary>
            public static readonly string QuantiteModeBalanceTropGrande = "GestionCom.TPV.Erreur.Ticket.QuantiteTropGrande";
            public static readonly string PrixUnitaireTropGrand = "GestionCom.TPV.Erreur.Ticket.PrixUnitaireTropGrand";
            #endregion
        }

        public static class CatalogueTPV
        {
            #region Ressources GestionCom.TPV.Erreur.Catalogue.

            /// <summary>
            /// The class is named CatalogueTPV, but its keys use the segment Catalogue.
            /// DoitAffinerFiltres, for example, is stored as
            /// GestionCom.TPV.Erreur.Catalogue.DoitAffinerFiltres.
            /// </summary>
            public static readonly string DoitAffinerFiltres = "GestionCom.TPV.Erreur.Catalogue.DoitAffinerFiltres";
            public static readonly string DoitAffecterArticles = "GestionCom.TPV.Erreur.Catalogue.DoitAffecterArticles";
            public static readonly string AucunProduitPourFiltre = "GestionCom.TPV.Erreur.Catalogue.AucunProduitPourFiltre";
            /// <summary>
            /// This key differs from ParamGenCaisse.CategorieTarifaireObligatoire both in group
            /// segment and in final word. One covers a rate category that is not found, the other
            /// one that is not filled in.
            /// </summary>
            public static readonly string CategorieTarifaireIntrouvable = "GestionCom.TPV.Erreur.Catalogue.CategorieTarifaireIntrouvable";

            #endregion
        }

        public static class ModeReglement
        {
            #region Ressources GestionCom.Reglements.Erreur.ModeReglement.

            /// <summary>
            /// This is the only key in the group. It shares the GestionCom.Reglements.Erreur root
            /// with Reglement and is stored as
            /// GestionCom.Reglements.Erreur.ModeReglement.ModeReglementCompteAssocie.
            /// </summary>
            public static readonly string ModeReglementCompteAssocie = "GestionCom.Reglements.Erreur.ModeReglement.ModeReglementCompteAssocie";

            #endregion
        }
    }
}
