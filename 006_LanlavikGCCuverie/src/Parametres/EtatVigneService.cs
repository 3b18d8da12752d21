#region Using directives

using System;

using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.ServiceModel;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Parametres;

using Lanlavik.GC.Common.Services;

#endregion

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>Service de gestion des entités EtatVigne du module Cuverie des Services.
	/// </summary>
	public class EtatVigneService : CodeLibelleServiceBaseCV<EtatVigne>, IEtatVigneService
	{
		/// <summary>
		/// Initialise le contexte.
		/// </summary>
		protected override void InitialiserContexte(CodeLibelleContexte contexte)
		{
			// The base settings apply first, then the table name points the generic code/label
			// service at the vineyard state table.
			base.InitialiserContexte(contexte);
			contexte.NomTable = CommonCst.TablesGC.Cuverie.EtatVigne;
		}

	}
}
