using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Exposition;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.GC.Common.Selection;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.TPV.SaisieRemisePied
{
	/// <summary>
	/// Vue relative à la saisie de la remise généré à partir d'une facture issue de la TPV
	/// </summary>
    public class RemiseUIView : EntityViewBase<RemiseUI>
	{
		/// <summary>
		/// Reentrancy guard shared by rate and amount: setting one from the other would otherwise
		/// fire the other's Changed handler and loop.
		/// </summary>
		private static readonly State MontantRemiseChangedState = new State("MontantRemiseChangedState");

		#region Constructeur

		/// <summary>
		/// Constructeur de la vue.
		/// </summary>
		public RemiseUIView()
		{
			// Rate and amount each recompute the other; the Changing handlers validate before
			// either value is accepted.
			TauxProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<RemiseUI, RemiseUIView, double?>>(TauxProperty_Changed);
			TauxProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<RemiseUI, RemiseUIView, double?>>(TauxProperty_Changing);
			MontantRemiseProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<RemiseUI, RemiseUIView, decimal?>>(MontantRemiseProperty_Changed);
			MontantRemiseProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<RemiseUI, RemiseUIView, decimal?>>(MontantRemiseProperty_Changing);

			// Currency formatting is applied once the instance is initialized.
			RemiseUIViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<RemiseUI, RemiseUIView>>(RemiseUIViewInstance_Initialized);
            RemiseUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<RemiseUI, RemiseUIView>>(RemiseUIViewInstance_SetDefaultValues);
		}

		/// <summary>
		/// Controle du montant de remise saisi par l'utilisateur
		/// </summary>
		/// <param name="sender">L'expediteur</param>
		/// <param name="e">Les arguments</param>
		private void MontantRemiseProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemiseUI, RemiseUIView, decimal?> e)
		{
            // A null proposed value fails both comparisons below, so it raises no violation.
            decimal? montantRemise = e.ProposedValue;
            // MontantSansRemise must be set before input is checked, or every positive amount
            // exceeds zero.
            decimal montantSansRemise = this.MontantSansRemise;
			// lorsque le montant de remise dépasse le montant de la facture
            if (montantRemise > montantSansRemise)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[MontantRemiseProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.RemisePied.MontantSup,
                    BusinessViolationLevel.Error,
                    BusinessErrorResGestionCom.RemisePied.MontantSup);
            }
			// Both checks can be recorded independently; an amount cannot be above the total and
			// negative at once.
			if (montantRemise < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[MontantRemiseProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.RemisePied.MontantInf,
                    BusinessViolationLevel.Error,
                    BusinessErrorResGestionCom.RemisePied.MontantInf);
            }
		}

		/// <summary>
        /// Calcul du taux de remise saisi par l'utilisateur
		/// </summary>
		/// <param name="sender">L'expediteur</param>
		/// <param name="e">Les arguments</param>
		private void MontantRemiseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RemiseUI, RemiseUIView, decimal?> e)
		{
			// Returns when this change came from TauxProperty_Changed, stopping the rate from
			// being recomputed from its own rounded result.
			if (e.EntityView.Module.States.IsActive(MontantRemiseChangedState))
			{
				return;
			}
			e.EntityView.Module.States.Include(MontantRemiseChangedState);
			try
			{
				// A cleared amount also clears the rate.
				e.EntityView.Taux = e.CurrentValue.HasValue ? DocumentRules.CalculerPourcentageRemise(this.MontantSansRemise, e.CurrentValue.Value) : (double?)null;
			}
			finally
			{
				// Cleared in finally so an exception cannot leave both properties permanently
				// unsynchronised.
				e.EntityView.Module.States.Exclude(MontantRemiseChangedState);
			}
		}


		/// <summary>
		/// Calcul du montant de la remise saisi par l'utilisateur
		/// </summary>
		/// <param name="sender">L'expediteur</param>
		/// <param name="e">Les arguments</param>
        private void TauxProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RemiseUI, RemiseUIView, double?> e)
		{
			if (e.EntityView.Module.States.IsActive(MontantRemiseChangedState))
			{
				return;
			}
			e.EntityView.Module.States.Include(MontantRemiseChangedState);
			try
			{
				// Amount is rounded to 2 places, e.g. 12.5% of 99.99 gives 12.49875, stored as
				// 12.50; the rate is not recomputed from it thanks to the guard.
				e.EntityView.MontantRemise = e.CurrentValue.HasValue ? Math.Round(Math.RoundKind.ToNearest, DocumentRules.CalculerMontantRemise(e.CurrentValue.Value, this.MontantSansRemise), 2) : (decimal?)null;
			}
			finally
			{
				e.EntityView.Module.States.Exclude(MontantRemiseChangedState);
			}
		}

        /// <summary>
		/// Controle du taux de remise saisi par l'utilisateur
        /// </summary>
        /// <param name="sender">L'expediteur</param>
        /// <param name="e">Les arguments</param>
        private void TauxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemiseUI, RemiseUIView, double?> e)
        {
            double? taux = e.ProposedValue;
			// Rate must lie in 0..100 inclusive; null passes since both comparisons are false.
			if (taux < 0 || taux > 100)
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[TauxProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.RemisePied.Taux,
                    BusinessViolationLevel.Error,
                    BusinessErrorResGestionCom.RemisePied.Taux);
        }

        /// <summary>
        /// Montant sans remise pour la facture
        /// </summary>
        public decimal MontantSansRemise { get; set; }
        
		/// <summary>
        /// Instance du CommonDataProvider
		/// </summary>
        public CommonDataProvider CommonDataProvider
        {
            // Resolved on each access from the module, not cached.
            get { return base.Module.InstanceFor(CommonDataProvider.DefaultDescription); }
        }

		/// <summary>
		/// Symbole de la devise
		/// </summary>
		public string SymboleDevise
		{
			get { 
				BusinessResult ResultatAppel;
				Devise devise = this.Module.InstanceFor(DeviseUIService.DefaultDescription).DonnerDeviseCourante(out ResultatAppel);
				// Falls back to an empty symbol when the call fails or no current currency exists.
				return (ResultatAppel.IsSuccess && devise != null) ? devise.Symbole : string.Empty;
			}
		}
        #endregion

		#region Taux
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Documents.RemiseUI, RemiseUIView, double?> TauxProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Documents.RemiseUI, RemiseUIView, double?>("Taux");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public double? Taux
		{
			get
			{
				return GetValue(TauxProperty);
			}
			set
			{
				SetValue(TauxProperty, value);
			}
		}
		#endregion

		#region MontantRemise
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Documents.RemiseUI, RemiseUIView, decimal?> MontantRemiseProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Documents.RemiseUI, RemiseUIView, decimal?>("MontantRemise");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? MontantRemise
		{
			get
			{
				return GetValue(MontantRemiseProperty);
			}
			set
			{
				SetValue(MontantRemiseProperty, value);
			}
		}
		#endregion

		#region Montant
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Documents.RemiseUI, RemiseUIView, decimal?> MontantProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Documents.RemiseUI, RemiseUIView, decimal?>("Montant");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? Montant
		{
			get
			{
				return GetValue(MontantProperty);
			}
			set
			{
				SetValue(MontantProperty, value);
			}
		}
		#endregion

		#region Evenements de l'ihm.
		#region Evenements des instances de classe
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Documents.RemiseUI, RemiseUIView> RemiseUIViewInstance = new EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Documents.RemiseUI, RemiseUIView>();
		#endregion

		/// <summary>
		/// Evenement lors de l'initialisation de l'instance de la classe
		/// </summary>
		/// <param name="sender">L'expediteur</param>
		/// <param name="e">Les arguments</param>
		private void RemiseUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<RemiseUI, RemiseUIView> e)
		{
			BusinessResult businessResult;
			//Récupérer la devise courante.
			Devise deviseCourante = CommonDataProvider.DeviseUIService.DonnerDeviseCourante(out businessResult);
			//Tester si le résultat est bon
			if (businessResult.IsSuccess)
			{
				//Mettre le taux d'utilisation de la devise courante par le formatage de type monétaire.
				MontantRemiseProperty.FormatText = StringFormatHelperGC.FormatTextMonetaire(deviseCourante, false);
                // The rate gets the same monetary formatting as the amount, so it shows the
                // currency's decimal places.
                TauxProperty.FormatText = StringFormatHelperGC.FormatTextMonetaire(deviseCourante, false); 

			}
			//Lancer l'exception si le résultat n'est pas bon.
			base.ThrowBusinessResult(businessResult);
		}

        /// <summary>
        /// Marks every new instance as recordable by default.
        /// </summary>
        private void RemiseUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RemiseUI, RemiseUIView> e)
        {
            //Par défaut les entités sont enregistrables.
            e.IsRecordable = true;
        }


		#endregion
	}
	
}
