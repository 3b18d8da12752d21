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
	/// <summary>Service de gestion des entités TypeEntretien du module Cuverie des Services.
	/// </summary>
	public class TypeEntretienService : CodeLibelleServiceBaseCV<TypeEntretien>, ITypeEntretienService
	{
		/// <summary>
		/// Initialise le contexte.
		/// </summary>
		protected override void InitialiserContexte(CodeLibelleContexte contexte)
		{
			// The base settings are kept; only the table is switched to the maintenance type
			// table.
			base.InitialiserContexte(contexte);
			contexte.NomTable = Lanlavik.GC.Common.CommonCst.TablesGC.Cuverie.TypeEntretien;
		}

		
	}
}
