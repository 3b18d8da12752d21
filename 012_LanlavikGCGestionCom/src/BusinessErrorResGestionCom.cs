/*
 * Holds the message keys for business errors and import journal lines in the commercial management
 * module, as public static readonly strings grouped in nested static classes by subject. Callers
 * pass a field from here instead of typing the key, so each key's text is written in one place
 * only. Each value is a dot-separated path that starts with GestionCom, then usually a module
 * segment such as Stock, Tiers, Produits, Compta, Import or TPV, then Erreur or Journal, a group
 * and the entry. For example, GestionCom.Stock.Erreur.Depot.DepotObligatoire reads as module
 * Stock, branch Erreur, group Depot, entry DepotObligatoire. No field depends on another and no
 * call order is needed: each public field gets its value from its class's static initializer
 * before it is first read and cannot be assigned afterwards.
 */
namespace Lanlavik.GC.GestionCom
{
    public static partial class BusinessErrorResGestionCom
    {
        
        /// <summary>
        /// Keys for refused monthly till closings. Two of them sit under
        /// GestionCom.TPV.ClotureMensuelleTPV, but ClotureMensuelleImpossible points into
        /// GestionCom.TPV.Erreur.OuvertureClotureCaisse, so a search by this class's path alone
        /// misses it.
        /// </summary>
        public static class ClotureMensuelleTPV
        {
            /// <summary>
            /// The string is the key, and whatever reads it matches on that text. Changing the text
            /// changes which message is found, not the field name. The field is static readonly
            /// rather than const, so callers in other assemblies read the value at run time and see
            /// a new text without being recompiled. It also cannot be used as a switch case label
            /// or an attribute argument.
            /// </summary>
            public static readonly string CaisseOuverte = "GestionCom.TPV.ClotureMensuelleTPV.CaisseOuverte";

            /// <summary>
            /// The last segment matches the field name, but the group segment is
            /// OuvertureClotureCaisse and the path has an extra Erreur level. The string, not the
            /// class the field sits in, decides which message is found.
            /// </summary>
            public static readonly string ClotureMensuelleImpossible = "GestionCom.TPV.Erreur.OuvertureClotureCaisse.ClotureMensuelleImpossible";

            /// <summary>
            /// Shares its full path with CaisseOuverte and differs only in the last segment.
            /// </summary>
            public static readonly string ConsolidationImpossible = "GestionCom.TPV.ClotureMensuelleTPV.ConsolidationImpossible";
        }

        /// <summary>
        /// Key paths here use the Compta module segment, although the fields sit in this
        /// commercial-management class. The two entries differ only in their last segment.
        /// </summary>
        public static class Exercice
        {
            public static readonly string ExerciceATerme = "GestionCom.Compta.Exercice.ExerciceATerme";

            public static readonly string ExerciceBientotATerme = "GestionCom.Compta.Exercice.ExerciceBientotATerme";

        }
        /// <summary>
        /// Third-party import keys use two branches under GestionCom.Import.Tiers. Erreur entries
        /// report failures. Journal entries name log lines about items created or not created
        /// during the import. Only the Erreur or Journal segment tells the two kinds apart, not
        /// where the field sits in this class.
        /// </summary>
        public static class ImportTiers
        {
            /// <summary>
            /// The field name and the key's last segment differ: the key ends in AucunFichier. A
            /// text search for AucunFichierSelectionne among the message keys finds nothing.
            /// </summary>
            public static readonly string AucunFichierSelectionne = "GestionCom.Import.Tiers.Erreur.AucunFichier";

            public static readonly string AucuneCorrespondanceAdresse = "GestionCom.Import.Tiers.Erreur.AucuneCorrespondanceAdresse";

            public static readonly string AucuneCorrespondanceContact = "GestionCom.Import.Tiers.Erreur.AucuneCorrespondanceContact";

            /// <summary>
            /// The Cree fields key Journal entries whose last segment drops the Cree suffix:
            /// Representant, Depot, Transporteur, Famille, Titre, TypeTel and, further down,
            /// FoireSalon. ProfilCommercialCree is the exception and keeps the suffix in its key.
            /// </summary>
            public static readonly string RepresentantCree = "GestionCom.Import.Tiers.Journal.Representant";

            public static readonly string DepotCree = "GestionCom.Import.Tiers.Journal.Depot";

            public static readonly string TransporteurCree = "GestionCom.Import.Tiers.Journal.Transporteur";

            public static readonly string FamilleCree = "GestionCom.Import.Tiers.Journal.Famille";

            public static readonly string TitreCree = "GestionCom.Import.Tiers.Journal.Titre";

            public static readonly string TypeTelCree = "GestionCom.Import.Tiers.Journal.TypeTel";

            /// <summary>
            /// Unlike the other Cree fields above, this key's last segment keeps the full field
            /// name, ProfilCommercialCree. This class has no matching NonCree field for it.
            /// </summary>
            public static readonly string ProfilCommercialCree = "GestionCom.Import.Tiers.Journal.ProfilCommercialCree";

            /// <summary>
            /// In the NonCree fields the key's last segment equals the field name. So DepotCree and
            /// DepotNonCree differ in their keys by more than a suffix: Journal.Depot versus
            /// Journal.DepotNonCree.
            /// </summary>
            public static readonly string DepotNonCree = "GestionCom.Import.Tiers.Journal.DepotNonCree";

            public static readonly string RepresentantNonCree = "GestionCom.Import.Tiers.Journal.RepresentantNonCree";

