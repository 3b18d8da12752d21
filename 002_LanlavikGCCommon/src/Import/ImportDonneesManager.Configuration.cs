// GC's import engine (Lanlavik GC), its part written from the customer/supplier import wizard of part 015: the
// columns that bound the delivery addresses, the automatic coding choice, and the mapping saved for a dossier
// (the destination columns with their transformations and the address/contact/name choices) and loaded back.
// The mapping is kept as an XML file under the user's application data, one a dossier and kind of import.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Import
{
    public partial class ImportDonneesManager
    {
        /// <summary>The source column of the first delivery address.</summary>
        public string PremiereAdresse { get; set; }
        /// <summary>The source column of the last delivery address.</summary>
        public string DerniereAdresse { get; set; }
        /// <summary>The number of source columns that each delivery address takes up.</summary>
        public int? NombreColonneAdresse { get; set; }
        /// <summary>Whether the third parties without a code get one from the dossier's numbering.</summary>
        public bool CodificationAuto { get; set; }

        /// <summary>The folder where the mappings are kept (the user's application data).</summary>
        public static string DossierConfigurations
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lanlavik", "GC", "Import"); }
        }

        /// <summary>The file of this dossier's mapping for the engine's kind of import.</summary>
        public string DonnerFichierConfiguration(string codeDossier)
        {
            return Path.Combine(DossierConfigurations, (codeDossier ?? string.Empty) + "_" + TypeImport + ".xml");
        }

        /// <summary>Saves the engine's mapping for this dossier, in place of the one it had.</summary>
        public BusinessResult SauverConfiguration(string codeDossier)
        {
            var resultat = new BusinessResult();
            var configuration = new ConfigurationImport
            {
                PremiereAdresse = PremiereAdresse,
                DerniereAdresse = DerniereAdresse,
                NombreColonneAdresse = NombreColonneAdresse,
                PremierContactColonne = PremierContactColonne,
                DernierContactColonne = DernierContactColonne,
                NombreColonneContact = NombreColonneContact,
                CodificationAuto = CodificationAuto,
                SeparerNomPrenom = SeparerNomPrenom,
                SeparerTitre = SeparerTitre,
                Colonnes = ListColumnDest,
            };
            try
            {
                string fichier = DonnerFichierConfiguration(codeDossier);
                Directory.CreateDirectory(Path.GetDirectoryName(fichier));
                using (var flux = File.Create(fichier))
                {
                    ConfigurationImport.Serialiseur.Serialize(flux, configuration);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ErreurLectureFichier, ex.Message);
            }
            return resultat;
        }

        /// <summary>
        /// Loads this dossier's mapping into the engine and gives its destination columns; none (a null value) when the
        /// dossier has no mapping saved for this kind of import.
        /// </summary>
        public BusinessResult<List<ColumnDest>> ChargerConfiguration(string codeDossier)
        {
            var resultat = new BusinessResult<List<ColumnDest>>();
            string fichier = DonnerFichierConfiguration(codeDossier);
            if (!File.Exists(fichier))
            {
                return resultat;
            }
            ConfigurationImport configuration;
            try
            {
                using (var flux = File.OpenRead(fichier))
                {
                    configuration = (ConfigurationImport)ConfigurationImport.Serialiseur.Deserialize(flux);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ErreurLectureFichier, fichier);
                return resultat;
            }
            PremiereAdresse = configuration.PremiereAdresse;
            DerniereAdresse = configuration.DerniereAdresse;
            NombreColonneAdresse = configuration.NombreColonneAdresse;
            PremierContactColonne = configuration.PremierContactColonne;
            DernierContactColonne = configuration.DernierContactColonne;
            NombreColonneContact = configuration.NombreColonneContact;
            CodificationAuto = configuration.CodificationAuto;
            SeparerNomPrenom = configuration.SeparerNomPrenom;
            SeparerTitre = configuration.SeparerTitre;
            ListColumnDest = configuration.Colonnes ?? new List<ColumnDest>();
            resultat.Value = ListColumnDest;
            return resultat;
        }
    }

    /// <summary>A mapping as saved: the engine's choices and its destination columns.</summary>
    public class ConfigurationImport
    {
        internal static readonly XmlSerializer Serialiseur = new XmlSerializer(typeof(ConfigurationImport), new[]
        {
            typeof(CopyTransformation), typeof(CarriageReturnTransformation), typeof(CaseTransformation), typeof(ExtractTransformation),
            typeof(SubstringTransformation), typeof(TrimTransformation), typeof(VPDTransformation), typeof(TableauCorrespondanceTransformation),
        });

        public string PremiereAdresse { get; set; }
        public string DerniereAdresse { get; set; }
        public int? NombreColonneAdresse { get; set; }
        public string PremierContactColonne { get; set; }
        public string DernierContactColonne { get; set; }
        public int? NombreColonneContact { get; set; }
        public bool CodificationAuto { get; set; }
        public bool SeparerNomPrenom { get; set; }
        public bool SeparerTitre { get; set; }
        public List<ColumnDest> Colonnes { get; set; }
    }
}
