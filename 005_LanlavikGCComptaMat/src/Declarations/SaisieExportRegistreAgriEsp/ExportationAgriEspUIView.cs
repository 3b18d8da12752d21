using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using System.CodeDom.Compiler;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations.SaisieExportRegistreAgriEsp
{
    public class ExportationAgriEspUIView : EntityViewBase<ExportationAgriEspUI>
    {
        #region Constructeurs

        public ExportationAgriEspUIView()
        {
        }

        static ExportationAgriEspUIView()
        {
            ExportationAgriEspUIViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<ExportationAgriEspUI,ExportationAgriEspUIView>>((sender, e) => e.EntityView.ExportationAgriEspUIViewInstance_Validating(sender, e));
        }

        #endregion Constructeurs

        #region Gestion des events

        private void ExportationAgriEspUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ExportationAgriEspUI, ExportationAgriEspUIView> e)
        {
            BusinessResult businessResultValidation = new BusinessResult();
            if (string.IsNullOrEmpty(e.EntityView.CheminSauvAgri))
            {
                businessResultValidation.AddError(() => e.EntityView.CheminSauvAgri, BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoCheminSauvegarde, BusinessErrorResComptaMat.ImpressionDRM.ManqueInfoCheminSauvegarde);
                e.Handled = true;
            }

            else
            {
                if (!System.IO.Directory.Exists(e.EntityView.CheminSauvAgri))
                {
                    businessResultValidation.AddError(() => e.EntityView.CheminSauvAgri, BusinessErrorKindsCommon.ErreursCommunes.LeRepertoireNExistePas, BusinessErrorResCommon.ErreursCommunes.LeRepertoireNExistePas, e.EntityView.CheminSauvAgri);
                    e.Handled = true;
                }
            }

            if (string.IsNullOrEmpty(e.EntityView.LibelleRegMiseEnBouteille)&&EstRegAgriMiseEnBouteille)
            {
                businessResultValidation.AddError(() => e.EntityView.LibelleRegMiseEnBouteille, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.LibelleObligatoire);
                e.Handled = true;
            }

            if (string.IsNullOrEmpty(e.EntityView.LibelleRegPratOeno) && EstRegAgriPratOenologique)
            {
                businessResultValidation.AddError(() => e.EntityView.LibelleRegPratOeno, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.LibelleObligatoire );
                e.Handled = true;
            }

            if (string.IsNullOrEmpty(e.EntityView.LibelleRegES) && EstRegAgriES)
            {
                businessResultValidation.AddError(() => e.EntityView.LibelleRegES, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.LibelleObligatoire);
                e.Handled = true;
            }

            CheckBusinessResult(businessResultValidation);
        }

        #endregion

        public bool EstRegAgriMiseEnBouteille
        {
            get { return GetValue(EstRegAgriMiseEnBouteilleProperty); }
            set { SetValue(EstRegAgriMiseEnBouteilleProperty, value); }
        }
        public static readonly ViewValueProperty<ExportationAgriEspUIView, bool> EstRegAgriMiseEnBouteilleProperty = new ViewValueProperty<ExportationAgriEspUIView, bool>("EstRegAgriMiseEnBouteille", ViewPropertyOptions.Validating);

        public bool EstRegAgriES
        {
            get { return GetValue(EstRegAgriESProperty); }
            set { SetValue(EstRegAgriESProperty, value); }
        }
        public static readonly ViewValueProperty<ExportationAgriEspUIView, bool> EstRegAgriESProperty = new ViewValueProperty<ExportationAgriEspUIView, bool>("EstRegAgriES", ViewPropertyOptions.Validating);

        public bool EstRegAgriPratOenologique
        {
            get { return GetValue(EstRegAgriPratOenologiqueProperty); }
            set { SetValue(EstRegAgriPratOenologiqueProperty, value); }
        }
        public static readonly ViewValueProperty<ExportationAgriEspUIView, bool> EstRegAgriPratOenologiqueProperty = new ViewValueProperty<ExportationAgriEspUIView, bool>("EstRegAgriPratOenologique", ViewPropertyOptions.Validating);
        /// <summary>
        /// EnterpotId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid EntrepotId
        {
            get { return GetValue(EntrepotIdProperty); }
            set { SetValue(EntrepotIdProperty, value); }
        }
        /// <summary>
        /// EntrepotIdProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, Guid> EntrepotIdProperty = new EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, Guid>("EntrepotId");

        /// <summary>
        /// CheminSauvAgri
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CheminSauvAgri
        {
            get { return GetValue(CheminSauvAgriProperty); }
            set { SetValue(CheminSauvAgriProperty, value); }
        }
        /// <summary>
        /// CheminSauvAgriProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, string> CheminSauvAgriProperty = new EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, string>("CheminSauvAgri");

        /// <summary>
        /// LibelleRegES
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleRegES
        {
            get { return GetValue(LibelleRegESProperty); }
            set { SetValue(LibelleRegESProperty, value); }
        }
        /// <summary>
        /// LibelleRegESProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, string> LibelleRegESProperty = new EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, string>("LibelleRegES");

        /// <summary>
        /// LibelleRegElaboration
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleRegElaboration
        {
            get { return GetValue(LibelleRegElaborationProperty); }
            set { SetValue(LibelleRegElaborationProperty, value); }
        }
        /// <summary>
        /// LibelleRegElaborationProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, string> LibelleRegElaborationProperty = new EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, string>("LibelleRegElaboration");

        /// <summary>
        /// LibelleRegPratOeno
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleRegPratOeno
        {
            get { return GetValue(LibelleRegPratOenoProperty); }
            set { SetValue(LibelleRegPratOenoProperty, value); }
        }
        /// <summary>
        /// LibelleRegPratOenoProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, string> LibelleRegPratOenoProperty = new EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, string>("LibelleRegPratOeno");

        /// <summary>
        /// LibelleRegMiseEnBouteille
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleRegMiseEnBouteille
        {
            get { return GetValue(LibelleRegMiseEnBouteilleProperty); }
            set { SetValue(LibelleRegMiseEnBouteilleProperty, value); }
        }
        /// <summary>
        /// LibelleRegMiseEnBouteilleProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, string> LibelleRegMiseEnBouteilleProperty = new EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, string>("LibelleRegMiseEnBouteille");

        /// <summary>
        /// LibelleRegProdOeno
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleRegProdOeno
        {
            get { return GetValue(LibelleRegProdOenoProperty); }
            set { SetValue(LibelleRegProdOenoProperty, value); }
        }
        /// <summary>
        /// LibelleRegProdOenoProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, string> LibelleRegProdOenoProperty = new EntityValueProperty<ExportationAgriEspUI, ExportationAgriEspUIView, string>("LibelleRegProdOeno");

        /// <summary>
        /// ExportationAgriEspUIViewInstance
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ExportationAgriEspUI, ExportationAgriEspUIView> ExportationAgriEspUIViewInstance
        = new EntityInstanceProperty<ExportationAgriEspUI, ExportationAgriEspUIView>();

    }
}
