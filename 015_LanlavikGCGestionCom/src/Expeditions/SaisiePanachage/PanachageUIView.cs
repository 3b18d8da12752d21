using Lanlavik.CodeGeneration.EntityViews;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage
{
    /// <summary>
    /// Partie Interface du Panachage.
    /// </summary>
    /// Script de génération des EntityView
    /// Définitions des EntityView pour l'affichage de la fenêtre de la saisie du Panachage
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class PanachageUIView : EntityViewBase<PanachageUI>
    {
        /// <summary>
        /// Initialise la vue d'entité de la classe PanachageUIView
        /// </summary>
        public PanachageUIView() : base()
        {
            PanachageUIViewInstance.Initialized += new System.EventHandler<EntityInstancePropertyInitializedEventArgs<PanachageUI, PanachageUIView>>(PanachageUIViewInstance_Initialized);
        }

        /// <summary>
        /// Méthode qui permet d'initialiser l'entité.
        /// </summary>
        /// <param name="sender">La source qui déclenche l'événement.</param>
        /// <param name="e">Paramètre d'événement : Instance de PanachageUI.</param>
        private void PanachageUIViewInstance_Initialized(System.Object sender, EntityInstancePropertyInitializedEventArgs<PanachageUI, PanachageUIView> e)
        {
            if (e.EntityView != this)
                return;
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
            {
                InfoArticleCadeau = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Expeditions.SaisiePanachageForm.InfoArticleCadeauViti", System.Globalization.CultureInfo.CurrentUICulture);
            }
            else
            {
                InfoArticleCadeau = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Expeditions.SaisiePanachageForm.InfoArticleCadeauFact", System.Globalization.CultureInfo.CurrentUICulture);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<PanachageUI, PanachageUIView> PanachageUIViewInstance = new EntityInstanceProperty<PanachageUI, PanachageUIView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<PanachageUI, PanachageUIView, EtapePanachage, EtapePanachageView> EtapesProperty = new EntityListProperty<PanachageUI, PanachageUIView, EtapePanachage, EtapePanachageView>("Etapes");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<PanachageUI, PanachageUIView, ElementAColiser, ElementAColiserView> ElementsAColiserRestantProperty = new EntityListProperty<PanachageUI, PanachageUIView, ElementAColiser, ElementAColiserView>("ElementsAColiserRestant");

        public static readonly ViewBase<PanachageUI>.ViewValueProperty<PanachageUIView, string> InfoArticleCadeauProperty = new ViewBase<PanachageUI>.ViewValueProperty<PanachageUIView, string>("InfoArticleCadeau");
        /// <summary>
        /// Information article cadeau.
        /// </summary>
        /// Affiche les informations de choix des articles cadeaux
        public string InfoArticleCadeau
        {
            get { return GetValue(InfoArticleCadeauProperty); }
            set { SetValue(InfoArticleCadeauProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<EtapePanachageView> Etapes
        {
            get
            {
                return GetValue(EtapesProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ElementAColiserView> ElementsAColiserRestant
        {
            get
            {
                return GetValue(ElementsAColiserRestantProperty);
            }
        }
    }
}
