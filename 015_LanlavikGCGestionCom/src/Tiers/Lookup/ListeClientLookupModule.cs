/*
 * Loads a filtered client list for the lookup from a streaming client service, deserializes it,
 * and sorts it by code or by name. LoadEntities first resets the shared _parametresDeChargement
 * filter and the cap flag. It then calls ChargerClientListe, which copies the user's filter fields
 * from Params and calls the service. If the service reports that the maximum client count was
 * reached, that violation's message is kept for display rather than raised.
 * HasTooManyItemsRightType drives ListeClientsVisibility, and changing TriSurColonne re-sorts the
 * loaded Items without reloading them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Threading;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Query.Internal;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.BusinessEnums;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.TPV;
using static Lanlavik.Wait;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using System.IO;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Windows;


namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    using Tiers = Lanlavik.GC.GestionCom.Tiers;
    public class ListeClientLookupModule : UICustomLookupModule<ListeClientLookupModule, ClientListe, ClientListeView, Guid, ClientFiltre, ClientFiltreView>
    {
        #region Attributs

        /// <summary>
        /// Column used both to order entities in LoadEntities and to set the view's sort in
        /// TrierItems; any value other than Code sorts by Nom.
        /// </summary>
        public TriColonne TriSurColonne
        {
            get
            {
                return GetValue(TriSurColonneProperty);
            }
            set
            {
                SetValue(TriSurColonneProperty, value);
            }
        }

        public static readonly ViewValueProperty<UILookupModuleEntity<ClientListe, ClientFiltre>, ListeClientLookupModule, TriColonne> TriSurColonneProperty = new ViewValueProperty<UILookupModuleEntity<ClientListe, ClientFiltre>, ListeClientLookupModule, TriColonne>("TriSurColonne");

        /// <summary>
        /// Message taken from the max-count violation so the UI can show it; it is only written
        /// when that violation is present, and LoadEntities does not clear it.
        /// </summary>
        public string HasTooManyItemsMsg
        {
            get
            {
                return GetValue(HasTooManyItemsMsgProperty);
            }
            set
            {
                SetValue(HasTooManyItemsMsgProperty, value);
            }
        }

        public static readonly ViewValueProperty<UILookupModuleEntity<ClientListe, ClientFiltre>, ListeClientLookupModule, string> HasTooManyItemsMsgProperty = new ViewValueProperty<UILookupModuleEntity<ClientListe, ClientFiltre>, ListeClientLookupModule, string>("HasTooManyItemsMsg");

        /// <summary>
        /// Reset to None before each load and set to Lecture when the service reported the count
        /// cap; ListeClientsVisibility depends on it.
        /// </summary>
        public RightType HasTooManyItemsRightType
        {
            get
            {
                return GetValue(HasTooManyItemsRightTypeProperty);
            }
            set
            {
                SetValue(HasTooManyItemsRightTypeProperty, value);
            }
        }

        public static readonly ViewValueProperty<UILookupModuleEntity<ClientListe, ClientFiltre>, ListeClientLookupModule, RightType> HasTooManyItemsRightTypeProperty = new ViewValueProperty<UILookupModuleEntity<ClientListe, ClientFiltre>, ListeClientLookupModule, RightType>("HasTooManyItemsRightType");

        /// <summary>
        /// Reused across loads, but LoadEntities gives it a new Filtre each time, so filter values
        /// come only from the current Params and constants.
        /// </summary>
        private ClientListeChargerParameters _parametresDeChargement = new ClientListeChargerParameters();

        #endregion Attributs

        #region Contructeurs
        public ListeClientLookupModule()
        {
            // Wires TriSurColonne changes to TrierItems so the displayed order follows the chosen
            // column.
            TriSurColonneProperty.Changed += TriSurColonneProperty_Changed;
        }

        #endregion Contructeurs

        #region PropertyChange

        private void TriSurColonneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UILookupModuleEntity<ClientListe, ClientFiltre>, ListeClientLookupModule, TriColonne> e)
        {
            TrierItems();
        }
        #endregion Propertychange


        #region Methodes

        /// <summary>
        /// Replaces any sort on the Items view with a single ascending sort on the Code or Nom
        /// property; DeferRefresh makes the Clear and Add produce one refresh instead of two.
        /// </summary>
        public void TrierItems()
        {
            if (TriSurColonne == TriColonne.Code)
            {
                using (this.Items.DeferRefresh())
                {
                    this.Items.SortDescriptions.Clear();
                    this.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
                }
            }
            else
            {
                using (this.Items.DeferRefresh())
                {
                    this.Items.SortDescriptions.Clear();
                    this.Items.SortDescriptions.Add(new SortDescription("Nom", ListSortDirection.Ascending));
                }
            }
        }
        
        protected override IEnumerable<ClientListe> LoadEntities()
        {
            _parametresDeChargement.Filtre = new ClientFournisseurLookupFilter();
            // Caps the number of clients the service returns; going over it is reported as the
            // NbMaxAtteint violation handled below.
            _parametresDeChargement.Filtre.NombreTiersMax = TiersCst.NombreMaxRechercheTPV;
            this.HasTooManyItemsRightType = RightType.None;

            // The wait status is turned off on both return paths.
            WaitingUserContext.EnableWaitStatus();
            var resultat = ChargerClientListe();
            // The comment states that CheckBusinessResult raises here; if it does not, an empty
            // list is returned so the lookup shows nothing.
            if (!resultat.IsSuccess)
            {
                WaitingUserContext.DisableWaitStatus();
                this.CheckBusinessResult(resultat); // remonte l'exception
                return new List<ClientListe>();
            }

            IEnumerable<ClientListe> listeClient = resultat.Value;

            // Récuperer la violation contenant le message du nombre de client trouvé
            var bv = resultat.Violations.FirstOrDefault(cbr => cbr.ErrorKind == BusinessErrorKindsGestionCom.Client.NbMaxAtteint);

            // Reaching this point means the load succeeded, so the capped list is still returned.
            // Its message is moved to HasTooManyItemsMsg and the violation is removed so
            // CheckBusinessResult does not surface it. Setting Lecture then collapses the list
            // through ListeClientsVisibility.
            if (bv != null)
            {
                this.HasTooManyItemsRightType = RightType.Lecture;

                // prendre le msg (avec le nb clients) et rmv de la violation => Pour pas qu'il remonte dans le CheckBusinessResult
                this.HasTooManyItemsMsg = bv.Message;
                resultat.Violations.Remove(bv);
            }

            // Any violations left after the count message was removed are still checked here.
            this.CheckBusinessResult(resultat);
            // Sorting uses the same column choice as TrierItems, so the first display agrees with
            // later re-sorts.
            if (this.TriSurColonne == TriColonne.Code)
                listeClient = listeClient.OrderBy(cl => cl.Code);
            else
                listeClient = listeClient.OrderBy(cl => cl.Nom);
            WaitingUserContext.DisableWaitStatus();
            return listeClient;
        }

        /// <summary>
        /// Copies the current filter fields from Params into the shared parameters, calls the
        /// streaming service and merges its business result. The stream is only read when that
        /// result succeeds; on failure Value is left unset and the caller sees IsSuccess false.
        /// InfosACharger Aucune asks for no extra client data.
        /// </summary>
        private BusinessResult<List<ClientListe>> ChargerClientListe()
        {
            var result = new BusinessResult<List<ClientListe>>();
            this._parametresDeChargement.Filtre.AfficherNonVisibles = Params.Entity.AfficherVisiblesEtInvisibles;
            this._parametresDeChargement.Filtre.CodePostal = Params.Entity.CodePostal;
            this._parametresDeChargement.Filtre.Nom = Params.Entity.Nom;
            this._parametresDeChargement.Filtre.Commune = Params.Entity.Commune;
            this._parametresDeChargement.Filtre.NrIdentification = Params.Entity.NrIdentification;
            this._parametresDeChargement.Filtre.ModeFiltreNom = Params.Entity.ModeFiltreNom;
            this._parametresDeChargement.InfosACharger = Tiers.InfosAChargerClientFournisseurListeEnum.Aucune;

            this._parametresDeChargement.Filtre.EstAppliFrance = InfosAppliUIContext.DefaultContext.EstAppliFrance;
            var response = ServiceProviderHelper<IClientStreamingService>.Instance.ChargerClientListesAvecFiltre(this._parametresDeChargement);
            result.Merge(response.Br);

            if (response.Br.IsSuccess)
            {
                // The stream must contain a DataContract-serialized List<ClientListe>; this type
                // has to match what the service wrote.
                DataContractSerializer ser = new DataContractSerializer(typeof(List<ClientListe>));
                result.Value = (List<ClientListe>)ser.ReadObject(response.Stream);
            }
            return result;
        }

        /// <summary>
        /// Resets name, postal code, commune and the visible/invisible flag before the base reset;
        /// NrIdentification and ModeFiltreNom are not cleared here.
        /// </summary>
        public override void ClearFilters()
        {
            this.Params.Nom = string.Empty;
            this.Params.CodePostal = string.Empty;
            this.Params.AfficherVisiblesEtInvisibles = false;
            this.Params.Commune = string.Empty;
            base.ClearFilters();
        }

        /// <summary>
        /// Opens the client entry dialog on a new Client. On Ok, the client is converted to a
        /// ClientListe, added to Items, and the current item is selected. The dialog result is
        /// returned so the caller can react to a cancel.
        /// </summary>
        internal DialogResult OuvreSaisieClient()
        {
            Client nouveauClient = new Client();
            var dialogResult = UIFormProxy<SaisieClientFormProxy>.Instance.ShowDialog(nouveauClient);

            if (dialogResult == DialogResult.Ok)
            {
                this.Items.AddEntity(ClientRules.ClientEnClientListe(nouveauClient));
                this.Items.CurrentItem.IsSelected = true;
            }

            return dialogResult;
        }
        #endregion Methodes

        #region Methodes protected
        /// <summary>
        /// Loads the full Client by key and converts it; returns null when the check fails or when
        /// the service finds no client.
        /// </summary>
        protected override ClientListe KeyToEntity(Guid key)
        {
            var result = this.InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).DonnerElement(key);
            ClientListe client = null;

            if (CheckBusinessResult(result))
            {
                if (result.Value != null)
                {
                    client = ClientRules.ClientEnClientListe(result.Value);
                }
            }
            return client;
        }

        /// <summary>
        /// Joins Nom and Prenom with one space; a null Prenom gives Nom followed by a trailing
        /// space, since string concatenation treats null as empty.
        /// </summary>
        protected override string ViewToText(ClientListeView view)
        {
            return view.Nom + " " + view.Prenom;
        }
        #endregion Methodes protected

        #region Dependences Evenements


        /// <summary>
        /// DependOn ties this computed value to HasTooManyItemsRightType so bindings re-read it
        /// when that property changes; the list is collapsed only when the count cap was hit.
        /// </summary>
        [DependOnAttribute("HasTooManyItemsRightType")]
        public Visibility ListeClientsVisibility
        {
            get
            {
                if (HasTooManyItemsRightType == RightType.Lecture)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }
        #endregion Dependences Evenements
    }
}
