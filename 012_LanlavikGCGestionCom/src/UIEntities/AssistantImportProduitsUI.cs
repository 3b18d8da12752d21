// GC's own UI entity (Lanlavik GC client), written from the product import wizard of part 015: the import and file
// kinds chosen, whether the file's first line names its columns, and the products' and price lists' transformations.
using Lanlavik.GC.Common.Import;

namespace Lanlavik.GC.GestionCom.Import.Produits.SaisieAssistantImportProduits
{
    public partial class AssistantImportProduitsUI
    {
        public AssistantTransformationProduitUI AssistantTransformationProduit { get; set; }
        public AssistantTransformationTarifUI AssistantTransformationTarif { get; set; }
        public ImportCst.TypeChoixFichier ChoixFichier { get; set; }
        public ImportCst.TypeChoixImport ChoixImport { get; set; }
        public bool? FichierAvecEnTete { get; set; }
    }
}
