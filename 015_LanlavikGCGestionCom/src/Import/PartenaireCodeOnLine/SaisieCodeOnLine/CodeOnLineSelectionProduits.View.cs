/*
 * Drives product selection for a CodeOnLine send. TypeSelection chooses between a filtered product
 * set (Un) and all products (Tous), and CodeFiltre holds the filter. Handlers wired once in the
 * static constructor keep the two consistent: a non-empty filter on initialization switches the
 * mode to Un, and switching to Tous empties the filter. FiltreArticleRightType makes the filter
 * editable only in Un mode. VoirProduitsCommand loads the matching product ids through
 * CodeOnLineUIRules and opens the consultation dialog on them.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Server;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Primitives;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Linq;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.UI;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine
{
	public class CodeOnLineSelectionProduitsView : EntityViewBase<CodeOnLineSelectionProduits>
	{
      public CodeOnLineSelectionProduitsView()
      {
    }


        /// <summary>
        /// Declared with ViewPropertyOptions.NotPersistant, unlike the entity-backed IdFictifOutils
        /// and CodeFiltre. On load, its mode is inferred from CodeFiltre by the Initialized
        /// handler.
        /// </summary>
        public static readonly ViewValueProperty<CodeOnLineSelectionProduitsView, TypeSelectionEnvoiCodeOnLineEnum> TypeSelectionProperty
            = new ViewValueProperty<CodeOnLineSelectionProduitsView, TypeSelectionEnvoiCodeOnLineEnum>("TypeSelection", ViewPropertyOptions.NotPersistant);
        public static readonly ViewCommandProperty<CodeOnLineSelectionProduitsView> VoirProduitsCommandProperty
            = new ViewCommandProperty<CodeOnLineSelectionProduitsView>("VoirProduitsCommand", VoirProduitsCommandProperty_Execute);
        public static readonly EntityInstanceProperty<CodeOnLineSelectionProduits, CodeOnLineSelectionProduitsView> CodeOnLineSelectionProduitsViewInstance
            = new EntityInstanceProperty<CodeOnLineSelectionProduits, CodeOnLineSelectionProduitsView>();
        public static readonly EntityValueProperty<CodeOnLineSelectionProduits, CodeOnLineSelectionProduitsView, Guid> IdFictifOutilsProperty
            = new EntityValueProperty<CodeOnLineSelectionProduits, CodeOnLineSelectionProduitsView, Guid>("IdFictifOutils");
        public static readonly EntityValueProperty<CodeOnLineSelectionProduits, CodeOnLineSelectionProduitsView, string> CodeFiltreProperty
            = new EntityValueProperty<CodeOnLineSelectionProduits, CodeOnLineSelectionProduitsView, string>("CodeFiltre");

        
        /// <summary>
        /// Runs once per type, so these handlers are shared by every instance and reach the
        /// specific view through e.EntityView. IsNullable is set to false so TypeSelection is not
        /// treated as nullable.
        /// </summary>
        static CodeOnLineSelectionProduitsView()
        {
            
            #region EntityInstance

            CodeOnLineSelectionProduitsViewInstance.Initialized += CodeOnLineSelectionProduitsViewInstance_Initialized;
            
            #endregion EntityInstance

            TypeSelectionProperty.Changed += TypeSelectionProperty_Changed;
            TypeSelectionProperty.IsNullable = false;
        }

        #region DefaultEvent

        #region CodeOnLineSelectionProduitsViewInstance

        private static void CodeOnLineSelectionProduitsViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CodeOnLineSelectionProduits, CodeOnLineSelectionProduitsView> e)
        {
            // For example, a record loaded with a non-empty CodeFiltre opens in Un mode. With a
            // null or empty filter the mode is left as it is.
            if (!StringHelper.IsNullOrEmpty(e.EntityView.CodeFiltre))
            {
                e.EntityView.TypeSelection = TypeSelectionEnvoiCodeOnLineEnum.Un;
            }
        }

        #endregion CodeOnLineSelectionProduitsViewInstance

        #region TypeSelectionProperty

        private static void TypeSelectionProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CodeOnLineSelectionProduits, CodeOnLineSelectionProduitsView, TypeSelectionEnvoiCodeOnLineEnum> e)
        {
            // Only the switch to Tous touches the filter. Switching back to Un leaves CodeFiltre
            // empty for the user to fill in again.
            if (e.CurrentValue == TypeSelectionEnvoiCodeOnLineEnum.Tous)
            {
                e.EntityView.SetValue(CodeFiltreProperty, string.Empty);
            }
        }

        #endregion TypeSelectionProperty

        #endregion DefaultEvent

        #region Properties

        /// <summary>
        /// Obtient ou définit le type de sélection(Un ou Tous)
        /// </summary>
        public TypeSelectionEnvoiCodeOnLineEnum TypeSelection
        {
            get
            {
                return GetValue(TypeSelectionProperty);
            }
            set
            {
                SetValue(TypeSelectionProperty, value);
            }
        }

        /// <summary>
        /// Obtient la commande qui va permettre de désigner le voir sur les produits
        /// </summary>
        public ViewCommand VoirProduitsCommand
        {
            get { return GetValue(VoirProduitsCommandProperty); }
        }

        public Guid IdFictifOutils
        {
            get { return GetValue(IdFictifOutilsProperty); }
            set { SetValue(IdFictifOutilsProperty, value); }
        }

        public string CodeFiltre
        {
            get { return GetValue(CodeFiltreProperty); }
            set { SetValue(CodeFiltreProperty, value); }
        }

        #endregion Properties

        #region Commands

        #region VoirProduitsCommandCommandProperty

        private static void VoirProduitsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CodeOnLineSelectionProduitsView> e)
        {
            // The filter is passed whatever TypeSelection is; after a switch to Tous,
            // TypeSelectionProperty_Changed has already emptied it. The dialog opens only when
            // CheckBusinessResult accepts the result.
            BusinessResult<IEnumerable<Guid>> result = CodeOnLineUIRules.ChargerListeProduitsAvecTypeSelection(e.EntityView.CodeFiltre);
            
            if (e.EntityView.CheckBusinessResult(result))
            {
                ConsultationCodeOnLineSelectionProduitFormProxy.Instance
                    .ShowDialog(result.Value);
            }
        }
        #endregion VoirProduitsCommandCommandProperty
        #endregion Commands

        #region RightsProperty

        #region FiltreArticleRightType

        [DependOn("TypeSelection")]
        public RightType FiltreArticleRightType
        {
            get
            {
                // Any mode other than Un, including Tous, gives ReadOnly. The DependOn on
                // TypeSelection ties this right to changes of the mode.
                if (TypeSelection != TypeSelectionEnvoiCodeOnLineEnum.Un)
                    return RightType.ReadOnly;
                else
                    return RightType.All;
            }
        }
        #endregion FiltreArticleRightType
        #endregion RightsProperty
	}
}
