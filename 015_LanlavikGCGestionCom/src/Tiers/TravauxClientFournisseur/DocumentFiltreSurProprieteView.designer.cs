namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    public class DocumentFiltreSurProprieteView: Lanlavik.Windows.Data.EntityViewBase< Lanlavik.GC.GestionCom.Tiers.DocumentFiltreSurPropriete>
    {
        #region InstanceProperty
    
        /// <summary>
        /// Description de propriété DocumentFiltreSurProprieteViewInstance
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.DocumentFiltreSurPropriete, DocumentFiltreSurProprieteView> DocumentFiltreSurProprieteViewInstance 
            = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.DocumentFiltreSurPropriete, DocumentFiltreSurProprieteView>();
      
		#endregion
		
		#region Properties

        /// <summary>
        /// Description de propriété QuantiteAFiltrer
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.DocumentFiltreSurPropriete, DocumentFiltreSurProprieteView, System.Nullable<System.Double>> QuantiteAFiltrerProperty 
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.DocumentFiltreSurPropriete, DocumentFiltreSurProprieteView, System.Nullable<System.Double>>("QuantiteAFiltrer");
        
        /// <summary>
        /// Description de propriété FiltreProprieteDocument
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.DocumentFiltreSurPropriete, DocumentFiltreSurProprieteView, System.Nullable<Lanlavik.GC.GestionCom.Tiers.TravauxTiersCritereFiltreDocumentEnum>> FiltreProprieteDocumentProperty 
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.DocumentFiltreSurPropriete, DocumentFiltreSurProprieteView, System.Nullable<Lanlavik.GC.GestionCom.Tiers.TravauxTiersCritereFiltreDocumentEnum>>("FiltreProprieteDocument");
        
        /// <summary>
        /// Description de propriété FiltreProprieteSupInf
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.DocumentFiltreSurPropriete, DocumentFiltreSurProprieteView, System.Nullable<Lanlavik.GC.GestionCom.Tiers.TravauxTiersComparaisonSupInfEnum>> FiltreProprieteSupInfProperty 
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.DocumentFiltreSurPropriete, DocumentFiltreSurProprieteView, System.Nullable<Lanlavik.GC.GestionCom.Tiers.TravauxTiersComparaisonSupInfEnum>>("FiltreProprieteSupInf");
        
        #endregion
        
        #region PropertiesAccessor
        
        /// <summary>
        /// Obtient ou définit la valeur de QuantiteAFiltrer. 
        /// </summary>
        public System.Nullable<System.Double> QuantiteAFiltrer
        {
            get
            {
                return this.GetValue(QuantiteAFiltrerProperty);
            }
			set
			{
                this.SetValue(QuantiteAFiltrerProperty, value);
			}
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de FiltreProprieteDocument. 
        /// </summary>
        public System.Nullable<Lanlavik.GC.GestionCom.Tiers.TravauxTiersCritereFiltreDocumentEnum> FiltreProprieteDocument
        {
            get
            {
                return this.GetValue(FiltreProprieteDocumentProperty);
            }
			set
			{
                this.SetValue(FiltreProprieteDocumentProperty, value);
			}
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de FiltreProprieteSupInf. 
        /// </summary>
        public System.Nullable<Lanlavik.GC.GestionCom.Tiers.TravauxTiersComparaisonSupInfEnum> FiltreProprieteSupInf
        {
            get
            {
                return this.GetValue(FiltreProprieteSupInfProperty);
            }
			set
			{
                this.SetValue(FiltreProprieteSupInfProperty, value);
			}
        }
        
        #endregion
    }
}
