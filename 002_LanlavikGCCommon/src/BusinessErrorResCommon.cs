/*
 * Holds the string keys that other code uses to look up business error messages, grouped by
 * functional area into nested static classes. Nothing here computes or checks anything: each field
 * is a public static readonly string whose value is a dot-separated key. Most keys take the form
 * Common.Erreur.<group>.<name>, but several groups and single fields use another prefix or a last
 * segment that differs from the field name. Callers reach a key through its nested class path, as
 * in BusinessErrorResCommon.ErreursCommunes.CodeObligatoire, so the group tells apart fields that
 * share a name across classes. There is no call order and no mutable shared state: each nested
 * class's type initializer sets its fields before their first use, and they cannot be reassigned
 * afterward.
 */
using System;

namespace Lanlavik.GC.Common
{
    /// <summary>Les classes ci-dessous contiennent les clés de ressources du projet Lanlavik.GC.Common</summary>
    public static class BusinessErrorResCommon
    {
        /// <summary>
        /// Most keys here follow Common.Erreur.ErreursCommunes.&lt;field name&gt;, so a new key
        /// added to this group would normally take the same shape. The fields are static readonly
        /// rather than const, so callers compiled against this assembly read each value at run time
        /// and pick up a changed key string without being recompiled. For the same reason, these
        /// fields cannot be used as switch case labels or as attribute arguments.
        /// </summary>
        public static class ErreursCommunes
        {
            /// <summary>
            /// This key does not use the group's prefix: it sits under
            /// GestionCom.Stock.SaisieMisesBt, and its last segment, MsgRenseignerVolUtilise, does
            /// not repeat the field name. A search of the resources for the field name will not
            /// find it; search for the key string instead.
            /// </summary>
            public static readonly string VolumeUtiliseNegatifRes = "GestionCom.Stock.SaisieMisesBt.MsgRenseignerVolUtilise";
            public static readonly string CodeObligatoire = "Common.Erreur.ErreursCommunes.CodeObligatoire";
            public static readonly string DonneeObligatoire = "Common.Erreur.ErreursCommunes.DonneeObligatoire";
            /// <summary>Key chosen after its kind (ErreursCommunes.DonneeSupprimee) and the keys beside it; no file shows it.</summary>
            public static readonly string DonneeSupprimee = "Common.Erreur.ErreursCommunes.DonneeSupprimee";
            /// <summary>Key chosen after its kind (ErreursCommunes.FormatDonneeNonValide) and the keys beside it; no file shows it.</summary>
            public static readonly string FormatDonneeNonValide = "Common.Erreur.ErreursCommunes.FormatDonneeNonValide";
            /// <summary>
            /// The key's last segment begins with a lowercase l, while the field name begins with
            /// an uppercase L. Lookups receive the key exactly as spelled here, so the resource
            /// entry has to match that spelling unless the lookup ignores case.
            /// </summary>
            public static readonly string LibelleObligatoire = "Common.Erreur.ErreursCommunes.libelleObligatoire";
            public static readonly string NomObligatoire = "Common.Erreur.ErreursCommunes.NomObligatoire";
            public static readonly string DateIncorrecte = "Common.Erreur.ErreursCommunes.DateIncorrecte"; 
            public static readonly string DateObligatoire = "Common.Erreur.ErreursCommunes.DateObligatoire";
            public static readonly string DegreObligatoire = "Common.Erreur.ErreursCommunes.DegreObligatoire";
            public static readonly string DegreNonValide = "Common.Erreur.ErreursCommunes.DegreNonValide";
            public static readonly string VolumeSupZero = "Common.Erreur.ErreursCommunes.VolumeSupZero";
            public static readonly string QuantiteSupZero = "Common.Erreur.ErreursCommunes.QuantiteSupZero";
            public static readonly string QuantiteObligatoire = "Common.Erreur.ErreursCommunes.QuantiteObligatoire";
            public static readonly string MillesimeObligatoire = "Common.Erreur.ErreursCommunes.MillesimeObligatoire";
            public static readonly string TmpBRDelphi = "Common.Erreur.ErreursCommunes.TmpBRDelphi";
            public static readonly string PourcentageIncorrect = "Common.Erreur.ErreursCommunes.PourcentageIncorrect";
            public static readonly string MontantNegatif = "Common.Erreur.ErreursCommunes.MontantNegatif";
            public static readonly string PoidsSupZero = "Common.Erreur.ErreursCommunes.PoidsSupZero";
            /// <summary>
            /// This is a separate key from ValidationDonnees.TauxDoitEtreEntre0et100, whose value
            /// ends in TauxEntre0et100. The two names read alike but resolve to different resource
            /// entries, so the field a caller picks decides which text is looked up.
            /// </summary>
            public static readonly string PourcentageEntre0Et100 = "Common.Erreur.ErreursCommunes.PourcentageEntre0Et100";
            public static readonly string PrixNegatif = "Common.Erreur.ErreursCommunes.PrixNegatif";
            public static readonly string QuantiteNegative = "Common.Erreur.ErreursCommunes.QuantiteNegative";
            public static readonly string DtDebutSupDtFin = "Common.Erreur.ErreursCommunes.DtDebutSupDtFin";
            public static readonly string MtMinSupMtMax = "Common.Erreur.ErreursCommunes.MtMinSupMtMax";
            /// <summary>
            /// ErreurInfoNouveauDossier declares fields with the same names, CodeExisteDeja and
            /// CodeObligatoire, but its keys sit under Common.SaisieInfoNouveauDossierForm. Which
            /// text a caller gets depends on the nested class it names, not on the field name
            /// alone.
            /// </summary>
            public static readonly string CodeExisteDeja = "Common.Erreur.ErreursCommunes.CodeExisteDeja";
            public static readonly string LibelleExisteDeja = "Common.Erreur.ErreursCommunes.LibelleExisteDeja";
            public static readonly string FormeImprObligatoire = "Common.Erreur.ErreursCommunes.FormeImprObligatoire";
            public static readonly string SuppressionDonneeSystemeImpossible = "Common.Erreur.ErreursCommunes.SuppressionDonneeSystemeImpossible";
            public static readonly string FamilleProduitIdObligatoire = "Common.Erreur.ErreursCommunes.FamilleProduitIdObligatoire";
            public static readonly string ArticleObligatoire = "Common.Erreur.ErreursCommunes.ArticleObligatoire";
            public static readonly string LotObligatoire = "Common.Erreur.ErreursCommunes.LotObligatoire";
            public static readonly string AuMoinsUneCocheDoitEtreSelectionne = "Common.Erreur.ErreursCommunes.AuMoinsUneCocheDoitEtreSelectionne";
            public static readonly string LeRepertoireNExistePas = "Common.Erreur.ErreursCommunes.LeRepertoireNExistePas";
            public static readonly string PourcentageNull = "Common.Erreur.ErreursCommunes.PourcentageNull";
            public static readonly string ConnexionInternetProbleme = "Common.Erreur.ErreursCommunes.ConnexionInternetProbleme";
            public static readonly string NombreSuperieurAZeroEtInferieurADixMillions = "Common.Erreur.ErreursCommunes.NombreSuperieurAZeroEtInferieurADixMillions";
            /// <summary>
            /// This key and DtDebutSupDtFin are two different keys that both concern a start date
            /// and an end date. Each maps to its own resource entry, so changing one does not
            /// change the other.
            /// </summary>
            public static readonly string DateFinDoitEtreSupDateDebut = "Common.Erreur.ErreursCommunes.DateFinDoitEtreSupDateDebut";
            public static readonly string DoitEtreReconnuConforme = "Common.Erreur.ErreursCommunes.DoitEtreReconnuConforme";
            public static readonly string HeureInvalide = "Common.Erreur.ErreursCommunes.HeureInvalide";
            public static readonly string DateSansTemps = "Common.Erreur.ErreursCommunes.DateSansTemps";
            public static readonly string ErreurServiceExterne = "Common.Erreur.ErreursCommunes.ErreurServiceExterne";
            /// <summary>
            /// MontantNegatif and this key are separate entries, so a caller that also rejects zero
            /// has to name this field to get its text.
            /// </summary>
            public static readonly string MontantNegatifOuZero = "Common.Erreur.ErreursCommunes.MontantNegatifOuZero";
            public static readonly string LogSauvegardeUtilise = "Common.Erreur.ErreursCommunes.LogSauvegardeUtilise";
        }

