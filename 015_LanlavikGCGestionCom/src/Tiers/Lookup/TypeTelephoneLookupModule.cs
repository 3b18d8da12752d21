/*
 * Lookup window for telephone types on the code/label lookup base; it supplies only the UI
 * service, resolved with its default description, and the entry form proxy type
 * SaisieTypeTelephoneFormProxy.
 */
using System;
using System.Linq;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
	/// <summary>
	/// Fenêtre de lookup sur type Telephone
	/// </summary>
	public class TypeTelephoneLookupModule : CodeLibelleLookupModule<TypeTelephoneLookupModule, TypeTelephone, Guid, TypeTelephoneUIService>
	{
		/// <inheritdoc/>
		protected override TypeTelephoneUIService GetUIService
		{
			get
			{
				return InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription);
			}
		}

		/// <inheritdoc/>
		protected override Type GetUIFormProxyType()
		{
			return typeof(SaisieTypeTelephoneFormProxy);
		}
	}
}
