using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Représente une vue d'une entité <see cref="CouleurCapsule" />.
    /// </summary>
    public class CouleurCapsuleView : EntityViewBase<CouleurCapsule>
    {
        /// <summary>
        /// Décrit l'instance de la vue <see cref="CouleurCapsuleView"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CouleurCapsule, CouleurCapsuleView> CouleurCapsuleViewInstance =
            new EntityInstanceProperty<CouleurCapsule, CouleurCapsuleView>();

        /// <summary>
        /// Décrit la propriété de l'entité <see cref="CouleurCapsule.Id"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CouleurCapsule, CouleurCapsuleView, string> IdProperty =
            new EntityValueProperty<CouleurCapsule, CouleurCapsuleView, string>("Id");

        /// <summary>
        /// Décrit la propriété de l'entité <see cref="CouleurCapsule.Libelle"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CouleurCapsule, CouleurCapsuleView, string> LibelleProperty =
            new EntityValueProperty<CouleurCapsule, CouleurCapsuleView, string>("Libelle");

        /// <summary>
        /// Décrit ou obtient la valeur de l'entité <see cref="CouleurCapsule.Id"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Décrit ou obtient la valeur de l'entité <see cref="CouleurCapsule.Libelle"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }
    }
}
