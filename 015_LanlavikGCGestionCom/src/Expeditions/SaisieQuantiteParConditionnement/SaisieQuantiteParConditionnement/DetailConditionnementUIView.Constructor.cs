namespace Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement.SaisieQuantiteParConditionnement
{
	/// <summary>
	/// This class is automatically generated from entity 'DetailConditionnementUI'
	/// Please do nor modify it, it could be overriden. If you want to add specific code on the view, please updates the designer.
	/// </summary>
	public partial class DetailConditionnementUIView
	{
		/// <summary> Create a new view instance </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DetailConditionnementUIView()
		{
			// Both handlers set QuantiteEqui75 with the same formula, so the value on first load
			// matches the value after later edits of Quantite.
			DetailConditionnementUIViewInstance.Initialized += new global::System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView>>(DetailConditionnementUIViewInstance_Initialized);
			QuantiteProperty.Changed += new global::System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView, global::System.Nullable<double>>>(QuantiteProperty_Changed);
		}

		/// <summary>
		/// Computes the 75 cl bottle equivalent when the entity instance is initialized. Example:
		/// Quantite 12 and Volume 1.5 give 12 * 1.5 / 0.75 = 24.
		/// </summary>
		private void DetailConditionnementUIViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView> e)
		{
			if (Quantite.HasValue)
			{
				if (Conditionnement.Volume.HasValue)
				{
					// Volume is cast to double before the multiplication, so the whole calculation
					// is done in double.
					QuantiteEqui75 = Quantite.Value * (double)Conditionnement.Volume.Value / 0.75;
					return;
				}
			}
			// If either the quantity or the volume is missing, the result is 0 rather than a value
			// left over from before.
			QuantiteEqui75 = 0;
		}

		/// <summary>
		/// Reacts to edits of Quantite after initialization, using the same rule as the Initialized
		/// handler.
		/// </summary>
		private void QuantiteProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView, global::System.Nullable<double>> e)
		{
			// The new quantity is read from this view's Quantite property, so each view uses
			// its own row's value.
			if (Quantite.HasValue)
			{
				if (Conditionnement.Volume.HasValue)
				{
					// Example: a new quantity of 6 with Volume 0.375 gives 6 * 0.375 / 0.75 = 3.
					QuantiteEqui75 = Quantite.Value * (double)Conditionnement.Volume.Value / 0.75;
					return;
				}
			}
			// Clearing the quantity, or having no volume, resets the equivalent to 0.
			QuantiteEqui75 = 0;
		}
	}
}
