/*
 * Declares the bound fields of the DetailConditionnementUI view: Conditionnement, a read-only
 * reference shown as a ConditionnementView, plus Quantite and UniteTransporteur, and
 * QuantiteEqui75, which uses a ViewValueProperty and so exists on the view only. The view's
 * Initialized and Quantite-changed handlers fill QuantiteEqui75 as Quantite ×
 * Conditionnement.Volume / 0.75, reading Volume at that moment. For example, Quantite 12 and
 * Volume 0.375 give 12 × 0.375 / 0.75 = 6. A null Quantite or a null Volume gives 0.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.ModelViewSync;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Common.Entities;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Resources.Fr;


namespace Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement.SaisieQuantiteParConditionnement
{
	public partial class DetailConditionnementUIView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI>
	{
		#region Properties

		#region Model Properties

		/// <summary>
		/// Get or set the value of the QuantiteEqui75 property
		/// </summary>
		public double QuantiteEqui75
		{
			// Not nullable: a missing Quantite or Volume is stored as 0 rather than null, so a
			// value of 0 does not tell an entered zero from an absent one.
			get
			{
				return GetValue(QuantiteEqui75Property);
			}
			// A value written here is overwritten the next time the view is initialized or
			// Quantite changes.
			set
			{
				SetValue(QuantiteEqui75Property, value);
			}
		}

		#endregion

		#region View Properties

		#endregion

		#region Entity Properties

		#endregion

		#endregion

		#region Fields Descriptors

		/// <summary>
		/// Descriptor of the QuantiteEqui75 property
		/// </summary>
		public static readonly ViewValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView, double>
			QuantiteEqui75Property = new  ViewValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView, double>("QuantiteEqui75");

		#endregion

		#region General Descriptors

		/// <summary>
		/// Descriptor of the DetailConditionnementUIViewInstance property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView>
			 DetailConditionnementUIViewInstance = new EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView>();

		/// <summary>
		/// Descriptor of the Conditionnement property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView, global::Lanlavik.GC.GestionCom.Produits.Conditionnement, global::Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement.ConditionnementView>
			ConditionnementProperty = new EntityReferenceProperty<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView, global::Lanlavik.GC.GestionCom.Produits.Conditionnement, global::Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement.ConditionnementView>("Conditionnement");

		/// <summary>
		/// Descriptor of the Quantite property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView, global::System.Nullable<double>>
			 QuantiteProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView, global::System.Nullable<double>>("Quantite");

		/// <summary>
		/// Descriptor of the UniteTransporteur property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView, global::Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.UniteTransportEnum>
			 UniteTransporteurProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.DetailConditionnementUI, DetailConditionnementUIView, global::Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.UniteTransportEnum>("UniteTransporteur");

		#endregion


        #region Code d'initialisation

		#endregion

		#region Implementation Descriptors

		#endregion

		#region Rules

		#endregion

        #region Properties

        #region Model Properties

        /// <summary>
        /// Get the value of the Conditionnement property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement.ConditionnementView Conditionnement
        {
            // Read-only, with no setter, so the conditionnement is not changed through this view;
            // the QuantiteEqui75 computation reads its Volume and casts it to double.
            get
            {
                return GetValue(ConditionnementProperty);
            }
        }

        /// <summary>
        /// Get or set the value of the Quantite property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<double> Quantite
        {
            // A change of Quantite fires QuantiteProperty.Changed, whose handler recomputes
            // QuantiteEqui75; with Volume 0.375, going from 12 to 4 moves it from 6 to 2.
            get
            {
                return GetValue(QuantiteProperty);
            }
            set
            {
                SetValue(QuantiteProperty, value);
            }
        }

        /// <summary>
        /// Get or set the value of the UniteTransporteur property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.UniteTransportEnum UniteTransporteur
        {
            // UniteTransporteur plays no part in QuantiteEqui75, which depends only on Quantite
            // and Volume.
            get
            {
                return GetValue(UniteTransporteurProperty);
            }
            set
            {
                SetValue(UniteTransporteurProperty, value);
            }
        }

        #endregion
        
        #region View Properties

        #endregion

        #region Entity Properties

        #endregion

        #endregion
	}
}
