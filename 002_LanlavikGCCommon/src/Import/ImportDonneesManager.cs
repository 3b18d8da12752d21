// GC's import engine (Lanlavik GC, written from what its callers read and write in parts 013 and 015): the source
// columns read from a file's first line, the destination columns of the chosen import, the transformations that
// copy a source column into a destination one, and the errors found in the values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using T = Lanlavik.GC.Common.CommonCst.ImportTiers;

namespace Lanlavik.GC.Common.Import
{
    /// <summary>A column of a source file or of an import destination.</summary>
    public class ColumnBase
    {
        public string Name { get; set; }
        public int? Length { get; set; }
        /// <summary>The label of the column's kind of data (text, decimal...).</summary>
        public string DataType { get; set; }
    }

    /// <summary>A column of the source file, at its position in a line.</summary>
    public class ColumnSource : ColumnBase
    {
        public int Index { get; set; }
    }

    /// <summary>A destination column and the transformations that give its value.</summary>
    public class ColumnDest : ColumnBase
    {
        public ColumnDest()
        {
            ListeTransformationsAssociees = new List<TransformationBase>();
        }

        public ColumnDest(string name, int? length, string dataType, string description, string groupeInformation, int numeroColonne, TypeChampEnum typeChamp)
            : this()
        {
            Name = name;
            Length = length;
            DataType = dataType;
            Description = description;
            GroupeInformation = groupeInformation;
            NumeroColonne = numeroColonne;
            TypeChamp = typeChamp;
        }

        public string Description { get; set; }
        public string GroupeInformation { get; set; }
        /// <summary>The rank of the column within its kind (contact number, free zone number).</summary>
        public int NumeroColonne { get; set; }
        public TypeChampEnum TypeChamp { get; set; }
        public bool NePasPrendreEnCompte { get; set; }
        public List<TransformationBase> ListeTransformationsAssociees { get; set; }
    }

    /// <summary>A step that turns the value built so far into the next one.</summary>
    public class TransformationBase
    {
        public string TypeTransformation { get; set; }
        /// <summary>The key of the transformation's description (resources "Common.Import.Transformations."); no file shows the keys, chosen: "<type>Description".</summary>
        public string Description { get; set; }
        /// <summary>The transformation's rank on its column.</summary>
        public int? IdTransformation { get; set; }

        public virtual string Execute(string valeur)
        {
            return valeur;
        }
    }

    /// <summary>Takes the value of a source column (read by the caller at the column's index).</summary>
    public class CopyTransformation : TransformationBase
    {
        public CopyTransformation()
        {
            TypeTransformation = "Copy";
            Description = "CopyDescription";
        }

        public ColumnSource ColonneSource { get; set; }
    }

    /// <summary>The engine that maps the columns of a source file to the destination columns of an import.</summary>
    public partial class ImportDonneesManager
    {
        public ImportDonneesManager(string cheminFichier, ImportCst.TypeChoixImport typeImport, bool avecEnTete, BusinessResult resultat)
        {
            TypeImport = typeImport;
            CheminFichier = cheminFichier;
            AvecEnTete = avecEnTete;
            ListColumnSource = new List<ColumnSource>();
            ListColumnDest = DonnerColonnesDestination(typeImport);
            ListErreursImport = new List<ErreurImport>();

            if (!File.Exists(cheminFichier))
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ErreurLectureFichier, cheminFichier);
                return;
            }

