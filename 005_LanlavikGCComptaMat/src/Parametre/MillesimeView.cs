using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Représente une vue d'une entité <see cref="Millesime" />.
    /// </summary>
    /// <remarks>
    /// Ajout du type de droit pour la ligne
    /// sur la visibilité de la grille des Millesimes.
    /// </remarks>
    public class MillesimeView : EntityViewBase<Millesime>
    {
        /// <summary>
        /// La description de la propriété virtuelle <see cref="CodeRightType"/>.
        /// </summary>
        public static readonly ViewValueProperty<Millesime, MillesimeView, RightType> CodeRightTypeProperty =
            new ViewValueProperty<Millesime, MillesimeView, RightType>("CodeRightType", RightType.ReadWrite);


        /// <summary>
        /// Décrit l'instance de la vue <see cref="MillesimeView"/>.
        /// </summary>
        public static readonly EntityInstanceProperty<Millesime, MillesimeView> MillesimeViewInstance =
            new EntityInstanceProperty<Millesime, MillesimeView>();

        /// <summary>
        /// Décrit la propriété de l'entité <see cref="Millesime.Id"/>.
        /// </summary>
        public static readonly EntityValueProperty<Millesime, MillesimeView, System.Guid> IdProperty =
            new EntityValueProperty<Millesime, MillesimeView, System.Guid>("Id");

        /// <summary>
        /// Décrit la propriété de l'entité <see cref="Millesime.Code"/>.
        /// </summary>
        public static readonly EntityValueProperty<Millesime, MillesimeView, string> CodeProperty =
            new EntityValueProperty<Millesime, MillesimeView, string>("Code");

        /// <summary>
        /// Décrit la propriété de l'entité <see cref="Millesime.Visibilite"/>.
        /// </summary>
        public static readonly EntityValueProperty<Millesime, MillesimeView, bool> VisibiliteProperty =
            new EntityValueProperty<Millesime, MillesimeView, bool>("Visibilite");

        /// <summary>
        /// Abonne la validation de l'instance.
        /// </summary>
        static MillesimeView()
        {
            // The validation handler is static and is hooked in the static constructor, so it is
            // attached once for the whole type and runs for every MillesimeView instance.
            MillesimeViewInstance.Validating += MillesimeViewInstance_Validating;

            MillesimeViewInstance.SetDefaultValues += MillesimeViewInstance_SetDefaultValues;

            CodeProperty.Changing += CodeProperty_Changing;

            MillesimeViewInstance.Initialized += MillesimeViewInstance_Initialized;
        }

        /// <summary>
        /// Initialise une nouvelle instance de <see cref="MillesimeView"/>.
        /// </summary>
        public MillesimeView()
        {
        }

        /// <summary>
        /// Valide le millesime en cours de modification.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs{Millesime,MillesimeView}"/> instance containing the event data.</param>
        private static void MillesimeViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Millesime, MillesimeView> e)
        {
            // The entity being edited is checked by the shared Millesime rules, and their
            // violations are merged into the result of this validation. Rejecting the row
            // therefore depends on those rules as well as on the checks in this view.
            e.BusinessResult.Merge(MillesimeRules.Valider(e.EntityView.UpdatingEntity));
        }

        private static void MillesimeViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Millesime, MillesimeView> e)
        {
            // Once the row is initialized, the code becomes read-only. Until then the property
            // keeps its declared default of ReadWrite, so only a row that is still being created
            // can have its code typed in.
            e.EntityView.CodeRightType = RightType.ReadOnly;
        }

        private static void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Millesime, MillesimeView, string> e)
        {
            // A change is let through by default and is only marked handled when the proposed code
            // breaks the length rule below.
            e.Handled = false;

            // An empty or null code is accepted here. Any non-empty code shorter than four
            // characters is refused, so "98" is rejected while "1998" or an empty value passes
            // this check.
            if (!string.IsNullOrEmpty(e.ProposedValue) && e.ProposedValue.Length < 4)
            {
                e.BusinessResult.Violations.Add(BusinessErrorKindsComptaMat.Millesime.MillesimeObligatoire,
                                                BusinessViolationLevel.Error,
                                                BusinessErrorResComptaMat.Millesime.MillesimeSur4Chiffres);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Propriété virtuelle qui définit le droit sur la visibilité de la ligne
        /// </summary>
        public RightType CodeRightType
        {
            get { return GetValue<RightType>(CodeRightTypeProperty); }
            set { SetValue(CodeRightTypeProperty, value); }
        }

        /// <summary>
        /// Définit les valeurs par défaut lors de la création d'un nouveau millesime :
        /// Visibilité = true
        /// EST possible.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs{Millesime,MillesimeView}"/> instance containing the event data.</param>
        private static void MillesimeViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Millesime, MillesimeView> e)
        {
            // Each new vintage gets a fresh Guid on creation and starts out visible.
            e.NewEntity.Id = System.Guid.NewGuid();
            e.NewEntity.Visibilite = true;
        }

        /// <summary>
        /// Propriété virtuelle qui définit le tyoe de droit pour la ligne du millesieme 0000 (pas possible d'afficher)
        /// </summary>
        [DependOn("Code")]
        public RightType VisibiliteRightType
        {
            // A row with no code cannot have its visibility edited, because it is read-only. Any
            // row with a code is editable. DependOn("Code") causes this to be re-evaluated
            // whenever the code changes.
            get { return string.IsNullOrEmpty(Code) ? RightType.ReadOnly : RightType.ReadWrite; }
        }

        /// <summary>
        /// Décrit ou obtient la valeur de l'entité <see cref="Millesime.Id"/>.
        /// </summary>
        public System.Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Décrit ou obtient la valeur de l'entité <see cref="Millesime.Code"/>.
        /// </summary>
        public string Code
        {
            get { return GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        /// <summary>
        /// Décrit ou obtient la valeur de l'entité <see cref="Millesime.Visibilite"/>.
        /// </summary>
        public bool Visibilite
        {
            get { return GetValue(VisibiliteProperty); }
            set { SetValue(VisibiliteProperty, value); }
        }
    }
}