            public static readonly string TransporteurNonCree = "GestionCom.Import.Tiers.Journal.TransporteurNonCree";

            public static readonly string FamilleNonCree = "GestionCom.Import.Tiers.Journal.FamilleNonCree";

            public static readonly string TitreNonCree = "GestionCom.Import.Tiers.Journal.TitreNonCree";

            public static readonly string TypeTelNonCree = "GestionCom.Import.Tiers.Journal.TypeTelNonCree";
			/// <summary>
			/// Journal key ending in FoireSalon, which follows the Cree pattern of dropping the
			/// suffix. This class has no NonCree counterpart for it.
			/// </summary>
			public static readonly string FoireSalonCree = "GestionCom.Import.Tiers.Journal.FoireSalon";
            /// <summary>
            /// This field and NomChampsExistant belong to the Erreur branch again. They come after
            /// the Journal entries in the class but their path is Import.Tiers.Erreur.
            /// </summary>
            public static readonly string NomChampsObligatoire = "GestionCom.Import.Tiers.Erreur.NomChampsObligatoire";

            public static readonly string NomChampsExistant = "GestionCom.Import.Tiers.Erreur.NomChampsExistant";


        }

        /// <summary>
        /// Keys under GestionCom.Erreur.MessagesDonneeUtilisee. The class name has no s where the
        /// path segment does. Several field names here also exist in MessageDonneeReference, such
        /// as Produit, Client, Transporteur and Collaborateur. Their keys differ only in the
        /// Utilisee or Reference segment, so always qualify the field with its class.
        /// </summary>
        public static class MessageDonneeUtilisee
        {
            /// <summary>
            /// Inside the outer class, plain Emplacement names the nested Emplacement class below,
            /// so this field must be written as MessageDonneeUtilisee.Emplacement from outside this
            /// class.
            /// </summary>
            public static readonly string Emplacement ="GestionCom.Erreur.MessagesDonneeUtilisee.Emplacement";


            public static readonly string Produit = "GestionCom.Erreur.MessagesDonneeUtilisee.Produit";


            /// <summary>
            /// Inside MessageDonneeUtilisee this name resolves to the field. Elsewhere in
            /// BusinessErrorResGestionCom, plain Depot resolves to the nested Depot class, so code
            /// there has to write MessageDonneeUtilisee.Depot.
            /// </summary>
            public static readonly string Depot ="GestionCom.Erreur.MessagesDonneeUtilisee.Depot";

            public static readonly string Gratuite = "GestionCom.Erreur.MessagesDonneeUtilisee.Gratuite";

            /// <summary>
            /// The field name has no final e, but the key ends in DocumentAttente.
            /// MessageDonneeReference has a field of the same shortened name whose key differs only
            /// in the Reference segment.
            /// </summary>
            public static readonly string DocumentAttent ="GestionCom.Erreur.MessagesDonneeUtilisee.DocumentAttente";

            public static readonly string Cuvee = "GestionCom.Erreur.MessagesDonneeUtilisee.Cuvee";

            public static readonly string FonctionInterlocuteur = "GestionCom.Erreur.MessagesDonneeUtilisee.FonctionInterlocuteur";


            /// <summary>
            /// This key and SuppressionProduitImpossible share the class path with the other
            /// entries, but their last segments name an operation on a product rather than a kind
            /// of record.
            /// </summary>
            public static readonly string ModificationProduitImpossible ="GestionCom.Erreur.MessagesDonneeUtilisee.ModificationProduitImpossible";

            public static readonly string FamilleTiers = "GestionCom.Erreur.MessagesDonneeUtilisee.FamilleTiers";
            public static readonly string Vendeur = "GestionCom.Erreur.MessagesDonneeUtilisee.Vendeur";
            public static readonly string RepresentantFiscal = "GestionCom.Erreur.MessagesDonneeUtilisee.RepresentantFiscal";
            public static readonly string Collaborateur = "GestionCom.Erreur.MessagesDonneeUtilisee.Collaborateur";
            public static readonly string Transporteur = "GestionCom.Erreur.MessagesDonneeUtilisee.Transporteur";
            public static readonly string TransporteurCommentaire = "GestionCom.Erreur.MessagesDonneeUtilisee.TransporteurCommentaire";
            public static readonly string Client = "GestionCom.Erreur.MessagesDonneeUtilisee.Client";
            public static readonly string Fournisseur = "GestionCom.Erreur.MessagesDonneeUtilisee.Fournisseur";
            public static readonly string ClientFactureA = "GestionCom.Erreur.MessagesDonneeUtilisee.ClientFactureA";
            public static readonly string ClientParrain = "GestionCom.Erreur.MessagesDonneeUtilisee.ClientParrain";
            public static readonly string ClientCE = "GestionCom.Erreur.MessagesDonneeUtilisee.ClientCE";
            public static readonly string Representant = "GestionCom.Erreur.MessagesDonneeUtilisee.Representant";
            /// <summary>
            /// TiersZoneLibreListeValeur and TiersZoneLibre further down are two separate keys.
            /// Neither is built from the other, so picking one over the other is up to the caller.
            /// </summary>
            public static readonly string TiersZoneLibreListeValeur = "GestionCom.Erreur.MessagesDonneeUtilisee.TiersZoneLibreListeValeur";
            public static readonly string ProfilCommercial = "GestionCom.Erreur.MessagesDonneeUtilisee.ProfilCommercial";
            public static readonly string TiersZoneLibre = "GestionCom.Erreur.MessagesDonneeUtilisee.TiersZoneLibre";
            public static readonly string BureauDouanes = "GestionCom.Erreur.MessagesDonneeUtilisee.BureauDouanes";
			
