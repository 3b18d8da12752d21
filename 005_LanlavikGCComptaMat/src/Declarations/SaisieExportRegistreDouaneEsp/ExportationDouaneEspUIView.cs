using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using System;
using System.IO;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations.SaisieExportRegistreDouaneEsp
{
    public class ExportationDouaneEspUIView : Lanlavik.Windows.Data.EntityViewBase<ExportationDouaneEspUI>
    {
        public ExportationDouaneEspUIView()
        {
        }

        static ExportationDouaneEspUIView()
        {
            ExportationDouaneEspUIViewInstance.Validating += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<ExportationDouaneEspUI, ExportationDouaneEspUIView>>((sender, e) => e.EntityView.ExportationDouaneEspUIViewInstance_Validating(sender, e));
        }

        void ExportationDouaneEspUIViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<ExportationDouaneEspUI, ExportationDouaneEspUIView> e)
        {
            // Variable
            BusinessResult result = new BusinessResult();

            // Controle que le chemin ne soit pas vide
            if(string.IsNullOrEmpty(e.EntityView.CheminSauvDouane))
            {
                result.AddError(() => this.CheminSauvDouane, BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoCheminSauvegarde, BusinessErrorResComptaMat.ImpressionDRM.ManqueInfoCheminSauvegarde);

                e.Handled = true;
            }
            // Ou qu'il soit valide
            else if(!Directory.Exists(e.EntityView.CheminSauvDouane))
            {
                result.AddError(() => this.CheminSauvDouane, BusinessErrorKindsCommon.ErreursCommunes.LeRepertoireNExistePas, BusinessErrorResCommon.ErreursCommunes.LeRepertoireNExistePas, e.EntityView.CheminSauvDouane);

                e.Handled = true;
            }

            // Controle des valeurs du fichier Libriairie
            // Registre Elaboration
            if (string.IsNullOrEmpty(e.EntityView.LibelleRegElaboration) && EstRegDouaneElaboration)
            {
                result.AddError(() => this.LibelleRegElaboration, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.LibelleObligatoire);

                e.Handled = true;
            }
            // Registre MatPremiere
            if (string.IsNullOrEmpty(e.EntityView.LibelleRegMatPrem) && EstRegDouaneMatPremiere)
            {
                result.AddError(() => this.LibelleRegMatPrem, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.LibelleObligatoire);

                e.Handled = true;
            }
            // Registre Produit Fini
            if (string.IsNullOrEmpty(e.EntityView.LibelleRegProdFini) && EstRegDouaneProduitFini)
            {
                result.AddError(() => this.LibelleRegProdFini, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.LibelleObligatoire);

                e.Handled = true;
            }

            // Affiche des messages Erreurs
            this.CheckBusinessResult(result);
        }

        public bool EstRegDouaneMatPremiere
        {
            get { return GetValue<bool>(EstRegDouaneMatPremiereProperty); }
            set { SetValue<bool>(EstRegDouaneMatPremiereProperty, value); }
        }
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ExportationDouaneEspUI>.ViewValueProperty<ExportationDouaneEspUIView, bool> EstRegDouaneMatPremiereProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ExportationDouaneEspUI>.ViewValueProperty<ExportationDouaneEspUIView, bool>("EstRegDouaneMatPremiere", Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.Designable);

        public bool EstRegDouaneElaboration
        {
            get { return GetValue<bool>(EstRegDouaneElaborationProperty); }
            set { SetValue<bool>(EstRegDouaneElaborationProperty, value); }
        }
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ExportationDouaneEspUI>.ViewValueProperty<ExportationDouaneEspUIView, bool> EstRegDouaneElaborationProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ExportationDouaneEspUI>.ViewValueProperty<ExportationDouaneEspUIView, bool>("EstRegDouaneElaboration", Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.Designable);

        public bool EstRegDouaneProduitFini
        {
            get { return GetValue<bool>(EstRegDouaneProduitFiniProperty); }
            set { SetValue<bool>(EstRegDouaneProduitFiniProperty, value); }
        }
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ExportationDouaneEspUI>.ViewValueProperty<ExportationDouaneEspUIView, bool> EstRegDouaneProduitFiniProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ExportationDouaneEspUI>.ViewValueProperty<ExportationDouaneEspUIView, bool>("EstRegDouaneProduitFini", Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.Designable);

        #region EntityInstance

        /// <summary>
        ///  Provides access to the enclosing composite UIEntity instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ExportationDouaneEspUI, ExportationDouaneEspUIView> ExportationDouaneEspUIViewInstance =
            new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ExportationDouaneEspUI, ExportationDouaneEspUIView>();
        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the value of the <em>CheminSauvDouane</em> property, 
        /// wich is contained by the <see cref="ExportationDouaneEspUI"/> entity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CheminSauvDouane
        {
            get { return GetValue<string>(CheminSauvDouaneProperty); }
            set { SetValue<string>(CheminSauvDouaneProperty, value); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ExportationDouaneEspUI, ExportationDouaneEspUIView, string> CheminSauvDouaneProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ExportationDouaneEspUI, ExportationDouaneEspUIView, string>("CheminSauvDouane");

        /// <summary>
        /// Gets or sets the value of the <em>LibelleRegMatPrem</em> property, 
        /// wich is contained by the <see cref="ExportationDouaneEspUI"/> entity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleRegMatPrem
        {
            get { return GetValue<string>(LibelleRegMatPremProperty); }
            set { SetValue<string>(LibelleRegMatPremProperty, value); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ExportationDouaneEspUI, ExportationDouaneEspUIView, string> LibelleRegMatPremProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ExportationDouaneEspUI, ExportationDouaneEspUIView, string>("LibelleRegMatPrem");

        /// <summary>
        /// Gets or sets the value of the <em>LibelleRegElaboration</em> property, 
        /// wich is contained by the <see cref="ExportationDouaneEspUI"/> entity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleRegElaboration
        {
            get { return GetValue<string>(LibelleRegElaborationProperty); }
            set { SetValue<string>(LibelleRegElaborationProperty, value); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ExportationDouaneEspUI, ExportationDouaneEspUIView, string> LibelleRegElaborationProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ExportationDouaneEspUI, ExportationDouaneEspUIView, string>("LibelleRegElaboration");

        /// <summary>
        /// Gets or sets the value of the <em>LibelleRegProdFini</em> property, 
        /// wich is contained by the <see cref="ExportationDouaneEspUI"/> entity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleRegProdFini
        {
            get { return GetValue<string>(LibelleRegProdFiniProperty); }
            set { SetValue<string>(LibelleRegProdFiniProperty, value); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ExportationDouaneEspUI, ExportationDouaneEspUIView, string> LibelleRegProdFiniProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ExportationDouaneEspUI, ExportationDouaneEspUIView, string>("LibelleRegProdFini");
        #endregion
        #region Referenced Types


        #endregion
        #region Composite Proxied Types

        #endregion
        #region PartialView Events

        #endregion 
        #region ReferencedType Events

        #endregion
        #region Business Events

        #endregion 
        #region Codes for legacy support

        #endregion
        #region Parameters for parameterized CRUD operations

        #endregion
        #region Custom methods
        #endregion

    }
}
