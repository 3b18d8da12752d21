/*
 * Builds a connector pick list from ConnecteurUIService: a Guid key resolves to one connector, the
 * list holds the visible connectors, and each entry shows its Code. When the lookup parameters
 * mark a CSV connector type, only connectors whose communication mode is CSV are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
	/// <summary>
	/// Lookup d'un Connecteur.
	/// </summary>

	public class ConnecteurLookupModule : UICustomLookupModule<ConnecteurLookupModule, Connecteur, Guid, ConnecteurParams>
	{
		protected override Connecteur KeyToEntity(Guid key)
		{
            BusinessResult<Connecteur> okResult = InstanceFor<ConnecteurUIService>().DonnerElement(key);
			CheckBusinessResult(okResult);

			return okResult.Value;
		}

		protected override IEnumerable<Connecteur> LoadEntities()
		{
            BusinessResult<IEnumerable<Connecteur>> okResult = InstanceFor<ConnecteurUIService>().DonnerListeVisible();
			CheckBusinessResult(okResult);

			// Without the CSV flag, every visible connector is offered unfiltered.
			if (Params.Entity.EstTypeConnecteurCSV)
			{
				return okResult.Value.Where(x => x.ModeCommunication == ModeCommunicationConnecteurEnum.CSV);
			}
			else
			{
				return okResult.Value;
			}

		}

        protected override string ViewToText(EntityViewBase<Connecteur> view)
        {
            return view.Entity.Code;
        }
    }
}
