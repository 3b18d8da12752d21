using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolte
{
    /// <summary>
    /// Vue sur l'entité Millesime
    /// </summary>
    public class MillesimeView : EntityViewBase<Lanlavik.GC.ComptaMat.Parametre.Millesime>
    {
        #region Properties visibles dans les vues
        /// <summary>
        /// Instance de l'entité en cours d'édition
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.ComptaMat.Parametre.Millesime, MillesimeView> MillesimeViewInstance =
             new EntityInstanceProperty<Lanlavik.GC.ComptaMat.Parametre.Millesime, MillesimeView>();

        /// <summary>
        /// Description de la propriété Id
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Millesime, MillesimeView, Guid> IdProperty =
                new EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Millesime, MillesimeView, Guid>("Id");

        /// <summary>
        /// Description de la propriété Code
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Millesime, MillesimeView, String> CodeProperty =
                new EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Millesime, MillesimeView, String>("Code");

        /// <summary>
        /// Description de la propriété Visibilite
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Millesime, MillesimeView, Boolean?> VisibiliteProperty =
                new EntityValueProperty<Lanlavik.GC.ComptaMat.Parametre.Millesime, MillesimeView, Boolean?>("Visibilite");
        #endregion

        #region Properties visibles dans les ressources
        /// <summary>
        /// Accesseur à la valeur de la propriété Id
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        /// <summary>
        /// Accesseur à la valeur de la propriété Code
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String Code
        {
            get { return GetValue<String>(CodeProperty); }
            set { SetValue<String>(CodeProperty, value); }
        }

        /// <summary>
        /// Accesseur à la valeur de la propriété Visibilite
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Boolean? Visibilite
        {
            get { return GetValue<Boolean?>(VisibiliteProperty); }
            set { SetValue<Boolean?>(VisibiliteProperty, value); }
        }
        #endregion

        #region Constructeur
        /// <summary>
        /// Constructeur de la classe.
        /// La classe `MillesimeView` hérite de la classe EntityViewBase paramétrée par l'entité`Millesime`
        /// </summary>
        public MillesimeView()
        {
        }
        #endregion // Constructeur
    }
}
