#region Using directives

using System;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Parametres;
using Lanlavik.GC.Common.Services;

#endregion

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>Service de gestion des entités TypeProduitEntretien du module Cuverie des Services.
	/// </summary>
	public class TypeProduitEntretienService : CodeLibelleServiceBaseCV<TypeProduitEntretien>, ITypeProduitEntretienService
	{
		/// <summary>
		/// Initialise le contexte.
		/// </summary>
		/// <param name="contexte">Le contexte à initialiser.</param>
		protected override void InitialiserContexte(CodeLibelleContexte contexte)
		{
			// The base settings are kept; only the table is switched to the maintenance product
			// type table.
			base.InitialiserContexte(contexte);
			contexte.NomTable = CommonCst.TablesGC.Cuverie.TypePdtEntretien;
		}
	}
}
