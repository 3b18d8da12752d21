namespace Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers
{
	using Lanlavik.Data;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Commands;
	using Lanlavik.Windows.Data.PropertyDescription;
	

	/// <summary>
	/// Classe de vue . Cette classe est dépendante de l'entité   <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListeFiltre" />.
	/// </summary>
	public class FamilleTiersListeFiltreView : EntityViewBase<FamilleTiersListeFiltre>
	{
	#region Champs

		/// <summary>Définition de la propriété FiltreUtilisable pour l'entité <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListeFiltre" />.</summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FamilleTiersListeFiltre, FamilleTiersListeFiltreView, System.Nullable<System.Boolean>> FiltreUtilisableProperty = new EntityValueProperty<FamilleTiersListeFiltre, FamilleTiersListeFiltreView, System.Nullable<System.Boolean>>("FiltreUtilisable");

		/// <summary>Définition de la propriété FiltreVisibilite pour l'entité <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListeFiltre" />.</summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FamilleTiersListeFiltre, FamilleTiersListeFiltreView, System.Nullable<System.Boolean>> FiltreVisibiliteProperty = new EntityValueProperty<FamilleTiersListeFiltre, FamilleTiersListeFiltreView, System.Nullable<System.Boolean>>("FiltreVisibilite");

		/// <summary>Définition de la propriété FamilleTiersListeFiltreViewInstance pour l'entité <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListeFiltre" />.</summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<FamilleTiersListeFiltre, FamilleTiersListeFiltreView> FamilleTiersListeFiltreViewInstance = new EntityInstanceProperty<FamilleTiersListeFiltre, FamilleTiersListeFiltreView>();
		#endregion

	#region Propriétés

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListeFiltre.FiltreUtilisable" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> FiltreUtilisable
		{
			get
			{
				return this.GetValue<System.Nullable<System.Boolean>>(FiltreUtilisableProperty);
			}

			set
			{
				this.SetValue<System.Nullable<System.Boolean>>(FiltreUtilisableProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListeFiltre.FiltreVisibilite" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> FiltreVisibilite
		{
			get
			{
				return this.GetValue<System.Nullable<System.Boolean>>(FiltreVisibiliteProperty);
			}

			set
			{
				this.SetValue<System.Nullable<System.Boolean>>(FiltreVisibiliteProperty, value);
			}
		}

		#endregion
	}
}
