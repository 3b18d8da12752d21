using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Viti;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using System.CodeDom.Compiler;
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Domain;
using Lanlavik.Windows.Resources.Globalization;
using System.Collections.Generic;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication;
namespace Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication
{
	/// <summary>
    /// Validateur qui permet de valider l'objet <see cref="OrdreFabricationListeFiltre"/>.
    /// </summary>
    public class OrdreFabricationListeFiltreView : EntityViewBase<OrdreFabricationListeFiltre>
    {
        /// <summary>
        /// Identifie la valeur de la propriété <see cref="ProduitEntityKey"/>.
        /// </summary>
        public static readonly ViewValueProperty<OrdreFabricationListeFiltreView, EntityKey> ProduitEntityKeyProperty = new ViewValueProperty<OrdreFabricationListeFiltreView, EntityKey>(nameof(ProduitEntityKey));
		#region EntityInstanceProperty

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="OrdreFabricationListeFiltreViewInstance"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView> OrdreFabricationListeFiltreViewInstance = new EntityInstanceProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView>();
		#endregion
		#region EntityValueProperties

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="DateDebut"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.DateTime>> DateDebutProperty = new EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.DateTime>>(nameof(DateDebut));

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="DateFin"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.DateTime>> DateFinProperty = new EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.DateTime>>(nameof(DateFin));

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="OrdreFabricationId"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.Guid>> OrdreFabricationIdProperty = new EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.Guid>>(nameof(OrdreFabricationId));
		#endregion
		#region EntityListPrimitiveProperties

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="CollaborateursId"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Guid> CollaborateursIdProperty = new EntityListPrimitiveProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Guid>(nameof(CollaborateursId));
		#endregion
		#region EntityValueProperties

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="ContreEtiquette"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, string> ContreEtiquetteProperty = new EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, string>(nameof(ContreEtiquette));

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="ProduitId"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.Guid>> ProduitIdProperty = new EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.Guid>>(nameof(ProduitId));

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="EstPrevu"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.Boolean>> EstPrevuProperty = new EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.Boolean>>(nameof(EstPrevu));

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="EstRealise"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.Boolean>> EstRealiseProperty = new EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.Boolean>>(nameof(EstRealise));

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="EstTermine"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.Boolean>> EstTermineProperty = new EntityValueProperty<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, System.Nullable<System.Boolean>>(nameof(EstTermine));
		#endregion
        public OrdreFabricationListeFiltreView()
        {
            ProduitEntityKeyProperty.Changed += ProduitEntityKeyProperty_Changed;
            ProduitListeLookupModule.LookupEvents[ProduitEntityKeyProperty].Initialize += OrdreFabricationListeFiltreView_Initialize;
        }
        private void ProduitEntityKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView, EntityKey> e)
        {
            bool produitNull = false;
            if (e.CurrentValue != null && e.CurrentValue["Id"] != null)
            {
                Guid produitId = (Guid)e.CurrentValue["Id"];
                if (!GuidHelper.IsNullOrEmpty(produitId))
                {
                    if (!e.EntityView.IsEditing)
                        e.EntityView.BeginEdit();

                    e.EntityView.ProduitId = produitId;
                }
                else
                {
                    produitNull = true;
                }
            }
            else
            {
                produitNull = true;
            }

            if (produitNull)
            {
                if (!e.EntityView.IsEditing)
                    e.EntityView.BeginEdit();

                e.EntityView.ProduitId = new Guid?(Guid.Empty);
            }
        }
        private void OrdreFabricationListeFiltreView_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            e.Params.DepotId = DepotIdParDefaut;
            e.Params.SocieteId = SocieteIdParDefaut;
            e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.AvecFamilleGereEnBtl;
            e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.AvecBadgeCodeBarre;
            BusinessResult paramStockResult;
            var paramStock = Module.InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement(out paramStockResult);
            ThrowBusinessResult(paramStockResult);
            if (paramStock != null)
            {
                if (paramStock.GestStockTirBou && !paramStock.UtilArtGererStockTirBou)
                {
                    e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.AvecNomenclature;
                }
                else
                {
                    e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.SansFiltreTransactionnelEtMvt;
                }
            }
            else
            {
                ExceptionHelper.AfficherMessageSortieAppli();
            }
        }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété <see cref="ProduitEntityKey"/>.
        /// </summary>
        public EntityKey ProduitEntityKey
        {
            get { return GetValue<EntityKey>(ProduitEntityKeyProperty); }
            set { SetValue<EntityKey>(ProduitEntityKeyProperty, value); }
        }
        private Guid SocieteIdParDefaut
        {
            get
            {
                if (InfosDomaine != null)
                {
                    return InfosDomaine.SocieteId;
                }
                return Guid.Empty;
            }
        }
        private Guid DepotIdParDefaut
        {
            get
            {
                if (InfosDomaine != null)
                {
                    return InfosDomaine.DepotId;
                }
                return Guid.Empty;
            }
        }
        public InfosDomaine InfosDomaine
        {
            get
            {
                if (Module != null)
                {
                    BusinessResult infosDomaineResult;
                    var infosDomaine = Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement(out infosDomaineResult);
                    ThrowBusinessResult(infosDomaineResult);
                    return infosDomaine;
                }
                return null;
            }
        }

		#region EntityValueProperties
		/// <summary>
		/// Obtient  ou définit la valeur de la propriété <see cref="DateDebut"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateDebut
        {
			get { return GetValue<System.Nullable<System.DateTime>>(DateDebutProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(DateDebutProperty, value); }
		}

        /// <summary>
        /// Obtient  ou définit la valeur de la propriété <see cref="DateFin"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateFin
        {
			get { return GetValue<System.Nullable<System.DateTime>>(DateFinProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(DateFinProperty, value); }
		}

        /// <summary>
        /// Obtient  ou définit la valeur de la propriété <see cref="OrdreFabricationId"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> OrdreFabricationId
        {
			get { return GetValue<System.Nullable<System.Guid>>(OrdreFabricationIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(OrdreFabricationIdProperty, value); }
		}
		#endregion
		#region EntityListPrimitiveProperties
		/// <summary>
		/// Obtient  ou définit la valeur de la propriété <see cref="CollaborateursId"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> CollaborateursId
        {
			get { return GetValue<System.Collections.Generic.IList<System.Guid>>(CollaborateursIdProperty); }
			set { SetValue<System.Collections.Generic.IList<System.Guid>>(CollaborateursIdProperty, value); }
		}
		#endregion
		#region EntityValueProperties
		/// <summary>
		/// Obtient  ou définit la valeur de la propriété <see cref="ContreEtiquette"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ContreEtiquette
        {
			get { return GetValue<string>(ContreEtiquetteProperty); }
			set { SetValue<string>(ContreEtiquetteProperty, value); }
		}

        /// <summary>
        /// Obtient  ou définit la valeur de la propriété <see cref="ProduitId"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> ProduitId
        {
			get { return GetValue<System.Nullable<System.Guid>>(ProduitIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(ProduitIdProperty, value); }
		}

        /// <summary>
        /// Obtient  ou définit la valeur de la propriété <see cref="EstPrevu"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> EstPrevu
        {
			get { return GetValue<System.Nullable<System.Boolean>>(EstPrevuProperty); }
			set { SetValue<System.Nullable<System.Boolean>>(EstPrevuProperty, value); }
		}

        /// <summary>
        /// Obtient  ou définit la valeur de la propriété <see cref="EstRealise"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> EstRealise
        {
			get { return GetValue<System.Nullable<System.Boolean>>(EstRealiseProperty); }
			set { SetValue<System.Nullable<System.Boolean>>(EstRealiseProperty, value); }
		}

        /// <summary>
        /// Obtient  ou définit la valeur de la propriété <see cref="EstTermine"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> EstTermine
        {
			get { return GetValue<System.Nullable<System.Boolean>>(EstTermineProperty); }
			set { SetValue<System.Nullable<System.Boolean>>(EstTermineProperty, value); }
		}
		#endregion
    }

}
