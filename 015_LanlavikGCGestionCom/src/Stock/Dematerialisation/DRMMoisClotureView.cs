#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Stock.Dematerialisation
{
    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    /// <summary>
    /// Implements the <see cref="DRMMoisCloture" /> view synthesis.
    /// </summary>
    [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class DRMMoisClotureView : EntityViewBase<DRMMoisCloture>
    {
        
        /// <summary>
        /// The <see cref="DRMMoisCloture" /> entity synthesis instance.
        /// </summary>
        public static readonly EntityInstanceProperty<DRMMoisCloture, DRMMoisClotureView> DRMMoisClotureViewInstance = new EntityInstanceProperty<DRMMoisCloture, DRMMoisClotureView>();
        
        /// <summary>
        /// The DRMMoisCloture.Mois property synthesis definition.
        /// </summary>
        public static readonly EntityValueProperty<DRMMoisCloture, DRMMoisClotureView, System.Nullable<System.DateTime>> MoisProperty = new EntityValueProperty<DRMMoisCloture, DRMMoisClotureView, System.Nullable<System.DateTime>>("Mois");
        
        /// <summary>
        /// The DRMMoisCloture.MoisLib property synthesis definition.
        /// </summary>
        public static readonly EntityValueProperty<DRMMoisCloture, DRMMoisClotureView, string> MoisLibProperty = new EntityValueProperty<DRMMoisCloture, DRMMoisClotureView, string>("MoisLib");
        
        /// <summary>
        /// Retrieves or sets the DRMMoisCloture.Mois synthesis property.
        /// </summary>
        public System.Nullable<System.DateTime> Mois
        {
            get
            {
                return this.GetValue(MoisProperty);
            }
            set
            {
                this.SetValue(MoisProperty, value);
            }
        }
        
        /// <summary>
        /// Retrieves or sets the DRMMoisCloture.MoisLib synthesis property.
        /// </summary>
        public string MoisLib
        {
            get
            {
                return this.GetValue(MoisLibProperty);
            }
            set
            {
                this.SetValue(MoisLibProperty, value);
            }
        }
    }
}

#pragma warning restore 1591