            public static readonly string FoireSalon = "GestionCom.Erreur.MessagesDonneeUtilisee.FoireSalon";

            public static readonly string ActionCommercialePeriode = "GestionCom.Erreur.MessagesDonneeUtilisee.ActionCommercialePeriode";

            public static readonly string CodeBarreDesc = "GestionCom.Erreur.MessagesDonneeUtilisee.CodeBarreDesc";

            /// <summary>
            /// The key ends in Inventaire here. The same-named field in MessageDonneeReference ends
            /// in InventaireReference, so the two keys differ in more than their group segment.
            /// </summary>
            public static readonly string Inventaire = "GestionCom.Erreur.MessagesDonneeUtilisee.Inventaire";

            public static readonly string SuppressionProduitImpossible = "GestionCom.Erreur.MessagesDonneeUtilisee.SuppressionProduitImpossible";

        }

        /// <summary>
        /// Keys under GestionCom.Erreur.MessagesDonneeReference. As with MessageDonneeUtilisee, the
        /// class name has no s where the path segment does. Most last segments equal the field
        /// name. The exceptions are DocumentAttent, TPVJourneeCaisse and Inventaire, noted at those
        /// fields.
        /// </summary>
        public static class MessageDonneeReference
        {
            public static readonly string DepotSociete = "GestionCom.Erreur.MessagesDonneeReference.DepotSociete";

            public static readonly string AchatAutreArticle = "GestionCom.Erreur.MessagesDonneeReference.AchatAutreArticle";

            /// <summary>
            /// Plain Produit inside the outer class means the nested Produit class. From outside
            /// this class, this field is reached only as MessageDonneeReference.Produit.
            /// </summary>
            public static readonly string Produit = "GestionCom.Erreur.MessagesDonneeReference.Produit";

            /// <summary>
            /// DegustFam and Recolte further down also share their names with nested classes of the
            /// outer class. Inside MessageDonneeReference the field wins; elsewhere in the outer
            /// class the class wins.
            /// </summary>
            public static readonly string DegustFam = "GestionCom.Erreur.MessagesDonneeReference.DegustFam";

            public static readonly string Recolte = "GestionCom.Erreur.MessagesDonneeReference.Recolte";

            public static readonly string CapsAch = "GestionCom.Erreur.MessagesDonneeReference.CapsAch";

            public static readonly string Fabrication = "GestionCom.Erreur.MessagesDonneeReference.Fabrication";

            public static readonly string MvtStockDetail = "GestionCom.Erreur.MessagesDonneeReference.MvtStockDetail";

            public static readonly string Stock = "GestionCom.Erreur.MessagesDonneeReference.Stock";

            public static readonly string StockMetierDetail = "GestionCom.Erreur.MessagesDonneeReference.StockMetierDetail";

            public static readonly string AchatSucre = "GestionCom.Erreur.MessagesDonneeReference.AchatSucre";


            public static readonly string Chaptalisation = "GestionCom.Erreur.MessagesDonneeReference.Chaptalisation";


            public static readonly string DecondiBt = "GestionCom.Erreur.MessagesDonneeReference.DecondiBt";

            public static readonly string MvtDivers = "GestionCom.Erreur.MessagesDonneeReference.MvtDivers";

            public static readonly string DeclaRepli = "GestionCom.Erreur.MessagesDonneeReference.DeclaRepli";

            public static readonly string VinBloque = "GestionCom.Erreur.MessagesDonneeReference.VinBloque";

            public static readonly string TravailAFacon = "GestionCom.Erreur.MessagesDonneeReference.TravailAFacon";

            public static readonly string MiseBt = "GestionCom.Erreur.MessagesDonneeReference.MiseBt";

            public static readonly string Degorgement = "GestionCom.Erreur.MessagesDonneeReference.Degorgement";

            public static readonly string Document = "GestionCom.Erreur.MessagesDonneeReference.Document";

            /// <summary>
            /// Same shortened field name as in MessageDonneeUtilisee. The key ends in
            /// DocumentAttente and sits under the Reference segment.
            /// </summary>
            public static readonly string DocumentAttent = "GestionCom.Erreur.MessagesDonneeReference.DocumentAttente";

            public static readonly string TPVRemboursement = "GestionCom.Erreur.MessagesDonneeReference.TPVRemboursement";

            public static readonly string ContactTiers = "GestionCom.Erreur.MessagesDonneeReference.ContactTiers";

            public static readonly string OrdreFabrication = "GestionCom.Erreur.MessagesDonneeReference.OrdreFabrication";

            /// <summary>
            /// A separate key from OrdreFabrication just above. Nothing here links the two, so the
            /// code that reads them chooses between them.
            /// </summary>
            public static readonly string OrdreFabricationSansNombreOccurrences = "GestionCom.Erreur.MessagesDonneeReference.OrdreFabricationSansNombreOccurrences";

