// GC's import engine (Lanlavik GC), the part that the import wizards of part 015 use (written from their calls): the
// source file's lines, the destination columns of a product or price-list import, the destination lines that the
// columns' transformations give (each value checked, the lines in error kept in ListErreursImport) and the destination
// file written from them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Import
{
    public partial class ImportDonneesManager
    {
        /// <summary>The wizards' form: a header question not answered yet (null) reads the first line as a header
        /// (chosen, as the wizards propose it by default).</summary>
        public ImportDonneesManager(string cheminFichier, ImportCst.TypeChoixImport typeImport, bool? avecEnTete, BusinessResult resultat)
            : this(cheminFichier, typeImport, avecEnTete ?? true, resultat)
        {
        }

        /// <summary>The source file.</summary>
        public string CheminFichier { get; set; }
        /// <summary>Whether the source file's first line names its columns.</summary>
        public bool AvecEnTete { get; set; }
        /// <summary>The destination file that the transformation writes.</summary>
        public string CheminFichierDestination { get; set; }
        /// <summary>The source file's lines of data (the header left out), as read by FichierSourceCSV.LireContenuFichierSource.</summary>
        public List<string[]> LignesSource { get; private set; } = new List<string[]>();
        /// <summary>The destination lines, one value a destination column, as TransformerLignes gives them.</summary>
        public List<string[]> LignesResultat { get; private set; } = new List<string[]>();

        /// <summary>The number in the file of the source line of this rank (the header counts as a line).</summary>
        public int DonnerNumeroLigneFichier(int indexLigne)
        {
            return indexLigne + (AvecEnTete ? 2 : 1);
        }

        /// <summary>
        /// Gives each source line its destination values: each destination column's transformations run in order on the
        /// value built so far (copies of several source columns are joined by a space), then the value is checked against
        /// the column's length. A copy of a column that the line lacks, or a value too long, puts the line in error.
        /// </summary>
        public List<string[]> TransformerLignes()
        {
            ListErreursImport.Clear();
            LignesResultat.Clear();
            for (int i = 0; i < LignesSource.Count; i++)
            {
                string[] ligne = LignesSource[i];
                int numLigne = DonnerNumeroLigneFichier(i);
                string[] valeurs = new string[ListColumnDest.Count];
                for (int c = 0; c < ListColumnDest.Count; c++)
                {
                    ColumnDest colonne = ListColumnDest[c];
                    string valeur = string.Empty;
                    if (!colonne.NePasPrendreEnCompte)
                    {
                        foreach (TransformationBase transformation in colonne.ListeTransformationsAssociees)
                        {
                            CopyTransformation copie = transformation as CopyTransformation;
                            if (copie != null)
                            {
                                int index = RecupererIndexColonneCopiee(copie);
                                if (index >= ligne.Length)
                                {
                                    ListErreursImport.Add(new ErreurImport
                                    {
                                        Id = numLigne,
                                        Code = BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                                        LibelleErreur = string.Format(CultureInfo.CurrentCulture, "{0} : {1} ({2})", numLigne, colonne.Name, copie.ColonneSource.Name)
                                    });
                                    continue;
                                }
                                valeur = string.IsNullOrEmpty(valeur) ? ligne[index] : valeur + " " + ligne[index];
                            }
                            else
                            {
                                valeur = transformation.Execute(valeur);
                            }
                        }
                        ControlerValeurAModifier(colonne.Length, colonne.DataType, valeur, colonne.Name, numLigne);
                    }
                    valeurs[c] = valeur;
                }
                LignesResultat.Add(valeurs);
            }
            return LignesResultat;
        }

        /// <summary>Writes the destination file: the destination columns' names, then the destination lines, separated as
        /// the import files are.</summary>
        public BusinessResult EcrireFichierDestination()
        {
            BusinessResult resultat = new BusinessResult();
            if (string.IsNullOrEmpty(CheminFichierDestination))
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.NomFichierNonValide, BusinessErrorResCommon.ErreursImport.NomFichierNonValide);
                return resultat;
            }
            string separateur = CommonCst.ImportOptionCSV.SeparateurChampsCSV.ToString();
            try
            {
                using (StreamWriter ecrivain = new StreamWriter(CheminFichierDestination, false, Encoding.Default))
                {
                    ecrivain.WriteLine(string.Join(separateur, ListColumnDest.Select(c => c.Name)));
                    foreach (string[] ligne in LignesResultat)
                    {
                        ecrivain.WriteLine(string.Join(separateur, ligne.Select(v => (v ?? string.Empty).Replace(separateur, " "))));
                    }
                }
            }
            catch (IOException)
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.FichierEnCoursUtilisation, BusinessErrorResCommon.ErreursImport.FichierEnCoursUtilisation);
            }
            return resultat;
        }

        /// <summary>
        /// The destination columns of a product or price-list import. No file shows them (chosen): a product's code,
        /// label, family, bar code, sale price excluding tax and VAT rate; a price line's price-list code, product code,
        /// price excluding tax and start date. Codes take at most 20 characters, labels 50.
        /// </summary>
        private static List<ColumnDest> DonnerColonnesDestinationProduitTarif(ImportCst.TypeChoixImport typeImport)
        {
            List<ColumnDest> colonnes = new List<ColumnDest>();
            if (typeImport == ImportCst.TypeChoixImport.Produit)
            {
                colonnes.Add(new ColumnDest("Code", 20, "Texte", string.Empty, string.Empty, 0, TypeChampEnum.None));
                colonnes.Add(new ColumnDest("Libelle", 50, "Texte", string.Empty, string.Empty, 0, TypeChampEnum.None));
                colonnes.Add(new ColumnDest("Famille", 20, "Texte", string.Empty, string.Empty, 0, TypeChampEnum.None));
                colonnes.Add(new ColumnDest("CodeBarre", 20, "Texte", string.Empty, string.Empty, 0, TypeChampEnum.None));
                colonnes.Add(new ColumnDest("PrixVenteHT", null, "Decimal", string.Empty, string.Empty, 0, TypeChampEnum.None));
                colonnes.Add(new ColumnDest("TauxTVA", null, "Decimal", string.Empty, string.Empty, 0, TypeChampEnum.None));
            }
            else
            {
                colonnes.Add(new ColumnDest("CodeTarif", 20, "Texte", string.Empty, string.Empty, 0, TypeChampEnum.None));
                colonnes.Add(new ColumnDest("CodeProduit", 20, "Texte", string.Empty, string.Empty, 0, TypeChampEnum.None));
                colonnes.Add(new ColumnDest("PrixHT", null, "Decimal", string.Empty, string.Empty, 0, TypeChampEnum.None));
                colonnes.Add(new ColumnDest("DateDebut", 10, "Date", string.Empty, string.Empty, 0, TypeChampEnum.None));
            }
            return colonnes;
        }
    }
}
