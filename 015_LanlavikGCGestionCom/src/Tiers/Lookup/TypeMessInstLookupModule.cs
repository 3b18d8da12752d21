using System;
using System.Linq;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Tiers.SaisieMessInst;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
	/// <summary>
	/// Fenêtre de lookup sur type de message instantanée
	/// </summary>
	public class TypeMessInstLookupModule : CodeLibelleLookupModule<TypeMessInstLookupModule, TypeMessInst, Guid, TypeMessInstUIService>
	{
		/// <inheritdoc/>
		protected override TypeMessInstUIService GetUIService
		{
			get
			{
				// The service is resolved by its default description each time the property is
				// read.
				return InstanceFor<TypeMessInstUIService>(TypeMessInstUIService.DefaultDescription);
			}
		}

		/// <inheritdoc/>
		protected override Type GetUIFormProxyType()
		{
			return typeof(TypeMessInstFormProxy);
		}

		#region VisibiliteOuvrirSaisieCommand
		/// <summary>
		/// Indique si la commande est visible dans l'écran de sélection
		/// </summary>
		public static System.Windows.Visibility VisibiliteOuvrirSaisieCommand
		{
			get
			{
				// Same rule as the carrier lookup: the entry command is visible only on a central
				// site.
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