            public static readonly string FamilleTiers = "GestionCom.Erreur.MessagesDonneeReference.FamilleTiers";
            public static readonly string ParamGenTiers = "GestionCom.Erreur.MessagesDonneeReference.ParamGenTiers";
            public static readonly string Transporteur = "GestionCom.Erreur.MessagesDonneeReference.Transporteur";
            public static readonly string TransporteurCommentaire = "GestionCom.Erreur.MessagesDonneeReference.TransporteurCommentaire";
            public static readonly string Client = "GestionCom.Erreur.MessagesDonneeReference.Client";
            public static readonly string Fournisseur = "GestionCom.Erreur.MessagesDonneeReference.Fournisseur";
            public static readonly string ClientFactureA = "GestionCom.Erreur.MessagesDonneeReference.ClientFactureA";
            public static readonly string ClientParrain = "GestionCom.Erreur.MessagesDonneeReference.ClientParrain";
            public static readonly string ClientCE = "GestionCom.Erreur.MessagesDonneeReference.ClientCE";
            public static readonly string AdresseLivraison = "GestionCom.Erreur.MessagesDonneeReference.AdresseLivraison";
            /// <summary>
            /// The client free-zone keys come as four variants, with suffixes Liste, Date,
            /// Numerique and Texte. Suppliers have only the Liste variant in this class.
            /// </summary>
            public static readonly string ClientZoneLibreListe = "GestionCom.Erreur.MessagesDonneeReference.ClientZoneLibreListe";
            public static readonly string ClientZoneLibreDate = "GestionCom.Erreur.MessagesDonneeReference.ClientZoneLibreDate";
            public static readonly string ClientZoneLibreNumerique = "GestionCom.Erreur.MessagesDonneeReference.ClientZoneLibreNumerique";
            public static readonly string ClientZoneLibreTexte = "GestionCom.Erreur.MessagesDonneeReference.ClientZoneLibreTexte";
            public static readonly string FournisseurZoneLibreListe = "GestionCom.Erreur.MessagesDonneeReference.FournisseurZoneLibreListe";
            public static readonly string BureauDouanes = "GestionCom.Erreur.MessagesDonneeReference.BureauDouanes";
			
            public static readonly string ClientFoireSalon = "GestionCom.Erreur.MessagesDonneeReference.ClientFoireSalon";
                
            public static readonly string EXPParamGenUniteTransport = "GestionCom.Erreur.MessagesDonneeReference.EXPParamGenUniteTransport";
            public static readonly string TitreMvt = "GestionCom.Erreur.MessagesDonneeReference.TitreMvt";
            public static readonly string Collaborateur = "GestionCom.Erreur.MessagesDonneeReference.Collaborateur"; 
			
            /// <summary>
            /// The key ends in TPVCaisse, not TPVJourneeCaisse. Use the shorter form when searching
            /// for this message by its key.
            /// </summary>
            public static readonly string TPVJourneeCaisse = "GestionCom.Erreur.MessagesDonneeReference.TPVCaisse";

            public static readonly string TPVMvtEspece = "GestionCom.Erreur.MessagesDonneeReference.TPVMvtEspece";

            public static readonly string ActionCommercialeReference = "GestionCom.Erreur.MessagesDonneeReference.ActionCommercialeReference";

            public static readonly string ActionCommercialeFichierReference = "GestionCom.Erreur.MessagesDonneeReference.ActionCommercialeFichierReference";

            public static readonly string ActionCommercialeFoireSalon = "GestionCom.Erreur.MessagesDonneeReference.ActionCommercialeFoireSalon";

            public static readonly string GRCEvenement = "GestionCom.Erreur.MessagesDonneeReference.GRCEvenement";

            public static readonly string CodeBarreDescReference = "GestionCom.Erreur.MessagesDonneeReference.CodeBarreDescReference";

            /// <summary>
            /// The key ends in InventaireReference while the field is named just Inventaire. It
            /// follows the Reference suffix of CodeBarreDescReference in its key but not in its
            /// field name.
            /// </summary>
            public static readonly string Inventaire = "GestionCom.Erreur.MessagesDonneeReference.InventaireReference";
            
        }


        #region DegustFam
        /// <summary>
        /// Validation keys under GestionCom.Stock.Erreur.DegustFam, and each last segment equals
        /// its field name. The surrounding region only folds the code in editors and has no effect
        /// on the compiled class.
        /// </summary>
        public static class DegustFam
        {
            public static readonly string TypeSortieObligatoire = "GestionCom.Stock.Erreur.DegustFam.TypeSortieObligatoire";

            public static readonly string DepotSocieNonEntrepotFisc = "GestionCom.Stock.Erreur.DegustFam.DepotSocieNonEntrepotFisc";


            public static readonly string CapsuObligatoire = "GestionCom.Stock.Erreur.DegustFam.CapsuObligatoire";

            public static readonly string DetailObligatoire = "GestionCom.Stock.Erreur.DegustFam.DetailObligatoire";
            /// <summary>
            /// The Incompatible keys below are separate entries with no shared prefix constant, so
            /// each full string must be kept in step by hand with whatever holds the message texts.
            /// </summary>
            public static readonly string CapsVracIncompatible = "GestionCom.Stock.Erreur.DegustFam.CapsVracIncompatible";

            public static readonly string CapsNeutAcquitIncompatible = "GestionCom.Stock.Erreur.DegustFam.CapsNeutAcquitIncompatible";

            public static readonly string CapsBanalAcquitIncompatible = "GestionCom.Stock.Erreur.DegustFam.CapsBanalAcquitIncompatible";

            public static readonly string CapsuleEtCRDTiersIncompatible = "GestionCom.Stock.Erreur.DegustFam.CapsuleEtCRDTiersIncompatible";

