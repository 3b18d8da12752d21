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
	/// <summary>Service de gestion des entités QualiteVendange du module Cuverie des Services.
	/// </summary>
	public class QualiteVendangeService : CodeLibelleServiceBaseCV<QualiteVendange>, IQualiteVendangeService
	{
		/// <summary>
		/// Initialise le contexte.
		/// </summary>
		protected override void InitialiserContexte(CodeLibelleContexte contexte)
		{
			// The base settings are kept; only the table is switched to the harvest quality table.
			base.InitialiserContexte(contexte);
			contexte.NomTable = Lanlavik.GC.Common.CommonCst.TablesGC.Cuverie.QualiteVendange;
		}

		
	}
}
