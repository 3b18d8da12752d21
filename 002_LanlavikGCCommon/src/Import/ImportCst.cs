using Lanlavik.Data;
using System;

namespace Lanlavik.GC.Common.Import
{
    /// <summary>
    /// Constants shared by the file importers, grouped by purpose; readonly fields are read at run
    /// time, so changing one does not require rebuilding callers.
    /// </summary>
    public static class ImportCst
    {
        public static class ValeursParDefaut
        {
            /// <summary>
            /// Default tax situation applied when an imported record does not supply one; only the
            /// single-letter code is stored.
            /// </summary>
            public static readonly string SITUATION_TVA_VPD_ESPAGNE = "N";
        }

        public static class NombreProprietesImportees
        {                        
            /// <summary>
            /// indique le nombre de colonnes du fichier CSV à extraire dans l'importateur d'entête de facture
            /// </summary>
            public static readonly int NOMBRE_PROPRIETES_CONNECTEUR_CSV = 149;
        }

        /// <summary>
        /// Explicit values are stored or passed around, so keep existing numbers when adding a file
        /// kind.
        /// </summary>
        public enum TypeChoixFichier
        {
            ChoixFichierExcel = 0,
            ChoixFichierCSV = 1,
            ChoixFichierTailleFixe = 2,
            ChoixFichierXML = 3,

            // Members that the import wizards of part 015 name and no file shows (chosen): the same kinds under the
            // names the wizards give them, the wizard's own kinds next.
            TypeExcel = ChoixFichierExcel,
            TypeCSV = ChoixFichierCSV,
            xml = ChoixFichierXML,
            emissionCsv = 4,
            emissionTarif = 5,
            aideamageXLS = 6,
            Intégration = 7
        }

        /// <summary>
        /// Enumeration des valeurs des choix d'importation
        /// </summary>
        public enum TypeChoixImport
        {
            /// <summary>
            /// Zero means no import chosen, which is also the default of an unset field.
            /// </summary>
            None = 0,
            /// <summary>
            /// Standard article, Parametrer import
            /// </summary>
            ParametrerImportStandardArticle = 1,
            /// <summary>
            /// Standard tarif, Parametrer import
            /// </summary>
            ParametrerImportStandardTarif = 2,
            /// <summary>
            /// Standard article, Importation d'un fichier
            /// </summary>
            ImporterFichierStandardArticle = 3,
            /// <summary>
            /// Standard artif, Choix de l'importation d'un fichier
            /// </summary>
            ChoixImportFichierStandardTarif = 4,
            /// <summary>
            /// Standard tiers
            /// </summary>
            ImportStandardTiers = 5,
            /// <summary>
            /// Standard tarif, Importation d'un fichier
            /// </summary>
            ImporterFichierStandardTarif = 6,
            /// <summary>
            /// Import Tiers Cuve V8
            /// </summary>
            ImportTiersCuveV8 = 7,
            /// <summary>
            /// Standard apporteurs, import fichier des apporteurs
            /// </summary>
            ChoixImportApporteurs = 8,

            // Members that the import wizards of part 015 name and no file shows (chosen): Undefined is None; the
            // customers/suppliers wizard's import is the standard one of third parties; Produits is Produit.
            Undefined = None,
            ClientFournisseur = ImportStandardTiers,
            Produit = 9,
            Produits = Produit,
            Tarif = 10,
            AideaMAge = 11,
            EasyMat = 12,
            ImportProduitsAvecAssistant = 13,
            ImportProduitsAvecAssistantStandard = 14,
            ImportTarifsAvecAssistant = 15,
            ImportTarifsAvecAssistantStandard = 16,
            Configuration = 17,
            Annulé = 18,
            // named by the contributors' import (part 015), which reads its file as third parties: the standard import of
            // third parties (same value)
            ImportTiers = ImportStandardTiers
        }

        public enum TypeEncodageFichier
        {
            /// <summary>
            /// The second argument is the stored code; Inconnu has an empty one, so it cannot be
            /// told apart by code from any other empty value.
            /// </summary>
            [EnumValueDescriptionAttribute("Inconnu", "")]
            Inconnu = 0,
            [EnumValueDescriptionAttribute("Ansi", "ANSI")]
            Ansi = 1,
        }
    }
}
