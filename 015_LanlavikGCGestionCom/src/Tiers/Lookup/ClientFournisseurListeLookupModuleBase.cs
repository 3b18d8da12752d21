/*
 * Client/supplier lookup list module that adds an advanced filter dialog and saves and restores
 * the filter through a per-window saved state. On initialization it creates or resets an
 * EtatFenetreManager. When shown outside filter mode, it restores two things from the saved
 * state's input dictionary: the "AfficherNonVisibles" flag and a DataContract-serialized
 * ClientFournisseurLookupFilter. Saving goes the other way: RenseignerDictionnaireSaisies writes
 * the flag and, if the module validates, the same filter key. ClearFilters, the advanced filter
 * command and the restore each update ContenuFiltreAvance, the readable filter text, to match the
 * current ElementsFiltrage.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Diagnostic;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.CommonEntities;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.UIEntities;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.IO;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.AdvancedFilter;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.AdvancedFilter;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.BorderedLookups;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// ClientFournisseurListeLookupModuleBase
    /// </summary>
    /// <typeparam name="TSelf">TSelf</typeparam>
    /// <typeparam name="TEntity">TEntity</typeparam>
    /// <typeparam name="TEntityView">TEntityView</typeparam>
    /// <typeparam name="TKey">TKey</typeparam>
    public abstract class ClientFournisseurListeLookupModuleBase<TSelf, TEntity, TEntityView, TKey> : ClientFournisseurListeLookupModuleBase<TSelf, TEntity, TEntityView, TKey, ClientFournisseurLookupFilter>
        where TSelf : ClientFournisseurListeLookupModuleBase<TSelf, TEntity, TEntityView, TKey>, new()
        where TEntity : class
        where TEntityView : EntityViewBase<TEntity>
    {
        #region FilterForm Management
        /// <summary>
        /// Created once by InitManagerFiltreVisuel and kept afterwards; its three events are
        /// subscribed only when it is created.
        /// </summary>
        private EtatFenetreManager _filtreVisuelManager;

        #endregion FilterForm Management

        #region ClearFilters

        /// <inheritdoc />
        public override void ClearFilters()
        {
            // The base clear runs first, then each criterion of the filter entity is emptied. The
            // advanced elements are cleared and the readable text is set to the "no advanced
            // filter" resource, so the label matches an empty element list.
            base.ClearFilters();

            Params.Entity.AfficherInutilisables = false;
            Params.Entity.AfficherNonVisibles = false;
            Params.Entity.Code = string.Empty;
            Params.Entity.CodePostal = string.Empty;
            Params.Entity.Commune = string.Empty;
            Params.Entity.Departement = string.Empty;
            Params.Entity.Nom = string.Empty;
            Params.Entity.NrIdentification = string.Empty;
            Params.Entity.ElementsFiltrage.Clear();
            ModificationFiltre = false;
            ContenuFiltreAvance = ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.AncunFiltreAvance");

        }
        #endregion ClearFilters

        #region methods adds

        #region [OuvrirFiltreAvanceCommand]

        /// <summary>
        /// OuvrirFiltreAvanceCommand
        /// </summary>
        public ViewCommand OuvrirFiltreAvanceCommand
        {
            get { return GetValue(OuvrirFiltreAvanceCommandProperty); }
        }

        /// <summary>
        /// OuvrirFiltreAvanceCommandProperty
        /// </summary>
        public static readonly ViewCommandProperty<ClientFournisseurListeLookupModuleBase<TSelf, TEntity, TEntityView, TKey>> OuvrirFiltreAvanceCommandProperty =
            new ViewCommandProperty<ClientFournisseurListeLookupModuleBase<TSelf, TEntity, TEntityView, TKey>>(
                "OuvrirFiltreAvanceCommand",
                OuvrirFiltreAvanceCommandProperty_Execute);

        /// <summary>
        /// Opens the advanced filter dialog on the current element list. The fields offered are the
        /// view's ListeChampsFiltrage plus the name-and-contacts field, and that same extended list
        /// is what gets stored in ChampsFiltrage and used to build the text.
        /// </summary>
        private static void OuvrirFiltreAvanceCommandProperty_Execute(
            object sender, ViewCommandExecutedEventArgs<ClientFournisseurListeLookupModuleBase<TSelf, TEntity, TEntityView, TKey>> e)
        {
            // Sets the right type to None on the static advanced filter right function before the
            // dialog is built.
            AdvancedFilterFunctions.RightAccessToAdvancedFiltersWithParametersFunction.RightType = RightType.None;
            List<FilterField> fieldList = e.EntityView.ListeChampsFiltrage.ToList();
            fieldList.Add(ClientFournisseurListeUIRules.DonnerChampFiltrageNomEtContacts());
            using (AdvancedFilterForm form =
                new AdvancedFilterForm(e.EntityView))
            {
                // Records whether elements existed before the dialog, so that an empty result
                // afterwards can be told apart as either "still nothing" or "filter removed".
                bool estVide = true;

                if (!e.EntityView.Params.Entity.ElementsFiltrage.IsNullOrEmpty())
                {
                    estVide = false;
                }

                // Nothing changes unless the dialog returns ValidateOk; the checks below read
                // ElementsFiltrage again after it returns.
                if (form.ShowDialog(e.EntityView.Params.Entity.ElementsFiltrage, fieldList,
                    true) ==
                    DialogResult.ValidateOk)
                {
                    // If elements remain, the extended fields replace ChampsFiltrage and the text
                    // becomes the literal expression of the elements over those fields.
                    if (!e.EntityView.Params.Entity.ElementsFiltrage.IsNullOrEmpty())
                    {
                        e.EntityView.Params.Entity.ChampsFiltrage.Clear();
                        e.EntityView.Params.Entity.ChampsFiltrage.AddRange(fieldList);
                        e.EntityView.ContenuFiltreAvance = e.EntityView.InstanceFor<FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description)
                                                                        .GetLiteralExpression(e.EntityView.Params.Entity.ElementsFiltrage, fieldList);
                        e.EntityView.ModificationFiltre = true;
                    }
                    else
                    {
                        e.EntityView.ContenuFiltreAvance = ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.TiersGCLookup.AncunFiltreAvance");
                        // If the result is empty, ModificationFiltre is true only when elements
                        // existed before. For example, going from one element to zero gives true,
                        // while empty before and after gives false.
                        if (estVide)
                        {
                            e.EntityView.ModificationFiltre = false;
                        }
                        else
                        {
                            e.EntityView.ModificationFiltre = true;
                        }

                    }
                }
            }
        }
        #endregion [OuvrirFiltreAvanceCommand]

        #endregion methods adds

        #region OuverturePersonnalisee
        
        /// <summary>
        /// <see cref="UILookupModuleBase{TSelf,TEntity,TEntityView,TKey}.OnInitialize"/>
        /// </summary>
        protected override void OnInitialize(InitializeTrigger trigger, ref object param)
        {
            // The manager is initialized on every trigger, but the saved filter is loaded only for
            // a Show trigger while the module is not in filter mode.
            base.OnInitialize(trigger, ref param);
            this.InitManagerFiltreVisuel();
            if (!this.InFilter && trigger == InitializeTrigger.Show)
            {
                this.MiseAJourEntiteFiltreAvecFiltrePreDefini();
            }
        }

        /// <summary>
        /// Méajour l'entité filtre de la liste avec le contenu du FiltreVisuelManager
        /// </summary>
        private void MiseAJourEntiteFiltreAvecFiltrePreDefini()
        {
            // Fetches the saved state for this window. Nothing is restored if the business result
            // fails, no state exists, or its input dictionary is empty.
            EtatFenetre patternObject = this.InstanceFor<EtatFenetreUIService>(EtatFenetreUIService.DefaultDescription).DonnerElementParFenetreId(this.Fenetre, out BusinessResult businessResult);
            if (this.CheckBusinessResult(businessResult) && patternObject != null && !patternObject.ZoneDeSaisie.IsNullOrEmpty())
            {
                // A missing or empty value gives null, which falls back to false. The flag is also
                // copied to AfficherNonVisiblePourFiltreIncremetal, which
                // RenseignerAfficherNonVisibles writes back later.
                this.Params.Entity.AfficherNonVisibles = DictionnaireVersBool(patternObject.ZoneDeSaisie, "AfficherNonVisibles") ?? false;
                this.AfficherNonVisiblePourFiltreIncremetal = this.Params.Entity.AfficherNonVisibles;
                // Without the filter key, only the flag is restored.
                if (!patternObject.ZoneDeSaisie.ContainsKey(CommonCst.EtatFenetreZoneDeSaisieFiltreKey))
                {
                    return;
                }

                DataContractSerializer serializer = new DataContractSerializer(typeof(ClientFournisseurLookupFilter));
                ClientFournisseurLookupFilter fitlre = null;

                // The stored string is written as UTF-8 into a memory stream. leaveOpen is true so
                // the stream stays usable after the writer is disposed, and it is rewound before
                // ReadObject reads it.
                using (MemoryStream stream = new MemoryStream(4096))
                {
                    using (StreamWriter writer = new StreamWriter(stream, UTF8Encoding.UTF8, 4096, true))
                    {
                        writer.Write(patternObject.ZoneDeSaisie[CommonCst.EtatFenetreZoneDeSaisieFiltreKey]);
                    }
                    stream.Position = 0;
                    fitlre = (ClientFournisseurLookupFilter)serializer.ReadObject(stream);
                }

                if (fitlre != null)
                {
                    // Saved elements replace whatever ElementsFiltrage already holds at this point.
                    this.Params.Entity.ElementsFiltrage.Clear();
                    // A null or empty saved element list leaves ElementsFiltrage empty.
                    if (!fitlre.ElementsFiltrage.IsNullOrEmpty())
                    {
                        this.Params.Entity.ElementsFiltrage.AddRange(fitlre.ElementsFiltrage);
                    }
                    // The field list is rebuilt the same way as in the advanced filter command,
                    // because ObtenirFiltreEpure empties ChampsFiltrage before saving.
                    List<FilterField> fieldList = this.ListeChampsFiltrage.ToList();
                    fieldList.Add(ClientFournisseurListeUIRules.DonnerChampFiltrageNomEtContacts());
                    this.Params.Entity.ChampsFiltrage.Clear();
                    this.Params.Entity.ChampsFiltrage.AddRange(fieldList);
                    this.ContenuFiltreAvance = this.InstanceFor<FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description)
                            .GetLiteralExpression(this.Params.Entity.ElementsFiltrage, fieldList);

                    // EndEdit is called only if Params validates under the current culture;
                    // otherwise the edit stays open.
                    if (this.Params.Validate(CultureInfo.CurrentCulture))
                    {
                        this.Params.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Gestionaire d'etat de l'ecran de filtre de la forme en cour
        /// </summary>
        public EtatFenetreManager FiltreVisuelManager
        {
            get { return this._filtreVisuelManager; }
        }


        /// <summary>
        /// Météhode de création de le gestioanaire de l'ecran de filtre
        /// </summary>
        public void InitManagerFiltreVisuel()
        {
            // The first call creates the manager and subscribes its three handlers. Later calls
            // only reset the cached form, so the handlers are never added twice.
            if (this._filtreVisuelManager == null)
            {
                this._filtreVisuelManager = new EtatFenetreManager(this, this.Fenetre, EtatFenetreModeSauvegarde.Entity, EtatFenetreContenuSauvegarde.BricksConc, EtatFenetreCritere.UtilisateurPC);
                this._filtreVisuelManager.RenseignerDictionnaireSaisies += this.FiltreVisuelManagerModule_RenseignerDictionnaireSaisies;
                this._filtreVisuelManager.ApresEffacementFiltre += this.FiltreVisuelManagerModule_ApresEffacementFiltre;
                this._filtreVisuelManager.InitialiserFiltre += this.FiltreVisuelManagerModule_InitialiserFiltre;
            }
            else
            {
                this._filtreVisuelManager.ReinitialiserFormeEnCache();
            }
        }

        private void FiltreVisuelManagerModule_InitialiserFiltre(object sender, EtatFenetreEventArgs e)
        {
            // Writes the current flag under the same "AfficherNonVisibles" key that the restore
            // reads.
            e.DictionnaireSaisie.Add("AfficherNonVisibles", EtatFenetreHelper.Serialiser(this.Params.Entity.AfficherNonVisibles));
        }

        private void FiltreVisuelManagerModule_ApresEffacementFiltre(object sender, EtatFenetreEventArgs e)
        {
            // Once the saved filter is cleared, the non-visible flag goes back to false.
            this.Params.Entity.AfficherNonVisibles = false;
        }

        /// <summary>
        /// Méthode de sauvegarde du filtre
        /// </summary>
        private void FiltreVisuelManagerModule_RenseignerDictionnaireSaisies(object sender, EtatFenetreEventArgs e)
        {
            // The flag is written whether or not validation passes; the filter key is added only
            // when the module validates, after any edit in progress has been ended.
            e.DictionnaireSaisie.Add("AfficherNonVisibles", EtatFenetreHelper.Serialiser(this.Params.Entity.AfficherNonVisibles));
            if (this.Validate(CultureInfo.CurrentUICulture))
            {
                if(this.IsEditing)
                {
                    this.EndEdit();
                }

                ClientFournisseurLookupFilter filtre = this.ObtenirFiltreEpure();
                // The trimmed filter is serialized into a string stream and stored under the
                // filter key that MiseAJourEntiteFiltreAvecFiltrePreDefini reads back.
                DataContractSerializer serializer = new DataContractSerializer(typeof(ClientFournisseurLookupFilter));
                using (StringStream stream = new StringStream())
                {
                    serializer.WriteObject(stream, filtre);
                    stream.Position = 0;
                    e.DictionnaireSaisie.Add(CommonCst.EtatFenetreZoneDeSaisieFiltreKey, stream.ToString());
                }
            }
        }
        #endregion

        #region FilterForm Management

        /// <summary>
        /// Returns null when the key is absent or its value is null or empty; otherwise returns the
        /// result of DeserialiserBool.
        /// </summary>
        private static bool? DictionnaireVersBool(Dictionary<string, string> dictionaire, string nomChamp)
        {
            string valeurChamp = null;
            if (dictionaire.TryGetValue(nomChamp, out valeurChamp) && !string.IsNullOrEmpty(valeurChamp))
            {
                return valeurChamp.DeserialiserBool();
            }
            return null;
        }

        /// <summary>
        /// Obtient le filtre Epuré
        /// </summary>
        /// <returns></returns>
        private ClientFournisseurLookupFilter ObtenirFiltreEpure()
        {
            // Works on the DeepCopy result, empties its ChampsFiltrage and refills its
            // ElementsFiltrage from Params.Entity. Only the elements are saved, and the fields are
            // rebuilt on restore.
            ClientFournisseurLookupFilter epure = this.Params.Entity.DeepCopy();
            epure.ChampsFiltrage.Clear();
            epure.ElementsFiltrage.Clear();
            epure.ElementsFiltrage.AddRange(this.Params.Entity.ElementsFiltrage);
            return epure;
        }
        #endregion

        /// <inheritdoc />
        protected override void RenseignerAfficherNonVisibles()
        {
            // Copies the incremental-filter flag, which the restore sets, back into the filter
            // entity.
            this.Params.Entity.AfficherNonVisibles = this.AfficherNonVisiblePourFiltreIncremetal;
        }
    }
}
