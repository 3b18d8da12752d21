// GC's own UI entity (Lanlavik GC client), written from the product import wizard of part 015: the file
// transformation of its price lists step.
using Lanlavik.GC.Common.Import;

namespace Lanlavik.GC.GestionCom.Import.Produits.SaisieAssistantImportProduits
{
    public partial class AssistantTransformationTarifUI
    {
        public AssistantTransformationFichierUI AssistantTransformationFichier { get; set; }
    }
}
