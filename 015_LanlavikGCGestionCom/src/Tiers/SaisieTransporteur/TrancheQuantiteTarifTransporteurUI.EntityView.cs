using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    public partial class TrancheQuantiteTarifTransporteurUIView
    {
	#region ViewProperties

	/// <summary>
        /// Describes the Entity association property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TrancheQuantiteTarifTransporteurUI, TrancheQuantiteTarifTransporteurUIView> TrancheQuantiteTarifTransporteurUIViewInstance = new EntityInstanceProperty<TrancheQuantiteTarifTransporteurUI, TrancheQuantiteTarifTransporteurUIView>();

	/// <summary>
        /// Describes the Value property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TrancheQuantiteTarifTransporteurUI, TrancheQuantiteTarifTransporteurUIView, Nullable<bool>> ForfaitProperty = new EntityValueProperty<TrancheQuantiteTarifTransporteurUI, TrancheQuantiteTarifTransporteurUIView, Nullable<bool>>("Forfait");

	/// <summary>
        /// Describes the Value property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TrancheQuantiteTarifTransporteurUI, TrancheQuantiteTarifTransporteurUIView, Nullable<double>> QuantiteProperty = new EntityValueProperty<TrancheQuantiteTarifTransporteurUI, TrancheQuantiteTarifTransporteurUIView, Nullable<double>>("Quantite");

	/// <summary>
        /// Describes the List association property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<TrancheQuantiteTarifTransporteurUI, TrancheQuantiteTarifTransporteurUIView, TarifsTransporteurUI, TarifsTransporteurUIView> TarifsTransporteurProperty = new EntityListProperty<TrancheQuantiteTarifTransporteurUI, TrancheQuantiteTarifTransporteurUIView, TarifsTransporteurUI, TarifsTransporteurUIView>("TarifsTransporteur");
	#endregion

	#region Resolved Properties

        /// <summary>
        /// Gets or sets the Forfait View property associated with the Forfait property.
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> Forfait
        {
            get { return this.GetValue(TrancheQuantiteTarifTransporteurUIView.ForfaitProperty); }
            set { this.SetValue(TrancheQuantiteTarifTransporteurUIView.ForfaitProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Quantite View property associated with the Quantite property.
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> Quantite
        {
            get { return this.GetValue(TrancheQuantiteTarifTransporteurUIView.QuantiteProperty); }
            set { this.SetValue(TrancheQuantiteTarifTransporteurUIView.QuantiteProperty, value); }
        }

        /// <summary>
        /// Gets the TarifsTransporteur View property associated with the TarifsTransporteur collection property.
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<TarifsTransporteurUIView> TarifsTransporteur
        {
            get { return this.GetValue(TrancheQuantiteTarifTransporteurUIView.TarifsTransporteurProperty); }
        }
	#endregion
    }
}
