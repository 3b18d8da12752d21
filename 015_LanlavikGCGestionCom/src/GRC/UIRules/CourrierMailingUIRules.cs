/*
 * Exports a list of TiersPublipostage records for a mail merge as a semicolon-separated CSV file,
 * and separately reports whether a file can currently be opened exclusively. ExportFichierCSV
 * chooses the target path, either the program's export root folder or a location given by the
 * caller, and creates a UTF-8 CSVDataWriter with 78 localized column titles. It then writes one
 * row of 78 values per record, matched to the titles by position. Billing and delivery addresses
 * appear both whole and split into up to five lines each, which fill separate columns.
 * TesterFichierEstOuvert shares no state with the export and simply probes a path by opening it.
 */
namespace Lanlavik.GC.GestionCom.GRC.UIRules
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Text;

    using Lanlavik.Data;
    using Lanlavik.Data.Constants;

    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Client;

    /// <summary>
    /// Classe des règles UI liées au courrier de mailing.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "To be updated")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Only with DEBUG")]
    public static class CourrierMailingUIRules
    {
        /// <summary>
        /// Méthode permettant d'exporter les tiers sélectionnés dans un fichier CSV.
        /// </summary>
        /// <param name="listeClientFournisseur">La liste des clients ou fournisseurs à exporter.</param>
        /// <param name="emplacement">Si non null ou vide, export dans le répertoire précisé</param>
        [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "To be updated")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Pas de Dispose nécessaire")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Pas besoin de spécifier d'exceptions")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "Pas de risques d'injection")]
        public static void ExportFichierCSV(List<TiersPublipostage> listeClientFournisseur, string emplacement)
        {
            // Checks the list with Requires.NotNull before any resource lookup or file access. An
            // empty list still creates the writer, and no data row is written.
            Requires.NotNull(listeClientFournisseur, "listeClientFournisseur");
            // Titles are read from the application resources each time the method runs, in a fixed
            // order that the values in ligne must follow one for one. There are 78 titles and 78
            // values, so adding, removing or moving a column means editing both arrays at the same
            // position.
            string[] titreColonne = new string[] 
                                        {
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.Code"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.TiersFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.TitreFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.NomFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.PrenomFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrFac1"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrFac2"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrFac3"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrFac4"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrFac5"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CpFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CommuneFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.PaysFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.Tel"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.Fax"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.Tel1Fac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.Fax1Fac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.TiersLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.TitreLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.NomLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.PrenomLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrLiv1"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrLiv2"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrLiv3"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrLiv4"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrLiv5"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CpLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CommuneLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.PaysLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.EMail"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.TitreCont"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.NomCont"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.PrenomCont"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ComplAdrCont"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdresseCont"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CpCont"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.InseeCont"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CommuneCont"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.TitreRFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.NomRFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.PrenomRFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.TitreRLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.NomRLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.PrenomRLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.EstUnContact"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrComplementFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CPDistribFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CommuneDistribFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.BPFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CedexFac"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.AdrComplementLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CPDistribLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CommuneDistribLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.BPLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CedexLiv"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLListe1"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLListe2"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLListe3"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLListe4"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLListe5"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLListe6"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLNum1"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLNum2"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLNum3"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLNum4"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLAlpha1"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLAlpha2"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLAlpha3"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLAlpha4"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLDate1"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.ZLDate2"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.NrEtiq"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.NbEtiq"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CptEtiq"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.CodeCont"),
                                            Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.NomCommercial")
                                       };

            // The default path appends the file name constant to the export root folder by plain
            // string concatenation, not Path.Combine. Any separator between folder and file
            // therefore has to come from NomFichierFusionCSV itself.
            string nomFichier = Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ProgramPath, CommonCst.DossierExport.NomDossierRacineExport) + GestionComCst.CourrierMailing.NomFichierFusionCSV;

            // A null or empty emplacement keeps the default path. Any other value replaces the
            // program's export folder entirely.
            if (!string.IsNullOrEmpty(emplacement))
            {
                // Also joined by plain concatenation, so emplacement and NomFichierFusionCSV
                // together must supply the separator. A folder passed without a trailing separator
                // is glued to the file name.
                nomFichier = emplacement + GestionComCst.CourrierMailing.NomFichierFusionCSV;
            }

            // L'encodage et les CutureInfo permettent de gérer l'affichage des caractères UTF8
            using (var dw = new CSVDataWriter(nomFichier, titreColonne, CultureInfo.InvariantCulture, Encoding.UTF8))
            {
                // Fields are separated by semicolons rather than commas. Both this separator and
                // the double-quote text delimiter are set before the first Write, so every data
                // row uses them.
                dw.FieldSeparator = ';';
                dw.TextFieldDelimitor = '\"';
                // Each record gives exactly one row. Nothing is filtered, sorted or deduplicated
                // here, so the file holds as many data rows as the list has elements.
                foreach (TiersPublipostage tiers in listeClientFournisseur)
                {
                    // The five billing-address line variables are declared inside the loop, so a
                    // short address never inherits lines from the previous record. They stay empty
                    // when Adresse is null or empty.
                    string numVoieFac = string.Empty;
                    string nomVoieFac = string.Empty;
                    string complementFac = string.Empty;
                    string codePostalCedexFac = string.Empty;
                    string communePaysFac = string.Empty;
                    if (!string.IsNullOrEmpty(tiers.Adresse))
                    {
                        // Splits on CRLF, CR or LF, and listing the two-character CRLF first keeps
                        // a Windows line break from counting as two breaks.
                        // StringSplitOptions.None keeps empty lines, so a blank line inside the
                        // address shifts the following lines one column to the right.
                        string[] ligneAdr = tiers.Adresse.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                        // The loop visits every split line, but only indices 0 to 4 match a case.
                        // A sixth line or beyond passes through the switch without effect, though
                        // it remains in the full Adresse column.
                        for (int i = 0; i < ligneAdr.Length; i++)
                        {
                            // The line index picks the column. For a three-line address "A\nB\nC",
                            // numVoieFac is A, nomVoieFac is B and complementFac is C, while
                            // codePostalCedexFac and communePaysFac stay empty.
                            switch (i)
                            {
                                case 0:
                                    numVoieFac = ligneAdr[i];
                                    break;
                                case 1:
                                    nomVoieFac = ligneAdr[i];
                                    break;
                                case 2:
                                    complementFac = ligneAdr[i];
                                    break;
                                case 3:
                                    codePostalCedexFac = ligneAdr[i];
                                    break;
                                case 4:
                                    communePaysFac = ligneAdr[i];
                                    break;
                            }
                        }
                    }

                    // The delivery-address line variables follow the same rule: they are fresh for
                    // each record and stay empty when AdresseLivraison is null or empty.
                    string numVoieLiv = string.Empty;
                    string nomVoieLiv = string.Empty;
                    string complementLiv = string.Empty;
                    string codePostalCedexLiv = string.Empty;
                    string communePaysLiv = string.Empty;
                    if (!string.IsNullOrEmpty(tiers.AdresseLivraison))
                    {
                        // Applies the same separators and the same line-to-column mapping as the
                        // billing address to AdresseLivraison, so lines after the fifth are
                        // ignored here too.
                        string[] ligneAdr = tiers.AdresseLivraison.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                        for (int i = 0; i < ligneAdr.Length; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    numVoieLiv = ligneAdr[i];
                                    break;
                                case 1:
                                    nomVoieLiv = ligneAdr[i];
                                    break;
                                case 2:
                                    complementLiv = ligneAdr[i];
                                    break;
                                case 3:
                                    codePostalCedexLiv = ligneAdr[i];
                                    break;
                                case 4:
                                    communePaysLiv = ligneAdr[i];
                                    break;
                            }
                        }
                    }

                    // Values follow the header order. tiers.Code fills the first, second and
                    // nineteenth columns, and Telephone and Fax are each written twice. The eight
                    // columns after Email take the billing manager's fields, whose title, name and
                    // first name then appear again. The forty-seventh column is the localized yes
                    // text, the NrEtiq, NbEtiq and CptEtiq columns get 1, 1 and 1 / 1, and
                    // CodeCont is empty.
                    var ligne = new[] 
                                    {
                                        tiers.Code,
                                        tiers.Code,
                                        tiers.Titre,
                                        tiers.Nom,
                                        tiers.Prenom,
                                        tiers.Adresse,
                                        numVoieFac,
                                        nomVoieFac,
                                        complementFac,
                                        codePostalCedexFac,
                                        communePaysFac,
                                        tiers.CodePostal,
                                        tiers.Commune,
                                        tiers.Pays,
                                        tiers.Telephone,
                                        tiers.Fax,
                                        tiers.Telephone,
                                        tiers.Fax,
                                        tiers.Code,
                                        tiers.TitreLivraison,
                                        tiers.NomLivraison,
                                        tiers.PrenomLivraison,
                                        tiers.AdresseLivraison,
                                        numVoieLiv,
                                        nomVoieLiv,
                                        complementLiv,
                                        codePostalCedexLiv,
                                        communePaysLiv,
                                        tiers.CodePostalLivraison,
                                        tiers.CommuneLivraison,
                                        tiers.PaysLivraison,
                                        tiers.Email,
                                        tiers.TitreResponsableFacturation,
                                        tiers.NomResponsableFacturation,
                                        tiers.PrenomResponsableFacturation,
                                        tiers.ComplementResponsableFacturation,
                                        tiers.AdresseResponsableFacturation,
                                        tiers.CodePostalResponsableFacturation,
                                        tiers.CodeInseeCommuneResponsableFacturation,
                                        tiers.CommuneResponsableFacturation,
                                        tiers.TitreResponsableFacturation,
                                        tiers.NomResponsableFacturation,
                                        tiers.PrenomResponsableFacturation,
                                        tiers.TitreResponsableLivraison,
                                        tiers.NomResponsableLivraison,
                                        tiers.PrenomResponsableLivraison,
                                        Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.NomColonneCourrierMailing.Oui"),
                                        tiers.Complement,
                                        tiers.CodePostalBureauDistibution,
                                        tiers.CommuneBureauDistribution,
                                        tiers.BoitePostal,
                                        tiers.Cedex,
                                        tiers.ComplementLivraison,
                                        tiers.CodePostalBureauDistributionLivraison,
                                        tiers.CommuneBureauDistributionLivraison,
                                        tiers.BoitePostalLivraison,
                                        tiers.CedexLivraison,
                                        tiers.ListeZonesLibres.ZlListe1,
                                        tiers.ListeZonesLibres.ZlListe2,
                                        tiers.ListeZonesLibres.ZlListe3,
                                        tiers.ListeZonesLibres.ZlListe4,
                                        tiers.ListeZonesLibres.ZlListe5,
                                        tiers.ListeZonesLibres.ZlListe6,
                                        tiers.ListeZonesLibres.ZlNum1.ToString(),
                                        tiers.ListeZonesLibres.ZlNum2.ToString(),
                                        tiers.ListeZonesLibres.ZlNum3.ToString(),
                                        tiers.ListeZonesLibres.ZlNum4.ToString(),
                                        tiers.ListeZonesLibres.ZlAlpha1,
                                        tiers.ListeZonesLibres.ZlAlpha2,
                                        tiers.ListeZonesLibres.ZlAlpha3,
                                        tiers.ListeZonesLibres.ZlAlpha4,
                                        tiers.ListeZonesLibres.ZlDate1.HasValue ? tiers.ListeZonesLibres.ZlDate1.Value.ToShortDateString() : string.Empty,
                                        tiers.ListeZonesLibres.ZlDate2.HasValue ? tiers.ListeZonesLibres.ZlDate2.Value.ToShortDateString() : string.Empty,
                                        "1",
                                        "1",
                                        "1 / 1",
                                        string.Empty,
                                        tiers.NomCommercial
                                    };

                    // Writes this record's 78 values as one row. The free-zone numbers and dates
                    // in it were turned into text with ToString and ToShortDateString, so their
                    // format follows the current thread culture even though the writer was created
                    // with InvariantCulture. A date without a value becomes an empty string.
                    dw.Write(ligne);
                }
            }
        }

        /// <summary>
        /// Tester si un fichier est déjà ouvert.
        /// </summary>
        /// <param name="chemin">Chemin du fichier.</param>
        /// <returns>True si le fichier est occupé, false si il ne l'est pas.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "To be updated")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "[FleetChiefs-Janvier-2010] Trop de couplage")]
        public static bool TesterFichierEstOuvert(string chemin)
        {
            // Any IOException while opening counts as busy. A missing file or folder raises
            // FileNotFoundException or DirectoryNotFoundException, both of which derive from
            // IOException, so it also yields true. Other exceptions, such as
            // UnauthorizedAccessException for a read-only file, are not caught and reach the
            // caller.
            try
            {
                // File.Open with only a FileMode asks for read and write access with no sharing,
                // so it fails whenever another process holds the file open. The empty using body
                // closes the handle at once, so the test itself leaves no lock behind.
                using (File.Open(chemin, FileMode.Open))
                {
                }

                // Reached only when both the open and the immediate close succeeded. The answer is
                // a snapshot: another process can open the file right after this returns.
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
