// GC's own UI entity (Lanlavik GC client): where a screen's comment is stored, written from what the
// screens of part 015 set (key column, comment column, table, schema) and read to build the comment
// service's parameters.
namespace Lanlavik.GC.Common
{
    public partial class CommentaireContexteUI
    {
        public string NomChampCle { get; set; }
        public string NomChampCommentaire { get; set; }
        public string NomTable { get; set; }
        public string SchemaBDD { get; set; }
    }
}