            public static readonly string CRDTiersEnSuspensionNonTaxable = "GestionCom.Stock.Erreur.DegustFam.CRDTiersEnSuspensionNonTaxable";

            public static readonly string VinDeBasePourEffervescentInterdit = "GestionCom.Stock.Erreur.DegustFam.VinDeBasePourEffervescentInterdit";

        }
        #endregion DegustFam

        #region Depot
        /// <summary>
        /// Keys under GestionCom.Stock.Erreur.Depot, and every last segment equals its field name.
        /// Refusals come in two naming families with shared reasons: DepotInutilisableImpossibleCar
        /// and SuppressionImpossibleCar both have QteDispo, ClientAffecte and
        /// DernierEntrepotFiscal. The Suppression family also has DocumentUtilise and
        /// BatimentAssocie.
        /// </summary>
        public static class Depot
        {
            public static readonly string DepotObligatoire = "GestionCom.Stock.Erreur.Depot.DepotObligatoire";

            public static readonly string DepotInexistant = "GestionCom.Stock.Erreur.Depot.DepotInexistant";

            public static readonly string DepotNonSupprimable = "GestionCom.Stock.Erreur.Depot.DepotNonSupprimable";

            public static readonly string DepotHorsSociete = "GestionCom.Stock.Erreur.Depot.DepotHorsSociete";

            public static readonly string DepotSansEntrFisc = "GestionCom.Stock.Erreur.Depot.DepotSansEntrFisc";

            public static readonly string DepotSocieteObligatoire = "GestionCom.Stock.Erreur.Depot.DepotSocieteObligatoire";

            public static readonly string DepotSocietePlusieursFois = "GestionCom.Stock.Erreur.Depot.DepotSocietePlusieursFois";

            public static readonly string DepotSocieteNonDetachable = "GestionCom.Stock.Erreur.Depot.DepotSocieteNonDetachable";

            public static readonly string DepotSocieteDepotPrincipal = "GestionCom.Stock.Erreur.Depot.DepotSocieteDepotPrincipal";

            public static readonly string DepotAucunEntrepotFiscal = "GestionCom.Stock.Erreur.Depot.DepotAucunEntrepotFiscal";

            public static readonly string DepotSocieteNonDesafectable = "GestionCom.Stock.Erreur.Depot.DepotSocieteNonDesafectable";

            public static readonly string NrAcciseIdentique = "GestionCom.Stock.Erreur.Depot.NrAcciseIdentique";

            public static readonly string DepotPresentSiteSocie = "GestionCom.Stock.Erreur.Depot.DepotPresentSiteSocie";
            /// <summary>
            /// Same stem as DepotPresentSiteSocie with TPV inserted. The two are distinct keys, and
            /// neither is derived from the other.
            /// </summary>
            public static readonly string DepotPresentTPVSiteSocie ="GestionCom.Stock.Erreur.Depot.DepotPresentTPVSiteSocie";
            public static readonly string DepotInutilisableDepotSociete = "GestionCom.Stock.Erreur.Depot.DepotInutilisableDepotSociete";

            public static readonly string DecochageDepotConsigne = "GestionCom.Stock.Erreur.Depot.DecochageDepotConsigne";

            public static readonly string CreationImpossibleEmplacementSiteCaisse = "GestionCom.Stock.Erreur.Depot.CreationImpossibleEmplacementSiteCaisse";

            public static readonly string CreationImpossibleEmplacementMvtStock = "GestionCom.Stock.Erreur.Depot.CreationImpossibleEmplacementMvtStock";

            public static readonly string DepotInutilisableImpossibleCarQteDispo = "GestionCom.Stock.Erreur.Depot.DepotInutilisableImpossibleCarQteDispo";

            public static readonly string DepotInutilisableImpossibleCarClientAffecte = "GestionCom.Stock.Erreur.Depot.DepotInutilisableImpossibleCarClientAffecte";

            /// <summary>
            /// Batiment keys are spread over three fields: DejaUtilise and DejaAssocie here, and
            /// DejaExistant further down. Each is its own string.
            /// </summary>
            public static readonly string BatimentDejaUtilise = "GestionCom.Stock.Erreur.Depot.BatimentDejaUtilise";
            public static readonly string BatimentDejaAssocie = "GestionCom.Stock.Erreur.Depot.BatimentDejaAssocie";
            public static readonly string DepotInutilisableImpossibleCarDernierEntrepotFiscal = "GestionCom.Stock.Erreur.Depot.DepotInutilisableImpossibleCarDernierEntrepotFiscal";

            /// <summary>
            /// Start of the SuppressionImpossible family. It parallels the
            /// DepotInutilisableImpossibleCar keys above, with the same reason segments.
            /// </summary>
            public static readonly string SuppressionImpossibleCarQteDispo = "GestionCom.Stock.Erreur.Depot.SuppressionImpossibleCarQteDispo";

            public static readonly string SuppressionImpossibleDepotSociete = "GestionCom.Stock.Erreur.Depot.SuppressionImpossibleDepotSociete";

            public static readonly string SuppressionImpossibleCarClientAffecte = "GestionCom.Stock.Erreur.Depot.SuppressionImpossibleCarClientAffecte";

            public static readonly string SuppressionImpossibleCarDernierEntrepotFiscal = "GestionCom.Stock.Erreur.Depot.SuppressionImpossibleCarDernierEntrepotFiscal";

