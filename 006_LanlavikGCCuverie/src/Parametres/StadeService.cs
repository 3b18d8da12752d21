/*
 * Sets up the shared code-and-label service for Stade entities: after the base setup, the code
 * becomes required, editable and unique, order becomes required, colour and visibility become
 * editable, and the system-data id is flagged as unique system data.
 */
#region Using directives

using System;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Services;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>Service de gestion des entités Stade du module Cuverie des Services.
	/// </summary>
	public class StadeService : CodeLibelleServiceBaseCV<Stade>, IStadeService
	{
		/// <summary>
		/// Initialise le contexte.
		/// </summary>
		/// <param name="contexte">Le contexte à initialiser.</param>
		protected override void InitialiserContexte(CodeLibelleContexte contexte)
		{
			// Base setup runs first, so the assignments below replace whatever it set for these
			// same descriptions.
			base.InitialiserContexte(contexte);
			contexte.CodeDescription.EstObligatoire = true;
			contexte.CodeDescription.EstSaisissable = true;
			contexte.CodeDescription.EstUnique = true;
			contexte.CouleurDescription.EstSaisissable = true;
			contexte.VisibiliteDescription.EstSaisissable = true;
			contexte.VisibiliteDescription.NomChamp = "VisibleDansLesListes";
			contexte.NomTable = CommonCst.TablesGC.Cuverie.Stade;
			contexte.OrdreDescritpion.EstObligatoire = true;
			contexte.OrdreDescritpion.EstSaisissable = true;

            contexte.DonneeSystemeIdDescription.EstDonneeSysteme = true;
            contexte.DonneeSystemeIdDescription.EstUnique = true;
			
		}
	}
}
