#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Common;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Graphics;
using Lanlavik.Windows.Rights;

using Lanlavik.Windows.Globalization;
using CFGIP.General.UI;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UI.Quantite;
using Lanlavik.GC.Common;
using System.Collections.ObjectModel;
using Lanlavik.GC.Common.Parametre;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Remote;
using Lanlavik.GC.ComptaMat.UI;
using Lanlavik.GC.ComptaMat.Remote.Impl;
using Lanlavik.GC.ComptaMat.Impl;
using Lanlavik.GC.ComptaMat.Lookup;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Remote;
using Lanlavik.GC.Cuverie.UI;
using Lanlavik.GC.Cuverie.Remote.Impl;
using Lanlavik.GC.Cuverie.Impl;
using Lanlavik.GC.Cuverie.Lookup;

#endregion Using Directives


 
namespace Lanlavik.GC.GestionCom.Stock   
{   
    public partial class NomencConsoView : EntityViewBase<NomencConso>   
    { 
     #region SyntheseFourniture 
        /// <summary> 
        /// Synthèse des fournitures 
        /// </summary>      
        public NomencConsoView.SyntheseFournitureCollection SyntheseFourniture  
        {  
            get;  
            set;  
        }  
        public class SyntheseFournitureCollection : ObservableCollection<SyntheseFournitureElement>  { } 
        private Boolean _vinAlcVracVisibilite;
        private Boolean _vinAlcVisibilite; 
        public static readonly ViewValueProperty<NomencConso, NomencConsoView, bool> SyntheseExpandedProperty = new ViewValueProperty<NomencConso, NomencConsoView, bool>("SyntheseExpanded");
        #endregion 
    #region Events

         public void SyntheseExpandedChanged()
		    {
			    RafraichirSynthese();
		    }
		 
    #endregion Events

    #region Constructeurs

    public NomencConsoView()
		{
			SyntheseFourniture = new SyntheseFournitureCollection();
		}
    #endregion Constructeurs

    #region Callback des InstanceProperties

         [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		 public static readonly EntityInstanceProperty<NomencConso, NomencConsoView> NomencConsoViewInstance = new EntityInstanceProperty<NomencConso, NomencConsoView>();        
		 
        static NomencConsoView()
		{
			NomencConsoViewInstance.SetDefaultValues += NomencConsoViewInstance_SetDefaultValues;
			NomencConsoViewInstance.Validating += NomencConsoViewInstance_Validating;
			NomencConsoViewInstance.Initialized += NomencConsoViewInstance_Initialized;
		}
		
		private static void NomencConsoViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<NomencConso, NomencConsoView> e)
		{
			if (e.EntityView.Ligne.CurrentItem == null)
			{
				e.EntityView.Ligne.MoveCurrentToFirst();
			}
			INomencConsoView module = e.EntityView.Module as INomencConsoView;

			if (module != null)
			{
				//initialisation des options d'affichage des metadata à partir de celles du module
				if (e.EntityView.SyntheseExpanded != module.SyntheseExpanded)
					e.EntityView.SyntheseExpanded = module.SyntheseExpanded;
				else
					e.EntityView.RafraichirSynthese();
			}			
		}

		private static void NomencConsoViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<NomencConso, NomencConsoView> e)
		{
			if (e.IsChildInError == false)
			{
				BusinessResult gestionErreur = null;
				e.EntityView.Verifier_CoherenceGenerale(out gestionErreur);
				e.BusinessResult.Merge(gestionErreur);
			}
		}

