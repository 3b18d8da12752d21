using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.ServiceModel;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Stock.SaisieVinBloque
{
    public class VinBloqueView : EntityViewBase<VinBloque>
    {
        #region Déclaration de champs

        public static readonly ViewValueProperty<VinBloque, VinBloqueView, decimal> SoldeProperty = new ViewValueProperty<VinBloque, VinBloqueView, decimal>("Solde");

        public static readonly EntityInstanceProperty<VinBloque, VinBloqueView> VinBloqueViewInstance = new EntityInstanceProperty<VinBloque, VinBloqueView>();
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, Guid> IdProperty = new EntityValueProperty<VinBloque, VinBloqueView, Guid>("Id");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, Guid> SocieteIdProperty = new EntityValueProperty<VinBloque, VinBloqueView, Guid>("SocieteId");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, Guid> DepotIdProperty = new EntityValueProperty<VinBloque, VinBloqueView, Guid>("DepotId");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, Guid> DomaineIdProperty = new EntityValueProperty<VinBloque, VinBloqueView, Guid>("DomaineId");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, Guid?> MillesimeIdProperty = new EntityValueProperty<VinBloque, VinBloqueView, Guid?>("MillesimeId");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, Guid> ProduitIdProperty = new EntityValueProperty<VinBloque, VinBloqueView, Guid>("ProduitId");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, ParametreCst.TypeDeBlocageEnum> TypeDeBlocageIdProperty = new EntityValueProperty<VinBloque, VinBloqueView, ParametreCst.TypeDeBlocageEnum>("TypeDeBlocageId");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, ParametreCst.TypeActionEnum> TypeActionIdProperty = new EntityValueProperty<VinBloque, VinBloqueView, ParametreCst.TypeActionEnum>("TypeActionId");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, DateTime?> DtProperty = new EntityValueProperty<VinBloque, VinBloqueView, DateTime?>("Dt");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, DateTime?> DtEcheanceProperty = new EntityValueProperty<VinBloque, VinBloqueView, DateTime?>("DtEcheance");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, decimal?> VolumeProperty = new EntityValueProperty<VinBloque, VinBloqueView, decimal?>("Volume");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, string> ReferenceProperty = new EntityValueProperty<VinBloque, VinBloqueView, string>("Reference");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, string> CommentaireProperty = new EntityValueProperty<VinBloque, VinBloqueView, string>("Commentaire");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, int?> NrPieceProperty = new EntityValueProperty<VinBloque, VinBloqueView, int?>("NrPiece");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, Guid> VinBloqueComptaMatIdProperty = new EntityValueProperty<VinBloque, VinBloqueView, Guid>("VinBloqueComptaMatId");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, Guid?> VinBloqueGestComIdProperty = new EntityValueProperty<VinBloque, VinBloqueView, Guid?>("VinBloqueGestComId");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, bool?> EstAccessibleProperty = new EntityValueProperty<VinBloque, VinBloqueView, bool?>("EstAccessible");
        public static readonly EntityValueProperty<VinBloque, VinBloqueView, bool?> EstAccessibleVolumeProperty = new EntityValueProperty<VinBloque, VinBloqueView, bool?>("EstAccessibleVolume");

        private decimal _sauvegardeVolume;
        private Guid _sauvegardeId = Guid.Empty;
        private decimal _soldeProduitBloque;
        private bool _estVinADebloquer = false;
        private bool _estVolumeAVerifier = true;
        private bool _aucuneErreur = false;

        #endregion

        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="VinBloqueView"/>.
        /// </summary>
        public VinBloqueView()
        {
            #region Initialisation

            VinBloqueViewInstance.SetDefaultValues += this.VinBloqueViewInstance_SetDefaultValues;
            VinBloqueViewInstance.Validating += this.VinBloqueViewInstance_Validating;
            VinBloqueViewInstance.Initialized += this.VinBloqueViewInstance_Initialized;

            VinBloqueGestComIdProperty.Changed += this.VinBloqueGestComIdProperty_Changed;
            ProduitIdProperty.Changed += this.ProduitIdProperty_Changed;
            MillesimeIdProperty.Changed += this.MillesimeIdProperty_Changed;
            VolumeProperty.Changed += this.VolumeProperty_Changed;
            TypeActionIdProperty.Changed += this.TypeActionIdProperty_Changed;
            TypeDeBlocageIdProperty.Changed += this.TypeDeBlocageIdProperty_Changed;
            DtEcheanceProperty.Changed += this.DtEcheanceProperty_Changed;
            DtProperty.Changed += this.DtProperty_Changed;
            DepotIdProperty.Changed += this.DepotIdProperty_Changed;

            MillesimeIdProperty.Changing += this.MillesimeIdProperty_Changing;
            VolumeProperty.Changing += this.VolumeProperty_Changing;
            VinBloqueGestComIdProperty.Changing += this.VinBloqueGestComIdProperty_Changing;

            UILookupModuleBase<VinBloquePdtModule, VinBloquePdt, EntityViewBase<VinBloquePdt>, Guid, VinBloquePdtFilter, EntityViewBase<VinBloquePdtFilter>>.LookupEvents[VinBloqueGestComIdProperty].Initialize += this.VinBloqueView_Initialize;

            #endregion
        }

        #endregion

        #region Méthode d'annulation

        /// <summary>
        /// Annulation de la saisie.
        /// </summary>
        protected override void CancelEditInternal()
        {
            base.CancelEditInternal();

            if (this.TypeDeBlocageId == ParametreCst.TypeDeBlocageEnum.ParAlcool)
            {
                this.DtEcheance = null;
            }
        }

        #endregion

        #region Gestionnaire d'événements

        private void DepotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinBloque, VinBloqueView, Guid> e)
        {
            if (!e.EntityView.ProduitId.Equals(Guid.Empty))
            {
                this.ProduitId = Guid.Empty;
            }

            if (e.EntityView.VinBloqueGestComId != null)
            {
                this.VinBloqueGestComId = null;
            }

            if (e.EntityView.MillesimeId != null)
            {
                this.MillesimeId = null;
            }

            this.Volume = 0;
            this.Solde = 0;
        }

        private void DtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinBloque, VinBloqueView, DateTime?> e)
        {
            if (e.EntityView.TypeActionId == ParametreCst.TypeActionEnum.Bloquer)
            {
                e.EntityView.DtEcheance = this.DateLiberation;
            }
        }

        private void TypeDeBlocageIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinBloque, VinBloqueView, ParametreCst.TypeDeBlocageEnum> e)
        {
            if (e.CurrentValue == ParametreCst.TypeDeBlocageEnum.ParAlcool)
            {
                e.EntityView.DtEcheance = null;
            }

            if (this.TypeActionId == ParametreCst.TypeActionEnum.Debloquer)
            {
                // Mise à jour du lookup si on change le type de blocage
                // -> Le nombre de litre bloqués du produit est impacté
                if (!e.EntityView.ProduitId.Equals(Guid.Empty))
                {
                    this.ProduitId = Guid.Empty;
                }

                // Même raisonnement pour l'initialisation du vin à débloquer
                if (e.EntityView.VinBloqueGestComId != null)
                {
                    this.VinBloqueGestComId = null;
                }

                if (e.EntityView.MillesimeId != null)
                {
                    this.MillesimeId = null;
                }

                this.Volume = 0;
                this.Solde = 0;
            }
        }

        /// <summary>
        /// Méthode permettant de calculer la quantité disponible à bloquer pour un produit avant un certain millésime.
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Argument de l'événement.</param>
        private void DtEcheanceProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinBloque, VinBloqueView, DateTime?> e)
        {
            if (this.ProduitId != Guid.Empty)
            {
                BusinessResult businessResult;

                this.Solde = ServiceProviderHelper<ISaisieVinBloqueService>.Instance.ObtenirSolde(
                    this.SocieteId,
                    this.DepotId,
                    this.Id,
                    this.ProduitId,
                    this.MillesimeId,
                    this.DtEcheance,
                    ParametreCst.TypeActionEnum.Bloquer,
                    this.TypeDeBlocageId,
                    out businessResult
                    );

                if (this.CheckBusinessResult(businessResult))
                {
                    if (this.TypeActionId == ParametreCst.TypeActionEnum.Bloquer)
                    {
                        // On a Bloquer entry the service balance excludes nothing for this record,
                        // so the stored volume is taken back out and the edited volume added.
                        // Example: service 100, stored volume 30, edited 40 gives 110.
                        this.Solde = this.Solde - (this.UpdatedEntity as VinBloque).Volume + this.Volume.Value;
                    }
                    else
                    {
                        // On Debloquer the volume being released is subtracted from the blockable
                        // balance.
                        this.Solde = this.Solde - this.Volume.Value;
                    }

                    this.SauvegarderValeursEnCours();
                }
            }
        }

        /// <summary>
        /// Méthode permettant de refaire les calculs nécessaires lors d'un changement de la donnée métier.
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Argument de l'événement.</param>
        private void VinBloqueGestComIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinBloque, VinBloqueView, Guid?> e)
        {
            if (e.CurrentValue != null && !GuidHelper.IsNullOrEmpty(e.CurrentValue.GetValueOrDefault()))
            {
                BusinessResult businessResult;
                VinBloque vinBloque = ServiceProviderHelper<ISaisieVinBloqueService>.Instance.ChargerParId(e.CurrentValue.GetValueOrDefault(), out businessResult);
                
                if (this.CheckBusinessResult(businessResult))
                {
                    // Chargement par Lookup
                    e.EntityView.Id = vinBloque.Id;

                    /* Pour éviter une boucle infinie avec l'appel au set_produit
                     * Le produit est mis à jour, uniquement en cas de changement de détail de blocage
                     * => Afin de bien recalculer le nombre de litres bloqués visuellement au moment où l'utilisateur change de détail */
                    this._estVinADebloquer = true;
                    e.EntityView.ProduitId = vinBloque.ProduitId;
                    // The flag must be cleared before the vintage is set, otherwise later product
                    // changes would also skip their reset.
                    this._estVinADebloquer = false;
                    e.EntityView.MillesimeId = vinBloque.MillesimeId;
                    e.EntityView.DtEcheance = vinBloque.DtEcheance;

                    // Without a vintage, MillesimeIdProperty_Changing does not run a new balance
                    // query, so the blocked quantity is fetched here instead.
                    if (e.EntityView.MillesimeId == null && this.TypeActionId == ParametreCst.TypeActionEnum.Debloquer)
                    {
                        // Obtention de la quantité bloquée du produit
                        this._soldeProduitBloque = ServiceProviderHelper<ISaisieVinBloqueService>.Instance.ObtenirSolde(
                            e.EntityView.SocieteId,
                            e.EntityView.DepotId,
                            e.EntityView.Id,
                            e.EntityView.ProduitId,
                            e.EntityView.MillesimeId,
                            e.EntityView.DtEcheance,
                            ParametreCst.TypeActionEnum.Debloquer,
                            e.EntityView.TypeDeBlocageId,
                            out businessResult
                            );

                        if (this.CheckBusinessResult(businessResult))
                        {
                            // Volume checks and balance updates are suspended so that setting
                            // Volume to the whole blocked quantity is neither rejected nor
                            // subtracted a second time.
                            this._estVolumeAVerifier = false;
                            this.Solde = 0;
                            // On release, the volume defaults to the whole quantity still blocked
                            // for the selected record.
                            this.Volume = this._soldeProduitBloque;
                            this.SauvegarderValeursEnCours();
                            // Checking is turned back on in the same step, so later user input is
                            // validated again.
                            this._estVolumeAVerifier = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de calculer la quantité disponible à bloquer pour un produit sur DtEcheance.
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Argument de l'événement.</param>
        private void ProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinBloque, VinBloqueView, Guid> e)
        {
            if (e.EntityView.TypeActionId == ParametreCst.TypeActionEnum.Bloquer)
            {
                e.EntityView.DtEcheance = this.DateLiberation;
            }

            // Empty product ids and product changes made while loading a blocked record are
            // ignored here.
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue) && !this._estVinADebloquer)
            {
                // Avec le changement de produit : la quantité en minimum est à 0
                if (this.EditState == Data.EditState.Unedited)
                {
                    this.BeginEdit();
                }

                // A new product invalidates the vintage and gives back the current volume to the
                // balance. Example: balance 50, volume 10 gives 51 after a reset to 60.
                e.EntityView.MillesimeId = null;
                // Volume.Value throws if Volume is null, so Volume must hold a value once a
                // product is set.
                this.Solde = this.Solde + this.Volume.Value;
            }
        }

        /// <summary>
        /// Méthode de mise à jour des propriétés. Méthodes effectuées dans le commun.
        /// </summary>
        /// <param name="e">Nouvelle valeur.</param>
        private void TypeActionIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinBloque, VinBloqueView, ParametreCst.TypeActionEnum> e)
        {
            // Changing between Bloquer and Debloquer clears every dependent field, because the
            // lookups, the balance and the volume meaning all depend on the action type.
            if (e.EntityView.DtEcheance.HasValue)
            {
                e.EntityView.DtEcheance = null;
            }

            if (!e.EntityView.ProduitId.Equals(Guid.Empty))
            {
                this.ProduitId = Guid.Empty;
            }

            if (e.EntityView.MillesimeId.HasValue)
            {
                this.MillesimeId = null;
            }

            if (e.EntityView.VinBloqueGestComId != null)
            {
                this.VinBloqueGestComId = null;
            }

            if (this.Volume != 0)
            {
                this.Volume = 0;
            }

            if (this.Solde != 0)
            {
                this.Solde = 0;
            }
        }

        /// <summary>
        /// Méthode de mise à jour pour le solde avec un millésime.
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Argument de l'événement.</param>
        private void MillesimeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinBloque, VinBloqueView, Guid?> e)
        {
            // Empêcher la vérification du nombre saisi
            this._estVolumeAVerifier = false;

            // Quantité bloquée reprise en cas de déblocage
            if (this.TypeActionId == ParametreCst.TypeActionEnum.Debloquer)
            {
                // On release, checking is turned on again just before Volume is assigned, so the
                // limit check in VolumeProperty_Changing applies to the reloaded quantity.
                this._estVolumeAVerifier = true;
                // _soldeProduitBloque was refreshed in MillesimeIdProperty_Changing for the
                // vintage now selected.
                this.Volume = this._soldeProduitBloque;
            }

            // Sauvegarde de la valeur du millésime
            this.SauvegarderValeursEnCours();

            // Réactiver la vérification du nombre saisi
            this._estVolumeAVerifier = true;
        }

        /// <summary>
        /// Méthode de mise à jour pour le solde avec le volume.
        /// </summary>
        /// <param name="e">Nouvelle valeur.</param>
        private void VolumeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinBloque, VinBloqueView, decimal?> e)
        {
            // Mise à jour du solde uniquement si la vérification est autorisée
            if (this._estVolumeAVerifier && !GuidHelper.IsEqual(this.ProduitId, Guid.Empty))
            {
                // Le nombre à bloquer ou débloquer est soustrait au solde calculé précédemment
                if (this.TypeActionId == ParametreCst.TypeActionEnum.Bloquer)
                {
                    // Example: balance 90, saved volume 10, new volume 25 gives 105.
                    this.Solde = this.Solde + (e.CurrentValue.Value - this._sauvegardeVolume);
                }
                else
                {
                    // Il n'y a qu'une seule variable de sauvegarde. Lors de la modification d'un vin bloqué,
                    // on ne prendra que le volume si la pièce est la même que la sauvegarde (cas: pièce créée en temps différé sur un vin déjà existant)
                    this.Solde = this.Solde + (e.EntityView.Id.Equals(this._sauvegardeId) ? this._sauvegardeVolume : 0) - e.CurrentValue.Value;
                }
            }

            // Checking is turned back on after every change, whether or not it was suspended
            // before.
            this._estVolumeAVerifier = true;

            /* Pour le blocage en % d'Alcool
             * Ne jamais sauvegarder le montant en cours dans le cas où il est négatif, car cela veut dire soit que le blocage n'est pas encore au pourcentage souhaité,
             *   soit que l'utilisateur a saisi un nombre plus grand que le solde et donc une alerte est renvoyé à l'utilisateur.
             * Pour le blocage en litres fixes
             * Le contrôle se fait sur la possibilité de bloquer ou non dans le module. */
            if ((this.TypeActionId == ParametreCst.TypeActionEnum.Debloquer && !GuidHelper.IsNullOrEmpty(this.ProduitId)) || this.TypeActionId == ParametreCst.TypeActionEnum.Bloquer)
            {
                // A negative volume is never saved, so the next delta is computed from the last
                // non-negative value.
                if (e.CurrentValue >= 0)
                {
                    this.SauvegarderValeursEnCours();
                }
                else
                {
                    // Pour Corriger un bug de la liste déroulante, remettre le volume à zéro, pour ne pas reprendre la valeur précédente
                    this.Volume = 0;
                }
            }
        }

        /// <summary>
        /// Est exécutée avant VinBloqueGestComIdProperty_Changed.
        /// Permet de remplir les données avant validation.
        /// </summary>
        /// <param name="e">Nouvelle valeur.</param>
        private void VinBloqueGestComIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinBloque, VinBloqueView, Guid?> e)
        {
            bool possedeMillesime = false;
            var module = this.ModuleSaisieVinBloque;
            // The proposed id can be null; GetValueOrDefault then passes an empty Guid to the
            // lookup.
            VinBloque vinBloque = this.stockDataProvider.VinBloqueUIService.DonnerElement(e.ProposedValue.GetValueOrDefault(), out var result);
            this.ThrowBusinessResult(result);

            // Si le vin bloque est un produit vrac, on vérifie que le millésime est renseigné
            if (module != null && vinBloque != null && GuidHelper.IsNullOrEmpty(vinBloque.MillesimeId))
            {
                Produit produit = module.Produit(vinBloque.ProduitId);
                if (produit != null)
                {
                    FamArt famArt = module.FamArt(produit.FamPdtId.GetValueOrDefault());
                    if (famArt != null)
                    {
                        Guid vinAlcId = famArt.VinAlcId;
                        VinAlc vinAlc = module.VinAlc(vinAlcId);
                        if (vinAlc != null)
                        {
                            possedeMillesime = vinAlc.Millesime;
                        }
                    }

                    // The error is only raised for a bulk wine product whose wine-alcohol type
                    // needs a vintage; the type comparison ignores case.
                    if (possedeMillesime && string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                    {
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsGestionCom.VinBloque.MillesimeObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.VinBloque.MillesimeObligatoire);
                    }
                }
            }
        }

        /// <summary>
        /// Permet de remplir les données avant validation.
        /// </summary>
        /// <param name="e">Nouvelle valeur.</param>
        private void VolumeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinBloque, VinBloqueView, decimal?> e)
        {
            // On ne vérifie sur les valeurs que si il y a le produit sélectionné
            if (this._estVolumeAVerifier && !GuidHelper.IsEqual(this.ProduitId, Guid.Empty))
            {
                // Zero and negative volumes are rejected only once a product is selected and
                // checking is enabled.
                if (e.ProposedValue <= 0)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsGestionCom.VinBloque.VolumeZero, BusinessViolationLevel.Error, BusinessErrorResGestionCom.VinBloque.VolumeZero);
                }
                else
                {
                    // Le nombre de litres saisi ne peut pas être supérieur au litre théorique maximal pouvant être débloqué
                    if (this.TypeActionId == ParametreCst.TypeActionEnum.Debloquer)
                    {
                        // The release limit adds the stored volume of this record back, because
                        // that volume is already counted as released. Example: blocked remainder
                        // 80, stored 20 allows up to 100.
                        if (e.ProposedValue > this._soldeProduitBloque + this.Entity.Volume)
                        {
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsGestionCom.VinBloque.VolumeSupQteDispoBloquee, BusinessViolationLevel.Error, BusinessErrorResGestionCom.VinBloque.VolumeSupQteDispoBloquee, this._soldeProduitBloque + this.Entity.Volume);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Est exécutée avant la mise à jour de la propriété affectée.
        /// Permet de vérifier si le produit concerné possède un millésime.
        /// </summary>
        /// <param name="e">Nouvelle valeur.</param>
        private void MillesimeIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinBloque, VinBloqueView, Guid?> e)
        {
            // For a bulk vintage product the balances are recalculated only when a vintage is
            // proposed; for other products they are recalculated on every change.
            if ((this.EstProduitVracEtMillesime && !GuidHelper.IsNullOrEmpty(e.ProposedValue)) || !this.EstProduitVracEtMillesime)
            {
                if (this.TypeActionId == ParametreCst.TypeActionEnum.Debloquer)
                {
                    // Two queries are needed: the Bloquer balance shown to the user, and the
                    // Debloquer quantity that limits the volume in VolumeProperty_Changing.
                    this.Solde = ServiceProviderHelper<ISaisieVinBloqueService>.Instance.ObtenirSolde(
                        this.SocieteId,
                        this.DepotId,
                        this.Id,
                        this.ProduitId,
                        e.ProposedValue,
                        this.DtEcheance,
                        ParametreCst.TypeActionEnum.Bloquer,
                        this.TypeDeBlocageId,
                        out var businessResult
                        );

                    this._soldeProduitBloque = ServiceProviderHelper<ISaisieVinBloqueService>.Instance.ObtenirSolde(
                        this.SocieteId,
                        this.DepotId,
                        this.Id,
                        this.ProduitId,
                        e.ProposedValue,
                        this.DtEcheance,
                        ParametreCst.TypeActionEnum.Debloquer,
                        this.TypeDeBlocageId,
                        out businessResult
                    );

                    // Only the second query's result is checked, because the same out variable is
                    // overwritten by the second call.
                    this.CheckBusinessResult(businessResult);
                }
            }
        }
        #endregion
        #region Appel Lookup
        /// <summary>
        /// Permet de faire l'appel au lookup des VinBloquePdt
        /// Méthode SetDefaultValue dans le moteur des lookups.
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Argument de l'événement.</param>
        private void VinBloqueView_Initialize(object sender, InitializeLookupModuleEventArgs<VinBloquePdtFilter> e)
        {
            // Lookup filters are set only on release, since blocking chooses a product instead of
            // a blocked record.
            if (this.TypeActionId == ParametreCst.TypeActionEnum.Debloquer)
            {
                // Type de blocage
                e.Params.typeDeBlocageId = EnumHelper.GetDataValue(this.TypeDeBlocageId);

                //vinBloquePdtId
                e.Params.vinBloquePdtId = this.VinBloqueGestComId.GetValueOrDefault();

                //dateDuJour
                e.Params.dateDuJour = this.Dt.Value;

                // Résitration fiscale du dépôt
                e.Params.entrFiscId = this.DepotSociete.EntrFiscId.Value;
            }
        }

        #endregion

        private void VinBloqueViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<VinBloque, VinBloqueView> e)
        {
            // The working fields are reset first so values from a previously shown record do not
            // carry over to the balance.
            e.EntityView._sauvegardeVolume = 0;
            e.EntityView._sauvegardeId = Guid.Empty;
            e.EntityView._soldeProduitBloque = 0;
            e.EntityView._estVinADebloquer = false;
            e.EntityView._estVolumeAVerifier = true;
            e.EntityView._aucuneErreur = false;

            BusinessResult businessResult;
            // When blocking, the balance leaves out this record itself; when releasing, it leaves
            // out the blocked record selected in the lookup.
            var id = this.TypeActionId == ParametreCst.TypeActionEnum.Bloquer ? this.Id : e.EntityView.VinBloqueGestComId.GetValueOrDefault();

            // A new record has nothing stored, so its balances come later from the product and
            // vintage handlers.
            if (this.EditState != Data.EditState.Added)
            {
                this.Solde = ServiceProviderHelper<ISaisieVinBloqueService>.Instance.ObtenirSolde(
                    this.SocieteId,
                    this.DepotId,
                    id,
                    this.ProduitId,
                    this.MillesimeId,
                    this.DtEcheance,
                    ParametreCst.TypeActionEnum.Bloquer,
                    this.TypeDeBlocageId,
                    out businessResult
                    );

                this._soldeProduitBloque = ServiceProviderHelper<ISaisieVinBloqueService>.Instance.ObtenirSolde(
                    this.SocieteId,
                    this.DepotId,
                    id,
                    this.ProduitId,
                    this.MillesimeId,
                    this.DtEcheance,
                    ParametreCst.TypeActionEnum.Debloquer,
                    this.TypeDeBlocageId,
                    out businessResult
                    );

                // Only the second query result is checked; the first is overwritten through the
                // same out variable.
                this.CheckBusinessResult(businessResult);
                this.SauvegarderValeursEnCours();
            }
        }

        private void VinBloqueViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<VinBloque, VinBloqueView> e)
        {
            BusinessResult<DepotSociete> depotSocieteResult = this.Module.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerDepotSocieteEntreeApplication();
            
            // The default company and depot are used only when the entry depot has a tax
            // registration.
            if (this.CheckBusinessResult(depotSocieteResult) && depotSocieteResult.Value != null && !GuidHelper.IsNullOrEmpty(depotSocieteResult.Value.EntrFiscId ))
            {
                // Chargement de l'entreprise par défaut
                e.NewEntity.SocieteId = depotSocieteResult.Value.SocieteId; 
                e.NewEntity.DepotId = depotSocieteResult.Value.DepotId;
            }
            
            e.NewEntity.Dt = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;
            // New entries start as a fixed-litre release; TypeDeBlocageId is replaced below in
            // cellar-register mode.
            e.NewEntity.TypeActionId = ParametreCst.TypeActionEnum.Debloquer;
            e.NewEntity.TypeDeBlocageId = ParametreCst.TypeDeBlocageEnum.FixeDesLitres;
            e.NewEntity.EstAccessible = true;
            e.NewEntity.EstAccessibleVolume = true;

            // En mode registre de cave, le type de blocage par défaut est en Alcool (litres d'alcool pur)
            if (ApplicationRules.EstRegistreDeCave(UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif,
                UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif))
            {
                e.NewEntity.TypeDeBlocageId = ParametreCst.TypeDeBlocageEnum.ParLitresAlcoolPur;
            }
        }

        /// <summary>
        /// Checks the entry date first against the open season and then against the monthly customs
        /// declaration; the second check runs only if everything so far is successful.
        /// </summary>
        private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<VinBloque, VinBloqueView> e)
        {
            // On ne contrôle la situation de la date que si la date est renseignée
            if (this.Dt.HasValue)
            {
                var depotIds = new System.Collections.Generic.List<Guid>();
                depotIds.Add(this.DepotId);

                // Contrôle de la date
                BusinessResult<bool> bizResDateSaisieOk = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(this.SocieteId, depotIds, this.Dt.Value);

                e.BusinessResult.Merge(bizResDateSaisieOk);

                // The out-of-season error is added only when the service call succeeded, so a
                // failed call is not reported twice.
                if (e.BusinessResult.IsSuccess && !bizResDateSaisieOk.Value)
                {
                    VinBloque entite = e.EntityView.Entity;
                    e.BusinessResult.AddError<DateTime>(() => entite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
                }

                if (e.BusinessResult.IsSuccess)
                {
                    bool estMoisDRMRattachementFerme;
                    DateTime moisRattachement;

                    BusinessResult<bool> bizResDateSaisieOkAvecDRM = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(this.SocieteId, depotIds, this.Dt.Value, out estMoisDRMRattachementFerme, out moisRattachement);

                    e.BusinessResult.Merge(bizResDateSaisieOkAvecDRM);

                    if (e.BusinessResult.IsSuccess && !bizResDateSaisieOkAvecDRM.Value)
                    {
                        VinBloque entite = e.EntityView.Entity;

                        // Only when the attached declaration month is already closed is the user
                        // asked; answering Yes turns the error into a warning.
                        if (estMoisDRMRattachementFerme)
                        {
                            // This shows a modal dialog during validation, so validation waits on
                            // the user.
                            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM", moisRattachement.ToString("MM/yyyy", System.Globalization.CultureInfo.CurrentCulture), this.Dt.Value.ToShortDateString()), MessageBoxButton.YesNo)
                                != MessageBoxResult.Yes)
                            {
                                e.BusinessResult.AddError<DateTime>(() => entite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                            else
                            {
                                e.BusinessResult.AddWarning<DateTime>(() => entite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                        }
                    }
                }
            }
        }

        private void VinBloqueViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<VinBloque, VinBloqueView> e)
        {
            if (e.EntityView != this)
                return;
            this.ControlerDateSaisieCampagneEtDrm(e);

            // Mandatory-field checks run only when the depot has a tax registration and it has
            // annual parameters; failures loading them stop validation here.
            if (!GuidHelper.IsNullOrEmpty(this.DepotSociete?.EntrFiscId))
            {
                // Initialisation des classes pour le contrôle des données
                BusinessResult<EntrFisc> entrFiscResult = this.Module.InstanceFor<EntrFiscUIService>(EntrFiscUIService.DefaultDescription).DonnerElement(this.DepotSociete.EntrFiscId.Value);

                e.BusinessResult.Merge(entrFiscResult);

                if (!e.BusinessResult.IsSuccess)
                {
                    return;
                }
                
                // Paramètrage annuel pour le contrôle
                if (entrFiscResult.Value.ParamEntrFiscId != null)
                {
                    BusinessResult<ParamEntrFisc> paramEntrFiscResult = this.Module.InstanceFor<ParamEntrFiscUIService>(ParamEntrFiscUIService.DefaultDescription).DonnerElement(entrFiscResult.Value.ParamEntrFiscId.Value);

                    e.BusinessResult.Merge(paramEntrFiscResult);

                    if (!e.BusinessResult.IsSuccess)
                    {
                        return;
                    }

                    // Contrôle sur les champs obligatoires
                    VinBloqueRules.ControlerVinBloque(e.EntityView.UpdatingEntity, this.EstProduitVracEtMillesime, paramEntrFiscResult.Value, e.BusinessResult);
                }
            }

            // En cas d'ajout, génération de l'ID de compta mat.
            if (e.EntityView.IsAdding)
            {
                // The stock accounting id is created once, on add, and kept on later edits.
                e.EntityView.VinBloqueComptaMatId = Guid.NewGuid();
            }
            else
            {
                // Contrôle sur les champs obligatoires
                VinBloqueRules.ControlerVinBloquePourDRM(e.EntityView.UpdatingEntity, base.Entity, this.TypeActionId, this.SituationDt, e.BusinessResult);
            }

            if (e.BusinessResult.IsSuccess)
            {
                // Setting _aucuneErreur just while Id changes makes EstAccessibleTypeAction false
                // for saved records, locking the action type after a successful save.
                this.SauvegarderValeursEnCours();
                this._aucuneErreur = true;

                // Réactualisation forcée des droits pour dégriser les champs
                this.RaisePropertyChanged("Id");

                this._aucuneErreur = false;
            }
        }

        #region Propriétés métier

        /// <summary>
        /// Obtient/Définit le solde.
        /// </summary>        
        public decimal Solde
        {
            get { return this.GetValue(SoldeProperty); }
            set { this.SetValue(SoldeProperty, value); }
        }

        /// <summary>
        /// Droits sur le volume du vin bloqué.
        /// </summary>
        [DependOn("EstAccessibleVolume")]
        [DependOn("IsAdding")]
        public Lanlavik.Rights.RightType DeblocageRightType
        {
            get
            {
                // Si le vin est à débloquer partiellement, on ne le modifie pas
                if (!this.EstAccessibleVolume.Value || (this.TypeActionId == ParametreCst.TypeActionEnum.Debloquer && !this.IsAdding))
                {
                    return GCRightTypeHelper.IsEnabledToRightType(false);
                }
                else
                {
                    // On consulte le droit sur le type d'action
                    return GCRightTypeHelper.IsEnabledToRightType(true);
                }
            }
        }

        /// <summary>
        /// Réinitialise le type d'action si une erreur s'est produite lors du chargement, sinon modif dans tous les cas.
        /// </summary>
        [DependOn("Id")]
        public bool EstAccessibleTypeAction
        {
            get
            {
                // The action type cannot be edited before the view enters edit mode.
                if (this.EditState == Data.EditState.Unedited)
                {
                    return false;
                }

                if (this._aucuneErreur && this.EditState != Data.EditState.Added)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gestion de la visibilité pour le lookup des produits.
        /// </summary>
        [DependOn("TypeActionId")]
        public Visibility VisibilityLookupProduit
        {
            get
            {
                if (this.TypeActionId != ParametreCst.TypeActionEnum.Bloquer)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Gestion de la visibilité pour le lookup des pieces bloquées.
        /// </summary>
        [DependOn("TypeActionId")]
        public Visibility VisibilityLookupVinBloque
        {
            get
            {
                if (this.TypeActionId != ParametreCst.TypeActionEnum.Bloquer)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Gestion de l'état de la liste déroulante des millésimes
        /// </summary>
        [DependOn("ProduitId")]
        public bool EstMillesimeAccessible
        {
            get
            {
                // Active si la TypeAction est bloquer
                if (this.TypeActionId == ParametreCst.TypeActionEnum.Bloquer)
                {
                    // Activer uniquement si c'est un produit vrac et que le millésime est vrai dans le vinAlc associé à ce produit
                    if (!this.EstProduitVracEtMillesime)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gestion de la liste déroulante des millésimes
        /// </summary>
        [DependOn("EstMillesimeAccessible")]
        public Lanlavik.Rights.RightType MillesimeRightType
        {
            get
            {
                RightType rightType = VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.VisibiliteProduitVinAlcool) ? RightType.Full : RightType.Hidden;

                return RightTypeHelper.GetMoreRestritive(rightType, GCRightTypeHelper.IsEnabledToRightType(this.EstMillesimeAccessible));
            }
        }

        /// <summary>
        /// Gestion de l'état du DtEcheance.
        /// </summary>
        [DependOn("TypeActionId")]
        [DependOn("ProduitId")]
        public bool EstDtEcheanceAccessible
        {
            get
            {
                // Ne pas l'activer si type action = 0 ou si la date de libération théorique est renseigné
                if (this.UpdatingEntity.TypeActionId != ParametreCst.TypeActionEnum.Bloquer || this.DateLiberation != null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Droits de la date de l'échéance
        /// </summary>
        [DependOn("EstDtEcheanceAccessible")]
        public Lanlavik.Rights.RightType EstDtEcheanceAccessibleRightType
        {
            get { return GCRightTypeHelper.IsEnabledToRightType(this.EstDtEcheanceAccessible); }
        }

        /// <summary>
        /// Mettre le nom du millesime en gras si c'est un produit vrac
        /// </summary>
        [DependOn("ProduitId")]
        public string MettreMillesimeEnGras
        {
            get
            {
                return this.EstProduitVracEtMillesime ? "bold" : "normal";
            }
        }

        /// <summary>
        /// Mettre le nom du label de date d'échance en gras si c'est un blocage par alcool
        /// </summary>
        [DependOn("TypeDeBlocageId")]
        public string MettreDtEcheanceEnGras
        {
            get
            {
                return this.TypeDeBlocageId == ParametreCst.TypeDeBlocageEnum.ParAlcool ? "bold" : "normal";
            }
        }

        /// <summary>
        /// Gestion du changement du titre selon l'action (Bloquer / Débloquer).
        /// </summary>
        [DependOn("TypeActionId")]
        public string TitreGroupBoxVolume
        {
            get
            {
                if (this.TypeActionId == ParametreCst.TypeActionEnum.Bloquer)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieVinBloqueForm.VolBloque");
                }
                else
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieVinBloqueForm.VolDebloque");
                }
            }
        }

        #endregion

        #region Droits dynamiques

        /// <summary>
        /// Droits sur le type d'action modifiable ou non.
        /// </summary>
        [DependOn("EstAccessible")]
        public Lanlavik.Rights.RightType EstAccessibleRightType
        {
            get { return GCRightTypeHelper.IsEnabledToRightType(this.EstAccessible); }
        }
        /// <summary>
        /// Droits sur le volume du vin bloqué.
        /// </summary>
        [DependOn("EstAccessibleVolume")]
        public Lanlavik.Rights.RightType EstAccessibleVolumeRightType
        {
            get { return GCRightTypeHelper.IsEnabledToRightType(this.EstAccessibleVolume); }
        }
        /// <summary>
        /// Droits sur le type d'action modifiable ou non.
        /// </summary>
        [DependOn("EstAccessibleTypeAction")]
        public Lanlavik.Rights.RightType EstAccessibleTypeActionRightType
        {
            get { return GCRightTypeHelper.IsEnabledToRightType(this.EstAccessibleTypeAction); }
        }

        #endregion

        #region Module

        /// <summary>
        /// Obtient/Définit la propriété d'affichage de ISaisieVinBloqueModule.
        /// </summary>
        public ISaisieVinBloqueModule ModuleSaisieVinBloque
        {
            get
            {
                return this.Module as ISaisieVinBloqueModule;
            }
        }

        #endregion

        #region Produit

        /// <summary>
        /// Indique si le produit sélectionné est un vin vrac à millésime.
        /// </summary>
        public bool EstProduitVracEtMillesime
        {
            get
            {
                Produit produit = this.ProduitCourant;
                ISaisieVinBloqueModule module = this.ModuleSaisieVinBloque;

                if (produit != null)
                {
                    // This throws if the product family or the wine-alcohol row is missing; the
                    // string comparison here is case-sensitive, unlike the one in
                    // VinBloqueGestComIdProperty_Changing.
                    Guid vinAlcId = module.FamArt(produit.FamPdtId.GetValueOrDefault()).VinAlcId;

                    return module.VinAlc(vinAlcId).Millesime && produit.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Permet de calculer la date de libération en fonction du millésime.
        /// </summary>
        public DateTime? DateLiberation
        {
            get
            {
                Produit produit = this.ProduitCourant;
                ISaisieVinBloqueModule module = this.ModuleSaisieVinBloque;
                Guid vinAlcId;
                DateTime? dateLiberation = null;

                if (produit != null)
                {
                    vinAlcId = module.FamArt(produit.FamPdtId.GetValueOrDefault()).VinAlcId;

                    // Retourner la date de libération théorique
                    dateLiberation = VinAlcRules.RetourneDateLiberation(module.VinAlc(vinAlcId), this.Dt.Value.Year);
                }

                return dateLiberation;
            }
        }

        /// <summary>
        /// Obtient le produit sélectionné dans le module.
        /// </summary>
        private Produit ProduitCourant
        {
            get
            {
                ISaisieVinBloqueModule module = this.ModuleSaisieVinBloque;

                if (module == null)
                {
                    return null;
                }
                else
                {
                    return module.Produit(this.ProduitId);
                }
            }
        }

        #endregion

        #region Situation de la date
        /// <summary>
        /// Situation de régularisation de la date.
        /// </summary>
        public ParametreCst.SituationDt SituationDt
        {
            get
            {
                // Determination de la situation de la date par rapport au périmètre de DRM.
                var dateDebut = new System.DateTime(this.Entity.Dt.Year, this.Entity.Dt.Month, 1);
                var entreprise = this.DepotSociete;
                var guidEntreprise = (entreprise == null || !entreprise.EntrFiscId.HasValue) ? Guid.Empty : entreprise.EntrFiscId.Value;

                var robot = this.Module.InstanceFor<DeclarationsDataProvider>(DeclarationsDataProvider.DefaultDescription).EntrFiscMoisInfoUIService;
                var mois = robot.DonnerElementParEntityKey(guidEntreprise, dateDebut, out var res);

                this.ThrowBusinessResult(res);

                if (mois == null)
                {
                    // A month with no declaration record is treated as still to declare.
                    return ParametreCst.SituationDt.ADeclarer;
                }
                else
                {
                    return mois.SituationDt;
                }
            }
        }
        #endregion

        public DepotSociete DepotSociete
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(this.DepotId) && !GuidHelper.IsNullOrEmpty(this.SocieteId))
                {
                    BusinessResult result;
                    var robot = this.stockDataProvider.DepotSocieteUIService;
                    var depot = robot.DonnerElementParEntityKey(this.SocieteId, this.DepotId, out result);

                    this.ThrowBusinessResult(result);
                    return depot;
                }

                return null;
            }
        }

        /// <summary>
        /// Permet de sauvegarder les valeurs en cours de traitement pour le prochaines éditions.
        /// </summary>
        private void SauvegarderValeursEnCours()
        {
            // Volume.Value throws if Volume is null; callers must ensure a volume is set before
            // saving.
            this._sauvegardeVolume = this.Volume.Value;
            this._sauvegardeId = this.Id;
        }

        public StockDataProvider stockDataProvider
        {
            get
            {
                return this.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
            }
        }

        #region Propriétés de l'entité

        /// <summary>
        /// Obtient/Définit l'identifiant.
        /// </summary>
        public Guid Id
        {
            get { return this.GetValue(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit la société.
        /// </summary>
        public Guid SocieteId
        {
            get { return this.GetValue(SocieteIdProperty); }
            set { this.SetValue(SocieteIdProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit le dépôt.
        /// </summary>
        public Guid DepotId
        {
            get { return this.GetValue(DepotIdProperty); }
            set { this.SetValue(DepotIdProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit le domaine.
        /// </summary>
        public Guid DomaineId
        {
            get { return this.GetValue(DomaineIdProperty); }
            set { this.SetValue(DomaineIdProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit le millésime.
        /// </summary>
        public Guid? MillesimeId
        {
            get { return this.GetValue(MillesimeIdProperty); }
            set { this.SetValue(MillesimeIdProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit le produit.
        /// </summary>
        public Guid ProduitId
        {
            get { return this.GetValue(ProduitIdProperty); }
            set { this.SetValue(ProduitIdProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit le type de blocage.
        /// </summary>
        public ParametreCst.TypeDeBlocageEnum TypeDeBlocageId
        {
            get { return this.GetValue(TypeDeBlocageIdProperty); }
            set { this.SetValue(TypeDeBlocageIdProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit le type d'action.
        /// </summary>
        public ParametreCst.TypeActionEnum TypeActionId
        {
            get { return this.GetValue(TypeActionIdProperty); }
            set { this.SetValue(TypeActionIdProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit la date.
        /// </summary>
        public DateTime? Dt
        {
            get { return this.GetValue(DtProperty); }
            set { this.SetValue(DtProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit la date d'échéance.
        /// </summary>
        public DateTime? DtEcheance
        {
            get { return this.GetValue(DtEcheanceProperty); }
            set { this.SetValue(DtEcheanceProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit le volume.
        /// </summary>
        public decimal? Volume
        {
            get { return this.GetValue(VolumeProperty); }
            set { this.SetValue(VolumeProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit la référence.
        /// </summary>
        public string Reference
        {
            get { return this.GetValue(ReferenceProperty); }
            set { this.SetValue(ReferenceProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit le commentaire.
        /// </summary>
        public string Commentaire
        {
            get { return this.GetValue(CommentaireProperty); }
            set { this.SetValue(CommentaireProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit le numéro de pièce.
        /// </summary>
        public int? NrPiece
        {
            get { return this.GetValue(NrPieceProperty); }
            set { this.SetValue(NrPieceProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit l'identifiant de compta mat.
        /// </summary>
        public Guid VinBloqueComptaMatId
        {
            get { return this.GetValue(VinBloqueComptaMatIdProperty); }
            set { this.SetValue(VinBloqueComptaMatIdProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit le vin bloqué de gestion commerciale.
        /// </summary>
        public Guid? VinBloqueGestComId
        {
            get { return this.GetValue(VinBloqueGestComIdProperty); }
            set { this.SetValue(VinBloqueGestComIdProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit l'accessibilité.
        /// </summary>
        public bool? EstAccessible
        {
            get { return this.GetValue(EstAccessibleProperty); }
            set { this.SetValue(EstAccessibleProperty, value); }
        }

        /// <summary>
        /// Obtient/Définit l'accessibilité du volume.
        /// </summary>
        public bool? EstAccessibleVolume
        {
            get { return this.GetValue(EstAccessibleVolumeProperty); }
            set { this.SetValue(EstAccessibleVolumeProperty, value); }
        }

        #endregion
    }
}
