using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using GenCode = System.CodeDom.Compiler.GeneratedCodeAttribute;
using Lanlavik.GC.GestionCom.Stock.SaisieParamStock;

namespace Lanlavik.GC.GestionCom.Stock.SaisieAssistantParamStock
{
    /// <summary>
    /// Vue pour l'entité ParamStock lors de la saisie en assitant.
    /// </summary>
    [GenCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public partial class ParamStockView: EntityViewBase<ParamStock>
    {
        /// <summary>
        /// Instance de l'entité ParamStock courante.
        /// </summary>
        public static readonly EntityInstanceProperty<ParamStock, ParamStockView> ParamStockViewInstance = new EntityInstanceProperty<ParamStock, ParamStockView>();

        #region Identifiants

        /// <summary>
        /// ID.
        /// </summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Guid> IdProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Guid>("Id");

        /// <summary>
        /// ID.
        /// </summary>
        public System.Guid Id
        {
            // Values are read and written through the shared property descriptor, not through a
            // field of this class.
            get { return this.GetValue<System.Guid>(IdProperty); }
            set { this.SetValue<System.Guid>(IdProperty, value); }
        }

        #endregion

        #region Propriétés Métier (Déclaration)
        
        /// <summary>Statut "Gestion de stock vrac en palettes" BO (True = Oui, False = Non).</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>> GestStockVracProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>>("GestStockVrac");
        
        /// <summary>Statut "Gestion de stock des bons de commande (BT33938)" (mis à jour au niveau du service après validation du stockView) (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>> GestStockBtComProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>>("GestStockBtCom");
        
        /// <summary>Gestion du stock en tirage bouché. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>> GestStockTirBouProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>>("GestStockTirBou");
        
        /// <summary>Auto. stocks tirage bouché de vin par condi cuvée. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>> AutoStockVinCondiCuveeProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>>("AutoStockVinCondiCuvee");
        
        /// <summary>Détail articles gérés en tirage bouché. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>> UtilArtGererStockTirBouProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>>("UtilArtGererStockTirBou");
        
        /// <summary>Stock physique en BT par fiscalité. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>> StockPhyBtParFiscaProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>>("StockPhyBtParFisca");
        
        /// <summary>Fiscalité du stock calculée avec mouvements. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>> CapsStockPhyAppoProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>>("CapsStockPhyAppo");
        
        /// <summary>Fiscalité du stock livraisons/ventes uniquement. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>> CapsStockPhyLivVteProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>>("CapsStockPhyLivVte");
        
        /// <summary>Emballage stock en saisie documentaire. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>> EmbalStockSaisieDocProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>>("EmbalStockSaisieDoc");
        
        /// <summary>Conditionnement stock en saisie documentaire. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>> CondiStockSaisieDocProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>>("CondiStockSaisieDoc");
        
        /// <summary>Palette stock en saisie documentaire. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>> PalStockSaisieDocProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>>("PalStockSaisieDoc");
        
        /// <summary>Format d'impression de l'étiquette. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, string> FormImpressionIdProperty = new EntityValueProperty<ParamStock, ParamStockView, string>("FormImpressionId");
        
        /// <summary>Nombre d'exemplaire(s) rattaché à l'étiquette. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<int>> NbExemplaireProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<int>>("NbExemplaire");
        
        /// <summary>Valorisation du stock. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>> ValorisationStockProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<bool>>("ValorisationStock");
        
        /// <summary>Type de calcul du PMPA. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, StockCst.TypeCalcPmpaEnum> TypeCalcPmpaProperty = new EntityValueProperty<ParamStock, ParamStockView, StockCst.TypeCalcPmpaEnum>("TypeCalcPmpa");
        
        /// <summary>Type de pmpa de fabrication vrac. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, StockCst.TypeValFabricationEnum> TypeValFabricationProperty = new EntityValueProperty<ParamStock, ParamStockView, StockCst.TypeValFabricationEnum>("TypeValFabrication");
        
        /// <summary>Edition simplifiée stock. (Déclaration)</summary>
        public static readonly EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Guid>> ParamEditionSimplIdProperty = new EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Guid>>("ParamEditionSimplId");
        
        #region Propriétés liées (Description)
        
        /// <summary>Edition simplifiée stock. (Déclaration)</summary>
        public static readonly EntityReferenceProperty<ParamStock, ParamStockView, ParamEditionSimpl, Lanlavik.GC.GestionCom.Stock.SaisieParamStock.ParamEditionSimplView> ParamEditionSimplProperty = new EntityReferenceProperty<ParamStock, ParamStockView, ParamEditionSimpl, Lanlavik.GC.GestionCom.Stock.SaisieParamStock.ParamEditionSimplView>("ParamEditionSimpl");
        
        #endregion
        #endregion

        #region Propriétés Métier (Accesseurs)

        /// <summary>Statut "Gestion de stock vrac en palettes" BO (True = Oui, False = Non).</summary>
        public System.Nullable<bool> GestStockVrac
        {
            // Nullable: null means the flag has never been set; code that reads .Value needs a set
            // value.
            get { return this.GetValue<System.Nullable<bool>>(GestStockVracProperty); }
            set { this.SetValue<System.Nullable<bool>>(GestStockVracProperty, value); }
        }

        /// <summary>Statut "Gestion de stock des bons de commande".</summary>
        public System.Nullable<bool> GestStockBtCom
        {
            // Filled in by the service after validation of the view, so it can still be null while
            // the wizard runs.
            get { return this.GetValue<System.Nullable<bool>>(GestStockBtComProperty); }
            set { this.SetValue<System.Nullable<bool>>(GestStockBtComProperty, value); }
        }

        /// <summary>Gestion du stock en tirage bouché.</summary>
        public System.Nullable<bool> GestStockTirBou
        {
            // Master flag for bottled stock handling; the choice handler sets it true for both
            // handling choices and false only for AucunTirBou.
            get { return this.GetValue<System.Nullable<bool>>(GestStockTirBouProperty); }
            set { this.SetValue<System.Nullable<bool>>(GestStockTirBouProperty, value); }
        }

        /// <summary>Auto. stocks tirage bouché de vin par condi cuvée.</summary>
        public System.Nullable<bool> AutoStockVinCondiCuvee
        {
            // Set only through the bottled stock choice, which never leaves it true together with
            // UtilArtGererStockTirBou.
            get { return this.GetValue<System.Nullable<bool>>(AutoStockVinCondiCuveeProperty); }
            set { this.SetValue<System.Nullable<bool>>(AutoStockVinCondiCuveeProperty, value); }
        }

        /// <summary>Détail articles gérés en tirage bouché.</summary>
        public System.Nullable<bool> UtilArtGererStockTirBou
        {
            // Checked second when the choice is rebuilt at initialisation, so it is used only when
            // AutoStockVinCondiCuvee is false.
            get { return this.GetValue<System.Nullable<bool>>(UtilArtGererStockTirBouProperty); }
            set { this.SetValue<System.Nullable<bool>>(UtilArtGererStockTirBouProperty, value); }
        }

        /// <summary>Stock physique en BT par fiscalité.</summary>
        public System.Nullable<bool> StockPhyBtParFisca
        {
            // Nullable flag with no handler in this view; whatever it holds is saved unchanged.
            get { return this.GetValue<System.Nullable<bool>>(StockPhyBtParFiscaProperty); }
            set { this.SetValue<System.Nullable<bool>>(StockPhyBtParFiscaProperty, value); }
        }

        /// <summary>Fiscalité du stock calculée avec mouvements.</summary>
        public System.Nullable<bool> CapsStockPhyAppo
        {
            // Written by the tax status choice and always the opposite of CapsStockPhyLivVte once
            // a choice has been made.
            get { return this.GetValue<System.Nullable<bool>>(CapsStockPhyAppoProperty); }
            set { this.SetValue<System.Nullable<bool>>(CapsStockPhyAppoProperty, value); }
        }

        /// <summary>Fiscalité du stock livraisons/ventes uniquement.</summary>
        public System.Nullable<bool> CapsStockPhyLivVte
        {
            // Read at initialisation only when CapsStockPhyAppo is false.
            get { return this.GetValue<System.Nullable<bool>>(CapsStockPhyLivVteProperty); }
            set { this.SetValue<System.Nullable<bool>>(CapsStockPhyLivVteProperty, value); }
        }

        /// <summary>Emballage stock en saisie documentaire.</summary>
        public System.Nullable<bool> EmbalStockSaisieDoc
        {
            get { return this.GetValue<System.Nullable<bool>>(EmbalStockSaisieDocProperty); }
            set { this.SetValue<System.Nullable<bool>>(EmbalStockSaisieDocProperty, value); }
        }

        /// <summary>Conditionnement stock en saisie documentaire.</summary>
        public System.Nullable<bool> CondiStockSaisieDoc
        {
            get { return this.GetValue<System.Nullable<bool>>(CondiStockSaisieDocProperty); }
            set { this.SetValue<System.Nullable<bool>>(CondiStockSaisieDocProperty, value); }
        }

        /// <summary>Palette stock en saisie documentaire.</summary>
        public System.Nullable<bool> PalStockSaisieDoc
        {
            get { return this.GetValue<System.Nullable<bool>>(PalStockSaisieDocProperty); }
            set { this.SetValue<System.Nullable<bool>>(PalStockSaisieDocProperty, value); }
        }

        /// <summary>Format d'impression de l'étiquette.</summary>
        public string FormImpressionId
        {
            // Kept as a string identifier, not as a reference property, so nothing here checks
            // that the format exists.
            get { return this.GetValue<string>(FormImpressionIdProperty); }
            set { this.SetValue<string>(FormImpressionIdProperty, value); }
        }

        /// <summary>Nombre d'exemplaire(s) rattaché à l'étiquette.</summary>
        public System.Nullable<int> NbExemplaire
        {
            // Nullable: null stands for an unset number of copies, not for zero.
            get { return this.GetValue<System.Nullable<int>>(NbExemplaireProperty); }
            set { this.SetValue<System.Nullable<int>>(NbExemplaireProperty, value); }
        }

        /// <summary>Valorisation du stock.</summary>
        public System.Nullable<bool> ValorisationStock
        {
            get { return this.GetValue<System.Nullable<bool>>(ValorisationStockProperty); }
            set { this.SetValue<System.Nullable<bool>>(ValorisationStockProperty, value); }
        }

        /// <summary>Type de calcul du PMPA.</summary>
        public StockCst.TypeCalcPmpaEnum TypeCalcPmpa
        {
            // Enum, not nullable: an unset value reads as the enum's default member.
            get { return this.GetValue<StockCst.TypeCalcPmpaEnum>(TypeCalcPmpaProperty); }
            set { this.SetValue<StockCst.TypeCalcPmpaEnum>(TypeCalcPmpaProperty, value); }
        }

        /// <summary>Type de pmpa de fabrication vrac.</summary>
        public StockCst.TypeValFabricationEnum TypeValFabrication
        {
            // Enum, not nullable: an unset value reads as the enum's default member.
            get { return this.GetValue<StockCst.TypeValFabricationEnum>(TypeValFabricationProperty); }
            set { this.SetValue<StockCst.TypeValFabricationEnum>(TypeValFabricationProperty, value); }
        }

        /// <summary>Edition simplifiée stock.</summary>
        public System.Nullable<System.Guid> ParamEditionSimplId
        {
            // Foreign key of ParamEditionSimpl; changing it is how the linked view is selected.
            get { return this.GetValue<System.Nullable<System.Guid>>(ParamEditionSimplIdProperty); }
            set { this.SetValue<System.Nullable<System.Guid>>(ParamEditionSimplIdProperty, value); }
        }

        /// <summary>Edition simplifiée stock.</summary>
        public Lanlavik.GC.GestionCom.Stock.SaisieParamStock.ParamEditionSimplView ParamEditionSimpl
        {
            // Read-only: the linked view is resolved from ParamEditionSimplId, so assign the
            // identifier to change it.
            get { return this.GetValue<Lanlavik.GC.GestionCom.Stock.SaisieParamStock.ParamEditionSimplView>(ParamEditionSimplProperty); }
        }

        #endregion
    }
}
