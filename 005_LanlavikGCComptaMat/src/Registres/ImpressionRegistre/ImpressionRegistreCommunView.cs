using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Registres.ImpressionRegistre
{
    /// <summary>
    /// Représente une vue d'une entité <see cref="ImpressionRegistreCommun" />.
    /// </summary>
    public class ImpressionRegistreCommunView : EntityViewBase<ImpressionRegistreCommun>
    {
        /// <summary>
        /// Décrit la propriété de la vue <see cref="ImpressionRegistreOnglet" />.
        /// </summary>
        public static readonly ViewValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, ImpressionRegistreOnglet> OngletSelectionProperty =
            new ViewValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, ImpressionRegistreOnglet>("OngletSelection");

        /// <summary>
        /// Décrit l'instance de la vue <see cref="ImpressionRegistreCommunView" />.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView> ImpressionRegistreCommunViewInstance =
            new EntityInstanceProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView>();

        /// <summary>
        /// Décrit la propriété de l'entité <see cref="ImpressionRegistreCommun.DateDebut"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<System.DateTime>> DateDebutProperty =
            new EntityValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<System.DateTime>>("DateDebut");

        /// <summary>
        /// Décrit la propriété de l'entité <see cref="ImpressionRegistreCommun.DateFin"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<System.DateTime>> DateFinProperty =
            new EntityValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<System.DateTime>>("DateFin");

        /// <summary>
        /// Décrit la propriété de l'entité <see cref="ImpressionRegistreCommun.EntrFiscId"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Guid> EntrFiscIdProperty =
            new EntityValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Guid>("EntrFiscId");

        /// <summary>
        /// Décrit la propriété de l'entité <see cref="ImpressionRegistreCommun.MouvementsEnAttente"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<bool>> MouvementsEnAttenteProperty =
            new EntityValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<bool>>("MouvementsEnAttente");

        /// <summary>
        /// Décrit la propriété de l'entité <see cref="ImpressionRegistreCommun.MouvementsInscrits"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<bool>> MouvementsInscritsProperty =
            new EntityValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<bool>>("MouvementsInscrits");

        /// <summary>
        /// Décrit la propriété de l'entité <see cref="ImpressionRegistreCommun.Volumes"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, ParametreCst.UnitesVolumes> VolumesProperty =
            new EntityValueProperty<ImpressionRegistreCommun, ImpressionRegistreCommunView, ParametreCst.UnitesVolumes>("Volumes");

        /// <summary>
        /// Decrit ou obtient l'onglet selectionne
        /// </summary>
        public ImpressionRegistreOnglet OngletSelection
        {
            get { return GetValue(OngletSelectionProperty); }
            set { SetValue<ImpressionRegistreOnglet>(OngletSelectionProperty, value); }
        }
        
        /// <summary>
        /// Décrit ou obtient la valeur de l'entité <see cref="ImpressionRegistreCommun.DateDebut"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateDebut
        {
            get { return GetValue(DateDebutProperty); }
            set { SetValue(DateDebutProperty, value); }
        }

        /// <summary>
        /// Décrit ou obtient la valeur de l'entité <see cref="ImpressionRegistreCommun.DateFin"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateFin
        {
            get { return GetValue(DateFinProperty); }
            set { SetValue(DateFinProperty, value); }
        }

        /// <summary>
        /// Décrit ou obtient la valeur de l'entité <see cref="ImpressionRegistreCommun.EntrFiscId"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid EntrFiscId
        {
            get { return GetValue(EntrFiscIdProperty); }
            set { SetValue(EntrFiscIdProperty, value); }
        }

        /// <summary>
        /// Décrit ou obtient la valeur de l'entité <see cref="ImpressionRegistreCommun.MouvementsEnAttente"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> MouvementsEnAttente
        {
            get { return GetValue(MouvementsEnAttenteProperty); }
            set { SetValue(MouvementsEnAttenteProperty, value); }
        }

        /// <summary>
        /// Décrit ou obtient la valeur de l'entité <see cref="ImpressionRegistreCommun.MouvementsInscrits"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> MouvementsInscrits
        {
            get { return GetValue(MouvementsInscritsProperty); }
            set { SetValue(MouvementsInscritsProperty, value); }
        }

        /// <summary>
        /// Décrit ou obtient la valeur de l'entité <see cref="ImpressionRegistreCommun.Volumes"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParametreCst.UnitesVolumes Volumes
        {
            get { return GetValue(VolumesProperty); }
            set { SetValue(VolumesProperty, value); }
        }
    }
}