        /// <summary>
        /// This group holds four keys under Common.Erreur.Societe. ExceptionHelper and
        /// MessageDonneeReference each declare a field named Societe. Inside those two classes the
        /// simple name Societe binds to that string field, so code added there that needs this
        /// nested class must write BusinessErrorResCommon.Societe.
        /// </summary>
        public static class Societe
        {
            public static readonly string SocieteObligatoire = "Common.Erreur.Societe.SocieteObligatoire";
            public static readonly string SocieteInexistante = "Common.Erreur.Societe.SocieteInexistante";
            public static readonly string ExoComptaInexistant = "Common.Erreur.Societe.ExoComptaInexistant";
            public static readonly string ExoComptaInexistantPourEntrFiscFmt = "Common.Erreur.Societe.ExoComptaInexistantPourEntrFiscFmt";
        }

        /// <summary>
        /// This group holds nine keys under Common.Erreur.SqlBusinessErreur. Each field name
        /// matches the key's last segment, so a key seen in a resource file leads straight to its
        /// field and the reverse.
        /// </summary>
        public static class SqlBusinessErreur
        {
            public static readonly string ErreurEnregistrement = "Common.Erreur.SqlBusinessErreur.ErreurEnregistrement";
            public static readonly string ForeignKey = "Common.Erreur.SqlBusinessErreur.ForeignKey";
            public static readonly string Constraint = "Common.Erreur.SqlBusinessErreur.Constraint";
            public static readonly string CustomError = "Common.Erreur.SqlBusinessErreur.CustomError";
            public static readonly string PrimaryKey = "Common.Erreur.SqlBusinessErreur.PrimaryKey";
            public static readonly string Autre = "Common.Erreur.SqlBusinessErreur.Autre";
            public static readonly string RelancerEnregistrement = "Common.Erreur.SqlBusinessErreur.RelancerEnregistrement";
            public static readonly string ErreurBase = "Common.Erreur.SqlBusinessErreur.ErreurBase";
            public static readonly string BaseSQLNonTrouvee = "Common.Erreur.SqlBusinessErreur.BaseSQLNonTrouvee";
        }
        /// <summary>
        /// The keys use the segment MessagesDonneeUtilisee, in the plural, while the class name is
        /// singular. The resource entry must match the key string, not the class name.
        /// </summary>
        public static class MessageDonneeUtilisee
        {
            public static readonly string SuppressionImpossible = "Common.Erreur.MessagesDonneeUtilisee.SuppressionImpossible";
            public static readonly string DonneeUtilisee = "Common.Erreur.MessagesDonneeUtilisee.DonneeUtilisee";
        }

