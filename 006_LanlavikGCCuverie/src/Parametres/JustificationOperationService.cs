/*
 * Provides the code-and-label service for operation justifications, bound to their own database
 * table.
 */
using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres {
    /// <summary>
    /// Service liée à l'entitée Justification Opération
    /// </summary>
    public class JustificationOperationService : CodeLibelleServiceBaseCV<JustificationOperation>, IJustificationOperationService {

        #region protected

        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            base.InitialiserContexte(contexte);
            // Set after the base call, so this table name replaces any one the base set.
            contexte.NomTable = CommonCst.TablesGC.Cuverie.JustificationOperation;
        }
        #endregion protected
    }
}