            public static readonly string SuppressionImpossibleCarDocumentUtilise = "GestionCom.Stock.Erreur.Depot.SuppressionImpossibleCarDocumentUtilise";

            public static readonly string SuppressionImpossibleCarBatimentAssocie = "GestionCom.Stock.Erreur.Depot.SuppressionImpossibleCarBatimentAssocie";

            public static readonly string BatimentDejaExistant = "GestionCom.Stock.Erreur.Depot.BatimentDejaExistant";

            public static readonly string LieuDeCuverieObligatoireBatimentAssocie = "GestionCom.Stock.Erreur.Depot.LieuDeCuverieObligatoireBatimentAssocie";
        }
        #endregion Depot

        #region Emplacement
        /// <summary>
        /// Keys under GestionCom.Stock.Erreur.Emplacement, and each last segment equals its field
        /// name. Plain Emplacement in the outer class refers to this class, while the field with
        /// that name lives in MessageDonneeUtilisee.
        /// </summary>
        public static class Emplacement
        {
            public static readonly string EmplacementObligatoire = "GestionCom.Stock.Erreur.Emplacement.EmplacementObligatoire";

            public static readonly string EmplacementInexistant = "GestionCom.Stock.Erreur.Emplacement.EmplacementInexistant";

            public static readonly string EmplacementHorsDepot = "GestionCom.Stock.Erreur.Emplacement.EmplacementHorsDepot";

            public static readonly string EmplacementDepotNonGere = "GestionCom.Stock.Erreur.Emplacement.EmplacementDepotNonGere";

            public static readonly string EmplacementArticleNonGere = "GestionCom.Stock.Erreur.Emplacement.EmplacementArticleNonGere";
        }
        #endregion Emplacement

        #region Tiers
        /// <summary>
        /// Keys under GestionCom.Tiers.Erreur.Tiers, where the group segment repeats the module
        /// name. Each last segment equals its field name.
        /// </summary>
        public static class Tiers
        {
            public static readonly string FournisseurObligatoire = "GestionCom.Tiers.Erreur.Tiers.FournisseurObligatoire";

            public static readonly string FournisseurInexistant = "GestionCom.Tiers.Erreur.Tiers.FournisseurInexistant";

            public static readonly string ClientInexistant = "GestionCom.Tiers.Erreur.Tiers.ClientInexistant";

            public static readonly string ClientObligatoire = "GestionCom.Tiers.Erreur.Tiers.ClientObligatoire";

            public static readonly string ClientInutilisable = "GestionCom.Tiers.Erreur.Tiers.ClientInutilisable";

            public static readonly string FournisseurInutilisable = "GestionCom.Tiers.Erreur.Tiers.FournisseurInutilisable";

            public static readonly string TiersNumeroAcciseIncorrect = "GestionCom.Tiers.Erreur.Tiers.TiersNumeroAcciseIncorrect";

            public static readonly string NomObligatoire = "GestionCom.Tiers.Erreur.Tiers.NomObligatoire";

            public static readonly string CodeDejaUtilise = "GestionCom.Tiers.Erreur.Tiers.CodeDejaUtilise";

            public static readonly string SuppressionPlusieursTiersNonAutorisee = "GestionCom.Tiers.Erreur.Tiers.SuppressionPlusieursTiersNonAutorisee";

            public static readonly string CodeObligatoire = "GestionCom.Tiers.Erreur.Tiers.CodeObligatoire";

            public static readonly string CodeTropLong = "GestionCom.Tiers.Erreur.Tiers.CodeTropLong";

            public static readonly string RendreInutilisable = "GestionCom.Tiers.Erreur.Tiers.RendreInutilisable";

            public static readonly string SauvegardeAnnuleeParLutilisateur = "GestionCom.Tiers.Erreur.Tiers.SauvegardeAnnuleeParLutilisateur";

            public static readonly string SuppressionInterdite = "GestionCom.Tiers.Erreur.Tiers.SuppressionInterdite";

            public static readonly string FamilleParDefautClientNonRenseignee = "GestionCom.Tiers.Erreur.Tiers.FamilleParDefautClientNonRenseignee";

            public static readonly string FamilleParDefautFournisseurNonRenseignee = "GestionCom.Tiers.Erreur.Tiers.FamilleParDefautFournisseurNonRenseignee";

            public static readonly string TypeDocumentObligatoire = "GestionCom.Tiers.Erreur.Tiers.TypeDocumentObligatoire";
        }
        #endregion Tiers

        #region Produit
        /// <summary>
        /// Keys under GestionCom.Produits.Erreur.Produit. Unlike Depot and Tiers, several last
        /// segments here differ from the field names, as noted at those fields. Check a key's
        /// string before renaming the field or editing the text.
        /// </summary>
        public static class Produit
        {

            public static readonly string ProduitObligatoire = "GestionCom.Produits.Erreur.Produit.ProduitObligatoire";

            public static readonly string CondiManquant = "GestionCom.Produits.Erreur.Produit.CondiManquant";

            public static readonly string ProduitNonVinAlc = "GestionCom.Produits.Erreur.Produit.ProduitNonVinAlc";

            public static readonly string ProduitInexistant = "GestionCom.Produits.Erreur.Produit.ProduitInexistant";

            public static readonly string EmballageInexistant = "GestionCom.Produits.Erreur.Produit.EmballageInexistant";

            public static readonly string ProduitNonGereStock = "GestionCom.Produits.Erreur.Produit.ProduitNonGereStock";

