using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents.ExportItalie;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Classe de transformation d'un document de données métiers depuis IW
    /// </summary>
    public static class DocumentTVATransformation
    {
        /// <summary>
        /// Transforme une liste de  DocumentTVAInteropCollectionContainer en liste de DocumentTVA
        /// </summary>
        /// <param name="listeDocumentTVAInterop">Liste des TVA interops</param>
        /// <returns>Liste des TVA</returns>
        public static List<DocumentTVA> ListeDocumentTVAInteropVersListeDocumentTVA(DocumentTVAInteropCollectionContainer listeDocumentTVAInterop)
        {
            // Only the container is checked here; a null Items or null element fails later, inside
            // the loop.
            Requires.NotNull(listeDocumentTVAInterop, "listeDocumentTVAInterop");

            // Returns a fresh list, empty for an empty container, never null.
            List<DocumentTVA> listeDocumentTVA = new List<DocumentTVA>();
            // Lines keep their input order and duplicate CodeTVA entries stay separate; amounts
            // are copied as given, not recomputed.
            foreach (DocumentTVAInterop documentTVAInterop in listeDocumentTVAInterop.Items)
            {
                var documentTVA = new DocumentTVA()
                {
                    CodeTVA = documentTVAInterop.CodeTVA,
                    Taux = documentTVAInterop.Taux,
                    MtHT = documentTVAInterop.MtHT,
                    MtTVA = documentTVAInterop.MtTVA
                };

                listeDocumentTVA.Add(documentTVA);
            }

            return listeDocumentTVA;
        }
    }
}
