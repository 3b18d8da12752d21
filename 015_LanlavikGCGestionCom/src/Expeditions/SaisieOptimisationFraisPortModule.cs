/*
 * Drives a carrier and shipping-cost optimisation screen: criteria on an
 * OptimisationFraisPortCritereUI become a ranked carrier list in OptimisationFraisPortResultatUI.
 * Context comes from InitialisationParametreEchange (one incoming document) or
 * InitialisationParametreEchangeExpedition (a list of document ids), and whichever is set before
 * default values are created drives the prefill of country, postcode, port type, date and
 * quantities. Applying filters loads carriers, then resolves a VAT rate through a chain of
 * lookups: company, last open fiscal year, VAT code, then a dated rate. OptimisationFraisPortRules
 * orders the carriers with that rate. Any criterion change clears the results, a selected result
 * is written back into paramEchange.RetourCalcul, and the Unite criterion is saved and restored
 * with the window state through _dictionnaireFormatState.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
    using GC = Lanlavik.GC; // System.GC (the using System below) would hide it otherwise
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.ComponentModel;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.GestionCom.Compta;
    using Lanlavik.GC.GestionCom.Divers;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Windows.Input;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.CommonEntities;
    using Lanlavik.GC.Common.DataPersistence;
    using Lanlavik.GC.GestionCom.BalanceAgee;

    /// <summary>
    /// Module SaisieOptimisationFraisPort.
    /// </summary>
    public partial class SaisieOptimisationFraisPortModule : UIItemModule<OptimisationFraisPortUI, GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortUIView> 
    {
        #region Déclarations de Fields

        /// <summary>
        /// The detail conditionnement command property.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieOptimisationFraisPortModule> DetailConditionnementCommandProperty = new ViewCommandProperty<SaisieOptimisationFraisPortModule>(
            "DetailConditionnementCommand",
            DetailConditionnementCommandProperty_Executed);        
        
        /// <summary>
        /// The appliquer command property.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieOptimisationFraisPortModule> AppliquerCommandProperty = new ViewCommandProperty<SaisieOptimisationFraisPortModule>(
            "AppliquerCommand",
            AppliquerCommandProperty_Executed);        
        
        /// <summary>
        /// The dictionnaire des totaux de quantité par conditionnement.
        /// </summary>
        private Dictionary<Guid, double> _dicTotalQuantiteParCondi;

        /// <summary>
        /// The _dictionnaire format state.
        /// </summary>
        private Dictionary<string, string> _dictionnaireFormatState;

        /// <summary>
        /// The param échange.
        /// </summary>
        private ParamOptimisationFraisPort paramEchange;

        /// <summary>
        /// The param échange expedition.
        /// </summary>
        private ParamOptimisationFraisPortExpedition paramEchangeExpedition;

        #endregion

        #region Déclarations de Properties

        /// <summary>
        /// Gets ModuleRepartition.
        /// </summary>
        public SaisieRepartitionFraisPortModule ModuleRepartition
        {
            // Plain auto-property; it stays null until InitializeModuleRepartition is called or a
            // caller assigns it.
            get;                
            set;
        }

        /// <summary>
        /// The initialize module repartition.
        /// </summary>
        public void InitializeModuleRepartition()
        {
            // Each call discards any previous repartition module and starts from a fresh one.
            this.ModuleRepartition = new SaisieRepartitionFraisPortModule();
        }

        /// <summary>
        /// Accède au fournisseur de données métier Tiers.
        /// </summary>
        private TiersDataProvider _tiersDataProvider
        {
            get
            {
                // Resolved through InstanceFor on every access rather than cached in a field.
                return this.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription);
            }
        }

        /// <summary>
        /// Gets the interop data provider.
        /// </summary>
        /// <value>
        /// The interop data provider.
        /// </value>
        protected InteropDataProvider InteropDataProvider
        {
            get { return this.InstanceFor<InteropDataProvider>(InteropDataProvider.DefaultDescription); }
        }
        
        /// <summary>
        /// Gets the document data provider.
        /// </summary>
        /// <value>The document data provider.</value>
        protected DocumentDataProvider DocumentDataProvider
        {
            get { return this.InstanceFor<DocumentDataProvider>(DocumentDataProvider.DefaultDescription); }
        }

        #endregion

        #region Déclarations de Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SaisieOptimisationFraisPortModule"/>.
        /// </summary>
        public SaisieOptimisationFraisPortModule() :
            base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // The handlers are attached to static view property descriptors, so each module
            // instance adds its own subscription for default values, result selection and
            // validation.
            GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortUIView.OptimisationFraisPortUIViewInstance.SetDefaultValues += OptimisationFraisPortUIViewInstance_SetDefaultValues;
            GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortUIView.OptimisationFraisPortResultatUIProperty.CurrentItemChange += OptimisationFraisPortResultatUIProperty_CurrentItemChange;
            GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortUIView.OptimisationFraisPortUIViewInstance.Validating += OptimisationFraisPortUIViewInstance_Validating;

            // événements validation liste transporteurs
            GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView.PaysProperty.Changed += PaysProperty_Changed;
            // Every criterion that changes the ranking is watched, so a result list computed for
            // older criteria is cleared as soon as one of them changes.
            GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView.CpDepartementProperty.Changed += CpDepartementProperty_Changed;
            GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView.UniteProperty.Changed += UniteProperty_Changed;
            GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView.NombreProperty.Changed += NombreProperty_Changed;
            GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView.TypePortProperty.Changed += TypePortProperty_Changed;
            GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView.ListeTransporteurIdProperty.CurrentItemChange += ListeTransporteurIdProperty_CurrentItemChange;
            GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView.DateExpeditionProperty.Changed += DateExpeditionProperty_Changed;

            // The window state manager saves and reloads the criteria; its two events below carry
            // the extra Unite entry, which is not part of the saved criteria themselves.
            var etatManager = new EtatFenetreManager(this, CommonCst.Fenetre.FrmSaisieOptimisationFraisPortExped, EtatFenetreModeSauvegarde.DernierEtatSauvegarde, EtatFenetreContenuSauvegarde.ParametreCriteres, EtatFenetreCritere.Repartition);
            // After a saved filter is loaded, the Unite criterion is restored from the saved
            // dictionary.
            etatManager.ApresChargementFiltre += this.InfosEtatManager_ApresChargementFiltre;
            // Before state is saved, the contents of _dictionnaireFormatState are copied into the
            // saved dictionary.
            etatManager.RenseignerDictionnaireSaisies += this.InfosEtatManager_RenseignerDictionnaireSaisies;

            // The field has no initializer, so the dictionary is created here; CancelEditInternal
            // and the Validating handler write the "Unite" key into it by indexer and need it to
            // exist.
            if (_dictionnaireFormatState == null)
            {
                _dictionnaireFormatState = new Dictionary<string, string>();
            }
        }
        #endregion

        /// <summary>
        /// The cancel edit internal.
        /// </summary>
        protected override void CancelEditInternal()
        {
            // The current Unite is recorded before the base cancel runs, so the stored entry
            // reflects the unit shown at that moment; the indexer overwrites any earlier value
            // instead of adding a duplicate key.
            this._dictionnaireFormatState["Unite"] = EnumHelper.GetDataValue(this.CurrentItem.OptimisationFraisPortCritereUI.Unite);

            base.CancelEditInternal();
        }

        #region Méthodes événementielles

        /// <summary>
        /// The optimisation frais port ui view instance_ validating.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OptimisationFraisPortUIViewInstance_Validating(
            object sender,
            EntityInstancePropertyValidatingEventArgs<OptimisationFraisPortUI, GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortUIView> e)
        {
            // Every validation refreshes the saved Unite entry, keeping the value that will be
            // persisted with the window state in step with the screen.
            this._dictionnaireFormatState["Unite"] = EnumHelper.GetDataValue(this.CurrentItem.OptimisationFraisPortCritereUI.Unite);
        }

        /// <summary>
        /// The info état manager_ après chargement filtre.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void InfosEtatManager_ApresChargementFiltre(object sender, EtatFenetreEventArgs e)
        {
            // The restore is skipped when no entity or criteria object exists yet, since there is
            // nothing to set the unit on.
            if ((this.CurrentItem != null) && (this.CurrentItem.OptimisationFraisPortCritereUI != null))
            {
                // Opens an edit on the criteria before the unit is assigned.
                this.CurrentItem.OptimisationFraisPortCritereUI.BeginEdit();

                // Restauration du critère Unité de transport
                string stringUnite;
                // A missing key or an empty stored string both fall back to Unite1, so a state
                // saved without a unit still yields a defined criterion.
                if (e.DictionnaireSaisie.TryGetValue("Unite", out stringUnite) && !string.IsNullOrEmpty(stringUnite))
                {
                    // The stored text is turned back into the enum through EnumHelper, the
                    // counterpart of the GetDataValue call used when saving.
                    this.CurrentItem.OptimisationFraisPortCritereUI.Unite = EnumHelper.GetValueOfEnum<ExpeditionCst.UniteTransportEnum>(stringUnite);
                }
                else
                {
                    this.CurrentItem.OptimisationFraisPortCritereUI.Unite = ExpeditionCst.UniteTransportEnum.Unite1;
                }
            }
        }

        /// <summary>
        /// The info état manager_ renseigner dictionnaire saisies.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void InfosEtatManager_RenseignerDictionnaireSaisies(object sender, EtatFenetreEventArgs e)
        {
            // Copies each remembered entry into the dictionary the state manager persists; in
            // practice only "Unite" is written into _dictionnaireFormatState by this module.
            foreach (var pair in this._dictionnaireFormatState)
            {
                e.DictionnaireSaisie.Add(pair.Key, pair.Value);
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// Gets AppliquerCommand.
        /// </summary>
        public ViewCommand AppliquerCommand
        {
            get { return this.GetValue(AppliquerCommandProperty); }
        }

        /// <summary>
        /// Fires Executed event.
        /// </summary>
        /// <param name="e">The e<see cref="ViewCommandEventArgs"/></param>
        private static void AppliquerCommandProperty_Executed(
            object sender,
            ViewCommandExecutedEventArgs<SaisieOptimisationFraisPortModule> e)
        {
            // Nothing happens when the criteria fail validation; the results stay as they were.
            if (e.EntityView.CurrentItem.OptimisationFraisPortCritereUI.Validate(CultureInfo.CurrentUICulture))
            {
                // AppliquerFiltres appends to the result list rather than replacing it, so
                // clearing first avoids mixing two rankings and lets its emptiness check detect
                // when no carrier was found.
                e.EntityView.CurrentItem.OptimisationFraisPortResultatUI.Clear();
                e.EntityView.AppliquerFiltres();
            }
        }

        /// <summary>
        /// Gets DetailConditionnementCommand.
        /// </summary>
        /// <value>The get.</value>
        public ViewCommand DetailConditionnementCommand
        {
            get { return this.GetValue(DetailConditionnementCommandProperty); }
        }

        /// <summary>
        /// The detail conditionnement command property_ executed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private static void DetailConditionnementCommandProperty_Executed(
            object sender,
            ViewCommandExecutedEventArgs<SaisieOptimisationFraisPortModule> e)
        {
            // The dialog receives the chosen transport unit and the current per-packaging totals
            // dictionary, the same instance the module holds.
            var paramDetailsConditionnement = new ParamDetailParConditionnement();
            paramDetailsConditionnement.UniteTransport = e.EntityView.UpdatingEntity.CurrentItem.OptimisationFraisPortCritereUI.Unite;
            paramDetailsConditionnement.TotalQuantiteParCondi = e.EntityView._dicTotalQuantiteParCondi;

            // The packaging-detail dialog is modal; its edits only count when it returns OK.
            var retourEcran = SaisieQuantiteParConditionnementFormProxy.Instance.ShowDialog(paramDetailsConditionnement);
            if (retourEcran == DialogResult.OK)
            {
                // Opens an edit on the criteria before the quantity is replaced.
                e.EntityView.CurrentItem.OptimisationFraisPortCritereUI.BeginEdit();
                
                // Nombre takes the dialog's overall total; if this differs from the old value,
                // NombreProperty_Changed clears the current results.
                e.EntityView.CurrentItem.OptimisationFraisPortCritereUI.Nombre = Convert.ToDouble(paramDetailsConditionnement.TotalQuantite);
                // The module adopts the dialog's dictionary, and the next AppliquerFiltres passes
                // it to the ordering rules.
                e.EntityView._dicTotalQuantiteParCondi = paramDetailsConditionnement.TotalQuantiteParCondi;
            }
        }

        /// <summary>
        /// The donner tVA tout doc.
        /// </summary>
        /// <returns>
        /// The <see cref="Dictionary{TKey,TValue}"/>.
        /// </returns>
        public BusinessResult<Dictionary<Guid, double>> DonnerTVAToutDoc()
        {
            // Starts with an empty dictionary so callers get a non-null map even when no document
            // can be loaded.
            var result = new BusinessResult<Dictionary<Guid, double>>()
            {
                Value = new Dictionary<Guid, double>()
            };

            // Documents are loaded with simple content plus VAT detail, enough for DonnerTVAPort
            // to read port lines and their VAT codes.
            DocumentChargementEnum chargement = DocumentChargementEnum.ChargementSimple;
            DocumentDetailChargementEnum chargementDetail = DocumentDetailChargementEnum.ChargementInfosTVA;
            BusinessResult brChargement;
            // Reads the expedition document ids, so paramEchangeExpedition must be set; sorting by
            // NrDocument fixes the order in which rates are resolved and errors are reported.
            var listeDocument = DocumentDataProvider.DocumentUIService.ChargerListeDocuments(paramEchangeExpedition.ListeDocumentEntrantId, chargement, chargementDetail, out brChargement).OrderBy(doc => doc.NrDocument).ToList();
            // A load failure is merged so the loop below is skipped and the caller sees the error.
            result.Merge(brChargement);

            if (result.IsSuccess && listeDocument != null)
            {
                // Each document gets its own rate because each may carry a different company,
                // fiscal year or port VAT code.
                foreach (var unDocument in listeDocument)
                {
                    // metEnErreur is true here, so a VAT code without a matching rate is reported
                    // as an error naming the document type and number.
                    var resultUneTVA = this.DonnerTVAPort(unDocument, true);
                    result.Merge(resultUneTVA);
                    // The first document whose rate fails, or comes back without a value, ends the
                    // loop; the partial dictionary is returned along with the merged errors.
                    if (result.IsSuccess && resultUneTVA.Value != null)
                    {
                        // Keyed by document id with the rate value only, e.g. a document whose
                        // rate resolves to 20 maps its Id to 20.
                        result.Value.Add(unDocument.Id, resultUneTVA.Value.Taux);
                    }
                    else
                    {
                        return result;
                    }
                }
            }

            return result;
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// The appliquer filtre.
        /// </summary>
        public void AppliquerFiltres()
        {
            // The wait status is switched on here and off in the finally block, so it is cleared
            // even when ThrowBusinessResult or a service call throws.
            Wait.EnableWaitStatus();
            try
            {
                // Starts with an empty VAT result, so the fallback below applies when neither an
                // expedition list nor a single document is present.
                var returnResult = new BusinessResult<TVA>();
                var brGlobal = new BusinessResult();
                BusinessResult br;

                // Uses the carriers chosen in the criteria, or all carriers when none are chosen.
                var listeTransporteur = this.DonnerListeTransporteur(out br);
                brGlobal.Merge(br);

                if (brGlobal.IsSuccess && listeTransporteur != null)
                {
                    // The expedition context takes priority over the single-document context when
                    // both are set.
                    if (paramEchangeExpedition != null && !paramEchangeExpedition.ListeDocumentEntrantId.IsNullOrEmpty())
                    {
                        // Documents are sorted by NrDocument so the VAT rate is taken from the
                        // document with the lowest number.
                        var listeDocument = this.DonnerListeDocument(paramEchangeExpedition.ListeDocumentEntrantId, out br).OrderBy(doc => doc.NrDocument).ToList();
                        brGlobal.Merge(br);

                        if (brGlobal.IsSuccess && listeDocument != null)
                        {
                            // metEnErreur is false, so rate problems come back as warnings rather
                            // than errors naming the document.
                            returnResult = this.DonnerTVAPort(listeDocument[0], false);
                        }
                    }
                    else if (paramEchange?.DocumentEntrant != null)
                    {
                        // Single-document case: the rate comes from the document handed over
                        // through InitialisationParametreEchange.
                        returnResult = this.DonnerTVAPort(paramEchange.DocumentEntrant, false);
                    }

                    // Merged here so a failure from either branch blocks the ranking below.
                    brGlobal.Merge(returnResult);

                    if (brGlobal.IsSuccess)
                    {
                        // DonnerTVAPort returns no value when it stops early, for instance with no
                        // company, no fiscal year, or no country in the criteria.
                        if (returnResult.Value == null)
                        {
                            // A null document makes DonnerTVAPort use the company from the dossier
                            // context and the default port article, giving a rate even without a
                            // source document.
                            returnResult = this.DonnerTVAPort(null, false);
                            brGlobal.Merge(returnResult);
                        }

                        if (brGlobal.IsSuccess && returnResult.Value != null)
                        {
                            // Expedition settings are read once and passed to the ordering rules
                            // together with the rate.
                            var paramExpedition = this.InstanceFor<ParamExpedUIService>(ParamExpedUIService.DefaultDescription).DonnerElement(out br);
                            brGlobal.Merge(br);
                            
                            if (brGlobal.IsSuccess)
                            {
                                // OptimisationFraisPortRules receives the criteria, carriers, port
                                // type, VAT rate, packaging totals, expedition settings and UI
                                // culture; its list is appended without moving the current item.
                                this.CurrentItem.OptimisationFraisPortResultatUI.AddRangeEntityWithoutMove(OptimisationFraisPortRules.OrdonerListeTransporteurSuivantCritere(this.CurrentItem.OptimisationFraisPortCritereUI.UpdatingEntity, listeTransporteur, this.CurrentItem.OptimisationFraisPortCritereUI.UpdatingEntity.TypePort.Value, returnResult.Value.Taux, this._dicTotalQuantiteParCondi, paramExpedition, CultureInfo.CurrentUICulture));
                            }
                        }
                    }
                }

                // An empty list, whether from an earlier failure or from the rules returning
                // nothing, is reported as no carrier found.
                if (!this.CurrentItem.OptimisationFraisPortResultatUI.Any())
                {
                    brGlobal.AddError(BusinessErrorKindsGestionCom.OptimisationFraisPort.TransporteurNonTrouve, BusinessErrorResGestionCom.OptimisationFraisPort.AucunTransporteur);
                }
                else
                {
                    // Results are shown by ascending Position, replacing any sort the user had
                    // applied.
                    this.CurrentItem.OptimisationFraisPortResultatUI.SortDescriptions.Clear();
                    this.CurrentItem.OptimisationFraisPortResultatUI.SortDescriptions.Add(new SortDescription() { Direction = ListSortDirection.Ascending, PropertyName = "Position" });
                }

                // All errors and warnings gathered above, including the no-carrier error, are
                // handed to ThrowBusinessResult in one go.
                this.ThrowBusinessResult(brGlobal);
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        /// <summary>
        /// The renseigner param repartition.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="renseignerDepuisOptimisation"></param>
        public void RenseignerParamRepartition(ParamRepartitionFraisPort param, bool renseignerDepuisOptimisation)
        {
            // A null param is rejected at once; the rest of the method only writes into it.
            Requires.NotNull(param, "param");

            // Only the expedition context is handled; with a single-document context or no
            // document ids the param is left untouched.
            if (paramEchangeExpedition != null && paramEchangeExpedition.ListeDocumentEntrantId != null && paramEchangeExpedition.ListeDocumentEntrantId.Any())
            {
                // Rates are resolved for every document with metEnErreur set, so a code without a
                // rate stops the fill.
                var resultTvas = this.DonnerTVAToutDoc();
                // When the rate lookup fails, none of the param fields are set.
                if (this.CheckBusinessResult(resultTvas))
                {
                    // The repartition receives one rate per document id, as built by
                    // DonnerTVAToutDoc.
                    param.DicTauxTVA = resultTvas.Value;
                    // From the optimisation screen, the carrier and amount come from the selected
                    // result row.
                    if (renseignerDepuisOptimisation)
                    {
                        param.TransporteurId = this.CurrentItem.OptimisationFraisPortResultatUI.CurrentItem.TransporteurId;
                        // A row without TotalHT leaves param.TotalHT at whatever value it already
                        // held.
                        if (this.CurrentItem.OptimisationFraisPortResultatUI.CurrentItem.TotalHT.HasValue)
                        {
                            param.TotalHT = this.CurrentItem.OptimisationFraisPortResultatUI.CurrentItem.TotalHT.Value;
                        }
                    }
                    else
                    {
                        // Outside the optimisation flow the carrier is the one picked directly on
                        // the entity, and the amount starts at zero.
                        param.TransporteurId = this.CurrentItem.TransporteurDirectId;
                        param.TotalHT = 0;
                    }

                    param.Unite = this.CurrentItem.OptimisationFraisPortCritereUI.Unite;
                    // The param shares the same id list held in paramEchangeExpedition.
                    param.ListeDocumentId = paramEchangeExpedition.ListeDocumentEntrantId;

                    // An unset port type is not copied, leaving the param's own value.
                    if (this.CurrentItem.OptimisationFraisPortCritereUI.TypePort.HasValue)
                    {
                        param.TypePort = this.CurrentItem.OptimisationFraisPortCritereUI.TypePort.Value;
                    }
                }
            }
        }

        /// <summary>
        /// The donner liste document.
        /// </summary>
        /// <param name="listeDocumentId">The liste document id.</param>
        /// <param name="br">The br.</param>
        /// <returns>
        ///   <see cref="List{DocumentBase}" />.
        /// </returns>
        private List<DocumentBase> DonnerListeDocument(List<Guid> listeDocumentId, out BusinessResult br)
        {
            // Same loading depth as DonnerTVAToutDoc: simple content plus VAT detail.
            DocumentChargementEnum chargement = DocumentChargementEnum.ChargementSimple;
            DocumentDetailChargementEnum chargementDetail = DocumentDetailChargementEnum.ChargementInfosTVA;
            // The provider is resolved afresh here, and the service's BusinessResult goes straight
            // to the caller through br.
            var result = InstanceFor<DocumentDataProvider>(DocumentDataProvider.DefaultDescription).DocumentUIService.ChargerListeDocuments(listeDocumentId, chargement, chargementDetail, out br);
            return result;
        }

        /// <summary>
        /// The donner liste transporteur.
        /// </summary>
        /// <param name="br">The br.</param>
        /// <returns>
        ///   <see cref="List{TransporteurExpedition}" />.
        /// </returns>
        private List<TransporteurExpedition> DonnerListeTransporteur(out BusinessResult br)
        {
            List<TransporteurExpedition> result = null;
            // A non-empty carrier list in the criteria restricts the load to those carriers; null
            // or empty means all carriers.
            if (this.CurrentItem.OptimisationFraisPortCritereUI.ListeTransporteurId != null && this.CurrentItem.OptimisationFraisPortCritereUI.ListeTransporteurId.Any())
            {
                // Carriers are loaded with their expedition data, the form the ordering rules use.
                result = this._tiersDataProvider.TransporteurExpeditionUIService.ChargerListeTransporteurExpeditionParIdSuivantInfos(this.CurrentItem.OptimisationFraisPortCritereUI.ListeTransporteurId.ToList(), TiersCst.TransporteurChargementEnum.Expedition, out br).ToList();
            }
            else
            {
                // With no carrier chosen, every carrier id is first gathered from the full list,
                // then loaded again with expedition data.
                var listeIdTransporteur = new List<Guid>();

                foreach (TransporteurExpedition transporteur in this._tiersDataProvider.TransporteurExpeditionUIService.DonnerListe(out br).ToList())
                {
                    listeIdTransporteur.Add(transporteur.Id);
                }

                // The second load overwrites br, so the caller receives the result of this call.
                result = this._tiersDataProvider.TransporteurExpeditionUIService.ChargerListeTransporteurExpeditionParIdSuivantInfos(listeIdTransporteur, TiersCst.TransporteurChargementEnum.Expedition, out br).ToList();
            }

            return result;
        }

        /// <summary>
        /// The donner article port article port.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="situationTVA">The situation tva.</param>
        /// <param name="societe">The societe.</param>
        /// <param name="br">The br.</param>
        /// <returns>
        /// the article port <see cref="ProduitBase" />.
        /// </returns>
        private ProduitBase DonnerArticlePort(DocumentBase document, string situationTVA,  EntrepriseFacturante societe, out BusinessResult br)
        {
            // br starts empty, so the IsSuccess test below passes and the only real guard is a
            // non-empty VAT situation.
            br = new BusinessResult();
            ProduitBase result = null;
            // Without a VAT situation no article is looked up and the result is null.
            if (br.IsSuccess && !situationTVA.IsNullOrEmpty())
            {
                // The port article is read from the product on the document's first port line,
                // when such a product exists.
                if (document != null && document.Ports != null && document.Ports.Any() && document.Ports.First().Produit != null)
                {
                    var articlePortId = document.Ports.FirstOrDefault().Produit.ProduitId;
                    // An empty product id on the port line is treated as no article, and the
                    // search falls through to the company default.
                    if (!GuidHelper.IsNullOrEmpty(articlePortId))
                    {
                        BusinessResult brProduit;
                        // Only the accounting information is loaded, which is what DonnerCodeTva
                        // searches for a VAT code.
                        result = this.InstanceFor<ProduitBaseUIService>(ProduitBaseUIService.DefaultDescription).DonnerProduitBaseInfosParId(articlePortId, ProduitBaseChargementEnum.InfosComptables, out brProduit);
                        br.Merge(brProduit);
                    }
                }

                // The company default article is used only when the document gave none and a
                // company is known.
                if (societe != null && result == null)
                {
                    BusinessResult brDefaut;
                    result = this.DonnerArticlePORTDefaut(societe.Id, out brDefaut);
                    // The default lookup may add an "article port not found" warning, which is
                    // merged here.
                    br.Merge(brDefaut);
                }
            }

            // Errors and warnings are reported through CheckBusinessResult before the article,
            // possibly null, is returned.
            this.CheckBusinessResult(br);

            return result;
        }

        /// <summary>
        /// The donner exercice date.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="exoComptaSocie">The exo compta societe.</param>
        /// <returns>
        /// the exercice <see cref="string" />.
        /// </returns>
        private static string DonnerExercice(DocumentBase document,  ExoComptaSocie exoComptaSocie)
        {
            // The document's own fiscal year wins over the company's last open one.
            if (document != null && document.DocumentInformation != null)
            {
                return document.DocumentInformation.Exercice;
            }

            if (exoComptaSocie != null)
            {
                // With no document information, the code of the last open fiscal year is used.
                return exoComptaSocie.CodeExercice;
            }

            // An empty result makes DonnerTVAPort stop without a rate.
            return string.Empty;
        }

        /// <summary>
        /// The test TVA est recuperable depuis document.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns>
        /// <see cref="bool" />.
        /// </returns>
        private static bool TVAEstRecuperableDepuisDocument(DocumentBase document)
        {
            // True only when the first port line has a synthesis carrying a non-empty VAT code; a
            // null document or one without port lines gives false.
            return document != null && document.Ports != null && document.Ports.Any() && document.Ports.First().DocumentDetailSynthese != null && !document.Ports.First().DocumentDetailSynthese.CodeTVA.IsNullOrEmpty();
        }

        /// <summary>
        /// The donner tVA port.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="metEnErreur">The met en erreur.</param>
        /// <returns>
        /// the current <see cref="TVA" />.
        /// </returns>
        private BusinessResult<TVA> DonnerTVAPort(DocumentBase document, bool metEnErreur)
        {
            // Initialisation des Variables métier
            var result = new BusinessResult<TVA>();
            // These locals are passed to DonnerCodeTva, which looks up the situation and
            // accounting row itself when the code is not on the document.
            ProduitBase articlePort = null;
            // Guid.Empty here makes DonnerSocieteEntree fall back to the dossier context's
            // company.
            var societeEntreeId = Guid.Empty;
            EntrepriseFacturante societe = null;
            ProduitInfosComptables produitInfoComptable = null;
            string exercice = string.Empty;
            string situationTVA = string.Empty;
            string paysId = string.Empty;
            var codeTva = string.Empty;

            // Récupération des arguments 
            if (document != null && !GuidHelper.IsNullOrEmpty(document.SocieteId))
            {
                // A document with a company id sets the company context for every lookup that
                // follows.
                societeEntreeId = document.SocieteId;
            }

            BusinessResult br;
            societe = this.DonnerSocieteEntree(societeEntreeId, out br);
            result.Merge(br);
            // Each step returns at the first failure, leaving Value null so callers such as
            // AppliquerFiltres can detect it.
            if (!result.IsSuccess)
            {
                return result;
            }

            // With no company resolvable, the method returns without a value and without adding an
            // error.
            if (societe == null)
            {
                return result;
            }

            // The last open fiscal year is read for the company's dossier code; it feeds both the
            // exercise fallback and the rate criteria.
            var resultExoComptaSocie = this.InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerDernierExerciceOuvert(societe.Dossier.Code);
            result.Merge(resultExoComptaSocie);
            if (!result.IsSuccess)
            {
                return result;
            }

            exercice = DonnerExercice(document, resultExoComptaSocie.Value);
            // The country always comes from the screen criteria, not from the document.
            paysId = this.CurrentItem.OptimisationFraisPortCritereUI.Pays;

            // Controle des données utilisées
            if (exercice.IsNullOrEmpty() || paysId.IsNullOrEmpty())
            {
                // A missing exercise or country ends the lookup silently with no value.
                return result;
            }

            // Récupération du code TVA
            var resultTva = this.DonnerCodeTva(document, out articlePort, societe, produitInfoComptable, situationTVA, paysId);
            // articlePort is filled only when the code had to come from the port article rather
            // than from the document.
            result.Merge(resultTva);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Récupération de la TVA
            codeTva = resultTva.Value;

            // AlimenterTVA writes its value and messages into result itself.
            this.AlimenterTVA(document, metEnErreur, result, articlePort, societe, situationTVA, codeTva, resultExoComptaSocie.Value);
            // A successful result without a rate, for instance after only warnings, is given a TVA
            // with rate 0 so the ranking can still run.
            if (result.IsSuccess && result.Value == null)
            {
                result.Value = new TVA();
                result.Value.Taux = 0;
            }

            return result;
        }

        /// <summary>
        /// The alimenter tva.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="metEnErreur">If set to <c>true</c> [met en erreur].</param>
        /// <param name="brUneTVA">The BR une tva.</param>
        /// <param name="articlePort">The article port.</param>
        /// <param name="societe">The societe.</param>
        /// <param name="situationTVA">The situation tva.</param>
        /// <param name="codeTVA">The code tva.</param>
        /// <param name="exoComptaSocie">The exo compta societe.</param>
        private void AlimenterTVA(
            DocumentBase document,
            bool metEnErreur,
            BusinessResult<TVA> brUneTVA,
            ProduitBase articlePort,
            EntrepriseFacturante societe,
            string situationTVA,
            string codeTVA,
            ExoComptaSocie exoComptaSocie)
        {

            // An empty code skips the rate lookup entirely and produces the "no code" warning
            // instead.
            if (!codeTVA.IsNullOrEmpty())
            {
                // Rate criteria: company, fiscal year, reference rates only, standard VAT type,
                // and a reference date taken from the document or from the dossier's working date.
                var criteresListeTva = new CriteresListeTva
                {
                    Exercice = exoComptaSocie,
                    Societe = societe,
                    TVAEtalon = true,
                    TypeTva = TypeTVA.Tva,
                    DateReference = (document != null) ? document.Dt : InfosDossierUIContext.DefaultContext.DateTravail
                };

                var brTva = this.DonnerTVA(criteresListeTva, codeTVA);
                brUneTVA.Merge(brTva);
                // CheckBusinessResult reports the merged messages; when it signals failure the
                // method returns with no value set.
                if (!this.CheckBusinessResult(brUneTVA))
                {
                    return;
                }

                // DonnerTVA returns no value only when the code lacks identification data or rate
                // entries.
                if (brTva.Value != null)
                {
                    brUneTVA.Value = brTva.Value;
                }
                else
                {
                    // A known code with no usable rate produces the "VAT does not exist" message
                    // naming the code, fiscal year and dossier.
                    DonnerErreurTVAAvecCodeTVA(document, metEnErreur, brUneTVA, societe, codeTVA, exoComptaSocie);
                }
            }
            else
            {
                // No code at all produces the "code not found" message naming the port article and
                // VAT situation.
                DonnerErreurTVASansCodeTVA(document, metEnErreur, brUneTVA, articlePort, situationTVA);
            }
        }

        /// <summary>
        /// The donner erreur TVA sans code TVA.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="metEnErreur">If set to <c>true</c> [met en erreur].</param>
        /// <param name="brUneTVA">The BR une tva.</param>
        /// <param name="articlePort">The article port.</param>
        /// <param name="situationTVA">The situation tva.</param>
        private static void DonnerErreurTVASansCodeTVA(DocumentBase document, bool metEnErreur, BusinessResult<TVA> brUneTVA, ProduitBase articlePort, string situationTVA)
        {
            // metEnErreur adds the document type and number to the message; both variants are
            // added as warnings.
            if (metEnErreur)
            {
                // Without a document, the message uses BonCommande as the type and an empty
                // number.
                brUneTVA.AddWarning(BusinessErrorKindsGestionCom.OptimisationFraisPort.TVANonTrouve, BusinessErrorResGestionCom.OptimisationFraisPort.CodeTVANonTrouveErreur, EnumHelper.GetDataValue(document != null ? document.TypeDocument : DocumentCst.TypeDocumentEnum.BonCommande), (document != null) ? document.NrDocument : string.Empty, (articlePort != null) ? articlePort.Code : string.Empty, situationTVA);
            }
            else
            {
                // The short variant names only the port article code, or empty when there is none,
                // and the VAT situation.
                brUneTVA.AddWarning(BusinessErrorKindsGestionCom.OptimisationFraisPort.TVANonTrouve, BusinessErrorResGestionCom.OptimisationFraisPort.CodeTVANonTrouve, (articlePort != null) ? articlePort.Code : string.Empty, situationTVA);
            }
        }

        /// <summary>
        /// The donner erreur TVA avec code TVA.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="metEnErreur">If set to <c>true</c> [met en erreur].</param>
        /// <param name="brUneTVA">The BR une tva.</param>
        /// <param name="societe">The societe.</param>
        /// <param name="codeTVA">The code tva.</param>
        /// <param name="exoComptaSocie">The exo compta societe.</param>
        private static void DonnerErreurTVAAvecCodeTVA(DocumentBase document, bool metEnErreur, BusinessResult<TVA> brUneTVA, EntrepriseFacturante societe, string codeTVA, ExoComptaSocie exoComptaSocie)
        {
            // Unlike the case without a code, metEnErreur raises an error here, so
            // DonnerTVAToutDoc stops at this document.
            if (metEnErreur)
            {
                // The document type defaults to BonCommande when no document is given, matching
                // the case without a code.
                brUneTVA.AddError(BusinessErrorKindsGestionCom.OptimisationFraisPort.TVANonTrouve, BusinessErrorResGestionCom.OptimisationFraisPort.TVAInexistanteErreur, EnumHelper.GetDataValue(document != null ? document.TypeDocument : DocumentCst.TypeDocumentEnum.BonCommande), (document != null) ? document.NrDocument : string.Empty, codeTVA, exoComptaSocie.CodeExercice, societe.Dossier.Code);
            }
            else
            {
                // Without metEnErreur the same facts are only a warning, so the ranking can still
                // go ahead with a zero rate.
                brUneTVA.AddWarning(BusinessErrorKindsGestionCom.OptimisationFraisPort.TVANonTrouve, BusinessErrorResGestionCom.OptimisationFraisPort.TVAInexistante, codeTVA, exoComptaSocie.CodeExercice, societe.Dossier.Code);
            }
        }

        /// <summary>
        /// The donner code TVA.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="articlePort">The article port.</param>
        /// <param name="societe">The societe.</param>
        /// <param name="produitInfoComptable">The produit info comptable.</param>
        /// <param name="situationTVA">The situation tva.</param>
        /// <param name="paysId">The pays id.</param>
        /// <returns>
        /// the tva code <see cref="string" />.
        /// </returns>
        private BusinessResult<string> DonnerCodeTva(
            DocumentBase document,
            out ProduitBase articlePort,
            EntrepriseFacturante societe,
            ProduitInfosComptables produitInfoComptable,
            string situationTVA,
            string paysId)
        {
            var result = new BusinessResult<string>();
            string codeTVA = string.Empty;
            // articlePort stays null when the code is read straight from the document, so no
            // article lookup happens on that path.
            articlePort = null;

            // Détermination du code TVA
            if (TVAEstRecuperableDepuisDocument(document))
            {
                // A code on the first port line takes priority over any code derived from the port
                // article.
                codeTVA = document.Ports.First().DocumentDetailSynthese.CodeTVA;
            }
            else
            {
                BusinessResult brSituationTva;
                // The default VAT situation is read here, and it must be non-empty for
                // DonnerArticlePort to search for an article.
                situationTVA = this.InstanceFor<SituationTVAUIService>(SituationTVAUIService.DefaultDescription).DonnerSituationTVADefaut(out brSituationTva);
                result.Merge(brSituationTva);

                BusinessResult br;
                // The article comes from the document's port line, or else from the company
                // default parameters.
                articlePort = this.DonnerArticlePort(document, situationTVA, societe, out br);
                result.Merge(br);

                if (result.IsSuccess && articlePort != null)
                {
                    // The accounting row must match both VAT situation and country, ignoring case,
                    // so "fr" matches "FR"; without a match the code stays empty.
                    produitInfoComptable = articlePort.ListeProduitInfosComptablesNullable.Find(item => string.Equals(item.SituationTVA, situationTVA, StringComparison.OrdinalIgnoreCase) && string.Equals(item.PaysId, paysId, StringComparison.OrdinalIgnoreCase));
                }

                if (produitInfoComptable != null)
                {
                    // The sales VAT code of the matching row becomes the result.
                    codeTVA = produitInfoComptable.TVAVenteCode;
                }
            }

            // The value is set even when empty, and AlimenterTVA treats an empty code as the "code
            // not found" case.
            result.Value = codeTVA;

            return result;
        }

        /// <summary>
        /// The donner tVA.
        /// </summary>
        /// <param name="criteresListeTva">The criteres liste tva.</param>
        /// <param name="codeTVA">The code tva.</param>
        /// <returns>
        /// the current <see cref="TVA" />.
        /// </returns>
        private BusinessResult<TVA> DonnerTVA(CriteresListeTva criteresListeTva, string codeTVA)
        {
            var result = new BusinessResult<TVA>();
            // The VAT definition is read by code within the given criteria.
            var br = this.InstanceFor<TvaBusinessDataProvider>(TvaBusinessDataProvider.DefaultDescription).LireTva(codeTVA, criteresListeTva);
            result.Merge(br);
            // A TVA is built only when the definition has identification data and at least one
            // rate entry; otherwise Value stays null.
            if (result.IsSuccess && br.Value != null && br.Value.Identification != null && !br.Value.Identification.ListeValeurTauxTVA.IsNullOrEmpty())
            {
                // Taux starts at 0, so if no rate entry passes the date filter the returned TVA
                // carries rate 0 rather than null.
                result.Value = new TVA
                {
                    CodeTVA = br.Value.Code,
                    Exercice = br.Value.Exercice.ToString(CultureInfo.CurrentCulture),
                    Libelle = br.Value.Identification.Libelle,
                    SocieteId = criteresListeTva.Societe.Id,
                    Taux = 0
                };

                // Entries are tried in list order and the first one that passes wins.
                foreach (var uneValeurTauxTVA in br.Value.Identification.ListeValeurTauxTVA)
                {
                    // An entry with no start and no end date is accepted immediately.
                    if (uneValeurTauxTVA.DateDebut.HasValue || uneValeurTauxTVA.DateFin.HasValue)
                    {
                        // An entry with only an end date on or after the reference date skips the
                        // check below and is accepted.
                        if (uneValeurTauxTVA.DateDebut.HasValue || !DateHelper.IsGreaterThanOrEqualTo(uneValeurTauxTVA.DateFin, criteresListeTva.DateReference))
                        {
                            // Otherwise the entry is kept only when its start is on or before the
                            // reference date and it has no end or ends on or after it; a start
                            // after the reference date is skipped.
                            if (!(DateHelper.IsLessThanOrEqualTo(uneValeurTauxTVA.DateDebut, criteresListeTva.DateReference) && !uneValeurTauxTVA.DateFin.HasValue
                                || DateHelper.IsLessThanOrEqualTo(uneValeurTauxTVA.DateDebut, criteresListeTva.DateReference) && DateHelper.IsGreaterThanOrEqualTo(uneValeurTauxTVA.DateFin, criteresListeTva.DateReference)))
                            {
                                continue;
                            }
                        }
                    }

                    // Alimentation des propretés du Business Object
                    result.Value.Taux = uneValeurTauxTVA.Taux.HasValue ? Convert.ToDouble(uneValeurTauxTVA.Taux.Value) : 0;
                    // A rate entry whose Taux is null gives 0.
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// The donner societe entree.
        /// </summary>
        /// <param name="societeEntrantId">The societe entrant id.</param>
        /// <param name="br">The br.</param>
        /// <returns>
        /// the current <see cref="EntrepriseFacturante" />.
        /// </returns>
        public EntrepriseFacturante DonnerSocieteEntree(Guid societeEntrantId, out BusinessResult br)
        {
            EntrepriseFacturante result = null;
            br = new BusinessResult();

            Guid entrepriseContexteId;
            // A non-empty id given by the caller wins over the context company.
            if (!societeEntrantId.IsNullOrEmpty())
            {
                entrepriseContexteId = societeEntrantId;
            }
            else
            {
                // Falls back to the company attached to the current dossier context.
                entrepriseContexteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
            }

            // When both ids are empty the method returns null with the empty, successful br
            // created above.
            if (!GuidHelper.IsNullOrEmpty(entrepriseContexteId))
            {
                // br is replaced by the service's result for this call.
                result = this.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(entrepriseContexteId, out br);
            }

            return result;
        }

        /// <summary>
        /// The donner article port défaut.
        /// </summary>
        /// <param name="societeId">The societe id.</param>
        /// <param name="br">The br.</param>
        /// <returns>
        /// the article port <see cref="ProduitBase" />.
        /// </returns>
        private ProduitBase DonnerArticlePORTDefaut(Guid societeId, out BusinessResult br)
        {
            ProduitBase listeProduitBase = null;
            ParamDocument detailParam = null;

            br = new BusinessResult();

            // Without a company id the document parameters are not read, and the method ends with
            // the "not found" warning.
            if (!GuidHelper.IsNullOrEmpty(societeId))
            {
                // Document parameters are read per company; they hold the default port article id.
                detailParam = DocumentDataProvider.ParamDocumentUIService.DonnerElement(societeId, out var brPara);
                br.Merge(brPara);
            }

            // Si je n'arrive pas à récuperer l'article par défaut avec le paramétrage
            if (br.IsSuccess && detailParam != null && !GuidHelper.IsNullOrEmpty(detailParam.ArticlePortId))
            {
                listeProduitBase = this.InstanceFor<ProduitBaseUIService>(ProduitBaseUIService.DefaultDescription).DonnerProduitBaseInfosParId(detailParam.ArticlePortId.Value, ProduitBaseChargementEnum.InfosComptables, out var brProduitBase);
                br.Merge(brProduitBase);
            }

            // Errors so far are reported here; the warning added below is not part of this check
            // and reaches the caller through br.
            this.CheckBusinessResult(br);

            // Remonter l'Erreur de l'article par défaut introuvable
            if (listeProduitBase == null)
            {
                // The "port article not found" warning is raised on every path that ends without
                // an article.
                br.AddWarning(BusinessErrorKindsGestionCom.OptimisationFraisPort.ArticlePortNonTrouve, BusinessErrorResGestionCom.OptimisationFraisPort.ArticlePortNonTrouve);
            }

            return listeProduitBase;
        }

        /// <summary>
        /// The renseigner infos par défaut.
        /// </summary>
        /// <param name="paramSaisieDoc">The param saisie doc.</param>
        /// <param name="paramSaisieExpedition">The param saisie expedition.</param>
        /// <param name="optimisation">The optimisation.</param>
        /// <param name="presenceModeFacturationDifferent">The presence mode facturation different.</param>
        /// <param name="presenceCodePostalDifferent">The presence code postal different.</param>
        /// <param name="presencePaysDifferent">The presence pays different.</param>
        /// <returns>
        ///   <see cref="DocumentBase" />.
        /// </returns>
        private DocumentBase RenseignerInfosParDefaut(ParamOptimisationFraisPort paramSaisieDoc, ParamOptimisationFraisPortExpedition paramSaisieExpedition, OptimisationFraisPortUI optimisation, out bool presenceModeFacturationDifferent, out bool presenceCodePostalDifferent, out bool presencePaysDifferent)
        {
            presenceModeFacturationDifferent = false;
            presenceCodePostalDifferent = false;
            presencePaysDifferent = false;
            UniteExpeditionUI uniteTransportDocument = null;
            BusinessResult br;
            // Collects every document involved, used below to count parcels.
            List<DocumentBase> listeDocumentCourant = new List<DocumentBase>();

            BusinessResult brListeConditionnement;
            // All packagings are loaded to seed one total per packaging.
            List<Conditionnement> listeConditionnement = this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerListe(out brListeConditionnement).ToList();

            // The totals are rebuilt from scratch each time default values are created, so earlier
            // quantities do not carry over.
            this._dicTotalQuantiteParCondi = new Dictionary<Guid, double>();
            OptimisationFraisPortRules.InitialiserDictionnaireConditionnement(this._dicTotalQuantiteParCondi, listeConditionnement);

            // cas de l’appel depuis un document
            DocumentBase document = null;
            // Single-document case: its quantities are accumulated and it becomes the returned
            // document.
            if (paramSaisieDoc != null && paramSaisieDoc.DocumentEntrant != null)
            {
                document = this.TraiterAppelDepuisDocument(paramSaisieDoc, optimisation);
                listeDocumentCourant.Add(document);
            }

            // cas de l’appel depuis un calcul total d'une expédition
            if (paramSaisieExpedition != null && paramSaisieExpedition.ListeDocumentEntrantId != null && paramSaisieExpedition.ListeDocumentEntrantId.Any())
            {
                document = this.TraiterAppelDepuisDepuisExpedition(paramSaisieExpedition, optimisation, out presenceModeFacturationDifferent, out presenceCodePostalDifferent, out presencePaysDifferent);
                // The list is reloaded here, in the same NrDocument order, to add the documents
                // for parcel counting.
                var listeDocForDepart = this.DonnerListeDocument(paramSaisieExpedition.ListeDocumentEntrantId, out br).OrderBy(doc => doc.NrDocument).ToList();

                if (listeDocForDepart != null)
                {
                    listeDocumentCourant.AddRange(listeDocForDepart);
                }
            }

            // Propage le nombre d'unité de transport sur toutes les unité d'expédition de même libellé
            uniteTransportDocument = optimisation.ListeUniteExpeditionUI.Find(unite => unite.Code == ExpeditionCst.UniteTransportEnum.Unite1);
            // The parcel count of every collected document is added to the Unite1 entry, on top of
            // what the accumulation steps already put there.
            if (uniteTransportDocument != null)
            {
                uniteTransportDocument.Quantite += DonnerNombreColis(listeDocumentCourant); // on algimente avec toutes les unité
            }

            // Propage les quantités par conditionnements sur tous les conditionnement existants
            uniteTransportDocument = optimisation.ListeUniteExpeditionUI.Find(unite => unite.Code == ExpeditionCst.UniteTransportEnum.UniteVN);
            // The UniteVN entry receives the sum of all packaging totals, e.g. totals of 3 and 2
            // add 5.
            if (uniteTransportDocument != null)
            {
                foreach (var pair in this._dicTotalQuantiteParCondi)
                {
                    uniteTransportDocument.Quantite += pair.Value;
                }
            }

            // The returned document drives the criteria prefill in the default values handler.
            return document;
        }

        /// <summary>
        /// The donner nombre colis.
        /// </summary>
        /// <param name="listeDocumentCourant">The liste document courant.</param>
        /// <returns>
        ///   the document <see cref="double" />.
        /// </returns>
        private static double DonnerNombreColis(List<DocumentBase> listeDocumentCourant)
        {
            ParamExped paramExpedition;
            FournisseurColisage fournisseurColisage;
            List<Colisage> listeColisageDoc = null;
            List<Colisage> listeColisageMemoire = null;
            List<Guid> listeDocumentId = new List<Guid>();
            double nbColis = 0;
            BusinessResult br = null;

            // A temporary expedition module supplies the automatic packing settings and packing
            // supplier used for documents with no stored parcels.
            var saisieExpedition = new SaisieExpeditionModule();
            saisieExpedition.RecuperationDonneesColisageAuto(listeDocumentCourant, out paramExpedition, out fournisseurColisage);

            foreach (var doc in listeDocumentCourant)
            {
                listeDocumentId.Add(doc.Id);
            }

            // Stored parcels are loaded in one call for all document ids, only when there is at
            // least one document.
            if (listeDocumentId.Count > 0)
            {
                listeColisageMemoire = ServiceProviderHelper<IExpeditionService>.Instance.ChargerListeColisageSuivantDocuments(listeDocumentId, out br);
            }

            foreach (var unDocumentCourant in listeDocumentCourant)
            {
                if (listeColisageMemoire != null)
                {
                    // Each document takes the stored parcels whose DocumentId matches its own.
                    listeColisageDoc = listeColisageMemoire.FindAll(unColisage => unColisage.DocumentId.IsEqual(unDocumentCourant.Id));
                }

                // Documents without stored parcels are packed on the fly with the settings read
                // above.
                if (listeColisageDoc == null || listeColisageDoc.Count == 0)
                {
                    listeColisageDoc = ColisageRules.ColiserDocument(unDocumentCourant, fournisseurColisage, paramExpedition);
                }

                if (listeColisageDoc != null)
                {
                    foreach (var unColis in listeColisageDoc)
                    {
                        // Parcel counts are summed over every parcel line of every document, e.g.
                        // lines of 2 and 3 parcels give 5.
                        nbColis += unColis.NbColis;
                    }
                }
            }

            return nbColis;
        }

        /// <summary>
        /// The traiter appel depuis document.
        /// </summary>
        /// <param name="paramSaisieDoc">The param saisie doc.</param>
        /// <param name="optimisation">The optimisation.</param>
        private DocumentBase TraiterAppelDepuisDocument(ParamOptimisationFraisPort paramSaisieDoc, OptimisationFraisPortUI optimisation)
        {
            DocumentBase document = null;
            document = paramSaisieDoc.DocumentEntrant;
            // Both the unit list and the packaging totals dictionary are fed from this document
            // through OptimisationFraisPortRules before it is returned.
            OptimisationFraisPortRules.CumulerQuantiteSuivantToutUniteTransporteurToutUniteExped(optimisation.ListeUniteExpeditionUI, document);
            OptimisationFraisPortRules.CumulerQuantiteParConditionnement(document, this._dicTotalQuantiteParCondi);
            return document;
        }

        /// <summary>
        /// The donner cp departement.
        /// </summary>
        /// <param name="cpDepartement">The cp departement.</param>
        /// <returns>
        /// the cp departement <see cref="bool" />.
        /// </returns>
        private bool ZoneGeographiqueExiste(string cpDepartement)
        {
            // All geographic zones are read, and any failure is reported through
            // CheckBusinessResult.
            var br = this.InstanceFor<ZoneGeographiqueUIService>(ZoneGeographiqueUIService.DefaultDescription).DonnerListe();
            this.CheckBusinessResult(br);

            // True only when exactly one zone code is valid for the postcode according to
            // AdressePostaleRules; no match or several matches give false.
            return br.IsSuccess && !br.Value.IsNullOrEmpty() && br.Value.Where(zone => AdressePostaleRules.EstCodePostalTransporteurValide(cpDepartement, zone.Code)).Count() == 1;
        }

        /// <summary>
        /// The traiter appel depuis depuis expedition.
        /// </summary>
        /// <param name="paramSaisieExpedition">The param saisie expedition.</param>
        /// <param name="optimisation">The optimisation.</param>
        /// <param name="presenceModeFacturationDifferent">The presence mode facturation different.</param>
        /// <param name="presenceCodePostalDifferent">The presence code postal different.</param>
        /// <param name="presencePaysDifferent">The presence pays different.</param>
        private DocumentBase TraiterAppelDepuisDepuisExpedition(
            ParamOptimisationFraisPortExpedition paramSaisieExpedition,
            OptimisationFraisPortUI optimisation,
            out bool presenceModeFacturationDifferent,
            out bool presenceCodePostalDifferent,
            out bool presencePaysDifferent)
        {
            BusinessResult br1;
            ExpeditionCst.TypePortEnum? typePort = null;
            string premierPaysDocument = string.Empty;
            string premierCodePostalDocument = string.Empty;
            string codePostalDepartement = string.Empty;
            DocumentBase document = null;
            presenceModeFacturationDifferent = false;
            presenceCodePostalDifferent = false;
            // Each flag starts false and is set once two documents disagree; after that, later
            // documents are not compared for that aspect.
            presencePaysDifferent = false;

            // Documents are sorted by NrDocument, and the first one stands for the whole
            // expedition.
            var listeDocumentTraite = this.DonnerListeDocument(paramSaisieExpedition.ListeDocumentEntrantId, out br1).OrderBy(doc => doc.NrDocument).ToList();
            if (br1.IsSuccess && listeDocumentTraite != null)
            {
                document = listeDocumentTraite[0];
                foreach (var unDoc in listeDocumentTraite)
                {
                    // Quantities of every document are accumulated into the unit list, whatever
                    // the outcome of the comparisons below.
                    OptimisationFraisPortRules.CumulerQuantiteSuivantToutUniteTransporteurToutUniteExped(optimisation.ListeUniteExpeditionUI, unDoc);
                    if (unDoc.DocumentSynthese != null)
                    {
                        // The first document with a synthesis sets the reference port type; a
                        // later different one, e.g. types A, A, B, raises the flag at the third.
                        if (typePort.HasValue && !presenceModeFacturationDifferent)
                        {
                            if (typePort != EnumHelper.GetValueOfEnum<ExpeditionCst.TypePortEnum>(unDoc.DocumentSynthese.TypePort))
                            {
                                presenceModeFacturationDifferent = true;
                            }
                        }
                        else
                        {
                            typePort = EnumHelper.GetValueOfEnum<ExpeditionCst.TypePortEnum>(unDoc.DocumentSynthese.TypePort);
                        }
                    }

                    //cas avec adresse de livraison
                    if (unDoc.AdresseLivraison != null)
                    {
                        //alimentation pays
                        if (!premierPaysDocument.IsNullOrEmpty() && !presencePaysDifferent)
                        {
                            if (premierPaysDocument != unDoc.AdresseLivraison.AdressePostale.Pays)
                                presencePaysDifferent = true;
                        }
                        else
                        {
                            premierPaysDocument = unDoc.AdresseLivraison.AdressePostale.Pays;
                        }

                        //alimentation code postal
                        if (!unDoc.AdresseLivraison.AdressePostale.CodePostal.IsNullOrEmpty())
                        {
                            // For a French address only the first two characters are compared, so
                            // "44100" and "44000" count as the same; other countries compare the
                            // full postcode.
                            if (unDoc.AdresseLivraison.AdressePostale.Pays == CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso2])
                                codePostalDepartement = unDoc.AdresseLivraison.AdressePostale.CodePostal.Substring(0, 2);
                            else
                                codePostalDepartement = unDoc.AdresseLivraison.AdressePostale.CodePostal;
                        }
                        // Postcode comparison works like the country one, so one different value
                        // among all documents is enough to set the flag.
                        if (!premierCodePostalDocument.IsNullOrEmpty() && !presenceCodePostalDifferent)
                        {
                            if (premierCodePostalDocument != codePostalDepartement)
                                presenceCodePostalDifferent = true;
                        }
                        else
                        {
                            premierCodePostalDocument = codePostalDepartement;
                        }
                    }

                    // Per-packaging quantities of every document are added to the module's totals
                    // dictionary.
                    OptimisationFraisPortRules.CumulerQuantiteParConditionnement(unDoc, this._dicTotalQuantiteParCondi);
                }
            }

            return document;
        }
        #endregion

        #region EvénementsView
        /// <summary>
        /// The type port property_ changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void TypePortProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<OptimisationFraisPortCritereUI, GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, ExpeditionCst.TypePortEnum?> e)
        {
            // Results are cleared only when the value really changed and there is something to
            // clear.
            if (e.CurrentValue != e.OldValue && this.CurrentItem.OptimisationFraisPortResultatUI.Count > 0)
            {
                this.CurrentItem.OptimisationFraisPortResultatUI.Clear();
            }
        }

        /// <summary>
        /// The liste transporteur id property_ current item change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void ListeTransporteurIdProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<PrimitiveView<Guid>> e)
        {
            // Changing the selected carrier in the criteria list also drops the current ranking.
            if (e.NewCurrentItem != e.OldCurrentItem && this.CurrentItem.OptimisationFraisPortResultatUI.Count > 0)
            {
                this.CurrentItem.OptimisationFraisPortResultatUI.Clear();
            }
        }

        /// <summary>
        /// The nombre property_ changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void NombreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<OptimisationFraisPortCritereUI, GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, double?> e)
        {
            // A new quantity, typed or returned by the packaging dialog, makes the ranking stale.
            if (e.CurrentValue != e.OldValue && this.CurrentItem.OptimisationFraisPortResultatUI.Count > 0)
            {
                this.CurrentItem.OptimisationFraisPortResultatUI.Clear();
            }
        }

        /// <summary>
        /// The unite property_ changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void UniteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<OptimisationFraisPortCritereUI, GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, ExpeditionCst.UniteTransportEnum> e)
        {
            // The ranking depends on the transport unit, so a change of unit clears it.
            if (e.CurrentValue != e.OldValue && this.CurrentItem.OptimisationFraisPortResultatUI.Count > 0)
            {
                this.CurrentItem.OptimisationFraisPortResultatUI.Clear();
            }
        }

        /// <summary>
        /// The pays property_ changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void PaysProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<OptimisationFraisPortCritereUI, GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, string> e)
        {
            // The country feeds both the ranking and the VAT lookup, so a change clears the
            // results.
            if (e.CurrentValue != e.OldValue && this.CurrentItem.OptimisationFraisPortResultatUI.Count > 0)
            {
                this.CurrentItem.OptimisationFraisPortResultatUI.Clear();
            }
        }

        /// <summary>
        /// The date expedition property_ changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void DateExpeditionProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<OptimisationFraisPortCritereUI, GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, DateTime?> e)
        {
            // A new shipping date invalidates the current ranking.
            if (e.CurrentValue != e.OldValue && this.CurrentItem.OptimisationFraisPortResultatUI.Count > 0)
            {
                this.CurrentItem.OptimisationFraisPortResultatUI.Clear();
            }
        }        
        
        /// <summary>
        /// The cp departement property_ changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void CpDepartementProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<OptimisationFraisPortCritereUI, GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, string> e)
        {
            // A new postcode or department invalidates the current ranking.
            if (e.CurrentValue != e.OldValue && this.CurrentItem.OptimisationFraisPortResultatUI.Count > 0)
            {
                this.CurrentItem.OptimisationFraisPortResultatUI.Clear();
            }
        }

        /// <summary>
        /// The optimisation frais port resultat UI property_ current item change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OptimisationFraisPortResultatUIProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortResultatUIView> e)
        {
            // Remontée des résultats sélectionnés
            if (this.paramEchange != null)
            {
                // The return object is created on first selection, so the caller can read it after
                // the screen closes.
                if (this.paramEchange.RetourCalcul == null)
                    this.paramEchange.RetourCalcul = new RetourCalculFraisPort();

                // Selecting nothing leaves the earlier returned values in place.
                if (e.ListView.CurrentItem != null)
                {
                    this.paramEchange.RetourCalcul.CodeTransporteur = e.ListView.CurrentItem.CodeTransporteur;
                    // Totals are copied only when present; a missing total keeps the previous
                    // value.
                    if (e.ListView.CurrentItem.TotalHT.HasValue)
                    {
                        this.paramEchange.RetourCalcul.TotalHT = e.ListView.CurrentItem.TotalHT.Value;
                    }
                    if (e.ListView.CurrentItem.TotalTTC.HasValue)
                    {
                        this.paramEchange.RetourCalcul.TotalTTC = e.ListView.CurrentItem.TotalTTC.Value;
                    }
                    // The port type comes from the current criteria, not from the selected row.
                    this.paramEchange.RetourCalcul.TypePort = EnumHelper.GetDataValue(this.CurrentItem.OptimisationFraisPortCritereUI.TypePort);
                }
            }
        }

        /// <summary>
        /// The optimisation frais port ui view instance_ set default values.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OptimisationFraisPortUIViewInstance_SetDefaultValues(
            object sender,
            EntityInstancePropertySetDefaultValuesEventArgs<OptimisationFraisPortUI, GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortUIView> e)
        {
            var modeFACTUREnPluralite = false;
            var presenceCodePostalDifferent = false;
            var presencePaysDifferent = false;
            var critere = new OptimisationFraisPortCritereUI();
            var listeUnite = new List<UniteExpeditionUI>();

            // Port type starts unset and the shipping date starts at the current time; a source
            // document can replace both below.
            critere.TypePort = null;
            critere.DateExpedition = DateTime.Now;

            // Alimentation des types de consommables
            UniteExpeditionUI uniteExp;
            // One unit entry is created per value of the transport unit enum, all at quantity
            // zero, so the quantity steps always find Unite1 and UniteVN.
            foreach (ExpeditionCst.UniteTransportEnum unitéTransport in Enum.GetValues(typeof(ExpeditionCst.UniteTransportEnum)))
            {
                uniteExp = new UniteExpeditionUI();
                uniteExp.Code = unitéTransport;
                uniteExp.Quantite = 0;
                listeUnite.Add(uniteExp);
            }

            // The units must be on the entity before RenseignerInfosParDefaut, which looks them up
            // in this list and adds to their quantities.
            e.NewEntity.ListeUniteExpeditionUI.AddRange(listeUnite);

            // The flags report whether the expedition documents disagree on port type, postcode or
            // country.
            var doc = this.RenseignerInfosParDefaut(this.paramEchange, this.paramEchangeExpedition, e.NewEntity, out modeFACTUREnPluralite, out presenceCodePostalDifferent, out presencePaysDifferent);
            if (doc != null)
            {
                if (doc.DocumentTiers != null)
                {
                    if (doc.DocumentTiers.TiersLivreId.HasValue)
                    {
                        e.NewEntity.TiersLivreId = doc.DocumentTiers.TiersLivreId.Value;
                    }
                }

                if (doc.AdresseLivraison != null)
                {
                    if (!presenceCodePostalDifferent && !doc.AdresseLivraison.AdressePostale.CodePostal.IsNullOrEmpty())
                    {
                        // The department is prefilled only when the documents agree and exactly
                        // one zone matches; it is then the first two characters, otherwise empty.
                        critere.CpDepartement = this.ZoneGeographiqueExiste(doc.AdresseLivraison.AdressePostale.CodePostal) ? doc.AdresseLivraison.AdressePostale.CodePostal.Substring(0, 2) : "";
                    }
                    else
                    {
                        critere.CpDepartement = "";
                    }

                    // The delivery country of the returned document is copied even when the
                    // documents disagree on country.
                    critere.Pays = doc.AdresseLivraison.AdressePostale.Pays;
                }

                // Port type is prefilled only when all documents agree; an empty value on the
                // document leaves it unset.
                if (!modeFACTUREnPluralite && doc.DocumentSynthese != null)
                {
                    if (!doc.DocumentSynthese.TypePort.IsNullOrEmpty())
                    {
                        critere.TypePort = EnumHelper.GetValueOfEnum<ExpeditionCst.TypePortEnum>(doc.DocumentSynthese.TypePort);
                    }
                    else
                    {
                        critere.TypePort = null;
                    }
                }

                if (doc.DocumentInformation != null)
                {
                    // The document's delivery date replaces the current time set above.
                    critere.DateExpedition = doc.DocumentInformation.DtLivraison;
                }

                // Nombre takes the quantity accumulated for the unit selected in the criteria.
                foreach (var unite in e.NewEntity.ListeUniteExpeditionUI)
                {
                    if (unite.Code == critere.Unite)
                    {
                        critere.Nombre = unite.Quantite;
                        break;
                    }
                }
            }
            else
            {
                // Init du pays à partir du dossier courant
                var brGlobal = new BusinessResult();
                BusinessResult br;
                var infosDossier = this.InstanceFor<InfosDomaineUIService>(InfosDomaineUIService.DefaultDescription).DonnerElement(out br);
                brGlobal.Merge(br);
                if (brGlobal.IsSuccess && infosDossier != null)
                {
                    var entreprise = this.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(infosDossier.SocieteId, out br);
                    brGlobal.Merge(br);

                    // If the company cannot be read, the country stays empty.
                    if (entreprise != null)
                    {
                        critere.Pays = entreprise.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays.ToUpper(CultureInfo.CurrentUICulture);
                    }
                }
            }

            // The criteria object is attached to the new entity only once fully filled.
            e.NewEntity.OptimisationFraisPortCritereUI = critere;
        }

        #endregion
        /// <summary>
        /// The initialisation parametre echange.
        /// </summary>
        /// <param name="param">The param.</param>
        public void InitialisationParametreEchange(ParamOptimisationFraisPort param)
        {
            // Sets the single-document context read by the default values handler,
            // AppliquerFiltres and the result selection handler.
            this.paramEchange = param;
        }

        /// <summary>
        /// The initialisation parametre echange expedition.
        /// </summary>
        /// <param name="paramExpedition">The param expedition.</param>
        public void InitialisationParametreEchangeExpedition(ParamOptimisationFraisPortExpedition paramExpedition)
        {
            // Sets the expedition context; when present it takes priority in AppliquerFiltres and
            // is required by DonnerTVAToutDoc and RenseignerParamRepartition.
            this.paramEchangeExpedition = paramExpedition;
        }
    }
}