            using (CSVDataReader lecteur = new CSVDataReader(cheminFichier, CultureInfo.CurrentCulture, Encoding.Default))
            {
                lecteur.FieldSeparator = CommonCst.ImportOptionCSV.SeparateurChampsCSV;
                if (!lecteur.Read())
                {
                    resultat.AddError(BusinessErrorKindsCommon.ErreursImport.FichierCibleVide, cheminFichier);
                    return;
                }
                // Without a header the source columns are named by their rank.
                for (int i = 0; i < lecteur.Fields.Length; i++)
                {
                    ListColumnSource.Add(new ColumnSource { Index = i, Name = avecEnTete ? lecteur.Fields[i].Trim() : (i + 1).ToString(CultureInfo.InvariantCulture) });
                }
            }
        }

        public ImportCst.TypeChoixImport TypeImport { get; set; }
        public List<ColumnSource> ListColumnSource { get; private set; }
        public List<ColumnDest> ListColumnDest { get; private set; }
        public List<ErreurImport> ListErreursImport { get; private set; }
        public bool SeparerNomPrenom { get; set; }
        public bool SeparerTitre { get; set; }
        /// <summary>The number of source columns that each contact takes up, when several contacts follow on a line.</summary>
        public int? NombreColonneContact { get; set; }
        public string PremierContactColonne { get; set; }
        public string DernierContactColonne { get; set; }
        /// <summary>The longest code a third party can take. No file shows this value; chosen: 20.</summary>
        public int TailleCodeTiers { get; set; } = 20;

        /// <summary>The index in a source line of the column that a copy transformation takes.</summary>
        public int RecupererIndexColonneCopiee(TransformationBase transformation)
        {
            return ((CopyTransformation)transformation).ColonneSource.Index;
        }

        /// <summary>Adds the destination columns of the contact of this number (the first contact is number 0).</summary>
        public void AjouterContact(int numeroContact)
        {
            List<ColumnDest> colonnesPremierContact = ListColumnDest.Where(c => c.GroupeInformation == CommonCst.ImportTiers.Contacts && c.NumeroColonne == 0).ToList();
            foreach (ColumnDest colonne in colonnesPremierContact)
            {
                ListColumnDest.Add(new ColumnDest(colonne.Name, colonne.Length, colonne.DataType, colonne.Description, colonne.GroupeInformation, numeroContact, colonne.TypeChamp));
            }
        }

        /// <summary>Trims the value and shrinks each run of white space inside it to one space.</summary>
        public static string NettoyerEspaces(string valeur, ColumnBase colonne)
        {
            if (string.IsNullOrEmpty(valeur))
            {
                return valeur;
            }
            return string.Join(" ", valeur.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>Takes out the line breaks and other control characters of the value.</summary>
        public static string NettoyerSymboles(string valeur, ColumnBase colonne)
        {
            if (string.IsNullOrEmpty(valeur))
            {
                return valeur;
            }
            return new string(valeur.Where(c => !char.IsControl(c)).ToArray());
        }

        /// <summary>Records an import error for the line when the value is longer than its destination column.</summary>
        public void ControlerValeurAModifier(int? longueur, string typeDonnee, string valeur, string nomColonne, int numLigne)
        {
            if (longueur.HasValue && valeur != null && valeur.Length > longueur.Value)
            {
                ListErreursImport.Add(new ErreurImport
                {
                    Id = numLigne,
                    Code = BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                    LibelleErreur = string.Format(CultureInfo.CurrentCulture, "{0} : {1} ({2} > {3})", numLigne, nomColonne, valeur.Length, longueur.Value)
                });
            }
        }

        /// <summary>The destination columns of an import of third parties: the third party's own fields, then those of its first contact.</summary>
        private static List<ColumnDest> DonnerColonnesDestination(ImportCst.TypeChoixImport typeImport)
        {
            List<ColumnDest> colonnes = new List<ColumnDest>();
            if (typeImport == ImportCst.TypeChoixImport.Produit || typeImport == ImportCst.TypeChoixImport.Tarif)
            {
                return DonnerColonnesDestinationProduitTarif(typeImport);
            }
            if (typeImport != ImportCst.TypeChoixImport.ImportStandardTiers)
            {
                return colonnes;
            }
            string[] champsTiers =
            {
                T.Code, T.Famille, T.TypeTiers, T.Titre, T.TitreLib, T.Nom, T.Prenom, T.Pays, T.Adresse, T.CodePostal, T.AdresseComplement,
                T.Commune, T.NrInsee, T.TelFixe, T.TelMobile, T.Fax, T.Email, T.Cedex, T.BoitePostale, T.SiteInternet, T.Visibilite,
                T.EntrepriseNrSiren, T.CapitalSocial, T.VilleRcs, T.BlocNotes, T.PostIt, T.Etablissement, T.NumCompte, T.Guichet, T.Cle,
                T.Domiciliation, T.IBAN, T.BIC, T.RUM, T.DateSignature, T.Etat, T.NrTVAintracommunautaire, T.Type
            };
            string[] champsContact =
            {
                T.ContactTitreLib, T.ContactNom, T.ContactPrenom, T.ContactPays, T.ContactAdresse, T.ContactAdresseComplement, T.ContactCodePostal,
                T.ContactCommune, T.ContactNrInsee, T.ContactTelFixe, T.ContactTelPortable, T.ContactFax, T.ContactEmail, T.ContactBlocNotes,
                T.ContactAccepteContactCommerciaux, T.ContactResponsableFacturation, T.ContactResponsableLivraison
            };
            foreach (string champ in champsTiers)
            {
                // The code column is of the kind "Code": its value is cleaned and checked against the allowed characters.
                colonnes.Add(new ColumnDest(champ, null, champ == T.Code ? T.Code : string.Empty, string.Empty, CommonCst.ImportTiers.GroupeInformation, 0, TypeChampEnum.None));
            }
            foreach (string champ in champsContact)
            {
                colonnes.Add(new ColumnDest(champ, null, string.Empty, string.Empty, CommonCst.ImportTiers.Contacts, 0, TypeChampEnum.Contacts));
            }
            return colonnes;
        }
    }

    /// <summary>Helpers of the engine for the source files read as CSV.</summary>
    public static partial class FichierSourceCSV
    {
        /// <summary>Gives the columns of the added contacts the transformations of the first contact's same column.</summary>
        public static void ReprendreTransformationPourContactEtAdresseLivraison(ImportDonneesManager moteurImport)
        {
            foreach (ColumnDest colonne in moteurImport.ListColumnDest.Where(c => c.NumeroColonne != 0 && c.GroupeInformation == CommonCst.ImportTiers.Contacts))
            {
                ColumnDest premier = moteurImport.ListColumnDest.First(c => c.NumeroColonne == 0 && c.Name == colonne.Name && c.GroupeInformation == colonne.GroupeInformation);
                colonne.ListeTransformationsAssociees = new List<TransformationBase>(premier.ListeTransformationsAssociees);
            }
        }
    }
}