        /// <summary>
        /// Four of these keys sit under Common.Erreur.MessagesDonneeReference. TypeTelephone alone
        /// uses MessageDonneesReference, so a listing of keys by prefix will not show it beside the
        /// other four.
        /// </summary>
        public static class MessageDonneeReference
        {
            /// <summary>
            /// Telephone, below, is a different key from this one, so the two fields resolve to
            /// separate resource entries.
            /// </summary>
            public static readonly string TypeTelephone = "Common.Erreur.MessageDonneesReference.TypeTelephone";
            public static readonly string TableFaitReference = "Common.Erreur.MessagesDonneeReference.TableFaitReference";
            public static readonly string NbOccurrences = "Common.Erreur.MessagesDonneeReference.NbOccurrences";
            public static readonly string Societe = "Common.Erreur.MessagesDonneeReference.Societe";
            public static readonly string Telephone = "Common.Erreur.MessagesDonneeReference.Telephone";
        }

        /// <summary>
        /// The key segment is FormImpression, without the Base that ends the class name.
        /// </summary>
        public static class FormImpressionBase
        {
            public static readonly string FormInexistante = "Common.Erreur.FormImpression.FormInexistante";
        }

        /// <summary>
        /// ErreurFormatEmail here and Coordonnees.FormatEmailNonValide are two different keys, each
        /// with its own entry, even though their names describe the same kind of check.
        /// </summary>
        public static class AdressePostal
        {
            public static readonly string PaysObligatoire = "Common.Erreur.AdressePostal.PaysObligatoire";
            public static readonly string ErreurFormatEmail = "Common.Erreur.AdressePostal.ErreurFormatEmail";
        }

        /// <summary>
        /// This group holds four keys under Common.Erreur.EtatFenetre, and each last segment
        /// matches its field name.
        /// </summary>
        public static class EtatFenetre
        {
            public static readonly string FormatFichierXMLIncorrect = "Common.Erreur.EtatFenetre.FormatFichierXMLIncorrect";
            public static readonly string EtatFenetreIncorrect = "Common.Erreur.EtatFenetre.EtatFenetreIncorrect";
            public static readonly string CommentaireObligatoire = "Common.Erreur.EtatFenetre.CommentaireObligatoire";
            public static readonly string FiltreUtiliseParConnecteur = "Common.Erreur.EtatFenetre.FiltreUtiliseParConnecteur";
        }

