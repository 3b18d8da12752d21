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
	/// <summary>Service de gestion des entités TypeVendange du module Cuverie des Services.
	/// </summary>

	public class TypeVendangeService : CodeLibelleServiceBaseCV<TypeVendange>, ITypeVendangeService
	{		
		/// <summary>
		/// Initialise le contexte.
		/// </summary>
		protected override void InitialiserContexte(CodeLibelleContexte contexte)
		{
			// The base settings are kept; only the table is switched to the harvest type table.
			base.InitialiserContexte(contexte);
			contexte.NomTable = CommonCst.TablesGC.Cuverie.TypeVendange;
		}

	}
}
