// GC's own UI entity (Lanlavik GC client): the data that the ImpressionAideDRMDemat screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.GC.ComptaMat.Declarations;

namespace Lanlavik.GC.GestionCom.Stock.Dematerialisation
{
    public partial class ImpressionAideDRMDematUI
    {
        public MotifEditionDRM MotifEditionDRM { get; set; }
        public Nullable<bool> AfficherBalisesInterprof { get; set; }
        public Nullable<bool> CapsulesSelectionnes { get; set; }
        public List<EntityKey> ListeArticle { get; set; }
        public List<Guid> ListeCapsule { get; set; } = new List<Guid>();
        public List<Guid> ListeFamille { get; set; } = new List<Guid>();
        public string LibelleCielId { get; set; }
        public Nullable<bool> PeriodeEditionMensuelle { get; set; }
        public Nullable<bool> ProduitsDerivesSelectionnes { get; set; }
        public Nullable<bool> VinsAlcoolsSelectionnes { get; set; }
        public ImpressionRegistreCommun ImpressionRegistreCommun { get; set; }
        public DRMMoisCloture DRMMoisCloture { get; set; }
        public List<CodeBaliseEnum> ListeCodeBalise { get; set; } = new List<CodeBaliseEnum>();
        public List<string> ListeBalisesAAfficher { get; set; } = new List<string>();
    }
}