        /// <summary>
        /// The last segments here are plain nouns, such as Cepage, Millesime or Depot, and each one
        /// matches its field name. The text stored under a key is what gives it meaning.
        /// </summary>
        public static class ExceptionHelper
        {
            public static readonly string Cepage = "Common.Erreur.ExceptionHelper.Cepage";
            public static readonly string Millesime = "Common.Erreur.ExceptionHelper.Millesime";
            public static readonly string VinAlc = "Common.Erreur.ExceptionHelper.VinAlc";
            public static readonly string EntrFisc = "Common.Erreur.ExceptionHelper.EntrFisc";
            public static readonly string InfosDomaine = "Common.Erreur.ExceptionHelper.InfosDomaine";
            /// <summary>
            /// Inside this class, this field hides the sibling nested class Societe for simple-name
            /// lookups; the Societe group's comment covers the consequence.
            /// </summary>
            public static readonly string Societe = "Common.Erreur.ExceptionHelper.Societe";
            public static readonly string Conditionnement = "Common.Erreur.ExceptionHelper.Conditionnement";
            public static readonly string ParamStock = "Common.Erreur.ExceptionHelper.ParamStock";
            public static readonly string Depot = "Common.Erreur.ExceptionHelper.Depot";
            public static readonly string ProduitListe = "Common.Erreur.ExceptionHelper.ProduitListe";
            public static readonly string DepotSociete = "Common.Erreur.ExceptionHelper.DepotSociete";
            public static readonly string Article = "Common.Erreur.ExceptionHelper.Article";
            public static readonly string Contenu = "Common.Erreur.ExceptionHelper.Contenu";
        }

        /// <summary>
        /// The keys fall under two prefixes: the first two use Common.Droits.Erreur.Droits, and the
        /// rest use Common.Droits.Erreur.Authentification. Neither prefix contains Common.Erreur,
        /// so a search under that prefix skips this group.
        /// </summary>
        public static class ErreursDroits
        {
            public static readonly string AucunRolePourFonctionnaliteAdministrateur = "Common.Droits.Erreur.Droits.AucunRolePourFonctionnaliteAdministrateur";
            public static readonly string AucunUtilisateurAvecFonctionnaliteAdministrateur = "Common.Droits.Erreur.Droits.AucunUtilisateurAvecFonctionnaliteAdministrateur";
            /// <summary>
            /// The field name differs from the key's last segment, ErreurMotPasseIncorrect, so a
            /// search of the resources needs the key string.
            /// </summary>
            public static readonly string MotDePasseDossierIncorrect = "Common.Droits.Erreur.Authentification.ErreurMotPasseIncorrect";
            public static readonly string ErreurConfirmationAbsente = "Common.Droits.Erreur.Authentification.ErreurConfirmationAbsente";
            public static readonly string ErreurConfirmationMotDePasse = "Common.Droits.Erreur.Authentification.ErreurConfirmationMotDePasse";
            public static readonly string MotDePassePasConforme = "Common.Droits.Erreur.Authentification.MotDePassePasConforme";
            public static readonly string AncienMdpIncorrect = "Common.Droits.Erreur.Authentification.AncienMdpIncorrect";
        }

        /// <summary>
        /// The single key sits under Common.Moulinette.Erreur.ErreurMoulinette rather than the
        /// Common.Erreur prefix that most groups share.
        /// </summary>
        public static class ErreursMoulinette
        {
            public static readonly string ExecutionMoulinetteImpossible = "Common.Moulinette.Erreur.ErreurMoulinette.ExecutionMoulinetteImpossible";
        }

        /// <summary>
        /// These keys sit under Common.Erreur.FormatFichierImport. ErreursImport, below, uses a
        /// different prefix, Common.Import.ErreursImport, so the import-related keys are spread
        /// over two prefixes.
        /// </summary>
        public static class ErreursFormatFichierImport
        {
            public static readonly string EncodageFichierNonValide = "Common.Erreur.FormatFichierImport.EncodageFichierNonValide";
            public static readonly string FichierCibleVide = "Common.Erreur.FormatFichierImport.FichierCibleVide";
            public static readonly string FichierCorrompu = "Common.Erreur.FormatFichierImport.FichierCorrompu";
        }

