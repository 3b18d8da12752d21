using Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;

/// <summary>
/// Valeurs de filtre de lookup de Transporteur. 
/// </summary>
namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    /// <summary>
    /// View d'un objet métier TransporteurLookupFilter.
    /// </summary>
    public class TransporteurLookupFilterView : EntityViewBase<TransporteurLookupFilter>
    {
        // properties and fields
        //-----------------------

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TransporteurLookupFilter, TransporteurLookupFilterView> TransporteurLookupFilterViewInstance = new EntityInstanceProperty<TransporteurLookupFilter, TransporteurLookupFilterView>();
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurLookupFilter, TransporteurLookupFilterView, bool?> AfficherTiersInutilisablesProperty = new EntityValueProperty<TransporteurLookupFilter, TransporteurLookupFilterView, bool?>("AfficherTiersInutilisables");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurLookupFilter, TransporteurLookupFilterView, bool?> AfficherTiersNonVisiblesProperty = new EntityValueProperty<TransporteurLookupFilter, TransporteurLookupFilterView, bool?>("AfficherTiersNonVisibles");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurLookupFilter, TransporteurLookupFilterView, string> CodeProperty = new EntityValueProperty<TransporteurLookupFilter, TransporteurLookupFilterView, string>("Code");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurLookupFilter, TransporteurLookupFilterView, string> LibelleProperty = new EntityValueProperty<TransporteurLookupFilter, TransporteurLookupFilterView, string>("Libelle");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TransporteurLookupFilter, TransporteurLookupFilterView, bool?> LookupLanceeDepuisSaisiePropresTiersProperty = new EntityValueProperty<TransporteurLookupFilter, TransporteurLookupFilterView, bool?>("LookupLanceeDepuisSaisiePropresTiers");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? AfficherTiersInutilisables
        {
            get 
            { 
                return base.GetValue<bool?>(AfficherTiersInutilisablesProperty); 
            }
            set
            {
                base.SetValue<bool?>(AfficherTiersInutilisablesProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? AfficherTiersNonVisibles
        {
            get 
            { 
                return base.GetValue<bool?>(AfficherTiersNonVisiblesProperty); 
            }
            set
            {
                base.SetValue<bool?>(AfficherTiersNonVisiblesProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get 
            { 
                return base.GetValue<string>(CodeProperty); 
            }
            set
            {
                base.SetValue<string>(CodeProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get 
            { 
                return base.GetValue<string>(LibelleProperty); 
            }
            set
            {
                base.SetValue<string>(LibelleProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? LookupLanceeDepuisSaisiePropresTiers
        {
            get 
            { 
                return base.GetValue<bool?>(LookupLanceeDepuisSaisiePropresTiersProperty); 
            }
            set
            {
                base.SetValue<bool?>(LookupLanceeDepuisSaisiePropresTiersProperty, value);
            }
        }
        
    }
}
