// GC's own helper (Lanlavik GC), written from the import wizards of part 015: the source columns of the engine as UI
// columns, and the wizard's mapping (a destination column's chosen source column and its transformations) given to
// the engine's destination columns.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Common.Import
{
    public static class ImportHelper
    {
        public static List<ColonneUI> ConvertirListeColonnesSourceMoteurVersUI(IEnumerable<ColumnSource> colonnesSource)
        {
            return (colonnesSource ?? Enumerable.Empty<ColumnSource>())
                .Select(c => new ColonneUI { Name = c.Name, Length = c.Length, TypeDeDonnee = c.DataType })
                .ToList();
        }

        /// <summary>A new transformation of this kind (null for a kind the engine does not hold).</summary>
        public static TransformationBase CreerTransformation(string typeTransformation)
        {
            switch (typeTransformation)
            {
                case "Copy": return new CopyTransformation();
                case "Trim": return new TrimTransformation();
                case "Substring": return new SubstringTransformation();
                case "Case": return new CaseTransformation();
                case "VPD": return new VPDTransformation();
                case "Extract": return new ExtractTransformation();
                case "CarriageReturn": return new CarriageReturnTransformation();
                default: return null;
            }
        }

        /// <summary>
        /// Gives each destination column of the engine the mapping of its UI column: a copy of the source column chosen
        /// (else the copies it has already), then the other transformations of the UI column in their order.
        /// </summary>
        public static void AppliquerCorrespondances(ImportDonneesManager moteurImport, IEnumerable<ColonneUI> colonnesDestination)
        {
            if (moteurImport == null || colonnesDestination == null) return;
            foreach (ColonneUI colonneUI in colonnesDestination)
            {
                ColumnDest colonne = moteurImport.ListColumnDest.FirstOrDefault(c => c.NumeroColonne == 0 && string.Equals(c.Name, colonneUI.Name, StringComparison.Ordinal));
                if (colonne == null) continue;
                List<TransformationBase> transformations = new List<TransformationBase>();
                ColumnSource source = string.IsNullOrEmpty(colonneUI.MappingColonneFichierSource) ? null
                    : moteurImport.ListColumnSource.FirstOrDefault(c => string.Equals(c.Name, colonneUI.MappingColonneFichierSource, StringComparison.Ordinal));
                if (source != null)
                    transformations.Add(new CopyTransformation { ColonneSource = source, IdTransformation = 1 });
                else
                    transformations.AddRange(colonne.ListeTransformationsAssociees.OfType<CopyTransformation>());
                foreach (TransformationUI transformationUI in colonneUI.ListTransformation.Where(t => t.TypeTransformation != "Copy"))
                {
                    TransformationBase transformation = CreerTransformation(transformationUI.TypeTransformation);
                    if (transformation == null) continue;
                    transformation.IdTransformation = transformationUI.IdTransformation;
                    transformations.Add(transformation);
                }
                colonne.ListeTransformationsAssociees = transformations;
            }
        }
    }
}
