namespace Lanlavik.GC.GestionCom.Stock.Dematerialisation
{
    /// <summary>
    ///     Vue sur l'entité <see cref="Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun"/>
    /// </summary>
    public class ImpressionRegistreCommunView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun>
    {
        /// <summary>
        ///     Descripteur de propriété pour <see cref="ImpressionRegistreCommunViewInstance"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView> ImpressionRegistreCommunViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView>();

        /// <summary>
        ///     Descripteur de propriété pour <see cref="DateDebut"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<System.DateTime>> DateDebutProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<System.DateTime>>("DateDebut");

        /// <summary>
        ///     Obtient ou définit la valeur de la propriété <see cref="DateDebut"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateDebut
        {
            get
            {
                return this.GetValue(DateDebutProperty);
            }

            set
            {
                this.SetValue(DateDebutProperty, value);
            }
        }

        /// <summary>
        ///     Descripteur de propriété pour <see cref="DateFin"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<System.DateTime>> DateFinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<System.DateTime>>("DateFin");

        /// <summary>
        ///     Obtient ou définit la valeur de la propriété <see cref="DateFin"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateFin
        {
            get
            {
                return this.GetValue(DateFinProperty);
            }

            set
            {
                this.SetValue(DateFinProperty, value);
            }
        }

        /// <summary>
        ///     Descripteur de propriété pour <see cref="EntrFiscId"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Guid> EntrFiscIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Guid>("EntrFiscId");

        /// <summary>
        ///     Obtient ou définit la valeur de la propriété <see cref="EntrFiscId"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid EntrFiscId
        {
            get
            {
                return this.GetValue(EntrFiscIdProperty);
            }

            set
            {
                this.SetValue(EntrFiscIdProperty, value);
            }
        }

        /// <summary>
        ///     Descripteur de propriété pour <see cref="MouvementsEnAttente"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<bool>> MouvementsEnAttenteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<bool>>("MouvementsEnAttente");

        /// <summary>
        ///     Obtient ou définit la valeur de la propriété <see cref="MouvementsEnAttente"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> MouvementsEnAttente
        {
            get
            {
                return this.GetValue(MouvementsEnAttenteProperty);
            }

            set
            {
                this.SetValue(MouvementsEnAttenteProperty, value);
            }
        }

        /// <summary>
        ///     Descripteur de propriété pour <see cref="MouvementsInscrits"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<bool>> MouvementsInscritsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView, System.Nullable<bool>>("MouvementsInscrits");

        /// <summary>
        ///     Obtient ou définit la valeur de la propriété <see cref="MouvementsInscrits"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> MouvementsInscrits
        {
            get
            {
                return this.GetValue(MouvementsInscritsProperty);
            }

            set
            {
                this.SetValue(MouvementsInscritsProperty, value);
            }
        }

        /// <summary>
        ///     Descripteur de propriété pour <see cref="Volumes"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.UnitesVolumes> VolumesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreCommun, ImpressionRegistreCommunView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.UnitesVolumes>("Volumes");

        /// <summary>
        ///     Obtient ou définit la valeur de la propriété <see cref="Volumes"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.UnitesVolumes Volumes
        {
            get
            {
                return this.GetValue(VolumesProperty);
            }

            set
            {
                this.SetValue(VolumesProperty, value);
            }
        }
    }
}
