// GC's own UI entity (Lanlavik GC client), written from its callers in part 015 (the history purge, which opens the
// integrity check on each company, and ControleIntegriteModule, which runs it): the company checked, and whether the
// check runs before or after the purge (the journal entry's title says so).
using System;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    public class PurgeControleIntegriteUI
    {
        public Guid SocieteId { get; set; }
        public bool EstAvantPurge { get; set; }
        public bool EstApresPurge { get; set; }
    }
}
