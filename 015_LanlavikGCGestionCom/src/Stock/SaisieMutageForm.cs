/*
 * Sets up an entry form for a Mutage record by creating its module through a factory and attaching
 * handlers to two product lookups. Each handler first applies the default product-list filter. It
 * then narrows that filter from the current item's Mutage.UpdatingEntity, using a different
 * MutageRules method for each lookup.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.Filters;
using Lanlavik.Token;
using Lanlavik.Windows;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Resources;
using Lanlavik.Windows.ApplicationContext.DragDropToolbar;
using Lanlavik.Windows.Prototype.CFGIP;
using System.Windows;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.GenericNomenclature;
using GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock
{
	public partial class SaisieMutageForm : UIFormGC
	{
		private void InitializeModule()
		{
			// The factory-built module is stored in InternalModule, which the Module property
			// casts back to SaisieMutageModule.
			this.InternalModule = UIModuleFactory.CreateModule<SaisieMutageModule>();
		}
		
		public SaisieMutageModule Module
		{
			// The cast throws InvalidCastException if InternalModule holds another type, and the
			// setter stores any value unchecked.
			get { return (SaisieMutageModule)this.InternalModule; }
			set { this.InternalModule = value; }
		}
		
		// <summary>
		// Constructeur par défaut
		// </summary>
		public SaisieMutageForm() : base()
		{
			InitializeComponent();
			InitializeModule();

			// The lookup controls come from InitializeComponent, so these registrations must
			// follow it.
			ProduitListeLookupModule.LookupEvents[this.xLookupArticleFabriqueLibelle].Initialize += SaisieMutageForm_InitializeLookupProduitFabrique;
			ProduitListeLookupModule.LookupEvents[this.xLookupAlcoolLibelle].Initialize += SaisieMutageForm_InitializeLookupProduitUtilise;
		}

		void SaisieMutageForm_InitializeLookupProduitUtilise(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
		{
			ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

			// With no current item, the filter keeps only its default settings.
			if (this.Module.CurrentItem != null)
				MutageRules.InitialiserProduitUtiliseListeFilter(e.Params, this.Module.CurrentItem.Mutage.UpdatingEntity);
		}
		
		void SaisieMutageForm_InitializeLookupProduitFabrique(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
		{
			ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

			if (this.Module.CurrentItem != null)
				MutageRules.InitialiserProduitFabriqueListeFilter(e.Params, this.Module.CurrentItem.Mutage.UpdatingEntity);
		}
	}
}