            public static readonly string ProduitInutilisable = "GestionCom.Produits.Erreur.Produit.ProduitInutilisable";

            public static readonly string CodeProduitInexistant = "GestionCom.Produits.Erreur.Produit.CodeProduitInexistant";

            public static readonly string ProduitDeriveNonAutorise = "GestionCom.Produits.Erreur.Produit.ProduitDeriveNonAutorise";

            public static readonly string ProduitCuveNonAutorise = "GestionCom.Produits.Erreur.Produit.ProduitCuveNonAutorise";

            public static readonly string ProduitVracNonAutorise = "GestionCom.Produits.Erreur.Produit.ProduitVracNonAutorise";

            public static readonly string ProduitCommercialisableNonAutorise = "GestionCom.Produits.Erreur.Produit.ProduitCommercialisableNonAutorise";

            public static readonly string ProduitCommercialNonAutorise = "GestionCom.Produits.Erreur.Produit.ProduitCommercialNonAutorise";

            /// <summary>
            /// The key ends in ProduitAutreFamilleNonAutorise, without the Associe that the field
            /// name contains.
            /// </summary>
            public static readonly string ProduitAssocieAutreFamilleNonAutorise = "GestionCom.Produits.Erreur.Produit.ProduitAutreFamilleNonAutorise";

            /// <summary>
            /// The key ends in ProduitVinAlcNonAutorise, which is worded differently from the
            /// FamilleVA in the field name.
            /// </summary>
            public static readonly string ProduitAssocieFamilleVANonAutorise = "GestionCom.Produits.Erreur.Produit.ProduitVinAlcNonAutorise";

            public static readonly string ProduitNonAssocieAFamille = "GestionCom.Produits.Erreur.Produit.ProduitNonAssocieAFamille";

            /// <summary>
            /// The key adds an A that the field lacks: ProduitNonAssocieAUneFamille.
            /// ProduitNonAssocieAFamille just above is a different key.
            /// </summary>
            public static readonly string ProduitNonAssocieUneFamille = "GestionCom.Produits.Erreur.Produit.ProduitNonAssocieAUneFamille";

            /// <summary>
            /// The key shortens Conditionnement to Condi and ends in ProduitNonAssocieAuCondi.
            /// </summary>
            public static readonly string ProduitNonAssocieAuConditionnement = "GestionCom.Produits.Erreur.Produit.ProduitNonAssocieAuCondi";

            /// <summary>
            /// The key ends in ProduitSansConditionnement, worded differently from the field. It is
            /// also distinct from ProduitNonAssocieAuCondi just above.
            /// </summary>
            public static readonly string ProduitNonAssocieAUnConditionnement = "GestionCom.Produits.Erreur.Produit.ProduitSansConditionnement";

            public static readonly string ProduitNonAssocieAuMillesime = "GestionCom.Produits.Erreur.Produit.ProduitNonAssocieAuMillesime";

            public static readonly string ProduitNonAssocieALaCouleur = "GestionCom.Produits.Erreur.Produit.ProduitNonAssocieALaCouleur";

            public static readonly string ProduitNonAssocieALaCuvee = "GestionCom.Produits.Erreur.Produit.ProduitNonAssocieALaCuvee";

            public static readonly string ProduitNonAssocieAAppellation = "GestionCom.Produits.Erreur.Produit.ProduitNonAssocieAAppellation";

            public static readonly string ProduitNonAssocieAFamilleVA = "GestionCom.Produits.Erreur.Produit.ProduitNonAssocieAFamilleVA";

            public static readonly string ProduitNonAssocieAQualiteAlc = "GestionCom.Produits.Erreur.Produit.ProduitNonAssocieAQualiteAlc";

            public static readonly string TropDeProduitsAAfficher = "GestionCom.Produits.Erreur.Produit.TropDeProduitsAAfficher";

            public static readonly string VinAlcNonCRD = "GestionCom.Produits.Erreur.Produit.VinAlcNonCRD";

            public static readonly string ProduitNonDispoTPV = "GestionCom.Produits.Erreur.Produit.ProduitNonDispoTPV";

            public static readonly string ProduitPossedantStock = "GestionCom.Produits.Erreur.Produit.ProduitPossedantStock";

            public static readonly string ProduitUtilise = "GestionCom.Produits.Erreur.Produit.ProduitUtilise";

            public static readonly string ProduitStockGestion = "GestionCom.Produits.Erreur.Produit.ProduitStockGestion";

            public static readonly string ProduitAdditionnelNonAutorise = "GestionCom.Produits.Erreur.Produit.ProduitAdditionnelNonAutorise";

            public static readonly string ProduitLogeNonAutorise = "GestionCom.Produits.Erreur.Produit.ProduitLogeNonAutorise";

            public static readonly string ProduitNonAutoriseFmt = "GestionCom.Produits.Erreur.Produit.ProduitNonAutoriseFmt";

            public static readonly string ProduitIncompatibleFmt = "GestionCom.Produits.Erreur.Produit.ProduitIncompatibleFmt";


            /// <summary>
            /// Three ArretCommercialisation keys share this prefix, and only the first keeps a Fmt
            /// suffix in both its field name and its key.
            /// </summary>
            public static readonly string ArretCommercialisationPresenceMvtNonClosFmt = "GestionCom.Produits.Erreur.Produit.ArretCommercialisationPresenceMvtNonClosFmt";

            public static readonly string ArretCommercialisationProduitEnStockComptaMat = "GestionCom.Produits.Erreur.Produit.ArretCommercialisationProduitEnStockComptaMat";

