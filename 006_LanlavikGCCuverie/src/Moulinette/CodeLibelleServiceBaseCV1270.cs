/*
 * Sets the shared code/label rules for Cuverie code-label services. The code is optional, not
 * user-entered and not unique, while the label is required, editable and unique.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Moulinette;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public abstract class CodeLibelleServiceBaseCV1270<T> : CodeLibelleServiceBase1270<T>
        where T : ICodeLibelle1270, new()
    {
        protected override void InitialiserContexte(CodeLibelleContexte1270 contexte)
        {
            contexte.CodeDescription.EstObligatoire = false;
            contexte.CodeDescription.EstSaisissable = false;
            contexte.CodeDescription.EstUnique = false;

            contexte.LibelleDescription.EstObligatoire = true;
            contexte.LibelleDescription.EstSaisissable = true;
            contexte.LibelleDescription.EstUnique = true;

            // Tables handled by these services are looked up in the Cuverie database schema.
            contexte.SchemaBDD = CommonCst.SchemaBDDGC.Cuverie;
        }
    }
}
