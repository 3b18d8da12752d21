// Missing from the first commit, written from its caller (DocumentDetailBaseView.ArticlesAssocies): the view of
// an article linked to a document line.
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentDetailArticleAssocieView : EntityViewBase<DocumentDetailArticleAssocie>
    {
        public static readonly EntityInstanceProperty<DocumentDetailArticleAssocie, DocumentDetailArticleAssocieView> DocumentDetailArticleAssocieViewInstance = new EntityInstanceProperty<DocumentDetailArticleAssocie, DocumentDetailArticleAssocieView>();
    }
}
