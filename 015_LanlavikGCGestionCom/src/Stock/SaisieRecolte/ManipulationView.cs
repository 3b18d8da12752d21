using System;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.Client;
using Lanlavik.Data;
using System.Windows;
using IsaUI = Lanlavik.GC.ComptaMat.UIEntities;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolte
{
	/// <summary>
	/// Vue d'entité cliente ManipulationView
	/// </summary>
    public class ManipulationView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.ComptaMat.Parametre.Manipulation>
    {
        /// <summary>
        /// Propriété propre à la vue VinAlcId
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, System.Guid> VinAlcIdProperty =
            new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, System.Guid>("VinAlcId");

        /// <summary>
        /// Propriété propre à la vue MillesimeId
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, System.Nullable<System.Guid>> MillesimeIdProperty =
            new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, System.Nullable<System.Guid>>("MillesimeId");

        /// <summary>
        /// Propriété propre à la vue AffichageSelectionne
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, System.Windows.Visibility> AffichageSelectionneProperty =
            new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, System.Windows.Visibility>("AffichageSelectionne", Visibility.Visible);

        /// <summary>
        /// Instance d'entité encapsulée par la vue Lanlavik.GC.ComptaMat.Parametre.Manipulation
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView> ManipulationViewInstance =
            new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView>();

        /// <summary>
        /// Propriété d'entité Lanlavik.GC.ComptaMat.Parametre.Manipulation.Id encapsulée par la vue
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string> IdProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string>("Id");

        /// <summary>
        /// Propriété d'entité Lanlavik.GC.ComptaMat.Parametre.Manipulation.Libelle encapsulée par la vue
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string> LibelleProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string>("Libelle");

        /// <summary>
        /// Propriété d'entité Lanlavik.GC.ComptaMat.Parametre.Manipulation.LibManip encapsulée par la vue
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string> LibManipProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string>("LibManip");

        static ManipulationView()
        {
            Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.ComptaMat.Parametre.Manipulation, ManipulationView, string> libManipDescriptor = LibManipProperty;
            libManipDescriptor.MaxLength = 30;
        }

        #region Propriétés de la vue

        /// <summary>
        /// Valeur de VinAlcIdProperty
        /// </summary>
        public System.Guid VinAlcId
        {
            get { return this.GetValue(ManipulationView.VinAlcIdProperty); }
            set
            {
                this.SetValue(ManipulationView.VinAlcIdProperty, value);
            }
        }

        /// <summary>
        /// Valeur de MillesimeIdProperty
        /// </summary>
        public System.Nullable<System.Guid> MillesimeId
        {
            get { return this.GetValue(ManipulationView.MillesimeIdProperty); }
            set
            {
                this.SetValue(ManipulationView.MillesimeIdProperty, value);
            }
        }

        /// <summary>
        /// Valeur de AffichageSelectionneProperty
        /// </summary>
        /// <remarks>Utilisé pour la gestion de l'affichage sur l'écran</remarks>
        public System.Windows.Visibility AffichageSelectionne
        {
            get { return this.GetValue(ManipulationView.AffichageSelectionneProperty); }
            set
            {
                this.SetValue(ManipulationView.AffichageSelectionneProperty, value);
            }
        }

        #region LibManip

        /// <summary>
        /// Gestion de la désactivation du textbox
        /// On n'affiche le textbox que si "Autre" dans la liste a été sélectionné
        /// </summary>
        [Lanlavik.Data.DependOn("IsSelected")] // Recalcul automatique quand IsSelected change
        public System.Windows.Visibility LibManipVisibilite
        {
            get
            {                
                // Si "Autre" est sélectionné dans la liste, on peut modifier le libellé
                if (Id == ParametreCst.ManipulationCode.Autre && this.IsSelected)
                {
                    return Visibility.Visible;
                }
                // Sinon on ne peut pas le modifier
                return Visibility.Collapsed;
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// Propriété Id de l\'entité Lanlavik.GC.ComptaMat.Parametre.Manipulation encapsulée par la vue ManipulationView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Id
        {
            get { return this.GetValue(ManipulationView.IdProperty); }
            set
            {
                this.SetValue(ManipulationView.IdProperty, value);
            }
        }
        /// <summary>
        /// Propriété Libelle de l\'entité Lanlavik.GC.ComptaMat.Parametre.Manipulation encapsulée par la vue ManipulationView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get { return this.GetValue(ManipulationView.LibelleProperty); }
            set
            {
                this.SetValue(ManipulationView.LibelleProperty, value);
            }
        }
        /// <summary>
        /// Propriété LibManip de l\'entité Lanlavik.GC.ComptaMat.Parametre.Manipulation encapsulée par la vue ManipulationView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibManip
        {
            get { return this.GetValue(ManipulationView.LibManipProperty); }
            set
            {
                this.SetValue(ManipulationView.LibManipProperty, value);
            }
        }
    }
}
