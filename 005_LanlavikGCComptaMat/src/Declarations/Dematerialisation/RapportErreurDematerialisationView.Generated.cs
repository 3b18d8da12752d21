namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    /// <summary>
    /// Classe For Stamp de "RapportErreur" generee par Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator 10.66.26.0
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public partial class RapportErreurDematerialisationView 
    {
        
        /// <summary>
        /// La valeur d'instance pour le type d'entité <see cref="Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisation"/> dans une vue de type <see cref="Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisationView"/>
        /// </summary>
        public static readonly EntityInstanceProperty<RapportErreurDematerialisation, RapportErreurDematerialisationView> RapportErreurDematerialisationViewInstance = new EntityInstanceProperty<RapportErreurDematerialisation, RapportErreurDematerialisationView>();
        
        /// <summary>
        /// La valeur de propriété pour la propriété <see cref="Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisationView.EstControleParametres"/>
        /// </summary>
        public static readonly EntityValueProperty<RapportErreurDematerialisation, RapportErreurDematerialisationView, System.Nullable<bool>> EstControleParametresProperty = new EntityValueProperty<RapportErreurDematerialisation, RapportErreurDematerialisationView, System.Nullable<bool>>("EstControleParametres");
        
        /// <summary>
        /// La valeur de propriété pour la propriété <see cref="Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisationView.EstVolumeEnLitre"/>
        /// </summary>
        public static readonly EntityValueProperty<RapportErreurDematerialisation, RapportErreurDematerialisationView, System.Nullable<bool>> EstVolumeEnLitreProperty = new EntityValueProperty<RapportErreurDematerialisation, RapportErreurDematerialisationView, System.Nullable<bool>>("EstVolumeEnLitre");
        
        /// <summary>
        /// La valeur de propriété pour la propriété <see cref="Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisationView.Erreurs"/>
        /// </summary>
        public static readonly EntityListProperty<RapportErreurDematerialisation, RapportErreurDematerialisationView, ErreurDematerialisation, ErreurDematerialisationView> ErreursProperty = new EntityListProperty<RapportErreurDematerialisation, RapportErreurDematerialisationView, ErreurDematerialisation, ErreurDematerialisationView>("Erreurs");
        
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RapportErreurDematerialisationView"/>.
        /// </summary>
        public RapportErreurDematerialisationView()
        {
        }
        
        /// <summary>
        /// La propriété de valeur EstControleParametres de type <see cref="System.Nullable{System.Boolean}"/>
        /// </summary>
        /// <value>
        /// La valeur actuelle désignée par la propriété <see cref="RapportErreurDematerialisationView.EstControleParametres"/> de type <see cref="System.Nullable{System.Boolean}"/>
        /// </value>
        public System.Nullable<bool> EstControleParametres
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(EstControleParametresProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(EstControleParametresProperty, value);
            }
        }
        
        /// <summary>
        /// La propriété de valeur EstVolumeEnLitre de type <see cref="System.Nullable{System.Boolean}"/>
        /// </summary>
        /// <value>
        /// La valeur actuelle désignée par la propriété <see cref="RapportErreurDematerialisationView.EstVolumeEnLitre"/> de type <see cref="System.Nullable{System.Boolean}"/>
        /// </value>
        public System.Nullable<bool> EstVolumeEnLitre
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(EstVolumeEnLitreProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(EstVolumeEnLitreProperty, value);
            }
        }
        
        /// <summary>
        /// La propriété de liste Erreurs de type <see cref="System.Collections.Generic.List{ErreurDematerialisationView}"/>.
        /// </summary>
        /// <value>
        /// La liste actuelle désignée par la propriété <see cref="RapportErreurDematerialisationView.Erreurs"/> et qui contient des entités de "ErreurDematerialisation"
        /// </value>
        /// <exception cref="System.InvalidOperationException">
        /// La propriété en lecture seule ne peut être modifiée.
        /// </exception>
        public ListView<ErreurDematerialisationView> Erreurs
        {
            get
            {
                return this.GetValue<ListView<ErreurDematerialisationView>>(ErreursProperty);
            }
        }
    }
}
