// GC's own UI entity (Lanlavik GC client): the data that the CodeBarreInfoMultCodeArticlePoidsPrix screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class CodeBarreInfoMultCodeArticlePoidsPrixUI
    {
        public int? CodeArticleA { get; set; }
        public int? CodeArticleDe { get; set; }
        public string CodeDevisePrix { get; set; }
        public Guid? DescriptionCodeArticleId { get; set; }
        public Guid? DescriptionPoidsId { get; set; }
        public Guid? DescriptionPrixId { get; set; }
        public bool? EstImportNorme { get; set; }
        public Guid Id { get; set; }
        public int LongueurCodeBarre { get; set; }
        public int? PoidsA { get; set; }
        public int? PoidsDe { get; set; }
        public string Prefixe { get; set; }
        public int? PrixA { get; set; }
        public int? PrixDe { get; set; }
        public Guid SiteId { get; set; }
    }
}
