// GC's own UI entity (Lanlavik GC client), written from the product import wizard of part 015: the file
// transformation of its products step.
using Lanlavik.GC.Common.Import;

namespace Lanlavik.GC.GestionCom.Import.Produits.SaisieAssistantImportProduits
{
    public partial class AssistantTransformationProduitUI
    {
        public AssistantTransformationFichierUI AssistantTransformationFichier { get; set; }
    }
}
