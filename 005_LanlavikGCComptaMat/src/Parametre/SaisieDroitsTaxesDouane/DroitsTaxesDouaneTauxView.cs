/*
 * Wraps a DroitsTaxesDouaneTaux entity for editing and exposes its rate fields through static
 * property descriptors. The static constructor creates these descriptors once, and the instance
 * properties read and write through them. Handlers hooked to the descriptors enforce the rules:
 * Montant must be above zero, the calculation base must be filled, the date must not be
 * DateTime.MinValue, and a new rate starts dated now. Checks run both as each field changes and
 * again when the whole entity is validated, so a value one path lets through is still caught by
 * the other. A read-only string formats the date for a data grid.
 */
using System;
using System.Globalization;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.GC.ComptaMat.Parametre.SaisieDroitsTaxesDouane
{
	public class DroitsTaxesDouaneTauxView : EntityViewBase<DroitsTaxesDouaneTaux>
	{
		#region [Fields Definition]

			/// <summary>
			/// These descriptors are static and shared by every view of this type, and each one
			/// names the entity property it maps to.
			/// </summary>
			public static readonly EntityInstanceProperty<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView> DroitsTaxesDouaneTauxViewInstance;
			public static readonly EntityValueProperty<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, Guid> IdProperty;
			public static readonly EntityValueProperty<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, string> DroitsTaxesDouaneBaseIdProperty;
			public static readonly EntityValueProperty<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, Guid> DroitsTaxesDouaneIdProperty;
			public static readonly EntityValueProperty<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, DateTime> DtProperty;
			public static readonly EntityValueProperty<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, decimal> MontantProperty;
		#endregion /[Fields Definition]



		#region [Constructeur]
		/// <summary>
		/// Every descriptor is built before any handler is attached, since each += needs its
		/// descriptor already created. Being a static constructor, it runs once for the type.
		/// </summary>
		static DroitsTaxesDouaneTauxView()
		{
			DroitsTaxesDouaneTauxViewInstance = new EntityInstanceProperty<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView>();
			IdProperty = new EntityValueProperty<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, Guid>("Id");
			DroitsTaxesDouaneBaseIdProperty = new EntityValueProperty<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, string>("DroitsTaxesDouaneBaseId");
			DroitsTaxesDouaneIdProperty = new EntityValueProperty<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, Guid>("DroitsTaxesDouaneId");
			DtProperty = new EntityValueProperty<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, DateTime>("Dt");
			MontantProperty = new EntityValueProperty<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, decimal>("Montant");

			DroitsTaxesDouaneTauxViewInstance.Validating += DroitsTaxesDouaneTauxViewInstance_Validating;
            MontantProperty.Changing += MontantProperty_Changing;
            DtProperty.Changing += DtProperty_Changing;
            DroitsTaxesDouaneBaseIdProperty.Changing += DroitsTaxesDouaneBaseIdProperty_Changing;
            DroitsTaxesDouaneTauxViewInstance.SetDefaultValues += DroitsTaxesDouaneTauxViewInstance_SetDefaultValues;
		}

		/// <summary>
		/// This entity-level check runs at validation. It repeats the Montant rule and tests the
		/// base with IsNullOrEmpty, so an empty string, which the Changing handler lets through, is
		/// still rejected here.
		/// </summary>
		static void DroitsTaxesDouaneTauxViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView> e)
		{
			// Zero counts as invalid: 0 or -1.5 add a fatal MontantInferieurZero violation on
			// Montant, while 0.01 passes.
			if (e.EntityView.Montant <= 0)
				e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef["Montant"].Violations.Add(BusinessErrorKindsComptaMat.DroitTaxeDouane.MontantInferieurZero, BusinessViolationLevel.FatalError, BusinessErrorResComptaMat.DroitTaxeDouane.MontantInferieurZero);

            if(String.IsNullOrEmpty(e.EntityView.DroitsTaxesDouaneBaseId))
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef["DroitsTaxesDouaneBaseId"].Violations.Add(BusinessErrorKindsComptaMat.DroitTaxeDouane.BaseCalculObligatoire, BusinessViolationLevel.FatalError, BusinessErrorResComptaMat.DroitTaxeDouane.BaseCalculObligatoire);
		}

        /// <summary>
        /// New rates start with the current local date and time rather than DateTime.MinValue,
        /// which the Dt rules treat as missing.
        /// </summary>
        static void DroitsTaxesDouaneTauxViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView> e)
		{
            e.NewEntity.Dt = DateTime.Now;
		}

        /// <summary>
        /// Rejects a proposed date equal to DateTime.MinValue, the default of an unset DateTime, as
        /// a missing date. The violation is filed under the property's own name.
        /// </summary>
        static void DtProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, DateTime> e)
		{
            if (DateHelper.IsEqualTo(e.ProposedValue, DateTime.MinValue))
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[(e.Property.Name)].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire, BusinessViolationLevel.FatalError, BusinessErrorResCommon.ErreursCommunes.DateObligatoire);
        }

        /// <summary>
        /// Uses the same threshold as the validation check but applies it as the value is entered,
        /// so a proposed 0 is flagged at once and not only at whole-entity validation.
        /// </summary>
        static void MontantProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, decimal> e)
        {
            if (e.ProposedValue <= 0)
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[(e.Property.Name)].Violations.Add(BusinessErrorKindsComptaMat.DroitTaxeDouane.MontantInferieurZero, BusinessViolationLevel.FatalError, BusinessErrorResComptaMat.DroitTaxeDouane.MontantInferieurZero);
        }

        static void DroitsTaxesDouaneBaseIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView, string> e)
        {
            // Only null is rejected here; an empty string passes this check and is caught later by
            // the Validating handler.
            if(e.ProposedValue == null)
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[(e.Property.Name)].Violations.Add(BusinessErrorKindsComptaMat.DroitTaxeDouane.BaseCalculObligatoire, BusinessViolationLevel.FatalError, BusinessErrorResComptaMat.DroitTaxeDouane.BaseCalculObligatoire);
        }
		#endregion /[Constructeur]



		#region [Proprietes Exposees]

		///<summary>
		///Obtient ou définit un identifiant unique.
		///</summary>
		///<returns>Une valeur <see cref="Guid"/>.</returns>
		public Guid Id
		{
			get { return GetValue(IdProperty); }
			set { this.SetValue(IdProperty, value); }
		}
		///<summary>
		///Obtient ou définit le type/base de calcul du droit ou taxe douanière
		///</summary>
		///<returns>Une valeur <see cref="string"/>.</returns>
		///<remarks>Attribut à null autorisé.</remarks>
		public string DroitsTaxesDouaneBaseId
		{
			get { return GetValue(DroitsTaxesDouaneBaseIdProperty); }
			set { this.SetValue(DroitsTaxesDouaneBaseIdProperty, value); }
		}
		///<summary>
		///Obtient ou définit un indentifiant pour le droit et taxe à paramétrer.
		///</summary>
		///<returns>Une valeur <see cref="Guid"/>.</returns>
		public Guid DroitsTaxesDouaneId
		{
			get { return GetValue(DroitsTaxesDouaneIdProperty); }
			set { this.SetValue(DroitsTaxesDouaneIdProperty, value); }
		}
		///<summary>
		///Obtient ou définit une dt.
		///</summary>
		///<returns>Une valeur <see cref="DateTime"/>.</returns>
		public DateTime Dt
		{
			get { return GetValue(DtProperty); }
			set { this.SetValue(DtProperty, value); }
		}
		///<summary>
		///Obtient ou définit un montant.
		///</summary>
		///<returns>Une valeur <see cref="decimal"/>.</returns>
		public decimal Montant
		{
			get { return GetValue(MontantProperty); }
			set { this.SetValue(MontantProperty, value); }
		}
		#endregion /[Proprietes Exposees]



        #region [Mapping DataGrid]

        [DependOn("Dt")]
        public string DateDebutApplicationString
        {
            get
            {
                // Convert.ToDateTime on a DateTime gives back the same value, and the result is
                // compared with DateTime.MinValue to tell an unset date from a set one.
                DateTime dt = Convert.ToDateTime(Dt, CultureInfo.CurrentUICulture);
                // A set date prints as day/month/four-digit year, so the 5th of March gives 05/03
                // followed by the year; an unset date shows Non renseignée.
                if (!DateHelper.IsEqualTo(dt, DateTime.MinValue))
                    return dt.ToString("dd/MM/yyyy", CultureInfo.CurrentUICulture);
                else
                    return "Non renseignée";
            }
        }

        #endregion /[Mapping DataGrid]
    }
}
