using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieRepartitionFraisPort
{
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public partial class RepartitionFraisPortUIView : Lanlavik.Windows.Data.EntityViewBase<RepartitionFraisPortUI>
	{
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RepartitionFraisPortUI, RepartitionFraisPortUIView> RepartitionFraisPortUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RepartitionFraisPortUI, RepartitionFraisPortUIView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepartitionFraisPortUI, RepartitionFraisPortUIView, string> LibelleTransporteurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepartitionFraisPortUI, RepartitionFraisPortUIView, string>("LibelleTransporteur");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepartitionFraisPortUI, RepartitionFraisPortUIView, double?> TotalHTProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepartitionFraisPortUI, RepartitionFraisPortUIView, double?>("TotalHT");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<RepartitionFraisPortUI, RepartitionFraisPortUIView, RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView> DetailsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<RepartitionFraisPortUI, RepartitionFraisPortUIView, RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView>("Details");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LibelleTransporteur
		{
			get
			{
				return this.GetValue<string>(LibelleTransporteurProperty);
			}
			set
			{
				this.SetValue<string>(LibelleTransporteurProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public double? TotalHT
		{
			get
			{
				return this.GetValue<double?>(TotalHTProperty);
			}
			set
			{
				this.SetValue<double?>(TotalHTProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<RepartitionFraisPortDetailUIView> Details
		{
			get
			{
				return this.GetValue<Lanlavik.Windows.Data.ListView<RepartitionFraisPortDetailUIView>>(DetailsProperty);
			}
		}
	}
}
