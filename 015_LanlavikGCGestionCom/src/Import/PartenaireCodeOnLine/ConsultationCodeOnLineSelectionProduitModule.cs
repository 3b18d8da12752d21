/*
 * A list module over CodeOnLineRapportLigneMessageSynchro entities that keeps two view-backed
 * values: an integer counter, ActivationBoutonOk, and a Visibility for the processing report. The
 * constructor collapses the report. Initialization then puts the module into edit mode once and
 * increments the counter. Both properties read and write through GetValue and SetValue on their
 * static descriptors.
 */
using System;
using System.Windows;
using Lanlavik.Windows.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine;
namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	public class ConsultationCodeOnLineSelectionProduitModule : UIListModule<CodeOnLineRapportLigneMessageSynchro,CodeOnLineRapportLigneMessageSynchroView>
	{
		/// <summary>
		/// Registered with ViewPropertyOptions.NotSerialized, unlike
		/// RapportTraitementVisibiliteProperty, which takes the default options.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<CodeOnLineRapportLigneMessageSynchro>>.ViewValueProperty<ConsultationCodeOnLineSelectionProduitModule,System.Int32> ActivationBoutonOkProperty = new ViewBase<ListOfEntities<CodeOnLineRapportLigneMessageSynchro>>.ViewValueProperty<ConsultationCodeOnLineSelectionProduitModule,System.Int32>("ActivationBoutonOk", ViewPropertyOptions.NotSerialized);
		public static readonly ViewBase<ListOfEntities<CodeOnLineRapportLigneMessageSynchro>>.ViewValueProperty<ConsultationCodeOnLineSelectionProduitModule,Visibility> RapportTraitementVisibiliteProperty = new ViewBase<ListOfEntities<CodeOnLineRapportLigneMessageSynchro>>.ViewValueProperty<ConsultationCodeOnLineSelectionProduitModule,Visibility>("RapportTraitementVisibilite");
		public ConsultationCodeOnLineSelectionProduitModule()
		{
			// The report starts collapsed before OnInitialized runs, and stays so until something
			// sets it.
			RapportTraitementVisibilite = Visibility.Collapsed;
		}
		public override void OnInitialized()
		{
			base.OnInitialized();
			// Skipping this when already editing keeps BeginEdit from being called twice and
			// leaves the counter unchanged.
			if (!this.IsEditing)
			{
				BeginEdit();
				// The counter goes, for example, from 0 to 1 through the property setter.
				ActivationBoutonOk++;
			}
		}
		public System.Int32 ActivationBoutonOk
		{
			get
			{
				return GetValue(ActivationBoutonOkProperty);
			}
			set
			{
				SetValue(ActivationBoutonOkProperty, value);
			}
		}
		public Visibility RapportTraitementVisibilite
{
			get
			{
				return GetValue(RapportTraitementVisibiliteProperty);
			}
			set
			{
				SetValue(RapportTraitementVisibiliteProperty, value);
			}
		}
	}
}
