using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    public partial class TarifsTransporteurUIView
    {
	#region ViewProperties

	/// <summary>
        /// Describes the Entity association property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TarifsTransporteurUI, TarifsTransporteurUIView> TarifsTransporteurUIViewInstance = new EntityInstanceProperty<TarifsTransporteurUI, TarifsTransporteurUIView>();

	/// <summary>
        /// Describes the Value property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TarifsTransporteurUI, TarifsTransporteurUIView, Nullable<double>> MontantProperty = new EntityValueProperty<TarifsTransporteurUI, TarifsTransporteurUIView, Nullable<double>>("Montant");

	/// <summary>
        /// Describes the Value property
	/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TarifsTransporteurUI, TarifsTransporteurUIView, string> ZoneTarifaireProperty = new EntityValueProperty<TarifsTransporteurUI, TarifsTransporteurUIView, string>("ZoneTarifaire");
	#endregion

	#region Resolved Properties

        /// <summary>
        /// Gets or sets the Montant View property associated with the Montant property.
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> Montant
        {
            get { return this.GetValue(TarifsTransporteurUIView.MontantProperty); }
            set { this.SetValue(TarifsTransporteurUIView.MontantProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ZoneTarifaire View property associated with the ZoneTarifaire property.
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ZoneTarifaire
        {
            get { return this.GetValue(TarifsTransporteurUIView.ZoneTarifaireProperty); }
            set { this.SetValue(TarifsTransporteurUIView.ZoneTarifaireProperty, value); }
        }
	#endregion
    }
}