        /// <summary>
        /// Most keys here follow Common.Import.ErreursImport.&lt;name&gt;. A few fields use the
        /// RapportImport segment, another prefix entirely, or a last segment that differs from the
        /// field name, so check the value before assuming a key's spelling.
        /// </summary>
        public static class ErreursImport
        {
            public static readonly string NombreProprieteIncorrect = "Common.Import.ErreursImport.NombreProprieteIncorrect";
            public static readonly string ProprieteNonValide = "Common.Import.ErreursImport.ProprieteNonValide";
            public static readonly string ProprieteVide = "Common.Import.ErreursImport.ProprieteVide";
            public static readonly string Recodification = "Common.Import.ErreursImport.Recodification";
            public static readonly string ProprieteNonExistante = "Common.Import.ErreursImport.ProprieteNonExistante";
            public static readonly string ContenantNonExistantADateIndiquee = "Common.Import.ErreursImport.ContenantNonExistantADateIndiquee";
            public static readonly string ExtensionFichierNonValide = "Common.Import.ErreursImport.ExtensionFichierNonValide";
            public static readonly string NomFichierNonValide = "Common.Import.ErreursImport.NomFichierNonValide";
            public static readonly string AucuneEntiteImportee = "Common.Import.ErreursImport.AucuneEntiteImportee";
            public static readonly string ImportLigneErreur = "Common.Import.ErreursImport.ImportLigneErreur";
            public static readonly string ImportLignePartiel = "Common.Import.ErreursImport.ImportLignePartiel";
            public static readonly string LigneVide = "Common.Import.ErreursImport.LigneVide";
            /// <summary>
            /// CodeIdentiqueMultiple and NombreCodesIdentiquesMax further down are distinct keys.
            /// </summary>
            public static readonly string CodeIdentiqueMultiple = "Common.Import.ErreursImport.CodeIdentiqueMultiple";
            public static readonly string ProprieteDejaExistante = "Common.Import.ErreursImport.ProprieteDejaExistante";
            /// <summary>
            /// This key uses the segment RapportImport instead of ErreursImport. FichierInexistant
            /// below does the same, so those two sit apart from the rest of the group.
            /// </summary>
            public static readonly string SuccesImport = "Common.Import.RapportImport.SuccesImport";
            public static readonly string ProprieteReferenceeIncorrecte = "Common.Import.ErreursImport.ProprieteReferenceeIncorrecte";
            public static readonly string DateInventaireAnterieureDateContenant = "Common.Import.ErreursImport.DateInventaireAnterieureDateContenant";
            public static readonly string FichierInexistant = "Common.Import.RapportImport.FichierInexistant";
            public static readonly string MvtDejaExistant = "Common.Import.ErreursImport.MvtDejaExistant";
            public static readonly string CombinaisonNonValide = "Common.Import.ErreursImport.CombinaisonNonValide";
            public static readonly string CombinaisonExisteDeja = "Common.Import.ErreursImport.CombinaisonExisteDeja";
            public static readonly string EntrepotFiscalIncorrect = "Common.Import.ErreursImport.EntrepotFiscalIncorrect";
            public static readonly string InscriptionPertesComptaMatMensuelle = "Common.Import.ErreursImport.InscriptionPertesComptaMatMensuelle";
            public static readonly string AvertDoublonLigneInventaire = "Common.Import.ErreursImport.AvertDoublonLigneInventaire";
            public static readonly string CodeConditionnementDejaExistant = "Common.Import.ErreursImport.CodeConditionnementDejaExistant";
            /// <summary>
            /// The field name ends in NonValide, but the key ends in FichierModeleIncorrect.
            /// </summary>
            public static readonly string FichierModeleNonValide = "Common.Import.ErreursImport.FichierModeleIncorrect";
            public static readonly string FichierEnCoursUtilisation = "Common.Import.ErreursImport.FichierEnCoursUtilisation";
            public static readonly string DoublonCodeMouvementContenants = "Common.Import.ErreursImport.DoublonCodeMouvementContenants";
            public static readonly string ContenuEnDateNonValide = "Common.Import.ErreursImport.ContenuEnDateNonValide";
            public static readonly string ErreurChargementDonnees = "Common.Import.ErreursImport.ErreurChargementDonnees";
            public static readonly string ErreurChargementCuvesBarriques = "Common.Import.ErreursImport.ErreurChargementCuvesBarriques";
            /// <summary>
            /// The field name has Codes in the plural, but the key segment is
            /// NombreCodeIdentiquesMax, with Code in the singular.
            /// </summary>
            public static readonly string NombreCodesIdentiquesMax = "Common.Import.ErreursImport.NombreCodeIdentiquesMax";
            /// <summary>
            /// This key comes from the GestionCom.Import.Connecteurs.Erreur.Connecteur prefix, and
            /// its last segment, CodeFamilleUtiliseParTiers, is not the field name.
            /// </summary>
            public static readonly string CodeFamilleCorrespondACodeTiers = "GestionCom.Import.Connecteurs.Erreur.Connecteur.CodeFamilleUtiliseParTiers";
            public static readonly string NbCaractereDepasse = "Common.Import.ErreursImport.NbCaractereDepasse";
            // GC's own (the cellar settings' import): the file {0} is not imported, no rule or service of the GC importing it
            public static readonly string FichierNonImporte = "Common.Import.ErreursImport.FichierNonImporte";
        }

