using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents.ExportItalie;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Classe de transformation d'un document de données métiers depuis IW
    /// </summary>
    public static class DocumentTaxeTransformation
    {
        /// <summary>
        /// Transforme une liste de  DocumentTaxeInteropCollectionContainer en liste de DocumentTaxe
        /// </summary>
        /// <param name="listeDocumentTaxeInterop">Liste des taxes interops</param>
        /// <returns>Liste des taxes</returns>
        public static List<DocumentTaxe> ListeDocumentTaxeInteropVersListeDocumentTaxe(DocumentTaxeInteropCollectionContainer listeDocumentTaxeInterop)
        {
            // The container itself must not be null; a null Items collection or a null element
            // inside it is not checked and fails in the loop.
            Requires.NotNull(listeDocumentTaxeInterop, "listeDocumentTaxeInterop");
            
            // A new list is always returned, empty when the container holds no items, so callers
            // never receive null.
            List<DocumentTaxe> listeDocumentTaxe = new List<DocumentTaxe>();
            // Output order follows Items order, and duplicates are kept; no merging by Code or
            // CodeTVA happens here.
            foreach(DocumentTaxeInterop documentTaxeInterop in listeDocumentTaxeInterop.Items)
            {
                var documentTaxe = new DocumentTaxe()
                {
                    Code = documentTaxeInterop.Code,
                    Taux = documentTaxeInterop.Taux,
                    TauxTVA = documentTaxeInterop.TauxTVA,
                    Montant = documentTaxeInterop.Montant,
                    CodeTVA = documentTaxeInterop.CodeTVA
                };

                listeDocumentTaxe.Add(documentTaxe);
            }

            return listeDocumentTaxe;
        }
    }
}
