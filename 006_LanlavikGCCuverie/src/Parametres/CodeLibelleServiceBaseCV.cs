using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>
	/// Base du Service de gestion des entités avec un code et un libellé.
	/// </summary>
    public abstract class CodeLibelleServiceBaseCV<T> : CodeLibelleServiceBase<T> where T : ICodeLibelle, new()
    {
        /// <summary>
        /// Initialiser le contexte
        /// </summary>
        /// <param name="contexte">le contexte a initialiser</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            //Description du code
            var codeDescription = contexte.CodeDescription;
            codeDescription.EstObligatoire = false;
            codeDescription.EstSaisissable = false;
            codeDescription.EstUnique = false;
            //Description du libellé
            var libelleDescription = contexte.LibelleDescription;
            libelleDescription.EstObligatoire = true;
            libelleDescription.EstSaisissable = true;
            libelleDescription.EstUnique = true;
            // Schéma BDD
            contexte.SchemaBDD = CommonCst.SchemaBDDGC.Cuverie;
        }
	}
}