        /// <summary>
        /// This group holds three keys under Common.Erreur.Coordonnees, and each last segment
        /// matches its field name.
        /// </summary>
        public static class Coordonnees
        {
            public static readonly string NumeroObligatoire = "Common.Erreur.Coordonnees.NumeroObligatoire";
            public static readonly string EmailObligatoire = "Common.Erreur.Coordonnees.EmailObligatoire";
            public static readonly string FormatEmailNonValide = "Common.Erreur.Coordonnees.FormatEmailNonValide";
        }
        public static class Entreprise
        {
            /// <summary>
            /// ErreursCommunes.NomObligatoire has the same field name but a different key, so the
            /// nested class a caller names picks the entry.
            /// </summary>
            public static readonly string NomObligatoire = "Common.Erreur.Entreprise.NomObligatoire";
            public static readonly string DenominationObligatoire = "Common.Erreur.Entreprise.DenominationObligatoire";
            public static readonly string FormeJuridiqueObligatoire = "Common.Erreur.Entreprise.FormeJuridiqueObligatoire";
            public static readonly string MontantCapitalObligatoire = "Common.Erreur.Entreprise.MontantCapitalObligatoire";
            public static readonly string LieuInscriptionRCSObligatoire = "Common.Erreur.Entreprise.LieuInscriptionRCSObligatoire";
            public static readonly string MotPasseChorusProObligatoire = "Common.Erreur.Entreprise.MotPasseChorusProObligatoire";
        }

        public static class ErreursInterop
        {
            /// <summary>
            /// This key sits under Common.EntreeApplication, the prefix that EntreeAppli also uses
            /// for most of its keys, and its last segment does not match the field name.
            /// </summary>
            public static readonly string ErreurEnvoiInfosEntreeInterop = "Common.EntreeApplication.ErreurEnvoiInfosVersParadox";
        }

        /// <summary>
        /// This group's keys sit under Common.Compta.Compta. Several of them have near-identical
        /// names but remain separate entries.
        /// </summary>
        public static class ErreursCompta
        {
            public static readonly string CompteNonMouvemente = "Common.Compta.Compta.CompteNonMouvemente";
            public static readonly string CompteNonExistant = "Common.Compta.Compta.CompteNonExistant";
            public static readonly string TauxTvaNonExistantFmt = "Common.Compta.Compta.TauxTvaNonExistantFmt";
            /// <summary>
            /// CodeTvaInexistant and CodeTvaNonExistant, below, are two distinct keys. The second
            /// spells TVA in capitals in its value, so each resource entry must use its own
            /// spelling.
            /// </summary>
            public static readonly string CodeTvaInexistant = "Common.Compta.Compta.CodeTvaInexistant";
            public static readonly string CodeTvaNonExistant = "Common.Compta.Compta.CodeTVANonExistant";
            /// <summary>
            /// This key differs from TauxTvaNonExistantFmt, above, only by the Fmt ending, and each
            /// maps to its own entry.
            /// </summary>
            public static readonly string TauxTvaNonExistant = "Common.Compta.Compta.TauxTvaNonExistant";
            /// <summary>
            /// CeCompteNExistePas and CompteNonExistant are separate keys, so the field a caller
            /// names decides the text.
            /// </summary>
            public static readonly string CeCompteNExistePas = "Common.Compta.Compta.CeCompteNExistePas";
            public static readonly string CollaborateurNePossedeDroitAccesCompta = "Common.Compta.Compta.CollaborateurNePossedeDroitAccesCompta";
        }

        public static class ValidationDonnees
        {
            /// <summary>
            /// The field name says DoitEtre, but the key's last segment is TauxEntre0et100.
            /// </summary>
            public static readonly string TauxDoitEtreEntre0et100 = "Common.Erreur.ValidationDonnees.TauxEntre0et100";
        }

