/*
 * Answers calls from native code: CallFromNativeWorld reads a command name and a TypeElement
 * string, turns the serialized arguments into the matching nested parameter class and sends them
 * to a read or check method for journals, accounts, VAT codes, analytic activities or VAT rates.
 * The read methods find the company, preselect rows parsed from a ';'-separated Texte, open a
 * lookup through LookupHelper and join the chosen keys back into a ';'-separated string. The check
 * methods split the typed selection on ';', read each part through a business data provider and
 * report validity as the success of the BusinessResult placed on the callback arguments. Each read
 * method stores its parameters in the _params field before showing its lookup, and the matching
 * Initialize handler reads them back by casting _params to the expected parameter class, so that
 * assignment must happen before the lookup opens.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Compta.External.Common;
using Lanlavik.Compta.External.ComptaGenerale.TVAs;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.ExternalServices;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Tiers.Rules;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Compta.Lookup.ActiviteAnalytique;
using Lanlavik.GC.GestionCom.Compta.Lookup.Compte;
using Lanlavik.GC.GestionCom.Compta.Lookup.Journal;
using Lanlavik.GC.GestionCom.Compta.Lookup.TVA;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Tools.IP.GC.Common;

namespace Lanlavik.GC.GestionCom.Interop
{
    using Journal = Lanlavik.GC.GestionCom.Compta.Journal;
    /// <summary>
    /// InteropHelper spécifique au module Common
    /// </summary>
    public class LookupServiceUIManager : InteropServiceBase
    {
		#region Nested type

        /// <summary>
        /// Envelope for a "ControleValeurs" call: Parametres holds the serialized type-specific
        /// parameter object, Selection holds the ';'-separated text to check, and TypeElement
        /// decides which check method receives them.
        /// </summary>
        public class ControleValeursLookupInterop
        {
            public string Parametres { get; set; }
            public string Selection { get; set; }
            public string TypeElement { get; set; }
        }

        /// <summary>
        /// Envelope for a "LireValeurs" call; it has no Selection because the values to preselect
        /// travel inside the Texte of the serialized parameter object.
        /// </summary>
        public class LireValeursLookupInterop
        {
            public string Parametres { get; set; }
            public string TypeElement { get; set; }
        }

        public class RechercheValeurLookupInterop
        {
            public string Parametres { get; set; }
            public string TypeElement { get; set; }
            public string Cle { get; set; }
        }

        /// <summary>
        /// Classe de base pour les paramètres des LookUps
        /// </summary>
        public class LookupParamInteropBase
        {
            /// <summary>
            /// Text already in the caller's field, split on ';' by each read method to preselect
            /// rows; for analytic activities only the first two parts are used, read as an Activite
            /// and Decoupe pair.
            /// </summary>
            public string Texte { get; set; }
            /// <summary>
            /// Copied into LookupHelper.IsMultiSelection before the lookup opens.
            /// </summary>
            public bool MultiSelection { get; set; }
        }

        /// <summary>
        /// Représente les paramètres d'initialisation d'un lookup sur les journaux.
        /// </summary>
        public class LookupJournalParamInterop : LookupParamInteropBase
        {
            public string CodeSociete { get; set; }
            public int CodeExercice { get; set; }
            public bool JnxMensuelVisible { get; set; }
            public bool EtalonVisible { get; set; }
            public bool ChangementSocieteInterdit { get; set; }
            /// <summary>
            /// Plain integer turned into a TypeJournal value by the switch in
            /// LookupJournalInterop_Initialize; 0 and any number outside 1 to 11 give Achat.
            /// </summary>
            public int TypeJournal { get; set; }
            public bool AfficherTousLesJournaux { get; set; }
        }

        /// <summary>
        /// Représente les paramètres d'initialisation d'un lookup sur les comptes.
        /// </summary>
        public class LookupCompteParamInterop : LookupParamInteropBase
        {
            public string CodeSociete { get; set; }
            public int CodeExercice { get; set; }
            public bool EtalonVisible { get; set; }
            public bool MasquerComptesVisibles { get; set; }
            /// <summary>
            /// Cast straight to IntervalleCompteEnum, then used to pick the CompteDebut and
            /// CompteFin pair both for the lookup parameters and for the check criteria.
            /// </summary>
            public int IntervalleCompte { get; set; }
            /// <summary>
            /// Cast straight to the TypeCompte enum with no range check, so the number sent from
            /// native code has to match that enum's underlying values.
            /// </summary>
            public int TypeCompte { get; set; }
            public bool ChangementSocieteInterdit { get; set; }
        }

        /// <summary>
        /// Représente les paramètres d'initialisation d'un lookup sur les Tvas.
        /// </summary>
        public class LookupTvaParamInterop : LookupParamInteropBase
        {
            public string CodeSociete { get; set; }
            public int CodeExercice { get; set; }
            public DateTime Date { get; set; }
            public bool EtalonVisible { get; set; }
            /// <summary>
            /// Cast straight to the TypeTVA enum, both for the lookup parameters and for the
            /// CriteresListeTva used when reading or checking codes.
            /// </summary>
            public int TypeTVA { get; set; }
            public bool ChangementSocieteInterdit { get; set; }
            public bool AfficherToutesLesTva { get; set; }
            public string Compte { get; set; }
        }

        /// <summary>
        /// Représente les paramètres d'initialisation d'un lookup sur les taux de Tva.
        /// </summary>
        public class LookupTauxTvaParamInterop : LookupParamInteropBase
        {
            /// <summary>
            /// Given as a Guid rather than a company code, so the rate lookup and check skip the
            /// company list search; LireTauxTva returns a SocieteObligatoire error when
            /// GuidHelper.IsNullOrEmpty reports this value.
            /// </summary>
            public Guid SocieteId { get; set; }
            /// <summary>
            /// Reference date for the rate check: it selects the fiscal year, limits which codes
            /// and rate history entries apply, and is printed as day/month/two-digit year in error
            /// messages.
            /// </summary>
            public DateTime Date { get; set; }
            public string TvaCode { get; set; }
            /// <summary>
            /// When true, ControleTauxTva accepts any non-empty rate text without reading a fiscal
            /// year or calling the VAT service.
            /// </summary>
            public bool EstAutoriseTvaInexistante { get; set; }
        }

        /// <summary>
        /// Représente les paramètres d'initialisation d'un lookup sur les activités analytiques.
        /// </summary>
        public class LookupActiviteAnaParamInterop : LookupParamInteropBase
        {
            public string CodeSociete { get; set; }
            public int CodeExercice { get; set; }
            public bool EtalonVisible { get; set; }
            public bool ChangementSocieteInterdit { get; set; }
        }

		#endregion Nested type
		#region Fields

        private const string ClassNameInterop = "TxLookupServiceInterop";

        /// <summary>
        /// Paramètres du lookup courant
        /// </summary>
        private LookupParamInteropBase _params;

		#endregion Fields

        /// <summary>
        /// méthode exécuté par le TxLookupServiceInterop
        /// </summary>
        /// <param name="sender">ne pas utiliser</param>
        /// <param name="e">Permet de pger les infos de l'appel</param>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // méthode de rendu des valeurs pour chaque lookup
            if (string.Equals(e.Command, "LireValeurs", StringComparison.OrdinalIgnoreCase))
            {
                // A new BusinessResult for each call, so errors merged by an earlier callback do
                // not leak into this one; every read method except the rate one merges into it
                // directly.
                e.BusinessResult = new BusinessResult();
                // on désérialize le paramètre principal
                LireValeursLookupInterop parameters = e.Arguments.Deserialize<LireValeursLookupInterop>();
                // TypeElement is matched case-sensitively against exact strings; an unknown value
                // runs nothing, leaving e.Result as it was and the new BusinessResult without
                // errors.
                switch (parameters.TypeElement)
                {
                    case "Journaux":
                        e.Result = LireJournaux(parameters.Parametres.Deserialize<LookupJournalParamInterop>(), (BusinessResult)e.BusinessResult);
                        break;
                    case "Compte":
                        e.Result = LireCompte(parameters.Parametres.Deserialize<LookupCompteParamInterop>(), (BusinessResult)e.BusinessResult);
                        break;
                    case "TaxeValeurAjoutee":
                        e.Result = LireTva(parameters.Parametres.Deserialize<LookupTvaParamInterop>(), (BusinessResult)e.BusinessResult);
                        break;
                    case "ActiviteAnalytique":
                        e.Result = LireActiviteAnalytique(parameters.Parametres.Deserialize<LookupActiviteAnaParamInterop>(), (BusinessResult)e.BusinessResult);
                        break;
                    case "TauxTaxeValeurAjoutee":
                        // The rate reader returns its own BusinessResult<string> instead of
                        // writing into the shared one, so its errors are merged here and its Value
                        // becomes the text sent back.
                        BusinessResult<string> brTauxTva = LireTauxTva(parameters.Parametres.Deserialize<LookupTauxTvaParamInterop>());
                        (e.BusinessResult as BusinessResult).Merge(brTauxTva);
                        e.Result = brTauxTva.Value;
                        break;
                }
            }

            // Méthode de contrôle des valeurs pour chaque lookup
            if (string.Equals(e.Command, "ControleValeurs", StringComparison.OrdinalIgnoreCase))
            {
                e.BusinessResult = new BusinessResult();
                var parameters = e.Arguments.Deserialize<ControleValeursLookupInterop>();
                // Starts false, so an unknown TypeElement is answered with "False" even though no
                // error was recorded.
                var estValeurValide = false;
                switch (parameters.TypeElement)
                {
                    case "Journaux":
                        estValeurValide = ControleJournaux(parameters.Selection, parameters.Parametres.Deserialize<LookupJournalParamInterop>(), (BusinessResult)e.BusinessResult);
                        break;
                    case "Compte":
                        estValeurValide = ControleComptes(parameters.Selection, parameters.Parametres.Deserialize<LookupCompteParamInterop>(), (BusinessResult)e.BusinessResult);
                        break;
                    case "TaxeValeurAjoutee":
                        estValeurValide = ControleTva(parameters.Selection, parameters.Parametres.Deserialize<LookupTvaParamInterop>(), (BusinessResult)e.BusinessResult);
                        break;
                    case "ActiviteAnalytique":
                        estValeurValide = ControleActiviteAnalytique(parameters.Selection, parameters.Parametres.Deserialize<LookupActiviteAnaParamInterop>(), (BusinessResult)e.BusinessResult);
                        break;
                    case "TauxTaxeValeurAjoutee":
                        estValeurValide = ControleTauxTva(parameters.Selection, parameters.Parametres.Deserialize<LookupTauxTvaParamInterop>(), (BusinessResult)e.BusinessResult);
                        break;
                }
                // The native side receives the outcome as the text "True" or "False" rather than
                // as a boolean.
                e.Result = estValeurValide ? "True" : "False";
            }
        }

        #region Activité Analitique

        #region LireActiviteAnalytique

        /// <summary>
        /// Resolves the company by code, preselects at most one activity from Texte, shows the
        /// analytic activity lookup and returns the chosen rows as flat Activite;Decoupe pairs, or
        /// an empty string when the company is not found, the list is empty or nothing is chosen.
        /// </summary>
        private string LireActiviteAnalytique(LookupActiviteAnaParamInterop parametres, BusinessResult businessResult)
        {
            // Uses the list call that returns a BusinessResult carrying the list, whereas most
            // other methods here use the DonnerListe overload with an out result.
            var elementsynthese = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerListe();

            //appelle le lookup de recherche
            businessResult.Merge(elementsynthese);
            // Since the shared result was created fresh for this callback, a failure here can only
            // come from the company list just merged.
            if (businessResult.IsSuccess)
            {
                // s'il n'y a pas d'éléments en synthèse renvoie une chaine vide pour afficher aucun éléments dans la zone de texte
                if (elementsynthese.Value.IsNullOrEmpty())
                {
                    return String.Empty;
                }

                // The company code is compared case-insensitively here.
                var societe = elementsynthese.Value.FirstOrDefault(s => string.Compare( s.Dossier.Code, parametres.CodeSociete, StringComparison.OrdinalIgnoreCase) == 0);

                if (societe == null)
                {
                    return String.Empty;
                }

                // KindId names the lookup module to open; it has to agree with the
                // UILookupModuleBase type arguments used when subscribing below, or the Initialize
                // handler is attached to a different lookup.
                var lookupHelper = LookupHelper.CreateHelper(Context);
                lookupHelper.KindId = "GC.GestionCom.ActiviteAnalytique";
                lookupHelper.IsMultiSelection = parametres.MultiSelection;
                // Must be set before Show, because LookupActiviteAnalytiqueInterop_Initialize
                // reads these parameters back through _params with an as-cast to
                // LookupActiviteAnaParamInterop.
                this._params = parametres;
                // LookupEvents is indexed by this helper instance, which ties the handler to the
                // lookup about to be shown rather than to every lookup of that kind.
                UILookupModuleBase<ActiviteAnalytiqueLookupModule, ActiviteAnalytique, ActiviteAnalytiqueView, EntityKey, ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView>.LookupEvents[lookupHelper].Initialize += LookupActiviteAnalytiqueInterop_Initialize;

                List<EntityKey> selectedLinesKeys;

                // Preselection is attempted only when the caller sent text; otherwise the lookup
                // opens with no selected keys.
                if (!String.IsNullOrEmpty(parametres.Texte))
                {

                    CriteresListeActivitesAnalytiques criteres = new CriteresListeActivitesAnalytiques();
                    criteres.Societe = societe;

                    //permet de recuperer l'exercice en cours de saisie
                    var exerciceFacturant = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceaADateTravailOuDernierExerciceOuvert(societe.Id);
                    // This exercise call looks up by company id and the working date; when it
                    // finds none, criteres.Exercice stays unset and the read below runs without a
                    // fiscal year.
                    businessResult.Merge(exerciceFacturant);

                    // The test uses the shared result, so an error merged earlier in this call
                    // also keeps the exercise out of the criteria.
                    if (businessResult.IsSuccess && exerciceFacturant.Value!=null)
                    {
                        criteres.Exercice = exerciceFacturant.Value;
                    }

                    List<EntityKey> listEntityKeys = new List<EntityKey>();
                    ActiviteAnalytique uneActivite = new ActiviteAnalytique();

                    // Texte is expected to hold at least "Activite;Decoupe". If it has no ';',
                    // Decoupe is stored as null. An empty part is stored as
                    // null.
                    string[] activites = parametres.Texte.Split(';');
                    uneActivite.Activite = (0 < activites[0].Length) ? activites[0] : null;
                    uneActivite.Decoupe = (1 < activites.Length && 0 < activites[1].Length) ? activites[1] : null;

                    // Only the first pair is read, so "A1;D1;A2;D2" preselects A1/D1 alone, "A1"
                    // is looked up with a null Decoupe and ";D1" with a null Activite.
                    BusinessResult<ActiviteAnalytique> brValue = this.Context.InstanceFor<ActiviteAnalytiqueBusinessDataProvider>().LireActiviteAnalytique(uneActivite, criteres);
                    // A failed or empty read is not merged into the shared result: the text is
                    // simply not preselected and the lookup still opens.
                    if(brValue!=null && brValue.IsSuccess && brValue.Value!=null)
                        listEntityKeys.Add(EntityKey.Create(brValue.Value));

                    if (listEntityKeys.Count > 0)
                    {
                        lookupHelper.SelectedKeys = listEntityKeys;
                    }
                }

                // Affiche le lookup spécifique
                selectedLinesKeys = lookupHelper.Show() as List<EntityKey>;

                // Si aucun éléments n'est sélectionné renvoie une chaine vide sinon renvoie la liste des éléments à afficher dans la zone de texte
                if (selectedLinesKeys != null && selectedLinesKeys.Count != 0)
                {
                    // Builds the same pair format the method accepts in Texte, so the returned
                    // text can be sent back on the next call; rows (A1,D1) and (A2,D2) give
                    // "A1;D1;A2;D2".
                    StringBuilder result = new StringBuilder();

                    foreach (EntityKey line in selectedLinesKeys)
                    {
                        if (result.Length == 0)
                        {
                            // Key parts are read by name from the EntityKey; a null part appends
                            // nothing, so a row with no Decoupe gives "A1;".
                            result.Append(line["Activite"]);
                            result.Append(";");
                            result.Append(line["Decoupe"]);
                        }
                        else
                        {
                            result.Append(";");
                            result.Append(line["Activite"]);
                            result.Append(";");
                            result.Append(line["Decoupe"]);
                        }
                    }
                    return result.ToString();
                }
            }

            // Renvoie une chaine vide si:
            //  - soit le code société est vide
            //  - ou la société spécifiée est non valide
            //  - ou s'il n'y a pas d'éléments en synthèse
            return String.Empty;
        }

        /// <summary>
        /// Runs when the lookup opened by LireActiviteAnalytique initializes; it fills the module
        /// parameters from _params, which must still hold a LookupActiviteAnaParamInterop or every
        /// as-cast below yields null.
        /// </summary>
        private void LookupActiviteAnalytiqueInterop_Initialize(object sender, InitializeLookupModuleEventArgs<ActiviteAnalytiqueParams> e)
        {
            // A-t-on un code société précisé ?
            if (!string.IsNullOrEmpty((this._params as LookupActiviteAnaParamInterop).CodeSociete))
            {
                // Société demandée
                BusinessResult brElement;
                // The company list is fetched again here; a failed call or a code with no exact
                // (case-sensitive) match leaves SocieteId as the module set it, while an empty
                // code uses the company the application was opened on.
                var sociétés = InstanceFor< EntrepriseFacturanteUIService>().DonnerListe(out brElement);
                if (brElement.IsSuccess && sociétés.Any())
                {
                    var laSociete = sociétés.FirstOrDefault(x => x.Dossier.Code == (this._params as LookupActiviteAnaParamInterop).CodeSociete);
                    if (laSociete != null)
                    {
                        e.Params.SocieteId = laSociete.Id;
                    }
                }
            }
            else
            {
                e.Params.SocieteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
            }

            // CodeExercice is copied as the caller sent it, not the fiscal year resolved in
            // LireActiviteAnalytique.
            e.Params.Exercice = (this._params as LookupActiviteAnaParamInterop).CodeExercice;
            e.Params.EtalonVisible = (this._params as LookupActiviteAnaParamInterop).EtalonVisible;
            e.Params.ChangementSocieteInterdit = (this._params as LookupActiviteAnaParamInterop).ChangementSocieteInterdit;
        }

        #endregion LireActiviteAnalytique

        #region ControleActiviteAnalytique

        /// <summary>
        /// Méthode de contrôle des activités analytiques
        /// </summary>
        /// <param name="activite">Activité saisie par l'utilisateur</param>
        /// <param name="parametres">Parametres d'initialisation</param>
        /// <param name="businessResult">Résultat métier</param>
        private bool ControleActiviteAnalytique(string activite, LookupActiviteAnaParamInterop parametres, BusinessResult businessResult)
        {
            // Empty text skips every check and the method returns the current success state of the
            // shared result.
            if (!string.IsNullOrEmpty(activite))
            {
                CriteresListeActivitesAnalytiques criteres = new CriteresListeActivitesAnalytiques();
                // Récupération de la société courante
                BusinessResult brElement;
                var sociétés = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out brElement);                
                businessResult.Merge(brElement);

                // A failed list call has its error merged already; an empty list that succeeded
                // returns false with no error recorded.
                if (!brElement.IsSuccess || !sociétés.Any())
                {
                    return false;
                }
                // Unlike LireActiviteAnalytique, the company code must match exactly, including
                // case.
                var societeCourante = sociétés.FirstOrDefault(x => x.Dossier.Code == parametres.CodeSociete);
                if (societeCourante == null)
                {
                    return false;
                }

                criteres.Societe = societeCourante;
                // permet de recuperer l'exercice en cours de saisie
                DateTime entreeAppli = InfosDossierUIContext.DefaultContext.DateTravail;
                // Here the fiscal year is looked up by company code and working date, with the
                // same fallback to the last open year that the method name suggests.
                var exerciceFacturant = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(societeCourante.Dossier.Code, entreeAppli);
                businessResult.Merge(exerciceFacturant);
                if (businessResult.IsSuccess && exerciceFacturant.Value!=null)
                {
                    criteres.Exercice = exerciceFacturant.Value;
                }

                // The check criteria include standard (etalon) activities; the read path does not
                // set this flag.
                criteres.ActivitesEtalon = true;

                // Only Decoupe turns empty into null: "A1;" checks A1 with a null Decoupe, while
                // ";D1" checks an empty Activite rather than a null one; parts after the second
                // are ignored.
                string[] activites = activite.Split(';');
                // Without a ';', Decoupe is null. Only Decoupe turns
                // empty into null, while Activite is passed as typed.
                ActiviteAnalytique uneActivite = new ActiviteAnalytique() { Activite = activites[0], Decoupe = (activites.Length < 2 || string.IsNullOrEmpty(activites[1])) ? null : activites[1] };

                // A failed read is merged, which turns the returned IsSuccess to false and carries
                // the provider's error to the caller.
                var brCriteres = this.Context.InstanceFor<ActiviteAnalytiqueBusinessDataProvider>().LireActiviteAnalytique(uneActivite, criteres);
                businessResult.Merge(brCriteres);
            }
            return businessResult.IsSuccess;
        }

        #endregion ControleActiviteAnalytique
        #endregion Activité Analitique
        #region Journaux

        #region LireJournaux

        /// <summary>
        /// Resolves the company by code, preselects journals whose codes appear in Texte, shows the
        /// journal lookup and returns the chosen journal codes joined with ';', or an empty string
        /// when nothing is chosen.
        /// </summary>
        private string LireJournaux(LookupJournalParamInterop parametres, BusinessResult businessResult)
        {          
			var br = InstanceFor<EntrepriseFacturanteUIService>().DonnerEntrepriseFacturantePourCode(parametres.CodeSociete);			
			businessResult.Merge(br);

            // A failed call returns early with its error merged; a successful call with no company
            // returns early with no error.
            if (!br.IsSuccess || (br.Value == null))
			{
				return string.Empty;
			}

            EntrepriseFacturante entrepriseFacturante = br.Value;

            // permet de recuperer l'exercice en cours de saisie
            DateTime entreeAppli = InfosDossierUIContext.DefaultContext.DateTravail;

            LookupHelper _LookupHelper = LookupHelper.CreateHelper(Context);
            _LookupHelper.KindId = "GC.GestionCom.Journal";
            _LookupHelper.IsMultiSelection = parametres.MultiSelection;
            // Set before the handler is attached and the lookup shown, because
            // LookupJournalInterop_Initialize casts _params to LookupJournalParamInterop.
            this._params = parametres;
            UILookupModuleBase<JournalLookupModule, Journal, JournalView, string, JournalParams, JournalParamsView>.LookupEvents[_LookupHelper].Initialize += LookupJournalInterop_Initialize;

            List<string> selectedLinesKeys;

            if (!String.IsNullOrEmpty(parametres.Texte))
            {

                CriteresListeJournaux criteres = new CriteresListeJournaux();
                criteres.EntrepriseFacturanteId = entrepriseFacturante.Id;

                //permet de recuperer l'exercice en cours de saisie
                var exerciceFacturant = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(criteres.EntrepriseFacturanteId, entreeAppli);
                // This exercise result is not merged into the shared result, so a missing fiscal
                // year does not mark the call as failed; the journals are then read without one.
                if (exerciceFacturant.IsSuccess && exerciceFacturant.Value != null)
                {
                    criteres.Exercice = exerciceFacturant.Value;
                }

                List<string> listKeyString = new List<string>();
                // One Journal instance is reused for every code, with only Code replaced on each
                // pass.
                Journal journal = new Journal();
                string[] elements = parametres.Texte.Split(';');
                // Empty parts are skipped, so "VT;;AC" reads VT and AC only.
                foreach (var element in elements)
                {
                    if (!string.IsNullOrEmpty(element))
                    {
                        journal.Code = element;                    
                        BusinessResult<Journal> brValue = this.Context.InstanceFor<JournalBusinessDataProvider>().LireJournal(journal, criteres);
                        // Only successful reads are kept, and the stored key is the code returned
                        // by the provider; failures are dropped without being merged.
                        if(brValue.IsSuccess)
                            listKeyString.Add(brValue.Value.Code);
                    }
                }

                if (listKeyString.Count > 0)
                {
                    _LookupHelper.SelectedKeys = listKeyString;
                }
            }

            // Affiche le lookup spécifique
            selectedLinesKeys = _LookupHelper.Show() as List<string>;

            // Si aucun éléments n'est sélectionné renvoie une chaine vide sinon renvoie la liste des éléments à afficher dans la zone de texte
            if (selectedLinesKeys != null && selectedLinesKeys.Count != 0)
            {
                StringBuilder result = new StringBuilder();

                // The keys of this lookup are journal codes, so the result is those codes joined
                // with ';', for example "VT;AC".
                foreach (string line in selectedLinesKeys)
                {
                    if (result.Length == 0)
                    {
                        result.Append((string)line);
                    }
                    else
                    {
                        result.Append(";");
                        result.Append((string)line);
                    }
                }
                return result.ToString();
            }

            // Renvoie une chaine vide si:
            //  - soit le code société est vide
            //  - ou la société spécifiée est non valide
            //  - ou s'il n'y a pas d'éléments en synthèse
            return String.Empty;
        }

        /// <summary>
        /// Fills the journal lookup parameters from _params; as in the other handlers, a non-empty
        /// company code that has no exact match leaves Societe unchanged, and an empty code uses
        /// the company the application was opened on.
        /// </summary>
        private void LookupJournalInterop_Initialize(object sender, InitializeLookupModuleEventArgs<JournalParams> e)
        {
            // A-t-on un code société précisé ?
            if (!string.IsNullOrEmpty((this._params as LookupJournalParamInterop).CodeSociete))
            {
                // Société demandée
                BusinessResult brElement;
                var sociétés = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out brElement);
                if (brElement.IsSuccess && sociétés.Any())
                {
                    var laSociete = sociétés.FirstOrDefault(x => x.Dossier.Code == (this._params as LookupJournalParamInterop).CodeSociete);
                    if (laSociete != null)
                    {
                        e.Params.Societe = laSociete.Id;
                    }
                }
            }
            else
            {
                e.Params.Societe = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
            }
            // The exercise sent by the caller is copied as is.
            e.Params.Exercice = (this._params as LookupJournalParamInterop).CodeExercice;           
            e.Params.JournauxMensuelsVisibles = (this._params as LookupJournalParamInterop).JnxMensuelVisible;            
            e.Params.EtalonVisible = (this._params as LookupJournalParamInterop).EtalonVisible;            
            e.Params.ChangementSocieteInterdit = (this._params as LookupJournalParamInterop).ChangementSocieteInterdit;

            e.Params.AfficherTousLesJournaux = (this._params as LookupJournalParamInterop).AfficherTousLesJournaux;

            // Maps the caller's integer to TypeJournal: 3 gives Diversification, 11 gives
            // MatStocks, and 0, 12 or -1 all give Achat through the shared case 0 and default
            // label.
            switch ((this._params as LookupJournalParamInterop).TypeJournal)
            {
                case 0:
                default:
                    e.Params.TypeJournal = TypeJournal.Achat;
                    break;
                case 1:
                    e.Params.TypeJournal = TypeJournal.ACLotissement;
                    break;
                case 2:
                    e.Params.TypeJournal = TypeJournal.Banque;
                    break;
                case 3:
                    e.Params.TypeJournal = TypeJournal.Diversification;
                    break;
                case 4:
                    e.Params.TypeJournal = TypeJournal.Extourne;
                    break;
                case 5:
                    e.Params.TypeJournal = TypeJournal.FraisTransactions;
                    break;
                case 6:
                    e.Params.TypeJournal = TypeJournal.MatInvestissement;
                    break;
                case 7:
                    e.Params.TypeJournal = TypeJournal.Operations;
                    break;
                case 8:
                    e.Params.TypeJournal = TypeJournal.Paie;
                    break;
                case 9:
                    e.Params.TypeJournal = TypeJournal.Vente;
                    break;
                case 10:
                    e.Params.TypeJournal = TypeJournal.Commission;
                    break;
                case 11:
                    e.Params.TypeJournal = TypeJournal.MatStocks;
                    break;
            }
            
        }

        #endregion LireJournaux

        #region ControleJournaux
        /// <summary>
        /// Méthode de contrôle des journaux
        /// </summary>
        /// <param name="codesJournaux">Code journal</param>
        /// <param name="parametres">Parametres d'initialisation</param>
        /// <param name="businessResult">Résultat métier</param>
        private bool ControleJournaux(string codesJournaux, LookupJournalParamInterop parametres, BusinessResult businessResult)
        {
            // Empty text skips every check and returns the current success state of the shared
            // result.
            if (!string.IsNullOrEmpty(codesJournaux))
            {
                CriteresListeJournaux criteres = new CriteresListeJournaux();
                
                // Récupération de la société courante
                var brSociete = InstanceFor<EntrepriseFacturanteUIService>().DonnerEntrepriseFacturantePourCode(parametres.CodeSociete);
                businessResult.Merge(brSociete);

                // Without a company the journals cannot be read, so the method stops here; the
                // lookup error, if any, is already merged.
                if (!brSociete.IsSuccess || (brSociete.Value == null))
                {
                    return false;
                }

                criteres.EntrepriseFacturanteId = brSociete.Value.Id;
                // permet de recuperer l'exercice en cours de saisie
                DateTime entreeAppli = InfosDossierUIContext.DefaultContext.DateTravail;
                var brExerciceFacturant = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(criteres.EntrepriseFacturanteId, entreeAppli);
                businessResult.Merge(brExerciceFacturant);

                // Checks the shared result, so an error from the exercise call keeps the criteria
                // without a fiscal year.
                if (businessResult.IsSuccess && brExerciceFacturant.Value != null)
                {
                    criteres.Exercice = brExerciceFacturant.Value;
                }
                
                // Standard (etalon) journals count as valid during the check.
                criteres.JournauxEtalon = true;

                string[] elements = codesJournaux.Split(';');
                // Every non-empty code is read and each result is merged, with no early exit: in
                // "VT;XX;AC" an unknown XX adds its error, VT and AC are still read, and the
                // method returns false.
                foreach (var element in elements)
                {
                    if (!string.IsNullOrEmpty(element))
                    {
                        Journal journal = new Journal();
                        journal.Code = element;
                        BusinessResult<Journal> brJournaux = this.Context.InstanceFor<JournalBusinessDataProvider>().LireJournal(journal, criteres);
                        businessResult.Merge(brJournaux);
                    }
                }
            }
            return businessResult.IsSuccess;
        }

        #endregion ControleJournaux

        #endregion Journaux

        #region Comptes

        #region LireCompte

        /// <summary>
        /// Resolves the company from the list by exact code, preselects accounts named in Texte,
        /// opens the account lookup as a dialog and returns the chosen account numbers joined with
        /// ';', or an empty string when it is cancelled or nothing is chosen.
        /// </summary>
        private string LireCompte(LookupCompteParamInterop parametres, BusinessResult businessResult)
        {
            // The out argument in the next call replaces this instance.
            var brListeSocietes = new BusinessResult();
			var listeSocietes = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out brListeSocietes);			
			businessResult.Merge(brListeSocietes);

			// An empty company list that succeeded gives an empty string with no error recorded.
			if (!brListeSocietes.IsSuccess || !listeSocietes.Any())
			{
                return string.Empty;
			}

            EntrepriseFacturante entrepriseFacturante = listeSocietes.FirstOrDefault(x => x.Dossier.Code == parametres.CodeSociete);
            if (entrepriseFacturante == null)
            {
                return string.Empty;
            }

            // permet de recuperer l'exercice en cours de saisie
            DateTime entreeAppli = InfosDossierUIContext.DefaultContext.DateTravail;

            LookupHelper _LookupHelper = LookupHelper.CreateHelper(Context);
            _LookupHelper.KindId = "GC.GestionCom.Compte";
            _LookupHelper.IsMultiSelection = parametres.MultiSelection;
            // Set before the handler is attached, because LookupCompteInterop_Initialize casts
            // _params to LookupCompteParamInterop.
            this._params = parametres;
            UILookupModuleBase<CompteLookupModule, Compte,CompteView, EntityKey, CompteParams,CompteParamsView>.LookupEvents[_LookupHelper].Initialize += LookupCompteInterop_Initialize;

            List<EntityKey> selectedLinesKeys;
            
            if (!String.IsNullOrEmpty(parametres.Texte))
            {
                CriteresListeComptes criteres = new CriteresListeComptes();
                // This can leave criteres.Societe null if the fiscal year is missing or a previous
                // error occurred. The loop below then preselects nothing.
                RemplirCriteresListeComptes(parametres, businessResult, entrepriseFacturante, entreeAppli, criteres);
                
                // One Compte instance is reused for every account number, with its number, company
                // and exercise overwritten on each pass.
                List<EntityKey> listEntityKeys = new List<EntityKey>();
                Compte compte = new Compte();
                string[] elements = parametres.Texte.Split(';');
                foreach (var element in elements)
                {
                    if (!string.IsNullOrEmpty(element))
                    {
                        if (criteres.Societe == null)
                        {
                            continue;
                        }
                        compte.NumeroCompte = element;
                        // The account key is the company id plus the exercise code converted to an
                        // int; when criteres.Exercice is null, Exercice keeps the value set on an
                        // earlier pass or its initial one.
                        compte.Societe = criteres.Societe.Id;
                        if (criteres.Exercice != null)
                        {
                            compte.Exercice = Convert.ToInt32(criteres.Exercice.CodeExercice);
                        }
                        
                        // A failed or empty read is not merged: that number is just left out of
                        // the preselection.
                        BusinessResult<Compte> brValue = this.Context.InstanceFor<ComptesBusinessDataProvider>().LireCompte(compte, criteres,false);
                        if(brValue.IsSuccess && brValue.Value!=null)
                            listEntityKeys.Add(EntityKey.Create(brValue.Value));
                    }
                }

                if (listEntityKeys.Count > 0)
                {
                    _LookupHelper.SelectedKeys = listEntityKeys;
                }
            }

            // Affiche le lookup spécifique
            // Si aucun éléments n'est sélectionné renvoie une chaine vide sinon renvoie la liste des éléments à afficher dans la zone de texte
            if (_LookupHelper.ShowDialog() == DialogResult.OK)
            {
                // Unlike the other read methods, which use the return value of Show, this one
                // reads SelectedKeys after the dialog returns OK; any other dialog result gives an
                // empty string.
                selectedLinesKeys = _LookupHelper.SelectedKeys as List<EntityKey>;
                if (selectedLinesKeys != null && selectedLinesKeys.Count != 0)
                {
                    StringBuilder result = new StringBuilder();

                    foreach (EntityKey line in selectedLinesKeys)
                    {
                        if (result.Length == 0)
                        {
                            // Each key is read by its NumeroCompte part, so keys for 401000 and
                            // 411000 give "401000;411000".
                            result.Append(line["NumeroCompte"]);
                        }
                        else
                        {
                            result.Append(";");
                            result.Append(line["NumeroCompte"]);
                        }
                    }
                    return result.ToString();
                }
            }

            // Renvoie une chaine vide si:
            //  - soit le code société est vide
            //  - ou la société spécifiée est non valide
            //  - ou s'il n'y a pas d'éléments en synthèse
            return String.Empty;
        }

        /// <summary>
        /// Fills the criteria in two steps: the fiscal year first, then company, account type,
        /// range and bounds only when the shared result is still successful and a year was found;
        /// LireCompte treats a null criteres.Societe as the sign to preselect nothing.
        /// </summary>
        private void RemplirCriteresListeComptes(LookupCompteParamInterop parametres, BusinessResult businessResult, EntrepriseFacturante uneSociete, DateTime entreeAppli, CriteresListeComptes criteres)
        {
            // permet de recuperer l'exercice en cours de saisie
            var brExerciceFacturant = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(uneSociete.Dossier.Code, entreeAppli);
            businessResult.Merge(brExerciceFacturant);
            if (businessResult.IsSuccess && brExerciceFacturant.Value != null)
            {
                criteres.Exercice = brExerciceFacturant.Value;
            }

            // This second test also catches an error merged before this method was called, not
            // only one from the exercise call.
            if (businessResult.IsSuccess && criteres.Exercice != null)
            {
                criteres.Societe = uneSociete;
                criteres.TypeCompte = (TypeCompte)parametres.TypeCompte;
                criteres.IntervalleCompte = (IntervalleCompteEnum)parametres.IntervalleCompte;
                // The bounds come from the same table that LookupCompteInterop_Initialize copies
                // into the lookup parameters.
                RemplissageParamIntervalle(parametres, criteres);
            }
        }

        /// <summary>
        /// Fills the account lookup parameters from _params; the company lookup follows the same
        /// rules as the other handlers, exact code match or the company the application was opened
        /// on.
        /// </summary>
        private void LookupCompteInterop_Initialize(object sender, InitializeLookupModuleEventArgs<CompteParams> e)
        {
            // A-t-on un code société précisé ?
            if (!string.IsNullOrEmpty((this._params as LookupCompteParamInterop).CodeSociete))
            {
                // Société demandée
                BusinessResult brElement;
                var sociétés = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out brElement);
                if (brElement.IsSuccess && sociétés.Any())
                {
                    var laSociete = sociétés.FirstOrDefault(x => x.Dossier.Code == (this._params as LookupCompteParamInterop).CodeSociete);
                    if (laSociete != null)
                    {
                        e.Params.Societe = laSociete.Id;
                    }
                }
            }
            else
            {
                e.Params.Societe = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
            }
            e.Params.Exercice = (this._params as LookupCompteParamInterop).CodeExercice;
            e.Params.TypeCompte = (TypeCompte)(this._params as LookupCompteParamInterop).TypeCompte;
            e.Params.IntervalleCompte = (IntervalleCompteEnum)(this._params as LookupCompteParamInterop).IntervalleCompte;
            // The bounds here repeat those in RemplissageParamIntervalle and both tables have to
            // be changed together; an IntervalleCompteEnum value not listed leaves CompteDebut and
            // CompteFin as the module set them.
            switch ((IntervalleCompteEnum)(this._params as LookupCompteParamInterop).IntervalleCompte)
            {
                case IntervalleCompteEnum.Banque:
                    e.Params.CompteDebut = "41";
                    e.Params.CompteFin = "42ZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.Charges:
                    e.Params.CompteDebut = "5";
                    e.Params.CompteFin = "5ZZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.MatBilan:
                    e.Params.CompteDebut = "6";
                    e.Params.CompteFin = "6ZZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.MatResultat:
                    e.Params.CompteDebut = "7";
                    e.Params.CompteFin = "7ZZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.MatVarStock:
                    e.Params.CompteDebut = "6";
                    e.Params.CompteFin = "7Z2ZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.PlanComptableGeneral:
                    e.Params.CompteDebut = "4";
                    e.Params.CompteFin = "4ZZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.AvancesClients:
                    e.Params.CompteDebut = "47";
                    e.Params.CompteFin = "47ZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.CreanceClients:
                    e.Params.CompteDebut = "411";
                    e.Params.CompteFin = "418ZZZZZZZ";
                    break;
                case IntervalleCompteEnum.DetteFournisseurs:
                    e.Params.CompteDebut = "401";
                    e.Params.CompteFin = "408ZZZZZZZ";
                    break;
                case IntervalleCompteEnum.EffetsAEscompter:
                    e.Params.CompteDebut = "419";
                    e.Params.CompteFin = "419ZZZZZZZ";
                    break;
                case IntervalleCompteEnum.EffetsAPayer:
                    e.Params.CompteDebut = "409";
                    e.Params.CompteFin = "409ZZZZZZZ";
                    break;
                case IntervalleCompteEnum.TVAAPayer:
                    e.Params.CompteDebut = "44";
                    e.Params.CompteFin = "44ZZZZZZZZ";
                    break;
            }
            e.Params.EtalonVisible = (this._params as LookupCompteParamInterop).EtalonVisible;
            e.Params.MasquerComptesVisibles = (this._params as LookupCompteParamInterop).MasquerComptesVisibles;
            e.Params.ChangementSocieteInterdit = (this._params as LookupCompteParamInterop).ChangementSocieteInterdit;
        }

        #endregion LireCompte

        #region ControleComptes

        /// <summary>
        /// Empty text skips every check and returns the current success state of the shared result.
        /// </summary>
        private bool ControleComptes(string codesCompte, LookupCompteParamInterop parametres, BusinessResult businessResult)
        {
            if (!string.IsNullOrEmpty(codesCompte))
            {
                CriteresListeComptes criteres = new CriteresListeComptes();
                BusinessResult brListeSocietes;
                var listeSocietes = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out brListeSocietes);
                businessResult.Merge(brListeSocietes);
                // An empty company list that succeeded returns false with no error recorded.
                if (!brListeSocietes.IsSuccess || !listeSocietes.Any())
                {
                    return false;
                }

                EntrepriseFacturante entrepriseFacturante = listeSocietes.FirstOrDefault(x => x.Dossier.Code == parametres.CodeSociete);
                if (entrepriseFacturante == null)
                {
                    return false;
                }

                // The company is set before the loop, so criteres.Societe is not null when each
                // account id is built below.
                criteres.Societe = entrepriseFacturante;

                // permet de recuperer l'exercice en cours de saisie
                var entreeAppli = InfosDossierUIContext.DefaultContext.DateTravail;
                var brExerciceFacturant = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(entrepriseFacturante.Dossier.Code, entreeAppli);
                businessResult.Merge(brExerciceFacturant);                

                // Uses the shared result, so an error from any earlier merge also leaves the
                // fiscal year unset, and the loop below then returns false on its first non-empty
                // number.
                if (businessResult.IsSuccess && brExerciceFacturant.Value != null)
                {
                    criteres.Exercice = brExerciceFacturant.Value;
                }

                // Type and range are set whether or not a fiscal year was found.
                criteres.TypeCompte = (TypeCompte)parametres.TypeCompte;

                RemplissageParamIntervalle(parametres, criteres);

                // Standard (etalon) accounts count as valid during the check.
                criteres.ComptesEtalon = true;
                
                string[] comptes = codesCompte.Split(';');
                // Each non-empty number is read with the company id and the exercise code
                // converted to an int, and every result is merged, so one unknown account is
                // enough to make the method return false.
                foreach (var compte in comptes)
                {
                    if (!string.IsNullOrEmpty(compte))
                    {
                        Compte compteTest = new Compte();
                        compteTest.NumeroCompte = compte;
                        compteTest.Societe = criteres.Societe.Id;
                        // If no fiscal year was found, the account cannot be checked and is
                        // reported invalid.
                        if (criteres.Exercice == null)
                        {
                            return false;
                        }
                        compteTest.Exercice = Convert.ToInt32(criteres.Exercice.CodeExercice);
                        var brCompte = this.Context.InstanceFor<ComptesBusinessDataProvider>().LireCompte(compteTest, criteres, false);
                        businessResult.Merge(brCompte);
                    }
                }
            }
            return businessResult.IsSuccess;
        }


        #endregion ControleComptes

        #region UtilitaireComptes
        /// <summary>
        /// Sets the start and end account numbers for the chosen range; a value not listed leaves
        /// CompteDebut and CompteFin as they were in the criteria.
        /// </summary>
        private static void RemplissageParamIntervalle(LookupCompteParamInterop parametres, CriteresListeComptes criteres)
        {
            switch ((IntervalleCompteEnum)parametres.IntervalleCompte)
            {
                case IntervalleCompteEnum.Banque:
                    criteres.CompteDebut = "41";
                    criteres.CompteFin = "42ZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.Charges:
                    criteres.CompteDebut = "5";
                    criteres.CompteFin = "5ZZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.MatBilan:
                    criteres.CompteDebut = "6";
                    criteres.CompteFin = "6ZZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.MatResultat:
                    criteres.CompteDebut = "7";
                    criteres.CompteFin = "7ZZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.MatVarStock:
                    criteres.CompteDebut = "6";
                    criteres.CompteFin = "7Z2ZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.PlanComptableGeneral:
                    criteres.CompteDebut = "4";
                    criteres.CompteFin = "4ZZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.AvancesClients:
                    criteres.CompteDebut = "47";
                    criteres.CompteFin = "47ZZZZZZZZ";
                    break;
                case IntervalleCompteEnum.CreanceClients:
                    criteres.CompteDebut = "411";
                    criteres.CompteFin = "418ZZZZZZZ";
                    break;
                case IntervalleCompteEnum.DetteFournisseurs:
                    criteres.CompteDebut = "401";
                    criteres.CompteFin = "408ZZZZZZZ";
                    break;
                case IntervalleCompteEnum.EffetsAEscompter:
                    criteres.CompteDebut = "419";
                    criteres.CompteFin = "419ZZZZZZZ";
                    break;
                case IntervalleCompteEnum.EffetsAPayer:
                    criteres.CompteDebut = "409";
                    criteres.CompteFin = "409ZZZZZZZ";
                    break;
                case IntervalleCompteEnum.TVAAPayer:
                    criteres.CompteDebut = "44";
                    criteres.CompteFin = "44ZZZZZZZZ";
                    break;
            }
        }

        #endregion UtilitaireComptes

        #endregion Comptes

        #region TVA

        #region LireTva

        /// <summary>
        /// Resolves the company case-insensitively, requires a fiscal year, preselects VAT codes
        /// named in Texte, shows the VAT lookup and returns the chosen codes joined with ';', or an
        /// empty string.
        /// </summary>
        private string LireTva(LookupTvaParamInterop parametres, BusinessResult businessResult)
        {
            var brListeSocietes = InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerListe();
            businessResult.Merge(brListeSocietes);

            // An empty list that succeeded returns an empty string with no error recorded.
            if (!brListeSocietes.IsSuccess || brListeSocietes.Value.IsNullOrEmpty())
            {
                return String.Empty;
            }

            var societe = brListeSocietes.Value.FirstOrDefault(s => string.Compare(s.Dossier.Code, parametres.CodeSociete, StringComparison.OrdinalIgnoreCase) == 0);

            if (societe == null)
            {
                return String.Empty;
            }
            
            // permet de recuperer l'exercice en cours de saisie
            DateTime entreeAppli = InfosDossierUIContext.DefaultContext.DateTravail;
            var exerciceFacturant = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(societe.Dossier.Code, entreeAppli);

            // Unlike the journal and account readers, a missing fiscal year stops the method
            // before any lookup opens; this exercise result is not merged, so the caller gets an
            // empty string and no error.
            if (!exerciceFacturant.IsSuccess || exerciceFacturant.Value == null)
            {
                return String.Empty;
            }

            LookupHelper _LookupHelper = LookupHelper.CreateHelper(Context);
            _LookupHelper.KindId = "GC.GestionCom.Tva";
            _LookupHelper.IsMultiSelection = parametres.MultiSelection;
            // Set before the handler is attached, because LookupTvaInterop_Initialize casts
            // _params to LookupTvaParamInterop.
            this._params = parametres;
            UILookupModuleBase<TvaLookupModule,TaxeValeurAjoutee, TaxeValeurAjouteeView, string, TvaParams, TvaParamsView>.LookupEvents[_LookupHelper].Initialize += LookupTvaInterop_Initialize;

            List<string> selectedLinesKeys;

            if (!String.IsNullOrEmpty(parametres.Texte))
            {

                CriteresListeTva criteres = new CriteresListeTva();
               
                // The criteria carry the fiscal year and the VAT type the caller asked for, so a
                // code outside that type is not preselected.
                criteres.Societe = societe;
                criteres.Exercice = exerciceFacturant.Value;
                criteres.TypeTva = (TypeTVA)parametres.TypeTVA;

                List<string> listKeyString = new List<string>();

                string[] elements = parametres.Texte.Split(';');

                foreach (var element in elements)
                {
                    if (!string.IsNullOrEmpty(element))
                    {
                        
                        // Codes are passed as plain strings; a failed read is not merged and its
                        // Value is not used.
                        BusinessResult<TaxeValeurAjoutee> brValue = this.Context.InstanceFor<TvaBusinessDataProvider>().LireTva(element, criteres);
                        if(brValue.IsSuccess)
                            listKeyString.Add(brValue.Value.Code);
                    }

                }

                if (listKeyString.Count > 0)
                {
                    _LookupHelper.SelectedKeys = listKeyString;
                }
            }

            // Affiche le lookup spécifique
            selectedLinesKeys = _LookupHelper.Show() as List<string>;

            // Si aucun éléments n'est sélectionné renvoie une chaine vide sinon renvoie la liste des éléments à afficher dans la zone de texte
            if (selectedLinesKeys != null && selectedLinesKeys.Count != 0)
            {
                StringBuilder result = new StringBuilder();

                // The keys of this lookup are VAT codes, so the result is those codes joined with
                // ';'.
                foreach (string line in selectedLinesKeys)
                {
                    if (result.Length == 0)
                    {
                        result.Append(line);
                    }
                    else
                    {
                        result.Append(";");
                        result.Append(line);
                    }
                }
                return result.ToString();
            }

            // Renvoie une chaine vide si:
            //  - soit le code société est vide
            //  - ou la société spécifiée est non valide
            //  - ou s'il n'y a pas d'éléments en synthèse
            return String.Empty;
        }

        /// <summary>
        /// Fills the VAT lookup parameters from _params; the company lookup follows the same rules
        /// as the other handlers, exact code match or the company the application was opened on.
        /// </summary>
        private void LookupTvaInterop_Initialize(object sender, InitializeLookupModuleEventArgs<TvaParams> e)
        {
            // A-t-on un code société précisé ?
            if (!string.IsNullOrEmpty((this._params as LookupTvaParamInterop).CodeSociete))
            {
                // Société demandée
                BusinessResult brElement;
                var sociétés = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out brElement);
                if (brElement.IsSuccess && sociétés.Any())
                {
                    var laSociete = sociétés.FirstOrDefault(x => x.Dossier.Code == (this._params as LookupTvaParamInterop).CodeSociete);
                    if (laSociete != null)
                    {
                        e.Params.Societe = laSociete.Id;
                    }
                }
            }
            else
            {
                e.Params.Societe = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
            }
            // Exercise, date, type, visibility flags and account are copied as the caller sent
            // them.
            e.Params.Exercice = (this._params as LookupTvaParamInterop).CodeExercice;
            e.Params.Date = (this._params as LookupTvaParamInterop).Date;
            e.Params.TypeTva = (TypeTVA)(this._params as LookupTvaParamInterop).TypeTVA;
            e.Params.EtalonVisible = (this._params as LookupTvaParamInterop).EtalonVisible;
            e.Params.AfficherToutesLesTva = (this._params as LookupTvaParamInterop).AfficherToutesLesTva;
            e.Params.ChangementSocieteInterdit = (this._params as LookupTvaParamInterop).ChangementSocieteInterdit;
            e.Params.Compte = (this._params as LookupTvaParamInterop).Compte;
        }

        #endregion LireTva

        #region ControleTva

        /// <summary>
        /// Méthode de contrôle du bloc T.V.A.
        /// </summary>
        /// <param name="codesTva">Code saisie par l'utilisateur</param>
        /// <param name="parametres">Parametres d'initialisation</param>
        /// <param name="businessResult">Résultat métier</param>
        private bool ControleTva(string codesTva, LookupTvaParamInterop parametres, BusinessResult businessResult)
        {
            if (!string.IsNullOrEmpty(codesTva))
            {
                CriteresListeTva criteres = new CriteresListeTva();
                BusinessResult brListeSociete;
                var listeSocietes = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out brListeSociete);
                businessResult.Merge(brListeSociete);

                if (!brListeSociete.IsSuccess || !listeSocietes.Any())
                {
                    return false;
                }

                var entrepriseFacturante = listeSocietes.FirstOrDefault(x => x.Dossier.Code == parametres.CodeSociete);
                if (entrepriseFacturante == null)
                {
                    return false;
                }

                criteres.Societe = entrepriseFacturante;

                // permet de recuperer l'exercice en cours de saisie
                var entreeAppli = InfosDossierUIContext.DefaultContext.DateTravail;
                var brExerciceFacturant = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(entrepriseFacturante.Dossier.Code, entreeAppli);
                businessResult.Merge(brExerciceFacturant);
                if (businessResult.IsSuccess && brExerciceFacturant.Value != null)
                {
                    criteres.Exercice = brExerciceFacturant.Value;
                }

                criteres.TypeTva = (TypeTVA)parametres.TypeTVA;
                criteres.TVAEtalon = true;               
                
                string[] elements = codesTva.Split(';');

                foreach (var element in elements)
                {
                    if (!string.IsNullOrEmpty(element))
                    {
                        var brValue = this.Context.InstanceFor<TvaBusinessDataProvider>().LireTva(element, criteres);
                        businessResult.Merge(brValue);
                    }
                }
            }
            return businessResult.IsSuccess;
        }

        #endregion ControleTva
        #endregion TVA

        #region TAUX TVA

        #region LireTva

        /// <summary>
        /// Unlike the other readers, this one builds and returns its own
        /// BusinessResult&lt;string&gt;; company id and VAT code are required before any lookup
        /// opens, and the chosen rates come back formatted and joined with ';' in Value.
        /// </summary>
        private BusinessResult<string> LireTauxTva(LookupTauxTvaParamInterop parametres)
        {
            var result = new BusinessResult<string>();

            if (GuidHelper.IsNullOrEmpty(parametres.SocieteId))
            {
                result.AddError(BusinessErrorKindsCommon.Societe.SocieteObligatoire, BusinessErrorResCommon.Societe.SocieteObligatoire);
                return result;
            }
            // A missing VAT code is reported with the DonneeObligatoire kind and the
            // CodeTvaInexistant message resource, and the lookup does not open.
            if (string.IsNullOrEmpty(parametres.TvaCode))
            {
                result.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCommon.ErreursCompta.CodeTvaInexistant);
                return result;
            }

            LookupHelper _lookupHelper = LookupHelper.CreateHelper(Context);
            _lookupHelper.KindId = "GC.GestionCom.TauxTva";
            _lookupHelper.IsMultiSelection = parametres.MultiSelection;
            // Set before the handler is attached, because LookupTauxTvaInterop_Initialize casts
            // _params to LookupTauxTvaParamInterop.
            this._params = parametres;
            UILookupModuleBase<TauxTvaLookupModule, ValeurTauxTVA, ValeurTauxTVAView, decimal?, TauxTvaParams, TauxTvaParamsView>.LookupEvents[_lookupHelper].Initialize += LookupTauxTvaInterop_Initialize;

            if (!string.IsNullOrEmpty(parametres.Texte))
            {
                List<decimal?> listDecimal = new List<decimal?>();
                var elements = parametres.Texte.Split(';');
                foreach (var element in elements)
                {
                    if (!string.IsNullOrEmpty(element))
                    {
                        // The rates are parsed with the current culture, the same culture used for
                        // formatting below. Text that is not a number is left out of the
                        // preselection.
                        decimal valeur;
                        // Under a French culture "5,5;20" preselects 5.5 and 20, while "abc;20"
                        // preselects only 20.
                        if (decimal.TryParse(element, NumberStyles.Number, CultureInfo.CurrentCulture, out valeur))
                            listDecimal.Add(valeur);
                    }
                }

                if (listDecimal.Count > 0)
                {
                    _lookupHelper.SelectedKeys = listDecimal;
                }
            }
            
            // Affiche le lookup spécifique
            var selectedLinesKeys = _lookupHelper.Show() as List<decimal?>;

            // Si aucun éléments n'est sélectionné renvoie une chaine vide sinon renvoie la liste des éléments à afficher dans la zone de texte
            if (selectedLinesKeys != null && selectedLinesKeys.Count != 0)
            {
                var resultSB = new StringBuilder();

                foreach (var line in selectedLinesKeys)
                {
                    // Null keys are skipped, and the separator is written only once a rate is
                    // already in the builder, so no leading ';' appears.
                    if (line.HasValue)
                    {
                        if (resultSB.Length != 0)
                            resultSB.Append(";");

                        // Rates are formatted with the FormatageTexteGC.DeuxDecimalesVisibles
                        // pattern in the current culture, the same culture used to parse Texte, so
                        // the returned text can be read back on the next call.
                        resultSB.Append(line.Value.ToString(CommonCst.FormatageTexteGC.DeuxDecimalesVisibles, CultureInfo.CurrentCulture));
                    }
                }
                // Value is set only when rows were chosen; when the lookup returns nothing, the
                // result keeps whatever Value it was created with.
                result.Value = resultSB.ToString();
            }
            return result;
        }

        /// <summary>
        /// Copies the four rate settings straight from _params; no company search is needed because
        /// the company id is already a Guid.
        /// </summary>
        private void LookupTauxTvaInterop_Initialize(object sender, InitializeLookupModuleEventArgs<TauxTvaParams> e)
        {
            e.Params.SocieteId = (this._params as LookupTauxTvaParamInterop).SocieteId;
            e.Params.Date = (this._params as LookupTauxTvaParamInterop).Date;
            e.Params.CodeTva = (this._params as LookupTauxTvaParamInterop).TvaCode;
            e.Params.EstAutoriseTvaInexistante = (this._params as LookupTauxTvaParamInterop).EstAutoriseTvaInexistante;
        }

        #endregion LireTva

        #region ControleTauxTva
        /// <summary>
        /// Méthode de contrôle du taux de T.V.A.
        /// </summary>
        /// <param name="tauxTexte">taux saisi par l'utilisateur</param>
        /// <param name="parametres">paramètres d'initialisation</param>
        /// <param name="br">Résultat métier</param>
        private bool ControleTauxTva(string tauxTexte, LookupTauxTvaParamInterop parametres, BusinessResult br)
        {
            // Empty text skips every check and returns the current success state of br.
            if (!string.IsNullOrEmpty(tauxTexte))
            {
                if(parametres.EstAutoriseTvaInexistante)
                {
                    return true;
                }

                // A missing VAT code adds an error instead of returning, and the test below then
                // returns false.
                if (string.IsNullOrEmpty(parametres.TvaCode))
                {
                    br.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCompta.CodeTvaInexistant);
                }

                if (!br.IsSuccess)
                {
                    return false;
                }

                // This parse happens before the fiscal year query. Text that is not a number
                // adds an error.
                decimal taux;
                if (!decimal.TryParse(tauxTexte, NumberStyles.Number, CultureInfo.CurrentCulture, out taux))
                {
                    // The company code is fetched only to fill the error message; if that lookup
                    // fails, its error is returned in place of the rate error.
                    var brCodeSocieteTexte = DonnerCodeSocietePourId(parametres.SocieteId);
                    br.Merge(brCodeSocieteTexte);
                    if (!br.IsSuccess)
                    {
                        return false;
                    }

                    // The message receives the text as typed, the company code and the reference
                    // date formatted day/month/two-digit year with the UI culture.
                    br.AddError(
                        BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                        BusinessErrorResCommon.ErreursCompta.TauxTvaNonExistantFmt,
                        tauxTexte,
                        brCodeSocieteTexte.Value,
                        String.Format(CultureInfo.CurrentUICulture, "{0:dd/MM/yy}", parametres.Date.Date));
                    return false;
                }

                // Uses the fiscal year that contains the reference date exactly, with no fallback
                // to the last open year as in the other check methods.
                var brExercice = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADate(parametres.SocieteId, parametres.Date.Date);
                br.Merge(brExercice);
                if (!br.IsSuccess)
                {
                    return false;
                }

                // No fiscal year at that date is reported with the same rate-not-found message,
                // since the rate cannot be looked up without one.
                if (brExercice.Value == null)
                {
                    var brCodeSociete = DonnerCodeSocietePourId(parametres.SocieteId);
                    br.Merge(brCodeSociete);
                    if(!br.IsSuccess)
                    { 
                        return false;
                    }

                    br.AddError(
                        BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                        BusinessErrorResCommon.ErreursCompta.TauxTvaNonExistantFmt,
                        taux.ToString(CultureInfo.CurrentCulture),
                        brCodeSociete.Value,
                        String.Format(CultureInfo.CurrentUICulture, "{0:dd/MM/yy}", parametres.Date.Date));
                    return false;
                }

                // Requests the VAT list for the company and fiscal year at the reference date,
                // with rate history loaded so EstTauxTVAValide can search it; the company id is
                // sent both as DossierId and EntrepriseId.
                TVAParamV1 paramTVA = new TVAParamV1();
                paramTVA.ChargerHistoValeurTaux = true;
                paramTVA.DateReference = parametres.Date;
                paramTVA.DossierId = parametres.SocieteId;
                paramTVA.EntrepriseId = parametres.SocieteId;
                paramTVA.ExerciceId = brExercice.Value.Id;
                paramTVA.InclureInexistantSurExercice = false;

                var resultat = ServiceProvider.Instance.GetService<ITvaServiceV2>().ChargerListeTVA(ExternalServicesHelper.ExternalContextV1, paramTVA);
                // The service result is converted through CreateFrom with the DonneeObligatoire
                // kind before it is merged.
                br.Merge(resultat.CreateFrom(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire));
                // An empty VAT list returns false without adding an error of its own.
                if (!br.IsSuccess || resultat.Value.IsNullOrEmpty())
                {
                    return false;
                }

                // The rate is accepted only when one VAT has exactly the given code (ordinal,
                // case-sensitive comparison), TVARules.EstTvaApplicable accepts its start and end
                // dates for the reference date, and EstTauxTVAValide finds the typed rate on it.
                if (!resultat.Value.Exists(t_x => string.Equals(t_x.Code, parametres.TvaCode) && TVARules.EstTvaApplicable(t_x.DateDebut, t_x.DateFin, parametres.Date) && EstTauxTVAValide(t_x, taux, parametres.Date)))
                {
                    var brCodeSociete = DonnerCodeSocietePourId(parametres.SocieteId);
                    br.Merge(brCodeSociete);
                    if(!br.IsSuccess)
                    {
                        return false;
                    }

                    br.AddError(
                        BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                        BusinessErrorResCommon.ErreursCompta.TauxTvaNonExistantFmt,
                        taux.ToString(CultureInfo.CurrentCulture),
                        brCodeSociete.Value,
                        String.Format(CultureInfo.CurrentUICulture, "{0:dd/MM/yy}", parametres.Date.Date));
                    return false;
                }
            }

            return br.IsSuccess;
        }

        /// <summary>
        /// Accepts the rate if it equals the current Taux, or if a history entry carries that rate
        /// and its start and end dates, each treated as open when null and inclusive when set,
        /// contain the date; decimal equality ignores trailing zeros, so a typed 5.50 matches a
        /// stored 5.5.
        /// </summary>
        private static bool EstTauxTVAValide(TVAV1 tVAV1, decimal taux, DateTime date)
        {
            if (tVAV1.Taux.HasValue && tVAV1.Taux.GetValueOrDefault() == taux)
            {
                return true;
            }

            if (tVAV1.ListeValeurTaux != null && tVAV1.ListeValeurTaux.Exists(txDate => txDate.Taux.HasValue
                && txDate.Taux.Value == taux
                && (!txDate.DateDebut.HasValue || txDate.DateDebut.Value.CompareTo(date) <= 0)
                && (!txDate.DateFin.HasValue || !(txDate.DateFin.Value.CompareTo(date) < 0))))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// permet en fonction d'un id de retourner le code de société
        /// </summary>
        /// <param name="societeId">id de la société</param>
        /// <returns>le code de la société</returns>
        private BusinessResult<string> DonnerCodeSocietePourId(Guid societeId)
        {
            // Value starts as an empty string, so an id that matches no company gives an empty
            // code in the error message rather than null.
            BusinessResult<string> result = new BusinessResult<string>();
            result.Value = string.Empty;
            var brSociete = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(societeId);
            result.Merge(brSociete);

            // On a failed lookup the result carries that error and the callers stop without adding
            // their own rate message.
            if (!result.IsSuccess)
            {
                return result;
            }

            if (brSociete.Value != null)
            {
                result.Value = brSociete.Value.Dossier.Code;
            }
            return result;
        }

        #endregion ControleTauxTva
        #endregion Taux TVA
    }
}
