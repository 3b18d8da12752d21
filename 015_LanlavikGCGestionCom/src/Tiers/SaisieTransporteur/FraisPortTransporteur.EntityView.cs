using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    public partial class FraisPortTransporteurView
    {
	#region ViewProperties

	/// <summary>
        /// Describes the Entity association property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<FraisPortTransporteur, FraisPortTransporteurView> FraisPortTransporteurViewInstance = new EntityInstanceProperty<FraisPortTransporteur, FraisPortTransporteurView>();

	/// <summary>
        /// Describes the List association property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<FraisPortTransporteur, FraisPortTransporteurView, TaxeGazole, Lanlavik.GC.GestionCom.Tiers.SaisieTaxeGazole.TaxeGazoleView> ListeTaxesGazoleProperty = new EntityListProperty<FraisPortTransporteur, FraisPortTransporteurView, TaxeGazole, Lanlavik.GC.GestionCom.Tiers.SaisieTaxeGazole.TaxeGazoleView>("ListeTaxesGazole");

	/// <summary>
        /// Describes the List association property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<FraisPortTransporteur, FraisPortTransporteurView, ZoneGeographique, ZoneGeographiqueView> ListeZoneGeographiqueProperty = new EntityListProperty<FraisPortTransporteur, FraisPortTransporteurView, ZoneGeographique, ZoneGeographiqueView>("ListeZoneGeographique");

	/// <summary>
        /// Describes the Value property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FraisPortTransporteur, FraisPortTransporteurView, Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.UniteTransportEnum> UniteProperty = new EntityValueProperty<FraisPortTransporteur, FraisPortTransporteurView, Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.UniteTransportEnum>("Unite");

	/// <summary>
        /// Describes the Entity or Settlement association property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FraisPortTransporteur, FraisPortTransporteurView, FraisFixes, FraisFixesView> FraisFixeProperty = new EntityReferenceProperty<FraisPortTransporteur, FraisPortTransporteurView, FraisFixes, FraisFixesView>("FraisFixe");
	#endregion

	#region Resolved Properties

        /// <summary>
        /// Gets the ListeTaxesGazole View property associated with the ListeTaxesGazole collection property.
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Tiers.SaisieTaxeGazole.TaxeGazoleView> ListeTaxesGazole
        {
            get { return this.GetValue(FraisPortTransporteurView.ListeTaxesGazoleProperty); }
        }

        /// <summary>
        /// Gets the ListeZoneGeographique View property associated with the ListeZoneGeographique collection property.
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<ZoneGeographiqueView> ListeZoneGeographique
        {
            get { return this.GetValue(FraisPortTransporteurView.ListeZoneGeographiqueProperty); }
        }

        /// <summary>
        /// Gets or sets the Unite View property associated with the Unite property.
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.UniteTransportEnum Unite
        {
            get { return this.GetValue(FraisPortTransporteurView.UniteProperty); }
            set { this.SetValue(FraisPortTransporteurView.UniteProperty, value); }
        }

        /// <summary>
        /// Gets the FraisFixe View property associated with the FraisFixe property.
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public FraisFixesView FraisFixe
        {
            get { return this.GetValue(FraisPortTransporteurView.FraisFixeProperty); }
        }
	#endregion
    }
}
