/*
 * Lists documents for the point-of-sale lookup screen and keeps the user's filter, the
 * document-type dropdown and the sort order in step. The filter lives in Params as a
 * DocumentFiltre, and FiltreTypeDoc mirrors its TypeDocument string as an enum for binding.
 * LoadEntities checks the date and amount ranges and fills in the client and vendor codes. It then
 * sends a copy of the filter with defaults in place of nulls to the interop service and turns its
 * "too many results" violation into the HasTooManyItems properties. A TriColonne change re-sorts
 * the displayed items in place, and ClearFilters resets the filter to today's tickets.
 */
using System;
using System.Linq;
using Lanlavik.Rights;
using Lanlavik.ComponentModel;
using System.Collections.Generic;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.TPV.Lookup;
using System.ComponentModel;
using Lanlavik.GC.GestionCom.BusinessRules.Documents;
using Lanlavik.Windows.BindingInfrastructure;
using Lanlavik.Windows.Data.Model.EntityDescription;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common.Report.Data;
using Lanlavik.Data.Internal;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
    /// <summary>
    /// Description d'interface graphique du module listant les documents
    /// </summary>
    public class ListeDocumentLookupModule : UICustomLookupModule<ListeDocumentLookupModule, Documents.DocumentListe, DocumentListeView, Guid, Documents.DocumentFiltre, DocumentFiltreView>
    {
        /// <summary>
        /// Registered with ViewPropertyOptions.Persists, unlike the other UI properties here, and
        /// named "FiltreTypeDoc" to match the wrapper property used for binding.
        /// </summary>
        public static readonly ViewValueProperty<UILookupModuleEntity<Documents.DocumentListe, Documents.DocumentFiltre>, ListeDocumentLookupModule, FiltreTypeDocument> FiltreTypeDocProperty = new ViewValueProperty<UILookupModuleEntity<Documents.DocumentListe, Documents.DocumentFiltre>, ListeDocumentLookupModule, FiltreTypeDocument>("FiltreTypeDoc", ViewPropertyOptions.Persists);

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ListeDocumentLookupModule() : base()
        {
            // Hooks the Changed events of both UI properties, so a dropdown change updates the
            // filter and a sort change re-sorts the view.
            FiltreTypeDocProperty.Changed += FiltreTypeDocProperty_Changed;
            TriColonneProperty.Changed += TriColonneProperty_Changed;
        }

        #region Evenements associés aux proprietes UI
        void TriColonneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UILookupModuleEntity<Documents.DocumentListe, Documents.DocumentFiltre>, ListeDocumentLookupModule, TriColonne> e)
        {
            // Only the view's SortDescriptions change, so switching the sort column does not call
            // the service again.
            TrierItems();
        }

        /// <summary>
        /// Se produit quand la propriété notifiée 'FiltreTypeDoc' est modifiée.
        /// </summary>
        /// <param name="sender">L'instance à l'origine de l'événement.</param>
        /// <param name="e">Argument associé à l'événement.</param>
        void FiltreTypeDocProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UILookupModuleEntity<Documents.DocumentListe, Documents.DocumentFiltre>, ListeDocumentLookupModule, FiltreTypeDocument> e)
        {
            // Only a local update is copied into the filter; changes with any other trigger leave
            // Params.TypeDocument as it is.
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.LocalUpdate)
            {
                // BeginEdit is called only when no edit is open, so an edit already in progress is
                // not restarted.
                if (Params.EditState == EditState.None)
                {
                    Params.BeginEdit();
                }

                // TypeDocument is stored as a string: GetDataValue converts the enum here, and
                // LoadEntities converts back with GetValueOfEnum.
                Params.TypeDocument = FiltreTypeDoc.GetDataValue();
            }
        }
        #endregion

        #region Propriétés dont la valeur et à mettre en adéquation avec les Views

        /// <summary>
        /// Type de document à remonter. Utilisé pour le Binding de la vue
        /// </summary>
        public FiltreTypeDocument FiltreTypeDoc
        {
            get { return GetValue(FiltreTypeDocProperty); }
            set { SetValue(FiltreTypeDocProperty, value); }
        }

        #endregion

        #region autres proprietes UI

        /// <summary>
        /// Created without options, so unlike FiltreTypeDocProperty it is not marked to persist.
        /// </summary>
        public static readonly ViewValueProperty<UILookupModuleEntity<Documents.DocumentListe, Documents.DocumentFiltre>, ListeDocumentLookupModule, TriColonne> TriColonneProperty = new ViewValueProperty<UILookupModuleEntity<Documents.DocumentListe, Documents.DocumentFiltre>, ListeDocumentLookupModule, TriColonne>("TriColonne");

        /// <summary>
        /// Indqiue comment trier la liste des documents
        /// </summary>
        public TriColonne TriColonne
        {
            get { return GetValue(TriColonneProperty); }
            set { SetValue(TriColonneProperty, value); }
        }

        /// <summary>
        /// Proprité contenant le message à afficher si le trop de resultats ont été retournées
        /// </summary>
        public static readonly ViewValueProperty<UILookupModuleEntity<Documents.DocumentListe, Documents.DocumentFiltre>, ListeDocumentLookupModule, string> HasTooManyItemsMsgProperty = new ViewValueProperty<UILookupModuleEntity<Documents.DocumentListe, Documents.DocumentFiltre>, ListeDocumentLookupModule, string>("HasTooManyItemsMsg");

        /// <summary>
        /// Message à afficher si le trop de resultats ont été retournées
        /// </summary>
        public string HasTooManyItemsMsg
        {
            get { return GetValue(HasTooManyItemsMsgProperty); }
            set { SetValue(HasTooManyItemsMsgProperty, value); }
        }

        /// <summary>
        /// Proprité contenant le type de droit utilisateur qui à déclenché l'affichage du message à afficher si le trop de resultats ont été retournées
        /// </summary>
        public static readonly ViewValueProperty<UILookupModuleEntity<Documents.DocumentListe, Documents.DocumentFiltre>, ListeDocumentLookupModule, Lanlavik.Rights.RightType> HasTooManyItemsRightTypeProperty = new ViewValueProperty<UILookupModuleEntity<Documents.DocumentListe, Documents.DocumentFiltre>, ListeDocumentLookupModule, Lanlavik.Rights.RightType>("HasTooManyItemsRightType");

        /// <summary>
        /// Type de droit utilisateur qui à déclenché l'affichage du message à afficher si le trop de resultats ont été retournées
        /// </summary>
        public Lanlavik.Rights.RightType HasTooManyItemsRightType
        {
            get { return GetValue(HasTooManyItemsRightTypeProperty); }
            set { SetValue(HasTooManyItemsRightTypeProperty, value); }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Builds a DocumentListe with only its Id set from the key; every other field keeps its
        /// default value.
        /// </summary>
        protected override GC.GestionCom.Documents.DocumentListe KeyToEntity(Guid key)
        {
            return new Documents.DocumentListe() { Id = key };
        }

        /// <summary>
        /// Permet de vider tous les filtres utilisateurs
        /// </summary>
        public override void ClearFilters()
        {
            // The base reset runs first, then the document-specific fields are reset; DtDebut
            // becomes today and DtFin stays open, so a cleared filter shows documents from today
            // onward.
            base.ClearFilters();

            Params.ClientId = null;
            Params.ClientCode = null;
            Params.DtDebut = DateTime.Today;
            Params.DtFin = null;
            Params.MontantTTCMaxi = null;
            Params.MontantTTCMini = null;
            Params.NrDocument = null;
            // Stores the Ticket type in the same resource-string form that GetValueOfEnum reads
            // back in LoadEntities.
            Params.TypeDocument = Documents.DocumentCst.TypeDocumentEnum.Ticket.GetResourceString();
            Params.VendeurCode = null;
            Params.VendeurId = null;

            // Sets the dropdown to Ticket so it matches the TypeDocument just written into the
            // filter.
            FiltreTypeDoc = FiltreTypeDocument.Ticket;
        }

        /// <summary>
        /// Sorting by date orders on Dt descending, with NrDocument descending as a tie-breaker for
        /// documents with the same date. Any other TriColonne value sorts on NrDocument alone.
        /// </summary>
        private void TrierItems()
        {
            try
            {
                Wait.EnableWaitStatus();
                if (this.TriColonne == TriColonne.Date)
                {
                    // DeferRefresh holds back the view refresh until the Clear and both Adds are
                    // done, so the list is re-sorted once.
                    using (Items.DeferRefresh())
                    {
                        Items.SortDescriptions.Clear();
                        Items.SortDescriptions.Add(new SortDescription("Dt", ListSortDirection.Descending));
                        Items.SortDescriptions.Add(new SortDescription("NrDocument", ListSortDirection.Descending));
                    }
                }
                else
                {
                    using (Items.DeferRefresh())
                    {
                        Items.SortDescriptions.Clear();
                        Items.SortDescriptions.Add(new SortDescription("NrDocument", ListSortDirection.Descending));
                    }
                }
            }
            finally
            {
                // In finally so the wait status is turned off even if sorting throws.
                Wait.DisableWaitStatus();
            }
        }

        #endregion

        #region Load methods

        /// <summary>
        /// Charge la liste de document à afficher
        /// </summary>
        /// <returns>Liste de document</returns>
        protected override IEnumerable<Documents.DocumentListe> LoadEntities()
        {
            try
            {
                // Matched by DisableWaitStatus in the finally block, so the wait status is turned
                // off on every exit, including an exception.
                Wait.EnableWaitStatus();

                //Vérification de la cohérence données saisies
                var result = new BusinessResult();

                // Compared only when both dates are set. For example, DtDebut on the 10th and
                // DtFin on the 5th adds a DtDebutSupDtFin error.
                if (Params.UpdatingEntity.DtDebut != null && Params.UpdatingEntity.DtFin != null)
                {
                    if (Params.UpdatingEntity.DtDebut != null && Params.UpdatingEntity.DtFin != null && Params.UpdatingEntity.DtDebut > Params.UpdatingEntity.DtFin)
                    {
                        result.Violations.Add(GC.Common.BusinessErrorKindsCommon.ErreursCommunes.DtDebutSupDtFin,
                                              BusinessViolationLevel.Error,
                                              GC.Common.BusinessErrorResCommon.ErreursCommunes.DtDebutSupDtFin);
                    }
                }
                // Compared only when both amounts are set. For example, a minimum of 50 and a
                // maximum of 20 adds an MtMinSupMtMax error.
                if (Params.UpdatingEntity.MontantTTCMini != null && Params.UpdatingEntity.MontantTTCMaxi != null)
                {
                    if (Params.UpdatingEntity.MontantTTCMini != null && Params.UpdatingEntity.MontantTTCMaxi != null && Params.UpdatingEntity.MontantTTCMini > Params.UpdatingEntity.MontantTTCMaxi)
                    {
                        result.Violations.Add(GC.Common.BusinessErrorKindsCommon.ErreursCommunes.MtMinSupMtMax,
                                              BusinessViolationLevel.Error,
                                              GC.Common.BusinessErrorResCommon.ErreursCommunes.MtMinSupMtMax);
                    }
                }

                // On a range error, ThrowBusinessResult reports the violations; if it returns, an
                // empty list is returned and the service is not queried.
                if (!result.IsSuccess)
                {
                    ThrowBusinessResult(result);
                    return new List<Documents.DocumentListe>();
                }
                else
                {
                    // Cleared before each load, so a warning from an earlier load does not remain
                    // set when this load stays under the limit.
                    HasTooManyItemsRightType = Lanlavik.Rights.RightType.None;

                    // A null or empty ClientId gives an empty client code. Otherwise the code is
                    // looked up through TiersUIService and written to Params.Entity.
                    if (!GuidHelper.IsNullOrEmpty(Params.UpdatingEntity.ClientId))
                    {
                        BusinessResult resultClient;
                        var client = this.InstanceFor<TiersUIService>().DonnerElement((Guid)Params.UpdatingEntity.ClientId, out resultClient);
                        Params.Entity.ClientCode = client.Code;
                        ThrowBusinessResult(resultClient);
                    }
                    else { Params.Entity.ClientCode = string.Empty; }

                    // Same lookup as for the client: a null or empty VendeurId gives an empty
                    // vendor code.
                    if (!GuidHelper.IsNullOrEmpty(Params.UpdatingEntity.VendeurId))
                    {
                        BusinessResult resultVendeur;
                        var vendeur = this.InstanceFor<TiersUIService>().DonnerElement((Guid)Params.UpdatingEntity.VendeurId, out resultVendeur);
                        Params.Entity.VendeurCode = vendeur.Code;
                        ThrowBusinessResult(resultVendeur);
                    }
                    else { Params.Entity.VendeurCode = string.Empty; }

                    // Opens an edit before FiltreTypeDoc is reassigned below, if none is open.
                    if (!IsEditing)
                    { BeginEdit(); }

                    // Valeur de la proprieté UI. Comme la valeur de la liste déroulé peux être modifié depuis
                    // l'exterieur Il faut la remettre en accord avec le filtre appliqué
                    FiltreTypeDoc = Params.TypeDocument.GetValueOfEnum<FiltreTypeDocument>();

                    // On verifie le parametre du filtre.
                    // si on transmet une date minimum on peut avoir un probleme avec SQLServer.
                    // on contrôle donc ces valeurs
                    var filtreClone = new Documents.DocumentFiltre();
                    // The deep copy lets the defaults below replace nulls only in the copy sent to
                    // the service. The user's filter keeps its nulls, so its empty fields stay
                    // empty on screen.
                    CloneableManager.DeepCopy(Params.UpdatingEntity, filtreClone);
                    filtreClone.DtDebut = filtreClone.DtDebut ?? DateTime.MinValue;
                    filtreClone.DtFin = filtreClone.DtFin ?? DateTime.MinValue;
                    filtreClone.MontantTTCMini = filtreClone.MontantTTCMini ?? 0;
                    filtreClone.MontantTTCMaxi = filtreClone.MontantTTCMaxi ?? 0;

                    // The out parameter replaces the validation result, so from here on result
                    // holds only the service's violations.
                    var docListe = DocumentInteropServiceProxy.Instance.ChargerListeDocument(filtreClone, out result);

                    // Only the first NbMaxAtteint violation is taken. It sets the Warning right
                    // type and message, then is removed so ThrowBusinessResult does not raise it.
                    // Other violations are still raised.
                    var warning = result.Violations.FirstOrDefault(cbr => cbr.ErrorKind == BusinessErrorKindsGestionCom.Document.NbMaxAtteint);
                    if (warning != null)
                    {
                        HasTooManyItemsRightType = RightType.Warning;
                        HasTooManyItemsMsg = warning.Message;
                        result.Violations.Remove(warning);
                    }

                    ThrowBusinessResult(result);

                    // NrDocument sorts on the number alone. Any other value sorts by Dt only,
                    // without the NrDocument tie-breaker that TrierItems adds for the date sort.
                    if (this.TriColonne == TriColonne.NrDocument)
                    {
                        docListe = docListe.OrderByDescending(dl => dl.NrDocument).ToList();
                    }
                    else
                    {
                        docListe = docListe.OrderByDescending(dl => dl.Dt).ToList();
                    }

                    return docListe;
                }
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        #endregion
    }
}
