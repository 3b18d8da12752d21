namespace Lanlavik.GC.GestionCom.Divers.ConsultationListeArchiveExercice
{
    using System;
    using System.CodeDom.Compiler;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.Data.Queries;
    using Lanlavik.Data.Querying;
    using Lanlavik.Progiciel.Data;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public partial class ArchiveExerciceListeView : EntityViewBase<ArchiveExerciceListe>
    {
        #region [ Class constructor ]
        
        public ArchiveExerciceListeView()
        {
        }

        #endregion

        #region [ Instance members ]

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ArchiveExerciceListe, ArchiveExerciceListeView> ArchiveExerciceListeViewInstance = new EntityInstanceProperty<ArchiveExerciceListe, ArchiveExerciceListeView>();

        #endregion

        #region [ ArchiveExerciceListeViewProperties ]

        /// <summary>
        /// <para>Gets or sets the new value for Code.</para>
        /// <para>L'attribut Code.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String Code
        {
            get
            {
                return this.GetValue(CodeProperty);
            }
            set
            {
                this.SetValue(CodeProperty, value);
            }
        }

        /// <summary>
        /// <para>L'attribut Code.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ArchiveExerciceListe, ArchiveExerciceListeView, System.String> CodeProperty = new EntityValueProperty<ArchiveExerciceListe, ArchiveExerciceListeView, System.String>("Code");

        /// <summary>
        /// <para>Gets or sets the new value for CodeSociete.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String CodeSociete
        {
            get
            {
                return this.GetValue(CodeSocieteProperty);
            }
            set
            {
                this.SetValue(CodeSocieteProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ArchiveExerciceListe, ArchiveExerciceListeView, System.String> CodeSocieteProperty = new EntityValueProperty<ArchiveExerciceListe, ArchiveExerciceListeView, System.String>("CodeSociete");

        /// <summary>
        /// <para>Gets or sets the new value for DateArchive.</para>
        /// <para>L'attribut DateArchive.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateArchive
        {
            get
            {
                return this.GetValue(DateArchiveProperty);
            }
            set
            {
                this.SetValue(DateArchiveProperty, value);
            }
        }

        /// <summary>
        /// <para>L'attribut DateArchive.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ArchiveExerciceListe, ArchiveExerciceListeView, System.Nullable<System.DateTime>> DateArchiveProperty = new EntityValueProperty<ArchiveExerciceListe, ArchiveExerciceListeView, System.Nullable<System.DateTime>>("DateArchive");

        /// <summary>
        /// <para>Méthode Obtenir de DateIntervaleExercice.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTimeIntervalView DateIntervaleExercice
        {
            get
            {
                return this.GetValue(DateIntervaleExerciceProperty);
            }
        }

        /// <summary>
        /// <para>Méthode Obtenir de DateIntervaleExercice.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ArchiveExerciceListe, ArchiveExerciceListeView, Lanlavik.Progiciel.Data.DateTimeInterval, DateTimeIntervalView> DateIntervaleExerciceProperty = new EntityReferenceProperty<ArchiveExerciceListe, ArchiveExerciceListeView, Lanlavik.Progiciel.Data.DateTimeInterval, DateTimeIntervalView>("DateIntervaleExercice");

        /// <summary>
        /// <para>Gets or sets the new value for EntrepriseFacturanteId.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid EntrepriseFacturanteId
        {
            get
            {
                return this.GetValue(EntrepriseFacturanteIdProperty);
            }
            set
            {
                this.SetValue(EntrepriseFacturanteIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ArchiveExerciceListe, ArchiveExerciceListeView, System.Guid> EntrepriseFacturanteIdProperty = new EntityValueProperty<ArchiveExerciceListe, ArchiveExerciceListeView, System.Guid>("EntrepriseFacturanteId");

        /// <summary>
        /// <para>Gets or sets the new value for Id.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ArchiveExerciceListe, ArchiveExerciceListeView, System.Guid> IdProperty = new EntityValueProperty<ArchiveExerciceListe, ArchiveExerciceListeView, System.Guid>("Id");

        /// <summary>
        /// <para>Gets or sets the new value for OrigineArchive.</para>
        /// <para>L'attribut OrigineArchive.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Lanlavik.GC.Common.CommonCst.OrigineArchiveEnum> OrigineArchive
        {
            get
            {
                return this.GetValue(OrigineArchiveProperty);
            }
            set
            {
                this.SetValue(OrigineArchiveProperty, value);
            }
        }

        /// <summary>
        /// <para>L'attribut OrigineArchive.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ArchiveExerciceListe, ArchiveExerciceListeView, System.Nullable<Lanlavik.GC.Common.CommonCst.OrigineArchiveEnum>> OrigineArchiveProperty = new EntityValueProperty<ArchiveExerciceListe, ArchiveExerciceListeView, System.Nullable<Lanlavik.GC.Common.CommonCst.OrigineArchiveEnum>>("OrigineArchive");

        #endregion
    }
}