        /// <summary>
        /// This group's keys sit under Common.Erreur.Protection2013. Fields whose names end in
        /// Avertissement map to keys without that word, for example
        /// DesactivationBonLivraisonAvertissement maps to DesactivationBonLivraison.
        /// </summary>
        public static class Protection2013
        {
            public static readonly string AucuneLicenceComptaTrouvee = "Common.Erreur.Protection2013.AucuneLicenceComptaTrouvee";
            /// <summary>
            /// This key and DesactivationMultiSocieteImpossible further down differ by one s in
            /// both the field name and the key, so they are two entries, and a caller must name the
            /// intended one.
            /// </summary>
            public static readonly string DesactivationMultiSocietesImpossible = "Common.Erreur.Protection2013.DesactivationMultiSocietesImpossible";
            public static readonly string DesactivationStockImpossible = "Common.Erreur.Protection2013.DesactivationStockImpossible";
            public static readonly string LicenceBloquee = "Common.Erreur.Protection2013.LicenceBloquee";
            public static readonly string DesactivationBonLivraisonAvertissement = "Common.Erreur.Protection2013.DesactivationBonLivraison";
            public static readonly string DesactivationCommandeAvertissement = "Common.Erreur.Protection2013.DesactivationCommande";
            public static readonly string DesactivationDevisAvertissement = "Common.Erreur.Protection2013.DesactivationDevis";
            public static readonly string DesactivationRepresentantsAvertissement = "Common.Erreur.Protection2013.DesactivationRepresentants";
            public static readonly string DesactivationAchatsAvertissement = "Common.Erreur.Protection2013.DesactivationAchats";
            public static readonly string DesactivationPileBarriqueImpossible = "Common.Erreur.Protection2013.DesactivationPileBarriqueImpossible";
            public static readonly string DesactivationTravauxPlanningAvertissement = "Common.Erreur.Protection2013.DesactivationTravauxPlanning";
            public static readonly string DesactivationMultiSocieteImpossible = "Common.Erreur.Protection2013.DesactivationMultiSocieteImpossible";
            /// <summary>
            /// DesactivationStockImpossibleDepot, DesactivationStockImpossibleArticle and
            /// DesactivationStockImpossible each have their own key, so each can carry a different
            /// text.
            /// </summary>
            public static readonly string DesactivationStockImpossibleDepot = "Common.Erreur.Protection2013.DesactivationStockImpossibleDepot";
            public static readonly string DesactivationStockImpossibleArticle = "Common.Erreur.Protection2013.DesactivationStockImpossibleArticle";
            public static readonly string AvertissementGestionDroitActive = "Common.Erreur.Protection2013.AvertissementGestionDroitActive";
            public static readonly string DesactivationGestiondroitImpossibleArticle = "Common.Erreur.Protection2013.DesactivationGestiondroitImpossibleArticle";
            public static readonly string DesactivationTPVReseauImpossible = "Common.Erreur.Protection2013.DesactivationTPVReseauImpossible";
            public static readonly string ActivationImpossible = "Common.Erreur.Protection2013.ActivationImpossible";
            public static readonly string DesactivationImpossible = "Common.Erreur.Protection2013.DesactivationImpossible";
            public static readonly string DesactivationTPVBalanceImpossible = "Common.Erreur.Protection2013.DesactivationTPVBalanceImpossible";
            public static readonly string AucuneActivite = "Common.Erreur.Protection2013.AucuneActivite";
            public static readonly string DependanceModules = "Common.Erreur.Protection2013.DependanceModules";
            public static readonly string ModuleAbsent = "Common.Erreur.Protection2013.ModuleAbsent";
            public static readonly string ActivationRegistreDeCaveNecessaire = "Common.Erreur.Protection2013.ActivationRegistreDeCaveNecessaire";
            public static readonly string ModulesIncompatiblesTemporairement = "Common.Erreur.Protection2013.ModulesIncompatiblesTemporairement";
            public static readonly string ActivationRCALiaisonRCAChampenoisInterdite = "Common.Erreur.Protection2013.ActivationRCALiaisonRCAChampenoisInterdite";
        }

        /// <summary>
        /// The first two keys sit under Common.Erreur.EntreeApplication, and the remaining four sit
        /// under Common.EntreeApplication without the Erreur segment.
        /// </summary>
        public static class EntreeAppli
        {
            public static readonly string MoulinetteEnCours = "Common.Erreur.EntreeApplication.MoulinetteEnCours";
            public static readonly string CodeDossierInexistant = "Common.Erreur.EntreeApplication.CodeDossierInexistant";
            /// <summary>
            /// The key's last segment is UtilisateurNonAuthoriseEnCompta, which is not the field
            /// name.
            /// </summary>
            public static readonly string ComptaNonAutorise = "Common.EntreeApplication.UtilisateurNonAuthoriseEnCompta";
            public static readonly string InstallationComptaErreur = "Common.EntreeApplication.InstallationComptaEnErreur";
            public static readonly string ErreurVersionDossier = "Common.EntreeApplication.ErreurVersionDossier";
            public static readonly string InstanceCoIncoherente = "Common.EntreeApplication.InstanceCoIncoherente";
        }

