using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Data.BusinessRules;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Notifications;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.Windows.Rights;
using System.Windows;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Enumerations;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Expeditions.Commande;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIContracts;
using Lanlavik.GC.Common.Enumerations;
using Lanlavik.GC.GestionCom.Expeditions.Bordereau;
using Lanlavik.GC.GestionCom.Expeditions.Recherches;
using Lanlavik.GC.GestionCom.Client.Expeditions;
using Lanlavik.GC.GestionCom.Vente.Document;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort
{
    public class OptimisationFraisPortUIView : EntityViewBase<OptimisationFraisPortUI>
    {
        public TiersDataProvider TiersProvider
        {
            get {
                if (Module != null)
                    return Module.InstanceFor(DataProviderGCBase<TiersDataProvider, TiersRequetesCache>.DefaultDescription);
                else
                {
                    return null;
                }
            }
        }
        public ExpeditionCst.TypeChoixTransporteur TypeChoixTransporteur
        {
            get 
            {
                return GetValue<ExpeditionCst.TypeChoixTransporteur>(TypeChoixTransporteurProperty);
            }
            set
            {
                SetValue<ExpeditionCst.TypeChoixTransporteur>(TypeChoixTransporteurProperty, value);
            }
        }


        public OptimisationFraisPortUIView()
        {
            OptimisationFraisPortCritereUIView.NombreProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<OptimisationFraisPortCritereUI, OptimisationFraisPortCritereUIView, double?>>(NombreProperty_Changed);
            OptimisationFraisPortCritereUIView.UniteProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<OptimisationFraisPortCritereUI, OptimisationFraisPortCritereUIView, ExpeditionCst.UniteTransportEnum>>(UniteProperty_Changed);
            TypeChoixTransporteurProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<OptimisationFraisPortUI, OptimisationFraisPortUIView, ExpeditionCst.TypeChoixTransporteur>>(TypeChoixTransporteurProperty_Changed);
        }

        private void TypeChoixTransporteurProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<OptimisationFraisPortUI, OptimisationFraisPortUIView, ExpeditionCst.TypeChoixTransporteur> e)
        {
            if (e.EntityView != this)
                return;
            e.EntityView.TransporteurDirectId = Guid.Empty;
        }

        void UniteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<OptimisationFraisPortCritereUI, OptimisationFraisPortCritereUIView, ExpeditionCst.UniteTransportEnum> e)
        {
            if (e.EntityView.ParentView != this)
                return;
            foreach (UniteExpeditionUIView ueUIView in ListeUniteExpeditionUI)
            {
                if (ueUIView.Code == OptimisationFraisPortCritereUI.Unite)
                {
                    OptimisationFraisPortCritereUI.Nombre = ueUIView.Quantite;
                    break;
                }
            }
        }

        void NombreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<OptimisationFraisPortCritereUI, OptimisationFraisPortCritereUIView, double?> e)
        {
            if (e.EntityView.ParentView != this)
                return;
            foreach (UniteExpeditionUIView ueUIView in ListeUniteExpeditionUI)
            {
                if (ueUIView.Code == OptimisationFraisPortCritereUI.Unite)
                {
                    ueUIView.BeginEdit();
                    ueUIView.Quantite = e.CurrentValue;
                    break;
                }
            }
        }

        public TiersDoc TiersLivreCourant
        {
            get
            {
                Lanlavik.GC.GestionCom.Tiers.Client clientCourant = null;
                TiersDoc t = null;
                if (!TiersLivreId.IsNullOrEmpty())
                {
                    BusinessResult br;
                    clientCourant = Module.InstanceFor(DataProviderGCBase<TiersDataProvider, TiersRequetesCache>.DefaultDescription).ClientUIService.DonnerElement(TiersLivreId, out br);
                    if (clientCourant != null)
                    {
                        t = Lanlavik.GC.GestionCom.Tiers.TiersTransformation.ClientVersTiersDoc(clientCourant);
                    }
                    else
                    {
                        Depot dCourant = Module.InstanceFor<DepotUIService>(UIAncServiceCacheBase<DepotUIService, Guid, Depot>.DefaultDescription).
                            DonnerElement(TiersLivreId, out br);
                        if (br.IsSuccess && dCourant != null)
                            t = Lanlavik.GC.GestionCom.Tiers.TiersTransformation.DepotVersTiersDoc(dCourant);
                        
                    }

                    ThrowBusinessResult(br);
                }
                return t;
            }
        }

        [DependOn("TiersLivreId")]
        public RightType InfosTiersRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(!TiersLivreId.IsNullOrEmpty());
            }
        }
        
        [DependOn("OptimisationFraisPortCritereUI.Unite")]
        public RightType DetailCondiRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(OptimisationFraisPortCritereUI.Unite == ExpeditionCst.UniteTransportEnum.Escompte
                     || OptimisationFraisPortCritereUI.Unite == ExpeditionCst.UniteTransportEnum.Quantite);
            }
        }

        [DependOn("OptimisationFraisPortCritereUI.Unite")]
        public Visibility QuantiteVisibilite
        {
            get
            {
                if (OptimisationFraisPortCritereUI.Unite == ExpeditionCst.UniteTransportEnum.Quantite)
                    return System.Windows.Visibility.Collapsed;
                else
                    return System.Windows.Visibility.Visible;
            }
        }

        [DependOn("OptimisationFraisPortCritereUI.Unite")]
        [DependOn("QuantiteVisibilite")]
        public Visibility QuantiteUniteTransporteurVisibilite
        {
            get
            {
                if (OptimisationFraisPortCritereUI.Unite == ExpeditionCst.UniteTransportEnum.Quantite)
                    return System.Windows.Visibility.Visible;
                else
                    return System.Windows.Visibility.Collapsed;
            }
        }

        [DependOn("OptimisationFraisPortCritereUI.Unite")]
        [DependOn("QuantiteVisibilite")]
        public RightType QuantiteUniteTransporteurRightType
        {
            get
            {
                if (OptimisationFraisPortCritereUI.Unite == ExpeditionCst.UniteTransportEnum.Quantite)
                    return RightType.Input;
                else
                    return RightType.None;
            }
        }

        [DependOn("TypeChoixTransporteur")]
        public RightType TransporteurRightType
        {
            get
            {
                if (TypeChoixTransporteur != ExpeditionCst.TypeChoixTransporteur.Aucun)
                    return RightType.Input;
                else
                    return RightType.Output;
            }
        }

        [DependOn("TiersLivreId")]
        public string CodeTiersLivre
        {
            get
            {
                if (TiersLivreCourant == null)
                    return "";
                else
                    return TiersLivreCourant.Code;
            }
        }

        [DependOn("TiersLivreId")]
        public string NomTiersLivre
        {
            get
            {
                if (TiersLivreCourant == null)
                    return "";
                else
                    return TiersLivreCourant.NomComplet;
            }
        }

        [DependOn("TiersLivreId")]
        public string AdresseTiersLivre
        {
            get
            {
                if (TiersLivreCourant == null)
                    return "";
                else
                    return AdressePostaleRules.AdresseComplete("", TiersLivreCourant.AdresFac.Nom, TiersLivreCourant.AdresFac.Prenom, TiersLivreCourant.AdresFac.Libelle, string.Empty,
                        TiersLivreCourant.AdresFac.Cp, TiersLivreCourant.AdresFac.Commune, TiersLivreCourant.AdresFac.Pays, "", TiersLivreCourant.AdresFac.Pays);
            }
        }

        [DependOn("TiersLivreId")]
        public string MailTiersLivre
        {
            get
            {
                if (TiersLivreCourant == null)
                    return "";
                else
                    return TiersLivreCourant.AdresFac.EMail;
            }
        }

        [DependOn("TiersLivreId")]
        public string TelephoneTiersLivre
        {
            get
            {
                if (TiersLivreCourant == null)
                    return "";
                else
                    return TiersLivreCourant.AdresFac.Telephone1;
            }
        }
       
        public Visibility DateVisibilite
        {
            get
            {
                VisibiliteGestionCom visib = VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.DemandeOptimisationFraisPortDateRecherche);
                return base.BoolToVisibility(visib.Visible);
            }
        }

        public Guid TransporteurDirectId
        {
            get
            {
                return GetValue<Guid>(TransporteurDirectIdProperty);
            }
            set
            {
                SetValue<Guid>(TransporteurDirectIdProperty, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public new static readonly EntityInstanceProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView> OptimisationFraisPortUIViewInstance = new EntityInstanceProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView>();
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView, System.Guid> TiersLivreIdProperty = new EntityValueProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView, System.Guid>("TiersLivreId");
        
        public static readonly ViewValueProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView, ExpeditionCst.TypeChoixTransporteur> TypeChoixTransporteurProperty = new ViewValueProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView, ExpeditionCst.TypeChoixTransporteur>("TypeChoixTransporteur");

        public static readonly ViewValueProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView, Guid> TransporteurDirectIdProperty = new ViewValueProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView, Guid>("TransporteurDirectId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView, OptimisationFraisPortCritereUI, OptimisationFraisPortCritereUIView> OptimisationFraisPortCritereUIProperty = new EntityReferenceProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView, OptimisationFraisPortCritereUI, OptimisationFraisPortCritereUIView>("OptimisationFraisPortCritereUI");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView, OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView> OptimisationFraisPortResultatUIProperty = new EntityListProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView, OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView>("OptimisationFraisPortResultatUI");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView, UniteExpeditionUI, UniteExpeditionUIView> ListeUniteExpeditionUIProperty = new EntityListProperty<OptimisationFraisPortUI, OptimisationFraisPortUIView, UniteExpeditionUI, UniteExpeditionUIView>("ListeUniteExpeditionUI");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid TiersLivreId
        {
            get
            {
                return this.GetValue<global::System.Guid>(TiersLivreIdProperty);
            }
            set
            {
                this.SetValue<global::System.Guid>(TiersLivreIdProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public OptimisationFraisPortCritereUIView OptimisationFraisPortCritereUI
        {
            get
            {
                return this.GetValue<OptimisationFraisPortCritereUIView>(OptimisationFraisPortCritereUIProperty);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<OptimisationFraisPortResultatUIView> OptimisationFraisPortResultatUI
        {
            get
            {
                return this.GetValue<ListView<OptimisationFraisPortResultatUIView>>(OptimisationFraisPortResultatUIProperty);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<UniteExpeditionUIView> ListeUniteExpeditionUI
        {
            get
            {
                return this.GetValue<ListView<UniteExpeditionUIView>>(ListeUniteExpeditionUIProperty);
            }
        }
    }
}
