/*
 * Backs a shipment-selection screen: it saves the screen's search criteria as named string entries
 * in a visual filter and restores them, and it resets them when the filter is cleared. It also
 * persists the window's display format and opens an advanced-filter dialog. The constructor hooks
 * the format-state load and save events. Init must run before a format load, because
 * Manager_LoadFormatState reads _filtreVisuelManagerModule without a null check. The filter
 * manager then calls back through four events: building the entries, initialising a new filter,
 * applying a loaded filter and clearing one. The write path (RenseignerDictionnaireSaisies) and
 * the read path (FiltreVisuelManager_ApresChargementFiltre) must use the same key names, or saved
 * values are silently dropped on reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.CommonEntities;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    using ActionCommerciale = Lanlavik.GC.GestionCom.GRC.ActionCommerciale;

    public class SelectionExpeditionModule : UIItemModule<SelectionExpeditionUI, SelectionExpedition.SelectionExpeditionUIView>
    {
        #region fields

        public static readonly ObjectDescription<SelectionExpeditionModule> Description = new ObjectDescription<SelectionExpeditionModule>(ObjectScope.Instance);

        private EtatFenetreManagerModule _filtreVisuelManagerModule;
        private UIFormatStateManager _formatStateManager;
        /// <summary>
        /// Identifies this window when its format state is loaded and saved; it is set once in the
        /// constructor with the EXPEDITION window id.
        /// </summary>
        private EtatFenetre infosEtatFenetre;
        private const string SELECTION_EXPEDITION_FORM = "GestionCom.Expeditions.SelectionExpeditionForm";

        #endregion

        #region properties

        /// <summary>
        /// Created lazily by Init; it stays null until Init has run.
        /// </summary>
        public EtatFenetreManagerModule FiltreVisuelManagerModule
        {
            get
            {
                return _filtreVisuelManagerModule;
            }
        }

        #endregion

        #region Gestion des filtres visuels

        /// <summary>
        /// The AjouterDictionnaire helpers write an entry only when there is a value, so a missing
        /// key means "not set". The matching DictionnaireVers readers turn a missing or empty key
        /// back into null, false, an empty string or an empty list.
        /// </summary>
        private static void AjouterDictionnaireDateTime(Dictionary<string, string> dictionnaire, string nomChamp, DateTime? valeur)
        {
            if (valeur != null)
                dictionnaire.Add(nomChamp, EtatFenetreHelper.Serialiser(valeur));
        }

        private static void AjouterDictionnaireBooleen(Dictionary<string, string> dictionnaire, string nomChamp, bool? valeur)
        {
            if (valeur != null)
                dictionnaire.Add(nomChamp, EtatFenetreHelper.Serialiser(valeur));
        }

        /// <summary>
        /// A null or empty list produces no entry, so on reload DictionnaireVersListeId leaves the
        /// target list cleared.
        /// </summary>
        private static void AjouterDictionnaireListeId(Dictionary<string, string> dictionnaire, string nomChamp, IList<Guid> listeId)
        {
            if (listeId != null && listeId.Count > 0)
                dictionnaire.Add(nomChamp, EtatFenetreHelper.Serialiser(listeId.ToList()));
        }

        private static void AjouterDictionnaireListeCode(Dictionary<string, string> dictionnaire, string nomChamp, IList<string> listeCode)
        {
            if (listeCode != null && listeCode.Count > 0)
                dictionnaire.Add(nomChamp, EtatFenetreHelper.Serialiser(listeCode.ToList()));
        }

        /// <summary>
        /// The string is stored as is, without going through EtatFenetreHelper.Serialiser, and
        /// DictionnaireVersString reads it back unchanged.
        /// </summary>
        private static void AjouterDictionnaireString(Dictionary<string, string> dictionnaire, string nomChamp, string valeur)
        {
            if (!String.IsNullOrEmpty(valeur))
                dictionnaire.Add(nomChamp, valeur);
        }

        private static void AjouterDictionnaireInt(Dictionary<string, string> dictionnaire, string nomChamp, int? valeur)
        {
            if (valeur != null)
                dictionnaire.Add(nomChamp, EtatFenetreHelper.Serialiser(valeur));
        }

        /// <summary>
        /// Ids for which GuidHelper.IsNullOrEmpty returns true are not written, so they reload as
        /// null.
        /// </summary>
        private static void AjouterDictionnaireGuid(Dictionary<string, string> dictionnaire, string nomChamp, Guid? id)
        {
            if (!GuidHelper.IsNullOrEmpty(id))
                dictionnaire.Add(nomChamp, EtatFenetreHelper.Serialiser(id));
        }

        /// <summary>
        /// Raised by the filter manager when it needs the current criteria; it serialises the
        /// values being edited (UpdatingEntity), not the committed entity.
        /// </summary>
        private void FiltreVisuelManager_RenseignerDictionnaireSaisies(object sender, EtatFenetreEventArgs e)
        {
            RenseignerDictionnaireSaisies(e.DictionnaireSaisie, CurrentItem.UpdatingEntity);
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each key name may appear only once here and
        /// must not already be in the dictionary passed in. Every key written here is read back
        /// under the same name in FiltreVisuelManager_ApresChargementFiltre.
        /// </summary>
        private void RenseignerDictionnaireSaisies(Dictionary<string, string> dictionnaireSaisie, SelectionExpeditionUI selectionExpeditionUI)
        {
            AjouterDictionnaireDateTime(dictionnaireSaisie, "DateDocumentDebut", selectionExpeditionUI.DateDocumentDebut);
            AjouterDictionnaireDateTime(dictionnaireSaisie, "DateDocumentFin", selectionExpeditionUI.DateDocumentFin);
            AjouterDictionnaireDateTime(dictionnaireSaisie, "DateLivraisonDebut", selectionExpeditionUI.DateLivraisonDebut);
            AjouterDictionnaireDateTime(dictionnaireSaisie, "DateLivraisonFin", selectionExpeditionUI.DateLivraisonFin);
            AjouterDictionnaireDateTime(dictionnaireSaisie, "DatePreparationDebut", selectionExpeditionUI.DatePreparationDebut);
            AjouterDictionnaireDateTime(dictionnaireSaisie, "DatePreparationFin", selectionExpeditionUI.DatePreparationFin);
            AjouterDictionnaireDateTime(dictionnaireSaisie, "DateExpeditionDebut", selectionExpeditionUI.DateExpeditionDebut);
            AjouterDictionnaireDateTime(dictionnaireSaisie, "DateExpeditionFin", selectionExpeditionUI.DateExpeditionFin);
            AjouterDictionnaireBooleen(dictionnaireSaisie, "EstAvecBonCommande", selectionExpeditionUI.EstAvecBonCommande);
            AjouterDictionnaireBooleen(dictionnaireSaisie, "EstAvecBonLivraison", selectionExpeditionUI.EstAvecBonLivraison);
            AjouterDictionnaireBooleen(dictionnaireSaisie, "EstAvecBonReservation", selectionExpeditionUI.EstAvecBonReservation);
            AjouterDictionnaireBooleen(dictionnaireSaisie, "EstAvecFacture", selectionExpeditionUI.EstAvecFacture);
            AjouterDictionnaireBooleen(dictionnaireSaisie, "EstAvecTransfertDepot", selectionExpeditionUI.EstAvecTransfertDepot);
            AjouterDictionnaireBooleen(dictionnaireSaisie, "EstAvecVenteDirecte", selectionExpeditionUI.EstAvecVenteDirecte);
            AjouterDictionnaireBooleen(dictionnaireSaisie, "EstAvecDocEditionExped", selectionExpeditionUI.EstAvecDocEditionExped);

            AjouterDictionnaireListeId(dictionnaireSaisie, "ListeClientId", selectionExpeditionUI.ListeClientId);
            AjouterDictionnaireListeId(dictionnaireSaisie, "ListeClientLivreId", selectionExpeditionUI.ListeClientLivreId);
            AjouterDictionnaireListeId(dictionnaireSaisie, "ListeComiteEntrepriseId", selectionExpeditionUI.ListeComiteEntrepriseId);
            AjouterDictionnaireListeId(dictionnaireSaisie, "ListeDepotId", selectionExpeditionUI.ListeDepotId);
            AjouterDictionnaireListeId(dictionnaireSaisie, "ListeParrainId", selectionExpeditionUI.ListeParrainId);
            AjouterDictionnaireListeId(dictionnaireSaisie, "ListeSocieteId", selectionExpeditionUI.ListeSocieteId);
            AjouterDictionnaireListeId(dictionnaireSaisie, "ListeTransporteurId", selectionExpeditionUI.ListeTransporteurId);
            AjouterDictionnaireListeId(dictionnaireSaisie, "ListeRepresentantId", selectionExpeditionUI.ListeRepresentantId);
            AjouterDictionnaireListeId(dictionnaireSaisie, "ListeNrExpedition", selectionExpeditionUI.ListeNrExpedition);

            // Fairs and shows are stored by code rather than by Guid. The selected ids are
            // converted to codes here, and RenvoyerListeIdFoireSalon converts them back on load.
            AjouterDictionnaireListeCode(dictionnaireSaisie, "ListeFoire", RenvoyerListeCodeFoireSalon(selectionExpeditionUI.ListeFoireSalon));

            // Unlike the other fields, NrDocuments is added even when null or empty; the loader
            // maps an empty or missing value back to null.
            dictionnaireSaisie.Add("NrDocuments", selectionExpeditionUI.NrDocuments);

            AjouterDictionnaireBooleen(dictionnaireSaisie, "EstDocSansNrExpedition", selectionExpeditionUI.EstDocSansNrExpedition);
            AjouterDictionnaireBooleen(dictionnaireSaisie, "EstDocAvecNrExpedition", selectionExpeditionUI.EstDocAvecNrExpedition);

            AjouterDictionnaireListeCode(dictionnaireSaisie, "ZoneAlphaNumListe", selectionExpeditionUI.ZoneAlphaNumListe);

            AjouterDictionnaireGuid(dictionnaireSaisie, "ActionCom", selectionExpeditionUI.ActionCom);
            AjouterDictionnaireString(dictionnaireSaisie, "ZoneAlphaNum", selectionExpeditionUI.ZoneAlphaNum);
            AjouterDictionnaireString(dictionnaireSaisie, "Reference", selectionExpeditionUI.Reference);
            AjouterDictionnaireBooleen(dictionnaireSaisie, "Comptabilises", selectionExpeditionUI.Comptabilises);
            AjouterDictionnaireBooleen(dictionnaireSaisie, "NonComptabilises", selectionExpeditionUI.NonComptabilises);
        }

        /// <summary>
        /// Renvoi la liste de code de la foire ou du salon à partir d'une liste d'identifiant de foire ou de salon
        /// </summary>
        /// <param name="listeFoireSalon">Liste d'identifiant de foire ou de salon</param>
        public List<string> RenvoyerListeCodeFoireSalon(List<Guid> listeFoireSalon)
        {
            // Conversion is delegated to ExpeditionUIRules; the result is passed to
            // CheckBusinessResult, but Value is returned whatever the check reports.
            BusinessResult<List<string>> resultat = ExpeditionUIRules.RenvoyerListeCodeFoireSalon(listeFoireSalon, this);
            CheckBusinessResult(resultat);
            return resultat.Value;
        }

        private static DateTime? DictionnaireVersDateTime(Dictionary<string, string> dictionaire, string nomChamp)
        {
            string valeurDictionnaire = null;
            // Example: key absent or value "" gives null; otherwise the text is handed to
            // EtatFenetreHelper.DeserialiserDate.
            if (dictionaire.TryGetValue(nomChamp, out valeurDictionnaire) && !String.IsNullOrEmpty(valeurDictionnaire))
                return EtatFenetreHelper.DeserialiserDate(valeurDictionnaire);
            return null;
        }

        private static bool? DictionnaireVersBool(Dictionary<string, string> dictionaire, string nomChamp)
        {
            string valeurDictionnaire = null;
            if (dictionaire.TryGetValue(nomChamp, out valeurDictionnaire) && !String.IsNullOrEmpty(valeurDictionnaire))
                return EtatFenetreHelper.DeserialiserBool(valeurDictionnaire);
            return null;
        }

        private static void DictionnaireVersListeId(Dictionary<string, string> dictionaire, string nomChamp, IList<Guid> listeACompleter)
        {
            string valeurDictionnaire = null;
            // The target list is cleared first, so a filter without this key leaves the list empty
            // instead of keeping the previous criteria.
            listeACompleter.Clear();
            if (dictionaire.TryGetValue(nomChamp, out valeurDictionnaire) && !String.IsNullOrEmpty(valeurDictionnaire))
            {
                foreach (Guid id in EtatFenetreHelper.DeserialiserListeGuid(valeurDictionnaire))
                    listeACompleter.Add(id);
            }
        }

        /// <summary>
        /// This overload fills a list of strings, for code lists such as ListeFoire and
        /// ZoneAlphaNumListe, using DeserialiserListeString.
        /// </summary>
        private static void DictionnaireVersListeId(Dictionary<string, string> dictionaire, string nomChamp, IList<string> listeACompleter)
        {
            string valeurDictionnaire = null;
            listeACompleter.Clear();
            if (dictionaire.TryGetValue(nomChamp, out valeurDictionnaire) && !String.IsNullOrEmpty(valeurDictionnaire))
            {
                foreach (string id in EtatFenetreHelper.DeserialiserListeString(valeurDictionnaire))
                    listeACompleter.Add(id);
            }
        }

        private static string DictionnaireVersString(Dictionary<string, string> dictionaire, string nomChamp)
        {
            string valeurDictionnaire = null;

            if (dictionaire.TryGetValue(nomChamp, out valeurDictionnaire) && !String.IsNullOrEmpty(valeurDictionnaire))
                return valeurDictionnaire;

            // A missing key yields string.Empty, not null, so ZoneAlphaNum and Reference are
            // always non-null after a load.
            return string.Empty;
        }

        private static int? DictionnaireVersInt(Dictionary<string, string> dictionaire, string nomChamp)
        {
            string valeurDictionnaire = null;

            if (dictionaire.TryGetValue(nomChamp, out valeurDictionnaire) && !String.IsNullOrEmpty(valeurDictionnaire))
                return EtatFenetreHelper.DeserialiserInt(valeurDictionnaire);

            return null;
        }

        private static Guid? DictionnaireVersGuid(Dictionary<string, string> dictionaire, string nomChamp)
        {
            string valeurDictionnaire = null;

            if (dictionaire.TryGetValue(nomChamp, out valeurDictionnaire) && !String.IsNullOrEmpty(valeurDictionnaire))
                return EtatFenetreHelper.DeserialiserGuid(valeurDictionnaire);

            return null;
        }

        /// <summary>
        /// Applies a loaded filter to the current item. Every field is assigned, so values from the
        /// previous filter do not survive, except ActionCom, which keeps its value when the key is
        /// absent or empty. Booleans saved as null were omitted and come back as false through "??
        /// false".
        /// </summary>
        private void FiltreVisuelManager_ApresChargementFiltre(object sender, EtatFenetreEventArgs e)
        {
            string valeur = null;

            CurrentItem.DateDocumentDebut = DictionnaireVersDateTime(e.DictionnaireSaisie, "DateDocumentDebut");
            CurrentItem.DateDocumentFin = DictionnaireVersDateTime(e.DictionnaireSaisie, "DateDocumentFin");
            CurrentItem.DateLivraisonDebut = DictionnaireVersDateTime(e.DictionnaireSaisie, "DateLivraisonDebut");
            CurrentItem.DateLivraisonFin = DictionnaireVersDateTime(e.DictionnaireSaisie, "DateLivraisonFin");
            CurrentItem.DatePreparationDebut = DictionnaireVersDateTime(e.DictionnaireSaisie, "DatePreparationDebut");
            CurrentItem.DatePreparationFin = DictionnaireVersDateTime(e.DictionnaireSaisie, "DatePreparationFin");
            CurrentItem.DateExpeditionDebut = DictionnaireVersDateTime(e.DictionnaireSaisie, "DateExpeditionDebut");
            CurrentItem.DateExpeditionFin = DictionnaireVersDateTime(e.DictionnaireSaisie, "DateExpeditionFin");
            CurrentItem.EstAvecBonCommande = DictionnaireVersBool(e.DictionnaireSaisie, "EstAvecBonCommande") ?? false;
            CurrentItem.EstAvecBonLivraison = DictionnaireVersBool(e.DictionnaireSaisie, "EstAvecBonLivraison") ?? false;
            CurrentItem.EstAvecBonReservation = DictionnaireVersBool(e.DictionnaireSaisie, "EstAvecBonReservation") ?? false;
            CurrentItem.EstAvecFacture = DictionnaireVersBool(e.DictionnaireSaisie, "EstAvecFacture") ?? false;
            CurrentItem.EstAvecDocEditionExped = DictionnaireVersBool(e.DictionnaireSaisie, "EstAvecDocEditionExped") ?? false;
            CurrentItem.EstAvecTransfertDepot = DictionnaireVersBool(e.DictionnaireSaisie, "EstAvecTransfertDepot") ?? false;
            CurrentItem.EstAvecVenteDirecte = DictionnaireVersBool(e.DictionnaireSaisie, "EstAvecVenteDirecte") ?? false;

            DictionnaireVersListeId(e.DictionnaireSaisie, "ListeClientId", CurrentItem.ListeClientId);
            DictionnaireVersListeId(e.DictionnaireSaisie, "ListeClientLivreId", CurrentItem.ListeClientLivreId);
            DictionnaireVersListeId(e.DictionnaireSaisie, "ListeComiteEntrepriseId", CurrentItem.ListeComiteEntrepriseId);
            DictionnaireVersListeId(e.DictionnaireSaisie, "ListeDepotId", CurrentItem.ListeDepotId);
            DictionnaireVersListeId(e.DictionnaireSaisie, "ListeParrainId", CurrentItem.ListeParrainId);
            DictionnaireVersListeId(e.DictionnaireSaisie, "ListeSocieteId", CurrentItem.ListeSocieteId);
            DictionnaireVersListeId(e.DictionnaireSaisie, "ListeTransporteurId", CurrentItem.ListeTransporteurId);
            DictionnaireVersListeId(e.DictionnaireSaisie, "ListeRepresentantId", CurrentItem.ListeRepresentantId);
            DictionnaireVersListeId(e.DictionnaireSaisie, "ListeNrExpedition", CurrentItem.ListeNrExpedition);

            // The stored fair codes are read into a temporary list and mapped back to ids, because
            // the item holds ids while the filter holds codes.
            List<string> ListeCode = new List<string>();
            DictionnaireVersListeId(e.DictionnaireSaisie, "ListeFoire", ListeCode);
            CurrentItem.ListeFoireSalon = RenvoyerListeIdFoireSalon(ListeCode);

            if (e.DictionnaireSaisie.TryGetValue("NrDocuments", out valeur) && !String.IsNullOrEmpty(valeur))
                CurrentItem.NrDocuments = valeur;
            else
                CurrentItem.NrDocuments = null;

            CurrentItem.EstDocAvecNrExpedition = DictionnaireVersBool(e.DictionnaireSaisie, "EstDocAvecNrExpedition") ?? false;
            CurrentItem.EstDocSansNrExpedition = DictionnaireVersBool(e.DictionnaireSaisie, "EstDocSansNrExpedition") ?? false;

            DictionnaireVersListeId(e.DictionnaireSaisie, "ZoneAlphaNumListe", CurrentItem.ZoneAlphaNumListe);

            bool gestionActionParNr = false;
            string nrActionCommerciale = string.Empty;
            // ActionCom can be stored in two forms: a Guid written by
            // RenseignerDictionnaireSaisies, or an action number. Text containing "</int>" is
            // taken as the number form.
            e.DictionnaireSaisie.TryGetValue("ActionCom", out nrActionCommerciale);
            if (!string.IsNullOrEmpty(nrActionCommerciale))
            {
                // Cas de prise en charge du rensegneuemt de l'action commerciale via un Nr d'action (dans le cadre d'un filtre enregistré)
                if (nrActionCommerciale.Contains("</int>"))
                {
                    // The number is read back through DictionnaireVersInt and used to load the
                    // commercial action. The Guid of the action's first GRC period becomes the
                    // selected ActionCom.
                    int? valeurNr = DictionnaireVersInt(e.DictionnaireSaisie, "ActionCom");
                    if (valeurNr != null)
                    {
                        BusinessResult<ActionCommerciale> resultat = ServiceProviderHelper<IActionCommercialeService>.Instance.ChargerActionCommercialeParNr(valeurNr.Value);
                        if (CheckBusinessResult(resultat) && (resultat.Value != null))
                        {
                            CurrentItem.ActionCom = resultat.Value.ListePeriodesGRC.First().Id;

                            // The same id is also set on CurrentItem.Entity, so the committed
                            // entity and the item being edited agree.
                            CurrentItem.Entity.ActionCom = resultat.Value.ListePeriodesGRC.First().Id;
                        }

                        // This is set whenever a number could be read, even if loading the action
                        // failed. That triggers the re-save at the end of this method.
                        gestionActionParNr = true;
                    }

                }
                else
                    CurrentItem.ActionCom = DictionnaireVersGuid(e.DictionnaireSaisie, "ActionCom");
            }

            CurrentItem.ZoneAlphaNum = DictionnaireVersString(e.DictionnaireSaisie, "ZoneAlphaNum");

            CurrentItem.Reference = DictionnaireVersString(e.DictionnaireSaisie, "Reference");

            CurrentItem.Comptabilises = DictionnaireVersBool(e.DictionnaireSaisie, "Comptabilises") ?? false;
            CurrentItem.NonComptabilises = DictionnaireVersBool(e.DictionnaireSaisie, "NonComptabilises") ?? false;

            // When the action came from a number, the filter is marked as edited and saved again
            // through the manager's save command, once every other field has been restored.
            if (gestionActionParNr)
            {
                FiltreVisuelManagerModule.EstEditeFiltre = true;
                FiltreVisuelManagerModule.SauverFiltreCommand.Execute(null);
            }
        }

        /// <summary>
        /// This is the reverse of RenvoyerListeCodeFoireSalon: it maps stored fair or show codes
        /// back to ids through ExpeditionUIRules, and returns Value whatever CheckBusinessResult
        /// reports.
        /// </summary>
        private IList<Guid> RenvoyerListeIdFoireSalon(List<string> listeFoireSalon)
        {
            BusinessResult<IList<Guid>> resultat = ExpeditionUIRules.RenvoyerListeIdFoireSalon(listeFoireSalon, this);
            CheckBusinessResult(resultat);
            return resultat.Value;
        }
        #endregion

        #region évènements

        public SelectionExpeditionModule()
        {
            // The window-level display format is keyed by the EXPEDITION id. Saved visual filters
            // use a separate id, EXPEDITIONFILTREVISUEL, given in Init.
            infosEtatFenetre = new EtatFenetre
                                   {
                                       FenetreId = CommonCst.Fenetre.EXPEDITION
                                   };
            Manager.LoadFormatState += Manager_LoadFormatState;
            Manager.SaveFormatState += Manager_SaveFormatState;
        }

        /// <summary>
        /// Saves the current format state under this window's id, then passes the result to
        /// ThrowBusinessResult.
        /// </summary>
        private void Manager_SaveFormatState(object sender, FormatStateEventArgs e)
        {
            if (infosEtatFenetre != null)
            {
                BusinessResult resultat;
                EtatFenetreSaisieMetierManager.Sauver(this, e.MainFormatState, infosEtatFenetre.FenetreId, null, out resultat);
                ThrowBusinessResult(resultat);
            }
        }

        /// <summary>
        /// Chooses which saved format to apply. If the filter manager has a selected filter
        /// (EtatFenetreId set), the format comes from that filter's record; otherwise the window's
        /// default format is loaded. e.MainFormatState is replaced only when the call succeeded and
        /// returned a format.
        /// </summary>
        private void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
        {
            // Ce code ne sert pas réellement, on le récupère par principe au cas où on saurait le récupérer ailleurs mieux que par ce hook.
            if (_formatStateManager == null)
            {
                if (sender is UIFormBase)
                    _formatStateManager = ((UIFormBase)sender).FormatStateManager;
            }

            if (infosEtatFenetre != null)
            {
                BusinessResult resultat;

                Lanlavik.Data.FormatState.MainFormatState monFormat = null;
                if (_filtreVisuelManagerModule.EtatFenetreId != null)
                {
                    // The EtatFenetreId cast is done only after the null check above, and resultat
                    // is always assigned on both branches before ThrowBusinessResult reads it.
                    EtatFenetre etatFenetre = InstanceFor<EtatFenetreUIService>().DonnerElement((Guid)_filtreVisuelManagerModule.EtatFenetreId, out resultat);
                    if (resultat.IsSuccess && (etatFenetre != null))
                        monFormat = etatFenetre.FormatVisuel;
                }
                else
                    monFormat = EtatFenetreSaisieMetierManager.Charger(this, infosEtatFenetre.FenetreId, null, out resultat);

                ThrowBusinessResult(resultat);

                if (resultat.IsSuccess && (monFormat != null))
                    e.MainFormatState = monFormat;
            }
        }

        /// <summary>
        /// The first call creates the filter manager, initialises it for this window and subscribes
        /// the handlers. Later calls only reset the cached manager, so the handlers are never
        /// subscribed twice.
        /// </summary>
        public void Init()
        {
            if (_filtreVisuelManagerModule == null)
            {
                _filtreVisuelManagerModule = InstanceFor<EtatFenetreManagerModule>();
                // Filters are saved in filter mode, contain the window state, and are scoped per
                // user and workstation (EtatFenetreCritere.UtilisateurPoste).
                FiltreVisuelManagerModule.InitialiserModule(this, CommonCst.Fenetre.EXPEDITIONFILTREVISUEL, EtatFenetreModeSauvegarde.Filtre, EtatFenetreContenuSauvegarde.EtatFenetre, EtatFenetreCritere.UtilisateurPoste);

                FiltreVisuelManagerModule.ApresChargementFiltre += FiltreVisuelManager_ApresChargementFiltre;
                FiltreVisuelManagerModule.RenseignerDictionnaireSaisies += FiltreVisuelManager_RenseignerDictionnaireSaisies;
                FiltreVisuelManagerModule.ApresEffacementFiltre += FiltreVisuelManager_ApresEffacementFiltre;
                FiltreVisuelManagerModule.InitialiserFiltre += FiltreVisuelManagerModule_InitialiserFiltre;
                FiltreVisuelManagerModule.GereModeEdition = false;

                // Hooks the fair/show lookup on ListeFoireSalon so that it displays codes, the
                // same values the saved filter stores for that field.
                FoireLookupModule.LookupEvents[SelectionExpedition.SelectionExpeditionUIView.ListeFoireSalonProperty].Initialize += SelectionExpeditionModule_Initialize;
            }
            else
            {
                _filtreVisuelManagerModule.ReinitialiserManagerModuleEnCache();
            }
        }

        /// <summary>
        /// Builds the entries for a new filter from a fresh item filled with default values, not
        /// from the screen. A new filter therefore starts from the defaults, whatever the user has
        /// typed.
        /// </summary>
        private void FiltreVisuelManagerModule_InitialiserFiltre(object sender, EtatFenetreEventArgs e)
        {
            SelectionExpeditionUI selectionDocumentsUI = new SelectionExpeditionUI();
            Expeditions.SelectionExpedition.SelectionExpeditionUIView.ValoriserParDefautProprietePOCO(selectionDocumentsUI);
            RenseignerDictionnaireSaisies(e.DictionnaireSaisie, selectionDocumentsUI);
        }

        /// <summary>
        /// Clearing the filter first cancels any pending edit, so uncommitted changes are dropped
        /// rather than merged with the reset values. It then works directly on CurrentEntity and
        /// reopens editing at the end.
        /// </summary>
        private void FiltreVisuelManager_ApresEffacementFiltre(object sender, EtatFenetreEventArgs e)
        {
            if (CurrentItem.IsEditing)
                CurrentItem.CancelEdit();

            // Each list is cleared and refreshed only when it has items, which avoids refresh
            // notifications for lists that are already empty.
            if (CurrentEntity.ListeClientId.Count > 0)
            {
                CurrentEntity.ListeClientId.Clear();
                CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ListeClientIdProperty);
            }
            if (CurrentEntity.ListeClientLivreId.Count > 0)
            {
                CurrentEntity.ListeClientLivreId.Clear();
                CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ListeClientLivreIdProperty);
            }
            if (CurrentEntity.ListeComiteEntrepriseId.Count > 0)
            {
                CurrentEntity.ListeComiteEntrepriseId.Clear();
                CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ListeComiteEntrepriseIdProperty);
            }
            if (CurrentEntity.ListeDepotId.Count > 0)
            {
                CurrentEntity.ListeDepotId.Clear();
                CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ListeDepotIdProperty);
            }
            if (CurrentEntity.ListeNrExpedition.Count > 0)
            {
                CurrentEntity.ListeNrExpedition.Clear();
                CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ListeNrExpeditionProperty);
            }
            if (CurrentEntity.ListeParrainId.Count > 0)
            {
                CurrentEntity.ListeParrainId.Clear();
                CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ListeParrainIdProperty);
            }
            if (CurrentEntity.ListeRepresentantId.Count > 0)
            {
                CurrentEntity.ListeRepresentantId.Clear();
                CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ListeRepresentantIdProperty);
            }
            if (CurrentEntity.ListeSocieteId.Count > 0)
            {
                CurrentEntity.ListeSocieteId.Clear();
                CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ListeSocieteIdProperty);
            }
            if (CurrentEntity.ListeTransporteurId.Count > 0)
            {
                CurrentEntity.ListeTransporteurId.Clear();
                CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ListeTransporteurIdProperty);
            }
            if (CurrentEntity.ListeFiltreDocumentId.Count > 0)
            {
                CurrentEntity.ListeFiltreDocumentId.Clear();
                CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ListeFiltreDocumentIdProperty);
            }
            if (CurrentEntity.ZoneAlphaNumListe.Any())
            {
                CurrentEntity.ZoneAlphaNumListe.Clear();
                CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ZoneAlphaNumListeProperty);
            }

            // Default values are written straight to the entity, which bypasses the item's
            // notifications, so each scalar property must be refreshed explicitly for the screen
            // to show the new values.
            Expeditions.SelectionExpedition.SelectionExpeditionUIView.ValoriserParDefautProprietePOCO(CurrentEntity);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.DateDocumentDebutProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.DateDocumentFinProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.DateLivraisonDebutProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.DateLivraisonFinProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.DatePreparationDebutProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.DatePreparationFinProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.DateExpeditionDebutProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.DateExpeditionFinProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.EstAvecBonCommandeProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.EstAvecBonLivraisonProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.EstAvecBonReservationProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.EstAvecDocEditionExpedProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.EstAvecFactureProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.EstAvecTransfertDepotProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.EstAvecVenteDirecteProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.NrDocumentsProperty);

            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ZoneAlphaNumProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ComptabilisesProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.NonComptabilisesProperty);

            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ActionComProperty);
            CurrentItem.Refresh(SelectionExpedition.SelectionExpeditionUIView.ReferenceProperty);

            // On annule l'ID du filtre visuel sélectionné (=> cf ComboBoxFiltres) 
            FiltreVisuelManagerModule.EtatFenetreId = null;

            // Editing is reopened so the user can change criteria right after the reset; the check
            // avoids a second BeginEdit if something already restarted editing.
            if (!CurrentItem.IsEditing)
                CurrentItem.BeginEdit();
        }

        /// <summary>
        /// This handler only sets the lookup parameter AfficherCode to true.
        /// </summary>
        private void SelectionExpeditionModule_Initialize(object sender, InitializeLookupModuleEventArgs<FoireFiltre> e)
        {
            e.Params.AfficherCode = true;
        }
        #endregion

        #region propriétés userinterface
        /// <summary>
        /// Read-only pass-through to the item's selected document ids.
        /// </summary>
        public List<Guid> ListeDocumentIdSelectionne
        {
            get { return CurrentItem.ListeDocumentIdSelectionne; }
        }

        /// <summary>
        /// Renvoie le titre du paramétrage de la zone libre alpha en cours.
        /// </summary>
        public string TitreZoneLibreAlpha
        {
            get
            {
                IEnumerable<ParamDocument> paramDocument;
                BusinessResult resultat;

                paramDocument = InstanceFor<ParamDocumentUIService>().DonnerListe(out resultat);

                if (CheckBusinessResult(resultat))
                {
                    if (!paramDocument.IsNullOrEmpty())
                    {
                        var param = paramDocument.First();
                        if (!string.IsNullOrEmpty(param.ZlibreAlpha))
                            return param.ZlibreAlpha;
                    }
                }

                return ApplicationResources.Instance.GetString("GestionCom.Expeditions.SelectionExpeditionForm.ColonneZoneAlpha");
            }
        }

        /// <summary>
        /// Renvoie le titre du paramétrage de la zone liste alpha en cours.
        /// </summary>
        public string TitreZoneListeAlpha
        {
            get
            {
                IEnumerable<ParamDocument> paramDocument;
                BusinessResult resultat;

                paramDocument = InstanceFor<ParamDocumentUIService>().DonnerListe(out resultat);

                if (CheckBusinessResult(resultat))
                {
                    if (!paramDocument.IsNullOrEmpty())
                    {
                        var param = paramDocument.First();
                        if (!string.IsNullOrEmpty(param.ZListeAlpha))
                            return param.ZListeAlpha;
                    }
                }
                return ApplicationResources.Instance.GetString("GestionCom.Expeditions.SelectionExpeditionForm.ColonneZoneListe");
            }
        }

        /// <summary>
        /// Cette propriété permet de savoir si l'utilisateur en cours possede le droit à la visibilité d'une colonne, la quantité ou les frais.
        /// </summary>
        public static RightType VisibiliteColonneMontant
        {
            get
            {
                if (DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.Expedition.ExpeditionMasquerValorisation, false))
                    return RightType.Deny;

                return RightType.Accept;
            }
        }

        /// <summary>
        /// Backed by FiltreAvanceCommandProperty, whose static handler receives the module through
        /// e.EntityView.
        /// </summary>
        public ViewCommand FiltreAvanceCommand
        {
            get { return GetValue(FiltreAvanceCommandProperty); }
        }
        #endregion

        #region commandes
        public static readonly ViewCommandProperty<SelectionExpeditionModule> FiltreAvanceCommandProperty = new ViewCommandProperty<SelectionExpeditionModule>("FiltreAvanceCommand",
    FiltreAvanceCommandProperty_Execute);

        /// <summary>
        /// Opens the advanced-filter dialog on a copy of the current criteria and writes the
        /// results back only when the dialog is not cancelled. Cancelling leaves the item
        /// untouched.
        /// </summary>
        private static void FiltreAvanceCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SelectionExpeditionModule> e)
        {
            var paramFiltre = new ParamFiltreAvanceExpedition(e.EntityView);
            paramFiltre.FiltresAvances = new FiltreAvanceExpeditionUI();
            // The dialog's copy always starts with EstDocAvecNrExpedition set to true, and that
            // flag is not copied back afterwards.
            paramFiltre.FiltresAvances.EstDocAvecNrExpedition = true;
            paramFiltre.FiltresAvances.ListeComiteEntrepriseId.AddRange(e.EntityView.CurrentItem.ListeComiteEntrepriseId);
            paramFiltre.FiltresAvances.ListeParrainId.AddRange(e.EntityView.CurrentItem.ListeParrainId);
            // Nullable flags are copied only when set; a null leaves the dialog object's own
            // initial value in place.
            if (e.EntityView.CurrentItem.Comptabilises != null)
            {
                paramFiltre.FiltresAvances.Comptabilises = e.EntityView.CurrentItem.Comptabilises.Value;

            }
            if (e.EntityView.CurrentItem.NonComptabilises != null)
            {
                paramFiltre.FiltresAvances.NonComptabilises = e.EntityView.CurrentItem.NonComptabilises.Value;

            }
            paramFiltre.FiltresAvances.Reference = e.EntityView.CurrentItem.Reference;
            paramFiltre.FiltresAvances.ZoneAlphaNum = e.EntityView.CurrentItem.ZoneAlphaNum;
            paramFiltre.FiltresAvances.ZoneAlphaNumListe.AddRange(e.EntityView.CurrentItem.ZoneAlphaNumListe);
            paramFiltre.FiltresAvances.ActionCom = e.EntityView.CurrentItem.ActionCom;

            if (e.EntityView.CurrentItem.EstAvecDocEditionExped != null)
            {
                paramFiltre.FiltresAvances.EstDocAvecEditionExped = e.EntityView.CurrentItem.EstAvecDocEditionExped.Value;
            }

            if (FiltreAvanceExpeditionFormProxy.Instance.ShowDialog(paramFiltre) == DialogResult.Cancel)
                return;


            // The item's lists are emptied and refilled in place rather than replaced, so the same
            // list instances stay attached to the item.
            e.EntityView.CurrentItem.ListeParrainId.Clear();
            foreach (Guid id in paramFiltre.FiltresAvances.ListeParrainId)
            {
                e.EntityView.CurrentItem.ListeParrainId.Add(id);
            }
            e.EntityView.CurrentItem.ListeComiteEntrepriseId.Clear();
            foreach (Guid id in paramFiltre.FiltresAvances.ListeComiteEntrepriseId)
            {
                e.EntityView.CurrentItem.ListeComiteEntrepriseId.Add(id);
            }
            e.EntityView.CurrentItem.ZoneAlphaNumListe.Clear();
            foreach (string id in paramFiltre.FiltresAvances.ZoneAlphaNumListe)
            {
                e.EntityView.CurrentItem.ZoneAlphaNumListe.Add(id);
            }
            // The nullable flags are always overwritten with the dialog's values, so after a
            // confirmed dialog they no longer hold null coming from the item.
            e.EntityView.CurrentItem.EstAvecDocEditionExped = paramFiltre.FiltresAvances.EstDocAvecEditionExped;
            e.EntityView.CurrentItem.Comptabilises = paramFiltre.FiltresAvances.Comptabilises;
            e.EntityView.CurrentItem.NonComptabilises = paramFiltre.FiltresAvances.NonComptabilises;
            e.EntityView.CurrentItem.Reference = paramFiltre.FiltresAvances.Reference;
            e.EntityView.CurrentItem.ZoneAlphaNum = paramFiltre.FiltresAvances.ZoneAlphaNum;
            e.EntityView.CurrentItem.ActionCom = paramFiltre.FiltresAvances.ActionCom;
        }
        #endregion
    }
}
