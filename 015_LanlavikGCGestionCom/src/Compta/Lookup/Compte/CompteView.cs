#region using declarations

using System.Windows.Media;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Compta;

#endregion

namespace Lanlavik.GC.GestionCom.Compta.Lookup.Compte
{
	/// <summary>
	/// The view on the <c>Compte</c> business entity
	/// </summary>
	/// <seealso cref="Lanlavik.GC.GestionCom.Compta.Compte"/>
	public class CompteView : EntityViewBase<Lanlavik.GC.GestionCom.Compta.Compte>
	{
		#region EntityInstanceReference

		/// <summary>
		/// Property to access the business entity instance object.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView> CompteViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView>();

		#endregion

		#region Properties

		/// <summary>
		/// Property description on the <c>Societe</c> view object property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView, System.Guid> SocieteProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView, System.Guid>("Societe");
		/// <summary>
		/// Gets or sets the value of the view object property <c>Societe</c>.
		/// <summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Societe
		{
			get { return GetValue(SocieteProperty); }
			set { SetValue(SocieteProperty, value); }
		}

		/// <summary>
		/// Property description on the <c>Exercice</c> view object property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView, System.Nullable<int>> ExerciceProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView, System.Nullable<int>>("Exercice");
		/// <summary>
		/// Gets or sets the value of the view object property <c>Exercice</c>.
		/// <summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> Exercice
		{
			get { return GetValue(ExerciceProperty); }
			set { SetValue(ExerciceProperty, value); }
		}

		/// <summary>
		/// Couleur du compte
		/// </summary>
		[DependOn("EstCompteEtalon")]
		public Brush CouleurCompte
        {
			get
            {
				if (EstCompteEtalon == true)
					return Brushes.Blue;

				return Brushes.Black;
            }
        }

		/// <summary>
		/// Property description on the <c>NumeroCompte</c> view object property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView, string> NumeroCompteProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView, string>("NumeroCompte");
		/// <summary>
		/// Gets or sets the value of the view object property <c>NumeroCompte</c>.
		/// <summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NumeroCompte
		{
			get { return GetValue(NumeroCompteProperty); }
			set { SetValue(NumeroCompteProperty, value); }
		}

		/// <summary>
		/// Property description on the <c>Identification</c> view object property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView, IdentificationCompte, IdentificationCompteView> IdentificationProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView, IdentificationCompte, IdentificationCompteView>("Identification");
		/// <summary>
		/// Gets the value of the view object property <c>Identification</c>.
		/// <summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IdentificationCompteView Identification
		{
			get { return GetValue(IdentificationProperty); }
		}

		/// <summary>
		/// Property description on the <c>TypeCompte</c> view object property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView, TypeCompte> TypeCompteProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView, TypeCompte>("TypeCompte");
		/// <summary>
		/// Gets or sets the value of the view object property <c>TypeCompte</c>.
		/// <summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public TypeCompte TypeCompte
		{
			get { return GetValue(TypeCompteProperty); }
			set { SetValue(TypeCompteProperty, value); }
		}

        /// <summary>
        /// Property description on the <c>EstCompteEtalon</c> view object property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView, bool?> EstCompteEtalonProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Compta.Compte, CompteView, bool?>("EstCompteEtalon");
        /// <summary>
        /// Gets or sets the value of the view object property <c>EstCompteEtalon</c>.
        /// <summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstCompteEtalon
        {
            get { return GetValue(EstCompteEtalonProperty); }
            set { SetValue(EstCompteEtalonProperty, value); }
        }

        #endregion
    }
}
