/*
 * Lookup for the values of a list-type tiers free zone. Values come from ZonesLibresUIService, are
 * kept only for the zone in Params.Entity.ZoneLibreId, sorted by code, and displayed by label. The
 * constructor hooks the manager so OuvrirSaisieCommand is bound; that command opens the value
 * entry dialog for the zone, reloads and reselects items after OK, then commits the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls.Input;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
	/// <summary>
	/// Lookup des valeurs des zones libres de type liste
	/// </summary>
	public class ValeursZoneLibreListeLookupModule : UICustomLookupModule<ValeursZoneLibreListeLookupModule, TiersZoneLibreListeValeur, Guid, TiersZoneLibreLookupFilter>
	{
		/// <summary>
		/// Commande ouvrant la saisie de la valeur
		/// </summary>
		public static RoutedCommand OuvrirSaisieCommand = new RoutedCommand("OuvrirSaisie", typeof(ValeursZoneLibreListeLookupModule));

		/// <summary>
		/// Constructeur
		/// </summary>
		public ValeursZoneLibreListeLookupModule()
			: base()
		{
			// Each time the manager requests bindings, the open-entry command is added, bound to
			// OuvrirSaisie and OuvrirSaisieCanExecute.
			Manager.NeedCommandBindings += Manager_NeedCommandBindings;
		}

		/// <summary>
		/// Ajout de la commande au gestionnaire de lookup
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Manager_NeedCommandBindings(object sender, Lanlavik.Windows.Data.GetCommandBindingsEventArgs e)
		{
			e.CommandBindings.Add(new CommandBinding(OuvrirSaisieCommand, OuvrirSaisie, OuvrirSaisieCanExecute));
		}

		/// <inheritdoc/>
		protected override TiersZoneLibreListeValeur KeyToEntity(Guid key)
		{
			BusinessResult<TiersZoneLibreListeValeur> businessResult = InstanceFor<ZonesLibresUIService>(ZonesLibresUIService.DefaultDescription).DonnerElement(key);
			// The result is checked before Value is read.
			CheckBusinessResult(businessResult);
			return businessResult.Value;
		}

		/// <inheritdoc/>
		protected override IEnumerable<TiersZoneLibreListeValeur> LoadEntities()
		{
			// The service returns values for every zone; filtering by the current zone happens
			// here.
			BusinessResult<IEnumerable<TiersZoneLibreListeValeur>> businessResult = InstanceFor<ZonesLibresUIService>(ZonesLibresUIService.DefaultDescription).DonnerListe();
			CheckBusinessResult(businessResult);
			// A null list is returned unchanged, without filtering.
			if (businessResult.Value != null)
			{
				// Example: values from zones A and B with ZoneLibreId equal to A keep only A's
				// values, ordered by Code.
				var valeurs = from tiersZoneLibreListeValeur in businessResult.Value
							  where Guid.Equals(tiersZoneLibreListeValeur.TiersZoneLibreId, Params.Entity.ZoneLibreId)
							  orderby tiersZoneLibreListeValeur.Code
							  select tiersZoneLibreListeValeur;
				// ToList materialises the query so the filtered list replaces the full one.
				businessResult.Value = valeurs.ToList();
			}
			return businessResult.Value;
		}

		/// <inheritdoc/>
		protected override string ViewToText(EntityViewBase<TiersZoneLibreListeValeur> view)
		{
			return view.Entity.Libelle;
		}

		/// <summary>
		/// Ouvrir la saisie des valeurs
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OuvrirSaisie(object sender, ExecutedRoutedEventArgs e)
		{
			ParamGenTiersZoneLibreListeValeurProxy proxy = new ParamGenTiersZoneLibreListeValeurProxy();
			// The zone is passed to the dialog as a CodeLibelle, with its id and its name as code.
			CodeLibelle entety = new CodeLibelle();
			entety.Id = Params.Entity.ZoneLibreId;
			entety.Code = Params.Entity.NomZoneLibre;
			// The current manager is captured before the dialog so the final commit targets it.
			LookupManagerBase lokkupManager = ((Lanlavik.Windows.Lookups.Internal.ILookupModule)this).CurrentManager;
			DialogResult result = proxy.ShowDialog(entety);
			switch (result)
			{
				case DialogResult.OK:
					// Items are reloaded to show values added in the dialog, then only those whose
					// Id equals the id given to the dialog are selected.
					LoadItems();
					foreach (var item in Items)
					{
						if (GuidHelper.IsEqual(item.Entity.Id, entety.Id))
						{
							item.IsSelected = true;
						}
						else if (item.IsSelected)
						{
							item.IsSelected = false;
						}
					}
					break;
				case DialogResult.Cancel:
					break;
				default:
					break;
			}
			// The selection is committed whatever the dialog result, including Cancel.
			Lanlavik.Windows.Controls.Lookup.CommitSelectionCommand.Execute(lokkupManager);
		}

		public void OuvrirSaisieCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// The command is always enabled.
			e.CanExecute = true;
		}
	}
}