            public static readonly string ArretCommercialisationProduitPossedantStock = "GestionCom.Produits.Erreur.Produit.ArretCommercialisationProduitPossedantStock";

            /// <summary>
            /// A separate key from ProduitVracNonAutorise above. It is not built from that key, so
            /// changing one leaves the other as it is.
            /// </summary>
            public static readonly string ProduitVracNonAutoriseDegorgement = "GestionCom.Produits.Erreur.Produit.ProduitVracNonAutoriseDegorgement";
        }
        #endregion Produit

        #region Lot
        /// <summary>
        /// Keys under GestionCom.Produits.Erreur.Lot. They share the Produits module with the
        /// Produit class, and each last segment equals its field name.
        /// </summary>
        public  static class Lot
        {
            public static readonly string LotObligatoire = "GestionCom.Produits.Erreur.Lot.LotObligatoire";

            public static readonly string LotStandardObligatoire = "GestionCom.Produits.Erreur.Lot.LotStandardObligatoire";

            public static readonly string LotInexistant = "GestionCom.Produits.Erreur.Lot.LotInexistant";

            public static readonly string LotNonAssocieProduit = "GestionCom.Produits.Erreur.Lot.LotNonAssocieProduit";

            public static readonly string LotCapsuleObligatoire = "GestionCom.Produits.Erreur.Lot.LotCapsuleObligatoire";

            public static readonly string TypeCommercialisationLotsDifferent = "GestionCom.Produits.Erreur.Lot.TypeCommercialisationLotsDifferent";

            public static readonly string DateTirageLotsDifferente = "GestionCom.Produits.Erreur.Lot.DateTirageLotsDifferente";

            public static readonly string DateTirageAuDelaDuDelaiFmt = "GestionCom.Produits.Erreur.Lot.DateTirageAuDelaDuDelaiFmt";

            public static readonly string CreationLotImpossible = "GestionCom.Produits.Erreur.Lot.CreationLotImpossible";

        }
        #endregion Lot

        #region Recolte
        /// <summary>
        /// Keys under GestionCom.Stock.Erreur.Recolte, and each last segment equals its field name.
        /// </summary>
        public static class Recolte
        {
            private const string RecolteResx = "GestionCom.Stock.Erreur.Recolte.";

            public static readonly string VolumeEnCaveSupZero = "GestionCom.Stock.Erreur.Recolte.VolumeEnCaveSupZero";

            public static readonly string VolReserveSupVolEnCave = "GestionCom.Stock.Erreur.Recolte.VolReserveSupVolEnCave";

            public static readonly string VolVsiSupVolEnCave = "GestionCom.Stock.Erreur.Recolte.VolVsiSupVolEnCave";

            public static readonly string VolVsiSupVolDRA = "GestionCom.Stock.Erreur.Recolte.VolVsiSupVolDRA";

            public static readonly string MsgDateIncorrecte = "GestionCom.Stock.Erreur.Recolte.MsgDateIncorrecte";

            public static readonly string VolAutreSupVolRecolte = "GestionCom.Stock.Erreur.Recolte.VolAutreSupVolRecolte";

            public static readonly string VolAutreCasNbKgSupVolRecolte = "GestionCom.Stock.Erreur.Recolte.VolAutreCasNbKgSupVolRecolte";
            public static readonly string ProduitRecolteAlcFort = "GestionCom.Stock.Erreur.Recolte.ProduitRecolteAlcFort";

            public static readonly string VolVciPartiellementUtiliseFmt = "GestionCom.Stock.Erreur.Recolte.VolVciPartiellementUtiliseFmt";

            public static readonly string VolDRAEtVci = "GestionCom.Stock.Erreur.Recolte.VolDRAEtVci";

            /// <summary>
            /// VciMultiSaisieFmt and VciRegulMultiSaisieFmt are two full strings that differ only
            /// by Regul. Whatever reads them matches on the complete text.
            /// </summary>
            public static readonly string VciMultiSaisieFmt = "GestionCom.Stock.Erreur.Recolte.VciMultiSaisieFmt";

            public static readonly string VciRegulMultiSaisieFmt = "GestionCom.Stock.Erreur.Recolte.VciRegulMultiSaisieFmt";

            public static readonly string VciRegulInterdite = "GestionCom.Stock.Erreur.Recolte.VciRegulInterdite";

            public static readonly string VciNonRepartiFmt = "GestionCom.Stock.Erreur.Recolte.VciNonRepartiFmt";

            public static readonly string UtilisationVciSansVolume = "GestionCom.Stock.Erreur.Recolte.UtilisationVciSansVolume";

            public static readonly string CouleurDRAObligatoire = "GestionCom.Stock.Erreur.Recolte.CouleurDRAObligatoire";

            public static readonly string ActualisationInterrompueFmt = "GestionCom.Stock.Erreur.Recolte.ActualisationInterrompueFmt";

            public static readonly string PossibiliteSaisieChaptalisation = "GestionCom.Stock.Erreur.Recolte.PossibiliteSaisieChaptalisation";

            /// <summary>
            /// Written with VCI in capitals, unlike the Vci keys above. An ordinal, case-sensitive
            /// comparison treats the two spellings as different text.
            /// </summary>
            public static readonly string VolVCIUtiliseARefaire = "GestionCom.Stock.Erreur.Recolte.VolVCIUtiliseARefaire";
        }
        #endregion Recolte
    }
}
