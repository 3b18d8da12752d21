namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.AccesDRMDemat
{
    using System;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    /// <summary>
    /// Classe For Stamp de "AccesDRMDematUI" generee par Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator 10.66.26.0
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class AccesDRMDematUIView : EntityViewBase<AccesDRMDematUI>
    {
        
        /// <summary>
        /// La valeur d'instance pour le type d'entité <see cref="Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.AccesDRMDemat.AccesDRMDematUI"/> dans une vue de type <see cref="Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.AccesDRMDemat.AccesDRMDematUIView"/>
        /// </summary>
        public static readonly EntityInstanceProperty<AccesDRMDematUI, AccesDRMDematUIView> AccesDRMDematUIViewInstance = new EntityInstanceProperty<AccesDRMDematUI, AccesDRMDematUIView>();
        
        /// <summary>
        /// La valeur de propriété pour la propriété <see cref="Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.AccesDRMDemat.AccesDRMDematUIView.HyperLien"/>
        /// </summary>
        public static readonly EntityValueProperty<AccesDRMDematUI, AccesDRMDematUIView, string> HyperLienProperty = new EntityValueProperty<AccesDRMDematUI, AccesDRMDematUIView, string>("HyperLien");
        
        /// <summary>
        /// La valeur de propriété pour la propriété <see cref="Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.AccesDRMDemat.AccesDRMDematUIView.Titre"/>
        /// </summary>
        public static readonly EntityValueProperty<AccesDRMDematUI, AccesDRMDematUIView, string> TitreProperty = new EntityValueProperty<AccesDRMDematUI, AccesDRMDematUIView, string>("Titre");
        
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="AccesDRMDematUIView"/>.
        /// </summary>
        public AccesDRMDematUIView()
        {
        }
        
        /// <summary>
        /// La propriété de valeur HyperLien de type <see cref="string"/>
        /// </summary>
        /// <value>
        /// La valeur actuelle désignée par la propriété <see cref="AccesDRMDematUIView.HyperLien"/> de type <see cref="string"/>
        /// </value>
        public string HyperLien
        {
            get
            {
                return this.GetValue<string>(HyperLienProperty);
            }
            set
            {
                this.SetValue<string>(HyperLienProperty, value);
            }
        }
        
        /// <summary>
        /// La propriété de valeur Titre de type <see cref="string"/>
        /// </summary>
        /// <value>
        /// La valeur actuelle désignée par la propriété <see cref="AccesDRMDematUIView.Titre"/> de type <see cref="string"/>
        /// </value>
        public string Titre
        {
            get
            {
                return this.GetValue<string>(TitreProperty);
            }
            set
            {
                this.SetValue<string>(TitreProperty, value);
            }
        }
    }
}