        /// <summary>
        /// This group holds twelve keys under Common.Erreur.SignatureNumerique, and each last
        /// segment matches its field name.
        /// </summary>
        public static class SignatureNumerique
        {
            public static readonly string DocumentDejaSigne = "Common.Erreur.SignatureNumerique.DocumentDejaSigne";
            public static readonly string ErreurValiditeCertificat = "Common.Erreur.SignatureNumerique.ErreurValiditeCertificat";
            public static readonly string ErreurFichier = "Common.Erreur.SignatureNumerique.ErreurFichier";
            public static readonly string AucunCertificat = "Common.Erreur.SignatureNumerique.AucunCertificat";
            public static readonly string ErreurMotDePasse = "Common.Erreur.SignatureNumerique.ErreurMotDePasse";
            public static readonly string MotDePasseTropCourt = "Common.Erreur.SignatureNumerique.MotDePasseTropCourt";
            public static readonly string ErreurDateDebut = "Common.Erreur.SignatureNumerique.ErreurDateDebut";
            public static readonly string ErreurDateFin = "Common.Erreur.SignatureNumerique.ErreurDateFin";
            public static readonly string ErreurDateFinJour = "Common.Erreur.SignatureNumerique.ErreurDateFinJour";
            public static readonly string CertificatNonValide = "Common.Erreur.SignatureNumerique.CertificatNonValide";
            public static readonly string ChoixCertificatObligatoire = "Common.Erreur.SignatureNumerique.ChoixCertificatObligatoire";
            public static readonly string PasDeSignature = "Common.Erreur.SignatureNumerique.PasDeSignature";
        }

        /// <summary>
        /// The single key sits under Common.Erreur.WebServices.
        /// </summary>
        public static class WebServices
        {
            public static readonly string ErreurAuthentification = "Common.Erreur.WebServices.ErreurAuthentification";
        }

        public static class ErreursMail
        {
            /// <summary>
            /// This key comes from Common.Parametres.Mail.EnvoiMail rather than an error prefix.
            /// </summary>
            public static readonly string ModeleMailUtilise = "Common.Parametres.Mail.EnvoiMail.ModeleMailUtilise";
        }

        /// <summary>Messages des classes dérivées de Lanlavik.GC.Common.Presentation.SaisieInfoNouveauDossierForm</summary>
        public static class ErreurInfoNouveauDossier
        {
            /// <summary>
            /// This group's keys sit under Common.SaisieInfoNouveauDossierForm, with no Erreur
            /// segment. CodeObligatoire and CodeExisteDeja here are distinct from the
            /// ErreursCommunes fields of the same names.
            /// </summary>
            public static readonly string CodeObligatoire = "Common.SaisieInfoNouveauDossierForm.CodeObligatoire";
            public static readonly string CodeExisteDeja = "Common.SaisieInfoNouveauDossierForm.CodeExisteDeja";
            public static readonly string RaisonSocialeObligatoire = "Common.SaisieInfoNouveauDossierForm.RaisonSocialeObligatoire";
            public static readonly string DossierExisteDeja = "Common.SaisieInfoNouveauDossierForm.DossierExisteDeja";
            public static readonly string DossierInitGCWIntrouvable = "Common.SaisieInfoNouveauDossierForm.DossierInitGCWIntrouvable";
            public static readonly string FichierInitZipWIntrouvable = "Common.SaisieInfoNouveauDossierForm.FichierInitZipWIntrouvable";
            public static readonly string FichierRefInitIntrouvable = "Common.SaisieInfoNouveauDossierForm.FichierRefInitIntrouvable";
            public static readonly string CodeInitInvalide = "Common.SaisieInfoNouveauDossierForm.CodeInitInvalide";
            public static readonly string CheminDossierComptaObligatoire = "Common.SaisieInfoNouveauDossierForm.CheminDossierComptaObligatoire";
            public static readonly string DossierEtalonInterditFusion = "Common.SaisieInfoNouveauDossierForm.DossierEtalonInterditFusion";
            public static readonly string DossierSVGGenereManuellement = "Common.SaisieInfoNouveauDossierForm.DossierSVGGenereManuellement";
            public static readonly string DossierComptaIncorrect = "Common.SaisieInfoNouveauDossierForm.DossierComptaIncorrect";
            public static readonly string FusionVariableEnvironnementMalParametree = "Common.SaisieInfoNouveauDossierForm.FusionVariableEnvironnementMalParametree";
            public static readonly string VersionDossierComptaIncompatible = "Common.SaisieInfoNouveauDossierForm.VersionDossierComptaIncompatible";
        }

        public static class ErreurExercice
        {
            public static readonly string JourneeCaisseOuverte = "Common.Erreur.Exercice.JourneeCaisseOuverte";
            /// <summary>
            /// The field says Caisse, but the key's last segment is MvtEspeceNonComptabilise.
            /// </summary>
            public static readonly string MvtCaisseNonComptabilise = "Common.Erreur.Exercice.MvtEspeceNonComptabilise";
        }
    }
}
