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
	/// <summary>Service de gestion des entités UniteUtilPdtOeno du module Cuverie des Services.
	/// </summary>
	public class UniteUtilPdtOenoService : CodeLibelleServiceBaseCV<UniteUtilPdtOeno>, IUniteUtilPdtOenoService
	{

		/// <summary>
		/// Initialise le contexte.
		/// </summary>
		protected override void InitialiserContexte(CodeLibelleContexte contexte)
		{
			base.InitialiserContexte(contexte);
			contexte.NomTable = Lanlavik.GC.Common.CommonCst.TablesGC.Cuverie.UniteUtilPdtOeno;
			// The label for these units is limited to 10 characters, shorter than the base
			// setting.
			contexte.LibelleDescription.TailleDonnee = 10;
		}
	}
}
