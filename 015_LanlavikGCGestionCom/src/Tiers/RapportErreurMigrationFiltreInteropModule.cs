using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.GestionCom.Tiers
{
    // Missing from the first commit, written from its form (RapportErreurMigrationFiltreInteropForm, which creates it, links
    // itself to it and hands it the interop filters that the works screens could not carry over, or its sample list when the
    // proxy opener starts it): a read-only list of those filters (code, label, filter text), which the form prints, copies or exports.
    public class RapportErreurMigrationFiltreInteropModule : UIListModuleGC<FiltreInterop, PlainEntityView<FiltreInterop>>
    {
        public RapportErreurMigrationFiltreInteropModule()
            : base(UIModuleBaseOptions.ReadOnly)
        {
        }

        /// <summary>Le formulaire qui imprime, copie ou exporte la liste.</summary>
        public IRapportErreurImprimable RapportErreurMigrationFiltreInterop { get; set; }

        /// <summary>Montre les filtres non migrés.</summary>
        public void InitialiserModule(IEnumerable<FiltreInterop> filtres)
        {
            CurrentEntities.LoadFrom(filtres);
        }
    }
}