		private static void NomencConsoViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<NomencConso, NomencConsoView> e)
		{
			e.EntityView.SyntheseExpanded = (e.EntityView.Module as INomencConsoView).SyntheseExpanded;
		}

		public void Verifier_CoherenceGenerale(out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            BusinessResult gestionErreurEnfant;
            foreach (NomencConsoLigneView ligne in Ligne)
            {
                ligne.Verifier_CoherenceGenerale(ligne, out gestionErreurEnfant);
                if (gestionErreurEnfant.HasViolations())
                {
                    gestionErreur.Merge(gestionErreurEnfant);
                }
            }
        }

        public bool SyntheseExpanded
        {
            get
            {
                return this.GetValue<bool>(SyntheseExpandedProperty);
            }
            set
            {
                this.SetValue<bool>(SyntheseExpandedProperty, value);
                (this.Module as INomencConsoView).SyntheseExpanded = value;
                if (value)
                {
                    RafraichirSynthese();
                }
            }
        }
		
        [Lanlavik.Data.DependOnAttribute("PanelGridPdtUtiliseRightType")]
        public RightType GridPdtUtiliseRightType
        {
            get
            {
                return PanelGridPdtUtiliseRightType.GetMoreRestritive(RightType.Read);
            }
        }
        /// <summary>
        /// Détermine si l'onglet "Utilisé par" doit être visible (calcul la visibilité)
        /// </summary>
        public RightType PanelGridPdtUtiliseRightType
        {
            get
            {
                // Les nomenclotures de désossage ne devrait pas être utilisé dans d'autres nomenclatures.
                return RightTypeHelper.VisibilityToRightType(this.BoolToVisibility(SaisieMetierId != NomencConsoEnum.SaisieMetier.Desossage
                    && SaisieMetierId != NomencConsoEnum.SaisieMetier.ReformeViticole
                    && SaisieMetierId != NomencConsoEnum.SaisieMetier.NonProduits
                    && SaisieMetierId != NomencConsoEnum.SaisieMetier.Produits
                    && SaisieMetierId != NomencConsoEnum.SaisieMetier.InventaireStock));
            }
        }			

        /// <summary>
        /// Méthode permettant de rafraichir la zone de synthèse pour le dossier en cours
        /// </summary>
        public void RafraichirSynthese()
        {
            if (SyntheseExpanded)
            {
                SyntheseFourniture.Clear();
                foreach (NomencConsoLigneView ligne in Ligne)
                {
                    foreach (NomencConsoFournitureView fourniture in ligne.Fourniture)
                    {
                        bool trouve = false;
                        foreach (SyntheseFournitureElement elementSynthese in SyntheseFourniture)
                        {
                            if (elementSynthese.ProduitId.Equals(fourniture.ProduitId))
                            {
                                elementSynthese.Quantite += Convert.ToDecimal(fourniture.Qt);
                                trouve = true;
                                break;
                            }
                        }
                        if (trouve == false)
                        {
                            SyntheseFournitureElement elementSynthese = new SyntheseFournitureElement();
                            elementSynthese.ProduitId = fourniture.ProduitId;
                            elementSynthese.Code = fourniture.Produit != null ? fourniture.Produit.Code : "";
                            elementSynthese.Libelle = fourniture.Produit != null ? fourniture.Produit.LibCourt : "";
                            elementSynthese.Quantite = Convert.ToDecimal(fourniture.Qt);
                            elementSynthese.Pmpa = fourniture.Pmpa.HasValue ? fourniture.Pmpa.Value : 0;
                            SyntheseFourniture.Add(elementSynthese);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Méthode utiliser par le filtre de la vue demandant de naviguer jusqu'à la ligne.
        /// </summary>
        /// <param name="id"></param>
        public void AllerSurLigne(Guid id)
        {
            if (Ligne.CurrentItem != null)
            {
                if (!Ligne.CurrentItem.Id.IsEqual(id))
                {
                    foreach (NomencConsoLigneView ligne in Ligne)
                    {
                        if (ligne.Id.IsEqual(id))
                        {
                            Ligne.MoveCurrentTo(ligne);
                            break;
                        }
                    }
                }
            }
        }

        public void SupprimerElement(Guid id)
        {
            foreach (NomencConsoLigneView ligne in Ligne)
            {
                if (ligne.Id.Equals(id))
                {
                    Ligne.Remove(ligne);
                    break;
                }
            }
        }

        public NomencConsoLigneView UneLigne(Guid ligneId)
        {
            NomencConsoLigneView ligneAModifier = null;

            if (Ligne.CurrentItem != null && Ligne.CurrentItem.Id.IsEqual(ligneId))
            {
                ligneAModifier = Ligne.CurrentItem;
            }
            else
            {
                foreach (NomencConsoLigneView ligne in Ligne)
                {
                    if (ligne.Id.IsEqual(ligneId))
                    {
                        ligneAModifier = ligne;
                        break;
                    }
                }
            }

            return ligneAModifier;
        }

        /// <summary>
        /// Notifier les changements des données parents de la vue
        /// </summary>
        /// <param name="ligneEnCoursId">L'id de la ligne en cours que le modèle veut modifier</param>
        /// <param name="donneeModifiee">Enumeration qui indique le type de donnée qui vient d'être modifiée</param>
        /// <param name="societeId">Société sélectionnée dans la remplaçante</param>
        /// <param name="ligneId">Ligne sélectionnée</param>
        /// <param name="produitId">Produit/Terme sélectionné dans la lookup de ligne</param>
        /// <param name="condiId">Condi sélectionné dans la lookup de ligne</param>
        public void NotifierDonneeModifiee(Guid ligneEnCoursId, NomencConsoEnum.DonneeModifiee donneeModifiee, Guid? societeId, Guid? depotParDefautId, Guid? ligneId, Guid? produitId, Guid? condiId, Guid? nomencId, Guid? capsuleId, Guid? capsuleLotId, Guid? clientId, double qt)
        {
            // Une donnée, commune à la synthèse, vient d'être modifiée
            switch (donneeModifiee)
            {
                case NomencConsoEnum.DonneeModifiee.Société:
                    if (!societeId.IsEqual(SocieteId))
                    {
                        if (societeId != null)
                        {
                            SocieteIdExterne_Changed((Guid)societeId);
                        }
                    }
                    break;

                case NomencConsoEnum.DonneeModifiee.DépotParDéfaut:
                    if (!depotParDefautId.IsEqual(DepotParDefautId))
                    {
                        if (depotParDefautId != null)
                        {
                            DepotIdParDefautExterne_Changed((Guid)depotParDefautId);
                        }
                    }
                    break;

                default:
                    // Une donnée, propre à une ligne, vient d'être modifiée
                    NomencConsoLigneView ligneAModifier = UneLigne(ligneEnCoursId);
                    if (ligneAModifier != null)
                    {
                        switch (donneeModifiee)
                        {
                            case NomencConsoEnum.DonneeModifiee.Ligne:
                                if (!ligneId.IsEqual(ligneAModifier.Id) && ligneId != null)
                                {
                                    ligneAModifier.IdExterne_Changed((Guid)ligneId);
                                }
                                break;

                            case NomencConsoEnum.DonneeModifiee.TermeProduit:
                                if (!produitId.IsEqual(ligneAModifier.ProduitId))
                                {
                                    if (produitId != null)
                                    {
                                        ligneAModifier.ProduitIdExterne_Changed((Guid)produitId);
                                    }
                                    else
                                    {
                                        ligneAModifier.ProduitIdExterne_Changed(Guid.Empty);
                                    }
                                }
                                break;

                            case NomencConsoEnum.DonneeModifiee.Condi:
                                if (!condiId.IsEqual(ligneAModifier.CondiId) && condiId != null)
                                {
                                    ligneAModifier.CondiIdExterne_Changed((Guid)condiId);
                                }
                                break;

                            case NomencConsoEnum.DonneeModifiee.Nomenc:
                                if (!nomencId.IsEqual(ligneAModifier.NomencId))
                                {
                                    if (nomencId != null)
                                    {
                                        ligneAModifier.NomencIdExterne_Changed(nomencId);
                                    }
                                    else
                                    {
                                        ligneAModifier.NomencIdExterne_Changed(Guid.Empty);
                                    }
                                }
                                break;

                            case NomencConsoEnum.DonneeModifiee.Qt:
                                if (qt != ligneAModifier.Qt)
                                {
                                    ligneAModifier.QtExterne_Changed(qt);
                                }
                                break;

                            case NomencConsoEnum.DonneeModifiee.Capsule:
                                if (!capsuleId.IsEqual(ligneAModifier.CapsuleId))
                                {
                                    ligneAModifier.CapsuleIdExterne_Changed(capsuleId);
                                }
                                break;

                            case NomencConsoEnum.DonneeModifiee.Colle:
                                if (!clientId.IsEqual(ligneAModifier.ClientId))
                                {
                                    ligneAModifier.ClientIdExterne_Changed(clientId);
                                }
                                break;

                            case NomencConsoEnum.DonneeModifiee.CapsuleLot:
                                if (!capsuleLotId.IsEqual(ligneAModifier.CapsuleLotId))
                                {
                                    ligneAModifier.CapsuleLotIdExterne_Changed(capsuleLotId);
                                }
                                break;

                            case NomencConsoEnum.DonneeModifiee.ConsoTotale:
                                ligneAModifier.ForcerRafraichirNomenclature();
                                break;
                        }
                    }
                    break;
            }
        }

        public void SocieteIdExterne_Changed(Guid societeId)
		{
            if (!societeId.IsEqual(SocieteId))
			{
				if (this.IsEditing == false) this.BeginEdit();
				this.SocieteId = societeId;
			}
		}
		
        public static RightType DepotRightType
        {
            get
            {
                return VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.DepotStock).VisibilityToRightType();
            }
        }

        public static RightType EmplacementRightType
        {
            get
            {
                return VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Emplacement).VisibilityToRightType();
            }
        }
		
        // Dans le cas d'un logiciel viti, l'onglet vin d'origine doit être visible dans cette Grid
        [Lanlavik.Data.DependOnAttribute("Ligne[AnyItems].Fourniture[AnyItems].VinAlcVracSelectionne")]
        public Boolean VinAlcVracVisibilite
        {
            get
            {
                if (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    return false;
                }
                if (SaisieMetierId != NomencConsoEnum.SaisieMetier.Vendanges)
                {
                    return false;
                }
                if (_vinAlcVracVisibilite == false)
                {
                    _vinAlcVracVisibilite = Ligne.CurrentItem != null
                                            && Ligne.CurrentItem.Fourniture.CurrentItem != null
                                            && Ligne.CurrentItem.Fourniture.CurrentItem.VinAlcVracSelectionne;

                    if (_vinAlcVracVisibilite == false && Ligne.CurrentItem != null && Ligne.CurrentItem.Fourniture.Count > 1)
                    {
                        // On rentre dans ce for, si on n'a pas trouvé un VinAlcVrac pour la ligne en cours	
                        foreach (NomencConsoFournitureView fournitureView in Ligne.CurrentItem.Fourniture)
                        {
                            if (fournitureView.VinAlcVracSelectionne)
                            {
                                _vinAlcVracVisibilite = true;
                                break;
                            }
                        }
                    }

                    return _vinAlcVracVisibilite;
                }
                else
                {
                    _vinAlcVracVisibilite = false;

                    foreach (NomencConsoLigneView ligneView in Ligne)
                    {
                        foreach (NomencConsoFournitureView fournitureView in ligneView.Fourniture)
                        {
                            if (fournitureView.VinAlcVracSelectionne)
                            {
                                _vinAlcVracVisibilite = true;
                                return _vinAlcVracVisibilite;
                            }
                        }
                    }

                    return _vinAlcVracVisibilite;
                }
            }
        }

        [Lanlavik.Data.DependOnAttribute("Ligne[AnyItems].Fourniture[AnyItems].VinAlcSelectionne")]
        public Boolean VinAlcVisibilite
        {
            get
            {
                if (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    return false;
                }
                if (SaisieMetierId != NomencConsoEnum.SaisieMetier.Vendanges)
                {
                    return false;
                }
                if (_vinAlcVisibilite == false)
                {
                    _vinAlcVisibilite = Ligne.CurrentItem != null
                                            && Ligne.CurrentItem.Fourniture.CurrentItem != null
                                            && Ligne.CurrentItem.Fourniture.CurrentItem.VinAlcSelectionne;

                    if (_vinAlcVisibilite == false && Ligne.CurrentItem != null && Ligne.CurrentItem.Fourniture.Count > 1)
                    {
                        // On rentre dans ce for, si on n'a pas trouvé un VinAlc pour la ligne en cours	
                        foreach (NomencConsoFournitureView fournitureView in Ligne.CurrentItem.Fourniture)
                        {
                            if (fournitureView.VinAlcSelectionne)
                            {
                                _vinAlcVisibilite = true;
                                break;
                            }
                        }
                    }

                    return _vinAlcVisibilite;
                }
                else
                {
                    _vinAlcVisibilite = false;

                    foreach (NomencConsoLigneView ligneView in Ligne)
                    {
                        foreach (NomencConsoFournitureView fournitureView in ligneView.Fourniture)
                        {
                            if (fournitureView.VinAlcSelectionne)
                            {
                                _vinAlcVisibilite = true;
                                return _vinAlcVisibilite;
                            }
                        }
                    }

                    return _vinAlcVisibilite;
                }
            }
        }
        [Lanlavik.Data.DependOnAttribute("VinAlcVracVisibilite")]
        public RightType MillesimeRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(VinAlcVracVisibilite && VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.Millésime));
            }
        }

        public static RightType CondiRightType
        {
            get
            {
                return RightType.Invisible;
            }
        }

        [Lanlavik.Data.DependOnAttribute("VinAlcVracVisibilite")]
        public RightType DegreRightType
        {
            get
            {
                if (SaisieMetierId == NomencConsoEnum.SaisieMetier.Vendanges && UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    if (Ligne.CurrentItem != null && Ligne.CurrentItem.Fourniture.CurrentItem != null && Ligne.CurrentItem.Fourniture.CurrentItem.VinAlc != null)
                    {
                        if (Ligne.CurrentItem.Fourniture.CurrentItem.VinAlc.TypeVinAlcId != null)
                        {
                            return RightTypeHelper.GetMoreRestritive(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.DegreAlcool).Visible.VisibilityToRightType(),
                                RightTypeHelper.ReadOnlyToRightType(!VinAlcRules.EstConcerneParAlcoolPur(Ligne.CurrentItem.Fourniture.CurrentItem.VinAlc.TypeVinAlcId, Ligne.CurrentItem.Fourniture.CurrentItem.VinAlc.QualiteAlcId, Ligne.CurrentItem.Fourniture.CurrentItem.VinAlc.DematLibelleFiscal)));
                        }
                    }
                    return VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.DegreAlcool).Visible.VisibilityToRightType();
                }
                return RightType.Invisible;
            }
        }

        [Lanlavik.Data.DependOnAttribute("VinAlcVracVisibilite")]
        public RightType CuveeRightType
        {
            get
            {
                if (SaisieMetierId == NomencConsoEnum.SaisieMetier.Vendanges && UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {									
                    return VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.VinAlcCuvee).Visible.VisibilityToRightType();
                }
                return RightType.Invisible;
            }
        }

        [Lanlavik.Data.DependOnAttribute("VinAlcVracVisibilite")]
        public RightType VolumeRightType
        {
            get
            {
                if (SaisieMetierId == NomencConsoEnum.SaisieMetier.Vendanges && UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    return RightType.ReadWrite;
                }
                return RightType.Invisible;
            }
        }

        [Lanlavik.Data.DependOnAttribute("VinAlcVracVisibilite")]
        public RightType VolAlcPurRightType
        {
            get
            {
                if (SaisieMetierId == NomencConsoEnum.SaisieMetier.Vendanges && UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    if (VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.DegreAlcool).Visible)
                    {						
                        return RightType.Read;
                    }
                    return RightType.Invisible;
                }
                return RightType.Invisible;
            }
        }

        public EntrFisc EntrepotFiscalUtilise
        {
            get
            {
                if (!SocieteId.IsNullOrEmpty() && !DepotParDefautId.IsNullOrEmpty())
                {
                    BusinessResult bs = null;
                    DepotSociete depotSociete = this.Module.InstanceFor<StockDataProvider>(Lanlavik.GC.Common.DataProviderGCBase<StockDataProvider, StockRequetesCache>.DefaultDescription).DepotSocieteUIService.DonnerElementParEntityKey(SocieteId, DepotParDefautId, out bs);
                    this.CheckBusinessResult(bs);
                    if (depotSociete != null)
                    {
                        if (!depotSociete.EntrFiscId.IsNullOrEmpty())
                        {
                            BusinessResult<EntrFisc> result = this.Module.InstanceFor<ParametreComptaMatDataProvider>(Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService.DonnerElement((Guid)depotSociete.EntrFiscId);
                            this.CheckBusinessResult(result);
                            return result.Value;
                        }
                    }
                }
                return null;
            }
        }

        public ParamStock ParametreStock
        {
            get
            {
                BusinessResult bs;
                ParamStock paramStock = this.Module.InstanceFor<StockDataProvider>(Lanlavik.GC.Common.DataProviderGCBase<StockDataProvider, StockRequetesCache>.DefaultDescription).ParamStockUIService.DonnerElement(out bs);
                this.ThrowBusinessResult(bs);
                return paramStock;
            }
        }

        public RightType ContenantRightType
        {
            get
            {
                if (this.SaisieMetierId == NomencConsoEnum.SaisieMetier.Vendanges || this.SaisieMetierId == NomencConsoEnum.SaisieMetier.Encuvage || this.SaisieMetierId == NomencConsoEnum.SaisieMetier.OperationLie ||
                    this.SaisieMetierId == NomencConsoEnum.SaisieMetier.Soutirage || this.SaisieMetierId == NomencConsoEnum.SaisieMetier.Assemblage || this.SaisieMetierId == NomencConsoEnum.SaisieMetier.VariationQt || !UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    return RightType.Invisible;
                }
                return RightType.ReadWrite;
            }
        }

        [Lanlavik.Data.DependOnAttribute("SaisieMetierId")]
        [Lanlavik.Data.DependOnAttribute("SocieteId")]
        [Lanlavik.Data.DependOnAttribute("DepotParDefautId")]
        [Lanlavik.Data.DependOnAttribute("VinAlcVisibilite")]
        public RightType DetentionDroitRightType
        {
            get
            {
				return RightTypeHelper.GetMoreRestritive(
                                        RightTypeHelper.VisibilityToRightType(VinAlcVisibilite &&
                                                                             VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.NumDetentionDroit)),
                                        RightTypeHelper.ReadOnlyToRightType(!(EntrepotFiscalUtilise != null &&
                                                                              (EntrepotFiscalUtilise.StatutDeclarant == ParametreCst.StatutDeclarantEnum.ReprésentantFiscalRegion
                                                                                || EntrepotFiscalUtilise.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Autorisé))));
            }
        }

        [Lanlavik.Data.DependOnAttribute("VinAlcVracVisibilite")]
        [Lanlavik.Data.DependOnAttribute("Ligne[AnyItems].Fourniture[AnyItems].CondiId")]
        [Lanlavik.Data.DependOnAttribute("SaisieMetierId")]
        [Lanlavik.Data.DependOnAttribute("VinAlcVisibilite")]
        public RightType EtatFiscalRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(
                                                VinAlcVisibilite &&
                                                VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.EtatFiscal));
            }
        }

        public RightType PmpaRightType
        {
            get
            {
                if (ParametreStock != null && ParametreStock.ValorisationStock && ParametreStock.TypeValFabrication == StockCst.TypeValFabricationEnum.Pmpa)
                {
                    return RightType.Read;
                }
                return RightType.Invisible;
            }
        }
		public void DepotIdParDefautExterne_Changed(Guid depotId)
		{
            if (!depotId.IsEqual(DepotParDefautId))
			{
				if (this.IsEditing == false) this.BeginEdit();
				this.DepotParDefautId = depotId;
			}
		}
		

		/// <summary>
        /// Gets the strongly-typed UI service instance for the current module.
        /// </summary>
        public Lanlavik.GC.GestionCom.Stock.NotionCuveeUIService NotionCuveeUIService
        {
            get
            {
                return this.Module.InstanceFor<NotionCuveeUIService>(Lanlavik.GC.Common.UIAncServiceCacheBase<Lanlavik.GC.GestionCom.Stock.NotionCuveeUIService, string, Lanlavik.GC.GestionCom.Stock.NotionCuvee>.DefaultDescription);
            }
        }

        public string TermeCuvee
        {
            get
            {
                BusinessResult bs;
                var libelle = NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.NomencConsoControl", "Colonne", Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.NotionCuvee, out bs);
                ThrowBusinessResult(bs);
                return libelle;
            }
        }
        
		#endregion
		#region EntityInstanceProperty/EntityValueProperty
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		 public static readonly EntityValueProperty<NomencConso, NomencConsoView, NomencConsoEnum.SaisieMetier> SaisieMetierIdProperty = new EntityValueProperty<NomencConso, NomencConsoView, NomencConsoEnum.SaisieMetier>("SaisieMetierId");  
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public NomencConsoEnum.SaisieMetier SaisieMetierId 
        { 
            get
            {
                return this.GetValue<NomencConsoEnum.SaisieMetier>(SaisieMetierIdProperty);
            }
            set
            {
                this.SetValue<NomencConsoEnum.SaisieMetier>(SaisieMetierIdProperty, value);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		 public static readonly EntityValueProperty<NomencConso, NomencConsoView, System.Guid> SocieteIdProperty = new EntityValueProperty<NomencConso, NomencConsoView, System.Guid>("SocieteId");  
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SocieteId 
        { 
            get
            {
                return this.GetValue<System.Guid>(SocieteIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(SocieteIdProperty, value);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		 public static readonly EntityValueProperty<NomencConso, NomencConsoView, System.Guid> DepotParDefautIdProperty = new EntityValueProperty<NomencConso, NomencConsoView, System.Guid>("DepotParDefautId");  
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DepotParDefautId 
        { 
            get
            {
                return this.GetValue<System.Guid>(DepotParDefautIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(DepotParDefautIdProperty, value);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		 public static readonly EntityValueProperty<NomencConso, NomencConsoView, System.Nullable<bool>> AutoConsoCapsuleProperty = new EntityValueProperty<NomencConso, NomencConsoView, System.Nullable<bool>>("AutoConsoCapsule");  
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> AutoConsoCapsule 
        { 
            get
            {
                return this.GetValue<System.Nullable<bool>>(AutoConsoCapsuleProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(AutoConsoCapsuleProperty, value);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		 public static readonly EntityValueProperty<NomencConso, NomencConsoView, System.Nullable<bool>> AutoConsoConditionnementProperty = new EntityValueProperty<NomencConso, NomencConsoView, System.Nullable<bool>>("AutoConsoConditionnement");  
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> AutoConsoConditionnement 
        { 
            get
            {
                return this.GetValue<System.Nullable<bool>>(AutoConsoConditionnementProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(AutoConsoConditionnementProperty, value);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		 public static readonly EntityValueProperty<NomencConso, NomencConsoView, System.Nullable<bool>> AutoConsoEmballageProperty = new EntityValueProperty<NomencConso, NomencConsoView, System.Nullable<bool>>("AutoConsoEmballage");  
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> AutoConsoEmballage 
        { 
            get
            {
                return this.GetValue<System.Nullable<bool>>(AutoConsoEmballageProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(AutoConsoEmballageProperty, value);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		 public static readonly EntityValueProperty<NomencConso, NomencConsoView, System.Nullable<bool>> LigneVinAlcAutoriseeProperty = new EntityValueProperty<NomencConso, NomencConsoView, System.Nullable<bool>>("LigneVinAlcAutorisee");  
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> LigneVinAlcAutorisee 
        { 
            get
            {
                return this.GetValue<System.Nullable<bool>>(LigneVinAlcAutoriseeProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(LigneVinAlcAutoriseeProperty, value);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		 public static readonly EntityListProperty<NomencConso, NomencConsoView, NomencConsoLigne, NomencConsoLigneView> LigneProperty = new EntityListProperty<NomencConso, NomencConsoView, NomencConsoLigne, NomencConsoLigneView>("Ligne");  
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<NomencConsoLigneView> Ligne 
        { 
            get
            {
                return this.GetValue<Lanlavik.Windows.Data.ListView<NomencConsoLigneView>>(LigneProperty);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		 public static readonly EntityValueProperty<NomencConso, NomencConsoView, NomencConsoEnum.TypeChgtMultiNomenclatures> ChgtMultiNomenclaturesProperty = new EntityValueProperty<NomencConso, NomencConsoView, NomencConsoEnum.TypeChgtMultiNomenclatures>("ChgtMultiNomenclatures");  
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public NomencConsoEnum.TypeChgtMultiNomenclatures ChgtMultiNomenclatures 
        { 
            get
            {
                return this.GetValue<NomencConsoEnum.TypeChgtMultiNomenclatures>(ChgtMultiNomenclaturesProperty);
            }
            set
            {
                this.SetValue<NomencConsoEnum.TypeChgtMultiNomenclatures>(ChgtMultiNomenclaturesProperty, value);
            }
        }
		#endregion 

    public class SyntheseFournitureElement
    {
        public Guid ProduitId { get; set; }
        public string Code { get; set; }
        public string Libelle { get; set; }
        public decimal Quantite { get; set; }
        public double Pmpa { get; set; }
    }
    } 

} 
