using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.EntityMarshalling;
using Lanlavik.GC.Client;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Devises;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.UIServices;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Utilities;
using Lanlavik.Windows.Misc;
using Lanlavik.Windows.Rights;
using LogicielGC = Lanlavik.GC.Common.CommonCst.LogicielGC;
namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    using Parametre = Lanlavik.GC.ComptaMat.Parametre;
    /// <summary>
    /// Generated class, do not modify directly !!
    /// </summary>
    public partial class MisesBtView : EntityViewBase<MisesBt>
    {
        #region Properties

        #region VolLies

        /// <summary>
        /// VolLies Property
        /// </summary>
        public decimal VolLies
        {
            get { return GetValue(VolLiesProperty); }
            set { SetValue(VolLiesProperty, value);}
        }

        #endregion VolLies

        #region VolPerteEmb

        /// <summary>
        /// VolPerteEmb Property
        /// </summary>
        public decimal VolPerteEmb
        {
            get { return GetValue(VolPerteEmbProperty); }
            set { SetValue(VolPerteEmbProperty, value);}
        }

        #endregion VolPerteEmb

        /// <summary>
        /// TauxPertesLies : holds the Displayable value of properties VolLies ,  VolUtilise and VolPerteEmb.
        /// </summary>
        [DependOn("VolLies")]
        [DependOn("VolPerteEmb")]
        [DependOn("VolUtilise")]
        public string TauxPertesLies
        {
            get
            {
                decimal TauxVol;
                // A used volume of zero gives a rate of 0 instead of a DivideByZeroException.
                // VolUtilise.Value is read directly, so VolUtilise must carry a value here.
                if(this.VolUtilise.Value != 0)
                {
                    // Multiplying by 100 before dividing keeps the full decimal precision until
                    // the rounding. For example, 12.5 L of lees out of 1000 L used gives 1250 /
                    // 1000 = 1.25.
                    TauxVol = decimal.Round((100 * this.VolLies / this.VolUtilise.Value), 2);
                }
                else
                {
                    TauxVol = 0;
                }
                // Invariant culture keeps the decimal separator as '.', whatever the user's
                // regional settings are.
                return string.Format(CultureInfo.InvariantCulture,Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.DetailTauxPerte"), TauxVol);
            }
        }
        /// <summary>
        /// TauxPertesEmbouteillage : holds the Displayable value of properties VolLies ,  VolUtilise and VolPerteEmb.
        /// </summary>
        [DependOn("VolLies")]
        [DependOn("VolPerteEmb")]
        [DependOn("VolUtilise")]
        public string TauxPertesEmbouteillage
        {
            get
            {
                decimal TauxVol;
                // A zero used volume shows 0 rather than throwing.
                if(this.VolUtilise.Value != 0)
                {
                    // For example, 3 L of bottling loss out of 1000 L used gives 0.30 after
                    // rounding to 2 decimals.
                    TauxVol = decimal.Round((100 * this.VolPerteEmb / this.VolUtilise.Value), 2);
                }
                else
                {
                    TauxVol = 0;
                }
                return string.Format(CultureInfo.InvariantCulture,Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.DetailTauxPerte"), TauxVol);
            }
        }

        #region VolAddition

        /// <summary>
        /// VolAddition Property
        /// </summary>
        public decimal VolAddition
        {
            get { return GetValue(VolAdditionProperty); }
            set { SetValue(VolAdditionProperty, value);}
        }

        #endregion VolAddition

        #region VolRestant

        /// <summary>
        /// VolRestant Property
        /// </summary>
        public decimal VolRestant
        {
            get { return GetValue(VolRestantProperty); }
            set { SetValue(VolRestantProperty, value);}
        }

        #endregion VolRestant

        /// <summary>
        /// VolEcartDetail V1:  : holds the Displayable value of Ecarts.
        /// </summary>
        [DependOn("Ecarts[AnyItems].Volume")]
        public decimal VolEcartDetail
        {
            get
            {
                decimal Volume;
                Volume =default (decimal) ;
                // The loop indexes by position because Ecarts has to be cast to MisesBtEcartsView
                // to reach Volume. Every line must have a Volume value, or reading .Value fails.
                for (int item = 0; item < this.Ecarts.Count; item++)
                {
                    Volume+= ((MisesBtEcartsView)this.Ecarts[item]).Volume.Value;
                }
                return  Volume;
            }
        }
        /// <summary>
        /// VolObtenu : holds the Displayable value of Details.
        /// </summary>
        [DependOn("Details[AnyItems].Volume")]
        public decimal VolObtenu
        {
            get
            {
                decimal value;
                value =default (decimal) ;

                    value = default(decimal);
                    for (int item = 0; item < this.Details.Count; item++)
                    {

                        // Unlike the gap lines, a detail's Volume is read as a plain value here,
                        // so no .Value is needed.
                        value += (this.Details[item]).Volume;
                    }

                    return value;
            }

        }

        #region EcartIdParDefaut

        /// <summary>
        /// EcartIdParDefaut Property
        /// </summary>
        public string EcartIdParDefaut
        {
            get { return GetValue(EcartIdParDefautProperty); }
            set { SetValue(EcartIdParDefautProperty, value);}
        }

        #endregion EcartIdParDefaut

        /// <summary>
        /// Handler of property ProduitUtiliseKey.<br/>
        /// Use <see cref="SetValue{TData}( Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor{TData},TData)"/> 
        /// method in implementation of this handler to set the computed value.
        /// </summary>
        /// <param name="miseBtView">First Parameter name already used by framework.</param>

        private static void RenseignerProduitUtiliseKey(MisesBtView miseBtView)
        {
            ProduitListe produitListe =new ProduitListe();
            if (!GuidHelper.IsNullOrEmpty(miseBtView.ProduitUtiliseId))
            {
                produitListe.Id=miseBtView.ProduitUtiliseId;
                produitListe.ProduitInfosListe = new ProduitInfosListe();
                // The packaging id is taken from the loaded product. When ProduitUtilise is not
                // loaded, the ?. operator leaves CondiId null.
                produitListe.ProduitInfosListe.CondiId=miseBtView.ProduitUtilise?.CondiProduitId;
                // Vintage and cuvée come from this mise, not from the product, so the key
                // identifies the exact variant being used.
                produitListe.ProduitInfosListe.MillesimeId=miseBtView.MillesimeId;
                produitListe.ProduitInfosListe.CuveeId=miseBtView.CuveeUtiliseId;
            }
            miseBtView.ProduitUtiliseKey = EntityKey.Create(produitListe);
        }
        #region ProduitUtiliseKey

        /// <summary>
        /// ProduitUtiliseKey Property
        /// </summary>
        public EntityKey ProduitUtiliseKey
        {
            get { return GetValue(ProduitUtiliseKeyProperty); }
            set { SetValue(ProduitUtiliseKeyProperty, value);}
        }

        #endregion ProduitUtiliseKey

        /// <summary>
        /// NrPieceLibelle : holds the Displayable value of NrPiece.
        /// </summary>
        [DependOn("NrPiece")]
        public string NrPieceLibelle
        {
            get
            {
                if((NrPiece > 0))
                {
                    // The number is formatted with the UI culture, matching the rest of the
                    // displayed text.
                    return (NrPiece.Value).ToString(CultureInfo.CurrentUICulture);
                }
                return null;
            }
        }
        /// <summary>
        /// NrOrdreLibelle V1:  : holds the Displayable value of NrOrdreFabrication.
        /// </summary>
        [DependOn("NrOrdreFabrication")]
        public string NrOrdreLibelle
        {
            get
            {
                if (!string.IsNullOrEmpty(NrOrdreFabrication))
                {
                    return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.NrOrdre", NrOrdreFabrication);
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// PourcentEcart V1:  : holds the Displayable value of VolUtilise and VolEcart.
        /// </summary>
        [DependOn("VolUtilise")]
        [DependOn("VolEcart")]
        public decimal PourcentEcart
        {
            get
            {
                // A zero used volume returns 0 instead of dividing by zero.
                if (this.VolUtilise.Value == 0)
                {
                    return 0;
                }
                // Math.Round on a decimal uses banker's rounding by default, which is the same
                // midpoint rule as decimal.Round above.
                return (Math.Round(100 * this.VolEcart / this.VolUtilise.Value, 2));
            }
        }

        #region ParamStock

        /// <summary>
        /// ParamStock Property
        /// </summary>
        public ParamStock ParamStock
        {
            get 
            {
               BusinessResult businessResult;
               ParamStock paramStock = ((IObjectProvider)Module).InstanceFor(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement(out businessResult);
               // This is checked before returning, so callers never receive a stock parameter that
               // came from a failed lookup.
               ThrowBusinessResult(businessResult);
               return paramStock;
            }
        }

        #endregion ParamStock

        #region HeureEnMinutes

        /// <summary>
        /// HeureEnMinutes Property
        /// </summary>
        public int? HeureEnMinutes
        {
            get { return GetValue(HeureEnMinutesProperty); }
            set { SetValue(HeureEnMinutesProperty, value);}
        }

        #endregion HeureEnMinutes

        /// <summary>
        /// MiseBtAdditionLibelle V1:  : holds the Displayable value of VolAddition, Liqueurs.Count and  ProduitsAdditionnels.Count.
        /// </summary>
        [DependOnUICulture]
        [DependOn("VolAddition")]
        [DependOn("Liqueurs.Count")]
        [DependOn("ProduitsAdditionnels.Count")]
        public string MiseBtAdditionLibelle
        {
            get
            {
                return MisesBtRules.GenererLibelleMiseBtAddition(this.UpdatingEntity, this.VolAddition);
            }
        }
        /// <summary>
        /// MiseBtDateLibelle : holds the Displayable value of the non-data-dependent value .
        /// </summary>
        public static string MiseBtDateLibelle
        {
            get
            {
                // Reads DtDebutVisibilite, so both must stay consistent with the cellar register
                // rule.
                return MisesBtRules.GenererLibelleMiseBtDate(DtDebutVisibilite == Visibility.Visible);
            }
        }
        /// <summary>
        /// Visibiliter de la donnée produit cuverie
        /// </summary>
        public static Visibility ProduitCuverieVisibilite
        {
            get
            {
                 if( InfosAppliUIContext.DefaultContext.ApplicationGC != LogicielGC.Cuverie)
                {
                    return Visibility.Collapsed;
                }
                 return Visibility.Visible;
            }
        }
        /// <summary>
        /// Visibiliter de la donnée produit GC
        /// </summary>
        public static Visibility ProduitGCVisibilite
        {
            get
            {
                // Always the opposite of ProduitCuverieVisibilite, so exactly one of the two
                // product fields is shown.
                return ProduitCuverieVisibilite != Visibility.Visible ? Visibility.Visible : Visibility.Collapsed; 
            }
        }
        /// <summary>
        /// EcartsPertesLiesRightType V2: Indique si la zone Ecart/Perte Lies est éditable.
        /// </summary>
        [DependOn("ProduitUtiliseId")]
        public RightType EcartsPertesLiesRightType
        {
            get
            {
                return RightTypeHelper.ReadOnlyToRightType(this.VinAlcUtilise != null && this.VinAlcUtilise.TypeVinAlcId == Parametre.ParametreCst.TypeVinAlcCode.Biere);
            }
        }
        /// <summary>
        /// BoutonEcartVisibilite V1:  : holds the Displayable value of VolEcart.
        /// </summary>
        [DependOn("VolEcart")]
        public Visibility BoutonEcartVisibilite
        {
            get
            {
                return this.BoolToVisibility((this.VolEcart != 0));
            }
        }
        /// <summary>
        /// ProduitUtiliseRightType V11: Indique si le produit utilisé est modifiable.
        /// </summary>
        [DependOn("ProduitUtiliseId")]
        [DependOn("MillesimeId")]
        [DependOn("AfficheArticleVrac")]
        public RightType ProduitUtiliseRightType
        {
            get
            {
                if (ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                {
                    return RightType.Hidden;
                }
                if (AfficheArticleVrac)
                {
                    return RightType.View;
                }
                // When not editing, the field is shown unless the used product is the parent
                // view's bulk product. When editing, it is shown only if the module finds a
                // commercial bulk product for this vintage. In both cases ParentView must be a
                // MisesBtUIView and Module a SaisieMisesBtModule, or the cast yields null and
                // throws.
                return RightTypeHelper.VisibilityToRightType(this.VinAlcUtilise != null && ((!this.IsEditing && !GuidHelper.IsEqual(ProduitUtiliseId, (this.ParentView as MisesBtUIView).VinAlcVracUtiliseId)) || (this.IsEditing && (Module as SaisieMisesBtModule).ExisterProduitCommercialVrac(this.VinAlcUtilise, MillesimeId))));
            }
        }
        /// <summary>
        /// HabillageVisibilite : holds the Displayable value of the non-data-dependent value .
        /// </summary>
        public static Visibility HabillageVisibilite
        {
            get
            {
                return InfosAppliUIContext.DefaultContext.EstLogicielCuve ?  Visibility.Collapsed : Visibility.Visible;
            }
        }
        /// <summary>
        /// DtDebutVisibilite : holds the Displayable value of the non-data-dependent value .
        /// </summary>
        public static Visibility DtDebutVisibilite
        {
            get
            {
                return !ApplicationRules.EstRegistreDeCave(InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif, InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.Registre) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Est gestion degré sur tire bouche.
        /// </summary>
        /// <returns>Booléen.</returns>
        private Visibility EstGestionDegreSurTireBoucheVisibilite()
        {
            bool miseSaisieTireBouche = ((SaisieMisesBtModule)Module).MiseSaisieTireBouche;
            // The stock setting AutoStockVinCondiCuvee is passed as the degree-on-tire-bouche
            // flag.
            bool estGestionDegreSurTireBouche = ParamStock.AutoStockVinCondiCuvee;
            return BoolToVisibility(MisesBtRules.EstGestionDegreSurTireBouche(miseSaisieTireBouche,
                                                                            estGestionDegreSurTireBouche,
                                                                            this.VinAlcUtilise));

        }


        /// <summary>
        /// IconeInformationDegreVisibilite V2: Visibilité de l'icone information tire-bouche dans la colonne de la grille des produits à miser.
        /// </summary>
        [DependOn("ProduitUtiliseId")]
        public Visibility IconeInformationDegreVisibilite
        {
            get
            {
                return EstGestionDegreSurTireBoucheVisibilite();
            }
        }
        /// <summary>
        /// ColonneDegreVisibilite V2: Visibilité de la Colonne de degré de la grille des produits à miser.
        /// </summary>
        [DependOn("ProduitUtiliseId")]
        public Visibility ColonneDegreVisibilite
        {
            get
            {
                return EstGestionDegreSurTireBoucheVisibilite();
            }
        }
        /// <summary>
        /// ColonneVolumeEnAlcoolPurVisibilite V1: Visibilité de Colonne VolumeEnAlcoolPur  de la grille des produits à miser et des mises BT .
        /// </summary>
        [DependOn("ProduitUtiliseId")]
        public Visibility ColonneVolumeEnAlcoolPurVisibilite
        {
            get
            {
                return EstGestionDegreSurTireBoucheVisibilite();
            }
        }
        /// <summary>
        /// MillesimeVracRightType V7: Indique si le vin ou le millésime à miser est en vrac est modifiable.
        /// </summary>
        [DependOn("ProduitUtiliseId")]
        [DependOn("OrdreFabricationId")]
        public RightType MillesimeVracRightType
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(OrdreFabricationId))
                {
                    return RightType.Edit;
                }
                return RightTypeHelper.ReadOnlyToRightType(this.VinAlcUtilise == null || !this.VinAlcUtilise.Millesime);
            }
        }

        /// <summary>
        /// VinAlcUtiliseRightType V6: Indique si le produit utilisé  est modifiable,quand un ordre colonne est sélectionné.
        /// </summary>
        [DependOn("OrdreFabricationId")]
        public RightType VinAlcUtiliseRightType
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(OrdreFabricationId))
                {
                    return RightType.Edit;
                }
                return RightType.View;
            }
        }
        /// <summary>
        /// CuveeRightType V4: Indique si la cuvée utilisée est modifiable.
        /// </summary>
        [DependOn("ProduitUtiliseId")]
        public RightType CuveeRightType
        {
            get
            {
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.VisibilityToRightType(VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.CuveeUtilise).Visible),
                                                       RightTypeHelper.ReadOnlyToRightType(this.FamArtUtilise == null || !this.FamArtUtilise.StockDetailCuvee));

            }
        }
        /// <summary>
        /// LotUtiliseRightType V2: Indique si le lot utilisé est modifiable en fonction de la récupétation d'un produit commercial.
        /// </summary>
        [DependOn("ProduitUtiliseId")]

        public RightType LotUtiliseRightType
        {
            get
            {
                return RightTypeHelper.ReadOnlyToRightType(this.ProduitUtilise == null);
            }
        }
        /// <summary>
        /// LigneMiseRightType V5: Indique si la ligne de mise obtenue est editable.
        /// </summary>
        [DependOn("MillesimeObtenuId")]
        [DependOn("ProduitObtenuId")]
        public RightType LigneMiseRightType
        {
            get
            {
                return RightTypeHelper.ReadOnlyToRightType(this.VinAlcObtenu == null || (this.VinAlcObtenu.Millesime && GuidHelper.IsNullOrEmpty(this.MillesimeObtenuId)));
            }
        }
        /// <summary>
        /// NomenclatureObtenuRightType V3: Visibiliter de la nomenclature.
        /// </summary>
        [DependOn("NrPiece")]
        public RightType NomenclatureObtenuRightType
        {
            get
            {
                if (ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif))
                {
                    return RightType.Hidden;
                }
                return RightTypeHelper.VisibilityToRightType(BoolToVisibility((((SaisieMisesBtModule)Module).MiseSaisieProduitCommercial && VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.NrNomenclatureObtenu).Visible == true)));
            }
        }

        /// <summary>
        /// ClientObtenuRightType V3: Visibiliter du client.
        /// </summary>
        [DependOn("NrPiece")]
        public RightType ClientObtenuRightType
        {
            get
            {
                if (ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif))
                {
                    return RightType.Hidden;
                }
                return RightTypeHelper.VisibilityToRightType(BoolToVisibility(((SaisieMisesBtModule)Module).MiseSaisieProduitCommercial && VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.ClientObtenu).Visible == true));
            }
        }

        /// <summary>
        /// DegreRightType V6: Indique si le champ dégré est modifiable.
        /// </summary>
        [DependOn("ProduitUtiliseId")]
        [DependOn("MillesimeId")]
        public RightType DegreRightType
        {
            get
            {
                if (ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) &&
                                                 VinAlcUtilise != null)
                {
                    if (Parametre.VinAlcRules.EstConcerneParAlcoolPur(this.VinAlcUtilise.TypeVinAlcId.GetValueOrDefault(), this.VinAlcUtilise.QualiteAlcId, this.VinAlcUtilise.DematLibelleFiscal))
                    {
                        return RightType.View;
                    }
                }
                // Read-only when there is no wine, when a vintage is required but missing, or when
                // the product is pure alcohol and the stock parameter UtilArtGererStockTirBou is
                // on.
                return RightTypeHelper.ReadOnlyToRightType(this.VinAlcUtilise == null || (this.VinAlcUtilise.Millesime && GuidHelper.IsNullOrEmpty(this.MillesimeId)) || (Parametre.VinAlcRules.EstConcerneParAlcoolPur(this.VinAlcUtilise.TypeVinAlcId.GetValueOrDefault(), this.VinAlcUtilise.QualiteAlcId, this.VinAlcUtilise.DematLibelleFiscal) && ParamStock.UtilArtGererStockTirBou));
            }
        }
        /// <summary>
        /// DepotReadOnlyRightType V20: Indique si le champ dépot est modifiable.
        /// </summary>
        [DependOn("Details[AnyItems].Quantite")]
        public RightType DepotReadOnlyRightType
        {
            get
            {
                if (Details.CurrentItem != null && Details.CurrentItem.Quantite != 0)
                {
                   return RightTypeHelper.ReadOnlyToRightType(true);
                }
                else
                {
                    foreach (MisesBtDetailsView detail in this.Details)
                    {
                        if (detail.Quantite != 0)
                        {
                            return RightTypeHelper.ReadOnlyToRightType(true);
                        }
                    }
                }
                return RightTypeHelper.ReadOnlyToRightType(false);
            }
        }
        /// <summary>
        /// CuveRightType V4: Indique si le champ Cuve est modifiable.
        /// </summary>
        [DependOn("ProduitUtiliseId")]
        [DependOn("MillesimeId")]
        public RightType CuveRightType
        {
            get
            {
                // A vintage-managed wine with no vintage chosen keeps the tank editable.
                if (this.ProduitUtilise == null || (this.VinAlcUtilise != null && this.VinAlcUtilise.Millesime && GuidHelper.IsNullOrEmpty(this.MillesimeId)))
                {
                    return RightType.Edit;
                }
                return RightType.View;
            }
        }
        /// <summary>
        /// ContenuVisibilite : holds the Displayable value of the non-data-dependent value .
        /// </summary>
        public static Visibility ContenuVisibilite
        {
            get
            {
                return ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// ContenantVisibilite : holds the Displayable value of the non-data-dependent value .
        /// </summary>
        public static Visibility ContenantVisibilite
        {
            get
            {
                return ApplicationRules.EstGCSeule(!InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// CodeContenantRightType : holds the Displayable value of the non-data-dependent value .
        /// </summary>
        public static RightType CodeContenantRightType
        {
            get
            {
                return ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) ? RightType.View : RightType.Hidden;
            }
        }

        /// <summary>
        /// CuveLiesRightType V6: Indique si la cuve des lies est éditable.
        /// </summary>
        [DependOn("VolLies")]
        public RightType CuveLiesRightType
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                {
                    if (this.VolLies != 0)
                    {
                        return RightType.View;
                    }
                    return RightType.Edit;
                }
                return RightType.Hidden;
            }
        }
        /// <summary>
        /// SyntheseVolumeVisibilite : holds the Displayable value of the non-data-dependent value .
        /// </summary>
        public static Visibility SyntheseVolumeVisibilite 
        {
            get 
            { 
                return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        /// <summary>
        /// SyntheseVolumeCuveVisibilite : holds the Displayable value of the non-data-dependent value .
        /// </summary>
        public static Visibility SyntheseVolumeCuveVisibilite
        {
            get
            {
                return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? Visibility.Visible : Visibility.Collapsed;
            }
        }


        /// <summary>
        /// Format d'affichage contenu contenant.
        /// </summary>
        public static FontWeight FontWeightContenant
        {
            get
            {
                return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? FontWeights.Bold : FontWeights.Normal;
            }
        }
        /// <summary>
        /// CollaborateurRightType : holds the Displayable value of the non-data-dependent value .
        /// </summary>
        public static RightType CollaborateurRightType
        {
            get
            {
                return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? RightType.View : RightType.Hidden;
            }
        }
        /// <summary>
        /// HeureRightType : holds the Displayable value of the non-data-dependent value .
        /// </summary>
        public RightType HeureRightType
        {
            get
            {
                if(InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                {
                    BusinessResult<Cuverie.Parametres.ParamIntervention> paramintervention = ((IObjectProvider)Module).InstanceFor(Cuverie.Parametres.ParametresDataProvider.DefaultDescription).ParamInterventionUIService.DonnerElement();
                    if(this.CheckBusinessResult(paramintervention))
                    {
                        if(paramintervention.Value == null || paramintervention.Value.UtiliserHeure == false)
                        {
                            return RightType.Hidden;
                        }
                        return RightType.View;
                    }
                }
                return RightType.Hidden;
            }
        }
        /// <summary>
        /// CommentaireLib : holds the Displayable value of the non-data-dependent value .
        /// </summary>
        public static string CommentaireLib
        {
            get
            {
                return ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) ? Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.Observations") : Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.Commentaire");
            }
        }
        /// <summary>
        /// PrestataireRightType V6: Indique la acessibilité du champ Prestataire.
        /// </summary>
        [DependOn("CollaborateurRightType")]
        public static RightType PrestataireRightType
        {
            get
            {
                return CollaborateurRightType == RightType.View ? RightType.Hidden : RightType.View;
            }
        }
        /// <summary>
        /// ContreEtiquette Visibility : Visibilité de la donnée ContreEtiquette
        /// </summary>
        public static Visibility ContreEtiquetteVisibility
        {
            get
            {
                // Shown only in the Spanish version, as is Destination.
                return InfosAppliUIContext.DefaultContext.EstAppliEspagne == true ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Destination Visibility V9: Visibilité de la donnée Destination
        /// </summary>
        public static Visibility DestinationVisibility
        {
            get
            {
                return InfosAppliUIContext.DefaultContext.EstAppliEspagne == true ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// QualiteVisibilite V6: Visibilité de la qualité.
        /// </summary>
        public static Visibility QualiteVisibilite
        {
            get
            {
                return InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// AccessibiliteFamilleDestination V5: Accessibilité des données appellation et de la motion du vin à élaborer.
        /// </summary>
        [DependOn("ProduitUtiliseId")]
        public RightType AccessibiliteFamilleDestination
        {
            get
            {
                return (this.VinAlcUtilise != null && (Parametre.VinAlcRules.EstVinDestineElaborationChampagne(this.VinAlcUtilise.InaoAppelationId.GetValueOrDefault()) && ApplicationRules.EstRegistreDeCave(InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif, InfosAppliUIContext.DefaultContext.ApplicationGC == LogicielGC.Registre))) ? RightType.View : RightType.Edit;
            }
        }
        /// <summary>
        /// CuveeObtenuAccessibilite V4: Accessibilite du lieu de elaboration en fonction du produit.
        /// </summary>
        [DependOn("ProduitObtenuId")]
        public RightType CuveeObtenuAccessibilite
        {
            get
            {
                RightType cuveeRightType = this.FamArtObtenue != null && this.FamArtObtenue.StockDetailCuvee ? RightType.View : RightType.Edit;
                return RightTypeHelper.GetMoreRestritive(this.AccessibiliteFamilleDestination, cuveeRightType);
            }
        }
        /// <summary>
        /// MillesimeDestinationAccessibilite V5: Accessibilite du Millesime du vin à élaborer avec la cave.
        /// </summary>
        [DependOn("ProduitObtenuId")]
        public RightType MillesimeDestinationAccessibilite
        {
            get
            {
                RightType millesimeRightType = this.VinAlcObtenu != null && this.VinAlcObtenu.Millesime ? RightType.View : RightType.Edit;
                return RightTypeHelper.GetMoreRestritive(this.AccessibiliteFamilleDestination, millesimeRightType);
            }
        }
        #endregion Properties

    }
}
