namespace Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers
{
	using System;
	using System.Windows;
	using System.Windows.Media;
	using Lanlavik.Data;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Commands;
	using Lanlavik.Windows.Data.PropertyDescription;
	

	/// <summary>
	/// Classe de vue . Cette classe est dépendante de l'entité   <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe" />.
	/// Les notifications de changement des propriétés dérivées sont gérées à l'aide de l'attribut DependOnAttribute.
	/// </summary>
	public class FamilleTiersListeView : EntityViewBase<FamilleTiersListe>
	{
	#region Champs

		/// <summary>Définition de la propriété Code pour l'entité <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe" />.</summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.String> CodeProperty = new EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.String>("Code");

		/// <summary>Définition de la propriété FamilleClient pour l'entité <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe" />.</summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.Nullable<System.Boolean>> FamilleClientProperty = new EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.Nullable<System.Boolean>>("FamilleClient");

		/// <summary>Définition de la propriété FamilleFournisseur pour l'entité <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe" />.</summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.Nullable<System.Boolean>> FamilleFournisseurProperty = new EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.Nullable<System.Boolean>>("FamilleFournisseur");

		/// <summary>Définition de la propriété Id pour l'entité <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe" />.</summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.Guid> IdProperty = new EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.Guid>("Id");

		/// <summary>Définition de la propriété Inutilisable pour l'entité <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe" />.</summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.Nullable<System.Boolean>> InutilisableProperty = new EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.Nullable<System.Boolean>>("Inutilisable");

		/// <summary>Définition de la propriété Libelle pour l'entité <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe" />.</summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.String> LibelleProperty = new EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.String>("Libelle");

		/// <summary>Définition de la propriété Visibilite pour l'entité <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe" />.</summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.Nullable<System.Boolean>> VisibiliteProperty = new EntityValueProperty<FamilleTiersListe, FamilleTiersListeView, System.Nullable<System.Boolean>>("Visibilite");

		/// <summary>Définition de la propriété FamilleTiersListeViewInstance pour l'entité <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe" />.</summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<FamilleTiersListe, FamilleTiersListeView> FamilleTiersListeViewInstance = new EntityInstanceProperty<FamilleTiersListe, FamilleTiersListeView>();
		#endregion

	#region Propriétés

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe.Code" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String Code
		{
			get
			{
				return this.GetValue<System.String>(CodeProperty);
			}

			set
			{
				this.SetValue<System.String>(CodeProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe.FamilleClient" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> FamilleClient
		{
			get
			{
				return this.GetValue<System.Nullable<System.Boolean>>(FamilleClientProperty);
			}

			set
			{
				this.SetValue<System.Nullable<System.Boolean>>(FamilleClientProperty, value);
			}
		}

		[DependOn("FamilleClient")]
		public System.Windows.Media.ImageSource EstFamilleClientCoche
		{
            get
            {
                if (this.FamilleClient != null)
                {
                    if ((bool)this.FamilleClient)
                    {
                        return Application.Current.Resources["IconeValide"] as ImageSource;
                    }
                }
                return null;
            }
		}

		[DependOn("FamilleClient")]
		public string FamilleClientLibelle
		{
			get
			{
				if (this.FamilleClient != null)
				{
					if ((bool)this.FamilleClient)
					{
						return "1";
					}
				}
				return "0";
			}
		}

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe.FamilleFournisseur" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> FamilleFournisseur
		{
			get
			{
				return this.GetValue<System.Nullable<System.Boolean>>(FamilleFournisseurProperty);
			}

			set
			{
				this.SetValue<System.Nullable<System.Boolean>>(FamilleFournisseurProperty, value);
			}
		}

		[DependOn("FamilleFournisseur")]
		public System.Windows.Media.ImageSource EstFamilleFournisseurCoche
		{
            get
            {
                if (this.FamilleFournisseur != null)
                {
                    if ((bool)this.FamilleFournisseur)
                    {
                        return Application.Current.Resources["IconeValide"] as ImageSource;
                    }
                }
                return null;
            }
		}

		[DependOn("FamilleFournisseur")]
		public string FamilleFournisseurLibelle
		{
			get
			{
				if (this.FamilleFournisseur != null)
				{
					if ((bool)this.FamilleFournisseur)
					{
						return "1";
					}
				}
				return "0";
			}
		}

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe.Id" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get
			{
				return this.GetValue<System.Guid>(IdProperty);
			}

			set
			{
				this.SetValue<System.Guid>(IdProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe.Inutilisable" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> Inutilisable
		{
			get
			{
				return this.GetValue<System.Nullable<System.Boolean>>(InutilisableProperty);
			}

			set
			{
				this.SetValue<System.Nullable<System.Boolean>>(InutilisableProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe.Libelle" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String Libelle
		{
			get
			{
				return this.GetValue<System.String>(LibelleProperty);
			}

			set
			{
				this.SetValue<System.String>(LibelleProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la valeur de <see cref="Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers.FamilleTiersListe.Visibilite" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> Visibilite
		{
			get
			{
				return this.GetValue<System.Nullable<System.Boolean>>(VisibiliteProperty);
			}

			set
			{
				this.SetValue<System.Nullable<System.Boolean>>(VisibiliteProperty, value);
			}
		}

		[DependOn("Inutilisable")]
		[DependOn("Visibilite")]
		public string CouleurDuTexteDansListeDeNavigationFamilleTiers
		{
			get
			{
				if (this.Visibilite != null)
				{
					if (this.Visibilite == false && this.Inutilisable != null)
					{
						if (this.Inutilisable == false)
						{
							return "Green";
						}
					}
				}

				if (this.Inutilisable != null)
				{
					if (this.Inutilisable == true)
					{
						return "Blue";
					}
				}
				return "Black";
			}
		}

		#endregion
	}
}
