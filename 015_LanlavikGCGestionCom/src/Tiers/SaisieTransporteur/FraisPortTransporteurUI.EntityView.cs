using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    public partial class FraisPortTransporteurUIView
    {
	#region ViewProperties

	/// <summary>
        /// Describes the Entity association property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<FraisPortTransporteurUI, FraisPortTransporteurUIView> FraisPortTransporteurUIViewInstance = new EntityInstanceProperty<FraisPortTransporteurUI, FraisPortTransporteurUIView>();

	/// <summary>
        /// Describes the List Primitive association property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<FraisPortTransporteurUI, FraisPortTransporteurUIView, string> ListeZonesTarifairesProperty = new EntityListPrimitiveProperty<FraisPortTransporteurUI, FraisPortTransporteurUIView, string>("ListeZonesTarifaires");

	/// <summary>
        /// Describes the List association property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<FraisPortTransporteurUI, FraisPortTransporteurUIView, TrancheQuantiteTarifTransporteurUI, TrancheQuantiteTarifTransporteurUIView> TrancheQuantiteTarifTransporteurUIProperty = new EntityListProperty<FraisPortTransporteurUI, FraisPortTransporteurUIView, TrancheQuantiteTarifTransporteurUI, TrancheQuantiteTarifTransporteurUIView>("TrancheQuantiteTarifTransporteurUI");

	/// <summary>
        /// Describes the Entity or Settlement association property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FraisPortTransporteurUI, FraisPortTransporteurUIView, FraisPortTransporteur, FraisPortTransporteurView> FraisPortTransporteurProperty = new EntityReferenceProperty<FraisPortTransporteurUI, FraisPortTransporteurUIView, FraisPortTransporteur, FraisPortTransporteurView>("FraisPortTransporteur");
	#endregion

	#region Resolved Properties

        /// <summary>
        /// Gets or sets the ListeZonesTarifaires View property associated with the ListeZonesTarifaires property.
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<string> ListeZonesTarifaires
        {
            get { return this.GetValue(FraisPortTransporteurUIView.ListeZonesTarifairesProperty); }
            set { this.SetValue(FraisPortTransporteurUIView.ListeZonesTarifairesProperty, value); }
        }

        /// <summary>
        /// Gets the TrancheQuantiteTarifTransporteurUI View property associated with the TrancheQuantiteTarifTransporteurUI collection property.
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<TrancheQuantiteTarifTransporteurUIView> TrancheQuantiteTarifTransporteurUI
        {
            get { return this.GetValue(FraisPortTransporteurUIView.TrancheQuantiteTarifTransporteurUIProperty); }
        }

        /// <summary>
        /// Gets the FraisPortTransporteur View property associated with the FraisPortTransporteur property.
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public FraisPortTransporteurView FraisPortTransporteur
        {
            get { return this.GetValue(FraisPortTransporteurUIView.FraisPortTransporteurProperty); }
        }
	#endregion
    }
}
