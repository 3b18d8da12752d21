namespace Lanlavik.GC.GestionCom.Divers.ConsultationListeArchiveExercice
{
    using System;
    using System.CodeDom.Compiler;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.Data.Queries;
    using Lanlavik.Data.Querying;
    using Lanlavik.GC.Common;
    using static Lanlavik.GC.Common.CommonCst;
    using Lanlavik.GC.Common.Immo;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.Common.UIEntities.Taxation;
    using Lanlavik.Data.UI;

    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public partial class ArchiveExerciceListeUIView : EntityViewBase<ArchiveExerciceListeUI>
    {
        #region [ Class constructor ]

        public ArchiveExerciceListeUIView()
        {
        }

        #endregion

        #region [ Instance members ]

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ArchiveExerciceListeUI, ArchiveExerciceListeUIView> ArchiveExerciceListeUIViewInstance = new EntityInstanceProperty<ArchiveExerciceListeUI, ArchiveExerciceListeUIView>();

        #endregion

        #region [ ArchiveExerciceListeUIViewProperties ]

        [DependOn("Entite.EntrepriseFacturanteId")]
        public System.String CodeEntrepriseFacturante
        {
            get
            {
                BusinessResult<global::Lanlavik.GC.Common.Tiers.EntrepriseFacturante> result = ((Lanlavik.ComponentModel.IObjectProvider)Module).InstanceFor<CommonDataProvider>(DataProviderGCBase<CommonDataProvider, CommonRequetesCache>.DefaultDescription).EntrepriseFacturanteUIService.DonnerElement(this.Entite.EntrepriseFacturanteId);
                if (CheckBusinessResult(result))
                {
                    return result.Value.Dossier.Code;
                }
                return null;
            }
        }

        /// <summary>
        /// Méthode Obtenir de DateArchiveFormatee
        /// </summary>
        [DependOn("Entite.DateArchive")]
        [global::Lanlavik.Data.DependOnUICulture]
        public System.String DateArchiveFormatee
        {
            get
            {
                if (Entite.DateArchive.HasValue)
                {
                    if (Entite.OrigineArchive != OrigineArchiveEnum.NonDetermineSaisie)
                        return ApplicationResources.Instance.GetString("GestionCom.Divers.ConsultationListeArchiveExerciceForm.DateArchiveEtOrigine", Entite.DateArchive.Value.ToShortDateString(), EnumHelper.GetResourceString<OrigineArchiveEnum?>(Entite.OrigineArchive));
                    return ApplicationResources.Instance.GetString("GestionCom.Divers.ConsultationListeArchiveExerciceForm.DateArchive", Entite.DateArchive.Value.ToShortDateString());
                }
                return ApplicationResources.Instance.GetString("GestionCom.Divers.ConsultationListeArchiveExerciceForm.DateArchiveNull");
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ArchiveExerciceListeView Entite
        {
            get
            {
                return this.GetValue(EntiteProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ArchiveExerciceListeUI, ArchiveExerciceListeUIView, ArchiveExerciceListe, ArchiveExerciceListeView> EntiteProperty = new EntityReferenceProperty<ArchiveExerciceListeUI, ArchiveExerciceListeUIView, ArchiveExerciceListe, ArchiveExerciceListeView>("Entite");

        /// <summary>
        /// Méthode Obtenir de DateIntervaleExerciceFormatee
        /// </summary>
        [DependOn("Entite.DateIntervaleExercice.EndDate")]
        [DependOn("Entite.DateIntervaleExercice.StartDate")]
        [global::Lanlavik.Data.DependOnUICulture]
        public System.String DateIntervaleExerciceFormatee
        {
            get
            {
                return FrameworkResources.Instance.GetString("Data.DateTimeIntervalFormatString.BothRangeDefiniteArticle", Entite.DateIntervaleExercice.StartDate.Value.ToString(System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture), Entite.DateIntervaleExercice.EndDate.Value.ToString(System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture));
            }
        }

        /// <summary>
        /// <para>Gets or sets the new value for IdFictifOutils.</para>
        /// <para>Identifiant bidon pour les outils</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils
        {
            get
            {
                return this.GetValue(IdFictifOutilsProperty);
            }
            set
            {
                this.SetValue(IdFictifOutilsProperty, value);
            }
        }

        /// <summary>
        /// <para>Identifiant bidon pour les outils</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ArchiveExerciceListeUI, ArchiveExerciceListeUIView, System.Guid> IdFictifOutilsProperty = new EntityValueProperty<ArchiveExerciceListeUI, ArchiveExerciceListeUIView, System.Guid>("IdFictifOutils");

        #endregion
    }
}
