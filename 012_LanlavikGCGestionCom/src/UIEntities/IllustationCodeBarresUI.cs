// GC's own UI entity (Lanlavik GC client): the data that the IllustationCodeBarres screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class IllustationCodeBarresUI
    {
        public string ChaineCodeBarres { get; set; }
        public string CodeArticle { get; set; }
        public string Prefixe { get; set; }
        public Double? Poids { get; set; }
        public Decimal? Prix { get; set; }
        public string ExempleChaineCodeBarres { get; set; }
        public string ExempleCodeArticle { get; set; }
        public string ExemplePrefixe { get; set; }
        public Double? ExemplePoids { get; set; }
        public Decimal? ExemplePrix { get; set; }
    }
}
