/*
 * Describes the UI type used to choose how a customer is refunded. It exposes one read-only list,
 * ModesReglement, whose items are ModeReglementView views over ModeReglement entities. It also has
 * a static instance descriptor for the view itself. Callers fill the list by adding to the
 * ListView that the getter returns, since no setter exists.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Support;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.Common;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Progiciel.Lookup;
using System.Xaml;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription.Support;

namespace Lanlavik.GC.GestionCom.TPV	{
    using Application = System.Windows.Application;
	/// <summary>
	/// Vue du type UI de sélection utilisé pour le remboursmeent d'un client
	/// </summary>
	public class SelectionModeRegltRemboursementUIView : EntityViewBase<SelectionModeRegltRemboursementUI>	{
		#region Properties


		#region ModesReglement
		/// <summary>
		/// Pairs the entity type ModeReglement with its view type ModeReglementView, so each entity
		/// added to the list is exposed as a ModeReglementView; the string names the list.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<SelectionModeRegltRemboursementUI, SelectionModeRegltRemboursementUIView, global::Lanlavik.GC.GestionCom.Reglements.ModeReglement, global::Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV.ModeReglementView> ModesReglementProperty = new EntityListProperty<SelectionModeRegltRemboursementUI, SelectionModeRegltRemboursementUIView, global::Lanlavik.GC.GestionCom.Reglements.ModeReglement, global::Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV.ModeReglementView>("ModesReglement");

		/// <summary>
		/// The getter is the only access point. Callers add or remove items on the returned
		/// ListView rather than replacing it.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::Lanlavik.Windows.Data.ListView<global::Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV.ModeReglementView> ModesReglement { get { return GetValue(ModesReglementProperty); } }
		#endregion

		#region EntityInstances
		/// <summary>
		/// Static descriptor for the view instance; this class attaches no handlers to it.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<SelectionModeRegltRemboursementUI, SelectionModeRegltRemboursementUIView> SelectionModeRegltRemboursementUIViewInstance = new EntityInstanceProperty<SelectionModeRegltRemboursementUI, SelectionModeRegltRemboursementUIView>();
		#endregion


		#endregion

	}
}
