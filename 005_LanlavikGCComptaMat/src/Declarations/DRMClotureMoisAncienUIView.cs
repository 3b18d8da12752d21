/*
 * A view over DRMClotureMoisAncienUI that exposes the fiscal entity id, the declaration month, the
 * nested month-to-close view and a view-only flag, each read and written through a static property
 * descriptor. Two computed right types decide which part of the screen is shown, and both hinge on
 * whether MoisACloturer.Mois still equals DateHelper.SqlMinValue. The DependOn attributes chain
 * them, so a change to MoisACloturer.Mois re-evaluates AucunMoisCloturableRightType, which in turn
 * re-evaluates MoisCloturablesRightType.
 */
using System;

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Validation;

using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Entities;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class DRMClotureMoisAncienUIView : EntityViewBase<DRMClotureMoisAncienUI>
    {
        #region Propriétés .
        public Guid EntrFiscId
        {
            get { return GetValue<Guid>(EntrFiscIdProperty); }
            set { SetValue<Guid>(EntrFiscIdProperty, value); }
        }
        public DateTime MoisDeclaration
        {
            get { return GetValue<DateTime>(MoisDeclarationProperty); }
            set { SetValue<DateTime>(MoisDeclarationProperty, value); }
        }
        /// <summary>
        /// Has no setter: the referenced view is reached through MoisACloturerProperty, and callers
        /// edit its Mois inside BeginEdit/EndEdit instead of replacing the reference.
        /// </summary>
        public DRMClotureMoisAncienCloturableView MoisACloturer
        {
            get { return GetValue<DRMClotureMoisAncienCloturableView>(MoisACloturerProperty); }
        }
        public DRMClotureMoisAncienUIView()
        {
        }

        /// <summary>
        /// Booléen indiquant qu'il n'existe aucun mois cloturable .
        /// </summary>
        public Boolean AucunMoisCloturable
        {
            get { return GetValue<Boolean>(AucunMoisCloturableProperty); }
            set { SetValue<Boolean>(AucunMoisCloturableProperty, value); }
        }

        /// <summary>
        /// Re-evaluated whenever AucunMoisCloturableRightType changes, so the two right types stay
        /// in step.
        /// </summary>
        [DependOn("AucunMoisCloturableRightType")]
        public Lanlavik.Rights.RightType MoisCloturablesRightType
        {
            get
            {
                // Passes the test "the no-month right type is NoAccess" to the same helper, so the
                // closable-month controls take the opposite state to the no-month message.
                return RightTypeHelper.VisibilityToRightType(this.AucunMoisCloturableRightType == Rights.RightType.NoAccess);
            }
        }
        #endregion

        #region Colonnes .

        /// <summary>
        /// The dotted path makes this property follow the Mois of the nested view, not just a
        /// change of the reference.
        /// </summary>
        [DependOn("MoisACloturer.Mois")]
        public Lanlavik.Rights.RightType AucunMoisCloturableRightType
        {
            get
            {
                // DateHelper.SqlMinValue is the month value used to mean that no closable month
                // was found; when Mois equals it, Compare returns 0 and true is mapped to the
                // right type.
                return RightTypeHelper.VisibilityToRightType(DateTime.Compare(this.MoisACloturer.Mois, DateHelper.SqlMinValue) == 0);
            }
        }
        #endregion
        #region ViewInstanceProperties.

        public static readonly EntityInstanceProperty<DRMClotureMoisAncienUI, DRMClotureMoisAncienUIView> DRMClotureMoisAncienUIViewInstance =
            new EntityInstanceProperty<DRMClotureMoisAncienUI, DRMClotureMoisAncienUIView>();
        /// <summary>
        /// The string names the entity member that backs this property; EntityValueProperty
        /// descriptors read and write the wrapped entity.
        /// </summary>
        public static readonly EntityValueProperty<DRMClotureMoisAncienUI, DRMClotureMoisAncienUIView, Guid> EntrFiscIdProperty =
            new EntityValueProperty<DRMClotureMoisAncienUI, DRMClotureMoisAncienUIView, Guid>("EntrFiscId");
        public static readonly EntityValueProperty<DRMClotureMoisAncienUI, DRMClotureMoisAncienUIView, DateTime> MoisDeclarationProperty =
            new EntityValueProperty<DRMClotureMoisAncienUI, DRMClotureMoisAncienUIView, DateTime>("MoisDeclaration");
        public static readonly EntityReferenceProperty<DRMClotureMoisAncienUI, DRMClotureMoisAncienUIView, DRMClotureMoisAncienCloturable, DRMClotureMoisAncienCloturableView> MoisACloturerProperty =
            new EntityReferenceProperty<DRMClotureMoisAncienUI, DRMClotureMoisAncienUIView, DRMClotureMoisAncienCloturable, DRMClotureMoisAncienCloturableView>("MoisACloturer");
        /// <summary>
        /// ViewValueProperty holds the flag on the view itself rather than on a member of
        /// DRMClotureMoisAncienUI.
        /// </summary>
        public static readonly ViewValueProperty<DRMClotureMoisAncienUI, DRMClotureMoisAncienUIView, Boolean> AucunMoisCloturableProperty =
            new ViewValueProperty<DRMClotureMoisAncienUI, DRMClotureMoisAncienUIView, Boolean>("AucunMoisCloturable");

        #endregion // ViewInstanceProperties.
    }
}
