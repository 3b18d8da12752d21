/*
 * Lookup window for carriers, built on the shared tiers lookup base, which calls back into this
 * class for its UI service, entry form proxy type, display text and window state. Two visibilities
 * are driven by one flag on Params.UpdatingEntity, whether the lookup was launched from the
 * own-tiers entry screen: the filter panel shows only in that case and the add-new-tiers button
 * only outside it. ClearFilters resets the carrier-specific filter fields after the base reset.
 */
using System;
using System.Linq;
using System.Text;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.Common.UI;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
	/// <summary>
	/// Fenêtre de lookup sur le transporteur
	/// </summary>
	public class TransporteurLookupModule : TiersGCLookupModuleBase<TransporteurLookupModule, TransporteurGC, TransporteurGCView, Guid, TransporteurLookupFilter, TransporteurGCUIService>
	{
		#region VisibiliteFiltre
		public override System.Windows.Visibility VisibiliteFiltre
		{
			// DependOn makes bindings re-read this getter whenever the launch flag changes.
			[DependOn("Params.UpdatingEntity.LookupLanceeDepuisSaisiePropresTiers")]
			get
			{
				if (!Params.UpdatingEntity.LookupLanceeDepuisSaisiePropresTiers)
				{
					return System.Windows.Visibility.Collapsed;
				}
				else
				{
					return System.Windows.Visibility.Visible;
				}
			}
		}
		#endregion

		#region BoutonAjoutNouveauTiersVisibilite
		public override System.Windows.Visibility BoutonAjoutNouveauTiersVisibilite
		{
			// Same dependency as the filter visibility, so both always stay mutually exclusive.
			[DependOn("Params.UpdatingEntity.LookupLanceeDepuisSaisiePropresTiers")]
			get
			{
				if (Params.UpdatingEntity.LookupLanceeDepuisSaisiePropresTiers)
				{
					return System.Windows.Visibility.Collapsed;
				}
				else
				{
					return System.Windows.Visibility.Visible;
				}
			}
		}
		#endregion

		/// <inheritdoc/>
		protected override EtatFenetre GetInfosEtatFenetre
		{
			get
			{
				// The saved window state is keyed on the own-carriers window id.
				return new EtatFenetre()
				{
					FenetreId = CommonCst.Fenetre.PropresTransporteurs
				};
			}
		}

		/// <inheritdoc/>
		public override string TexteAjouterNouveauTiers
		{
			get
			{
				return ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.Transporteur.AjouterTiers");
			}
		}

		/// <inheritdoc/>
		protected override TransporteurGCUIService GetUIService()
		{
			return InstanceFor<TransporteurGCUIService>(TransporteurGCUIService.DefaultDescription);
		}

		/// <inheritdoc/>
		protected override Type GetUIFormProxyType()
		{
			return typeof(SaisieTransporteurFormProxy);
		}

		/// <inheritdoc/>
		protected override string ViewToText(TransporteurGCView view)
		{
			// The selected carrier is shown as its code, not its label.
			return view.Code;
		}

		/// <inheritdoc/>
		public override void ClearFilters()
		{
			// Base reset runs first, then the carrier filters go back to defaults: unusable and
			// non-visible tiers hidden, code and label empty.
			base.ClearFilters();
			Params.Entity.AfficherTiersInutilisables = false;
			Params.Entity.AfficherTiersNonVisibles = false;
			Params.Entity.Code = string.Empty;
			Params.Entity.Libelle = string.Empty;
		}

		#region VisibiliteOuvrirSaisieCommand
		/// <summary>
		/// Indique si la commande est visible dans l'écran de sélection
		/// </summary>
		public static System.Windows.Visibility VisibiliteOuvrirSaisieCommand
		{
			get
			{
				// Static, so it depends only on the current dossier: the open-entry command is
				// shown only on a central site.
				if (!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
				{
					return System.Windows.Visibility.Collapsed;
				}
				return System.Windows.Visibility.Visible;
			}
		}
		#endregion
	}
}
