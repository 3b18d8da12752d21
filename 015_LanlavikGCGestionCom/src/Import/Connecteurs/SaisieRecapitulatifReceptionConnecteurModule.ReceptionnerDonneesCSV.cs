// GC's own code (Lanlavik GC client), missing from the first commit, written from its caller (InitialiserContexte, for a
// connector that communicates by file) and from what the module's other pieces read after it: the files are the connector's
// CheminImport's *.csv files whose names start with GestionComCst.Connecteur.NomFichierImportTiersConnecteur (third parties)
// or NomFichierImportDocumentsConnecteur (documents, only with the import/export connector module and a document module), as
// the synchronisation list counts them waiting (SaisieSynchroListeConnecteurModule.ActualiserSynchroConnecteurFichiersCSV);
// RenommerFichierIntegreSansErreur renames them .bak once received. Each file is read by 013's rules
// (ReceptionDonneesTiersConnecteurRules.ReceptionnerTiersConnecteur, ReceptionDonneesDocumentConnecteurRules
// .ReceptionnerDocumentConnecteur) with the encoding that the imports beside it read their files with
// (ImportFichiersRules.VerifierEncodageContenuFichier: UTF-8, else Windows-1252; the sending side writes its CSV files through
// the same CSVDataWriter); that check is the one whose failure AlimenterRapportErreursGeneralesFichierCsv reports, with the
// file's general errors (a file that cannot be read), and it decides the counts of valid and invalid files.
// Choices no file shows: the files are read in name order; documents already integrated (ChargerListeNouveauxDocumentsAIntegrer
// leaves them out) are dropped from the list and reported, not in error, as already integrated; the step never asks to close
// the window (Value false), so the summary opens, with the "nothing to receive" message when no file is waiting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Import.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class SaisieRecapitulatifReceptionConnecteurModule
    {
        /// <summary>
        /// Réceptionne les tiers et les documents des fichiers CSV en attente dans le dossier d'import du connecteur.
        /// </summary>
        /// <returns>false : la fenêtre du récapitulatif s'ouvre sur ce qui a été reçu</returns>
        private BusinessResult<bool> ReceptionnerDonneesCSV()
        {
            BusinessResult<bool> br = new BusinessResult<bool>();
            br.Value = false;

            br.Merge(ChargerCorrespondancesConnecteur());
            if (!br.IsSuccess)
            {
                return br;
            }

            br.Merge(ChargerDonneesAnnexesTiers());
            if (!br.IsSuccess)
            {
                return br;
            }

            // An empty path or a missing folder means nothing is waiting, as for the synchronisation list.
            if (string.IsNullOrWhiteSpace(_connecteurCourant.CheminImport) || !Directory.Exists(_connecteurCourant.CheminImport))
            {
                return br;
            }

            List<FileInfo> fichiers = new DirectoryInfo(_connecteurCourant.CheminImport).GetFiles("*.csv").OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase).ToList();

            bool documentsRecus = UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleConnecteurImportExport
                                  && (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBLActif);

            // Third parties first: the documents' check links each document to a third party received in the same run
            // (DicoTiersConnecteur).
            br.Merge(ReceptionnerFichiersTiersCSV(fichiers.Where(x => x.Name.StartsWith(GestionComCst.Connecteur.NomFichierImportTiersConnecteur, StringComparison.OrdinalIgnoreCase))));
            if (!br.IsSuccess)
            {
                return br;
            }

            if (documentsRecus)
            {
                br.Merge(ReceptionnerFichiersDocumentsCSV(fichiers.Where(x => x.Name.StartsWith(GestionComCst.Connecteur.NomFichierImportDocumentsConnecteur, StringComparison.OrdinalIgnoreCase))));
            }

            return br;
        }

        /// <summary>
        /// Contrôle qu'un fichier CSV se lit et donne son encodage ; le rapport des erreurs générales des fichiers et les
        /// compteurs de fichiers valides et non valides en tiennent compte.
        /// </summary>
        private Encoding ControlerFichierCsv(FileInfo fichierCsv)
        {
            BusinessResult<Encoding> brEncodage = ImportFichiersRules.VerifierEncodageContenuFichier(fichierCsv);
            AlimenterRapportErreursGeneralesFichierCsv(fichierCsv, brEncodage);
            if (!brEncodage.IsSuccess || brEncodage.Value == null)
            {
                NbFichiersNonValides++;
                return null;
            }
            return brEncodage.Value;
        }

        private BusinessResult ReceptionnerFichiersTiersCSV(IEnumerable<FileInfo> fichiersTiers)
        {
            BusinessResult br = new BusinessResult();
            List<TiersConnecteur> listeTiersConnecteur = new List<TiersConnecteur>();
            bool possedeModuleAchatActif = UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionAchatActive == true;

            foreach (FileInfo fichierTiers in fichiersTiers)
            {
                Encoding encodage = ControlerFichierCsv(fichierTiers);
                if (encodage == null)
                {
                    continue;
                }

                BusinessResult brMoteur = new BusinessResult();
                ImportDonneesManager moteurImport = new ImportDonneesManager(fichierTiers.FullName, ImportCst.TypeChoixImport.ImportStandardTiers, true, brMoteur);
                BusinessResult<List<TiersConnecteur>> brTiers = new BusinessResult<List<TiersConnecteur>>();
                brTiers.Merge(brMoteur);
                if (brTiers.IsSuccess)
                {
                    try
                    {
                        brTiers = ReceptionDonneesTiersConnecteurRules.ReceptionnerTiersConnecteur(fichierTiers, encodage, moteurImport, _importTiersDonneesAnnexes,
                                                                                                   UIContextBase<InfosAppliUIContext>.DefaultContext.PaysAppli,
                                                                                                   _dicoTiersConnecteur, _dicoRapportsSynchroConnecteur,
                                                                                                   new FournisseurDonneesImportTiersUI(this),
                                                                                                   ref _cptNouveauTiersSansCode, possedeModuleAchatActif);
                    }
                    catch (IOException)
                    {
                        brTiers.AddError(BusinessErrorKindsCommon.ErreursImport.FichierEnCoursUtilisation, BusinessErrorResCommon.ErreursImport.FichierEnCoursUtilisation);
                    }
                }

                if (!brTiers.IsSuccess)
                {
                    AlimenterRapportErreursGeneralesFichierCsv(fichierTiers, brTiers);
                    NbFichiersNonValides++;
                    continue;
                }

                NbFichiersValides++;
                listeTiersConnecteur.AddRange(brTiers.Value);
            }

            br.Merge(AlimenterListeTiersConnecteur(listeTiersConnecteur));
            return br;
        }

        private BusinessResult ReceptionnerFichiersDocumentsCSV(IEnumerable<FileInfo> fichiersDocuments)
        {
            BusinessResult br = new BusinessResult();
            List<BusinessResult<DocumentConnecteur>> listeBrDocument = new List<BusinessResult<DocumentConnecteur>>();
            List<ReceptionArticleConnecteur> listeReceptionArticle = new List<ReceptionArticleConnecteur>();

            foreach (FileInfo fichierDocuments in fichiersDocuments)
            {
                Encoding encodage = ControlerFichierCsv(fichierDocuments);
                if (encodage == null)
                {
                    continue;
                }

                BusinessResult<List<BusinessResult<DocumentConnecteur>>> brDocuments = new BusinessResult<List<BusinessResult<DocumentConnecteur>>>();
                List<ReceptionArticleConnecteur> listeReceptionArticleFichier = new List<ReceptionArticleConnecteur>();
                try
                {
                    brDocuments = ReceptionDonneesDocumentConnecteurRules.ReceptionnerDocumentConnecteur(fichierDocuments, encodage, out listeReceptionArticleFichier);
                }
                catch (IOException)
                {
                    brDocuments.AddError(BusinessErrorKindsCommon.ErreursImport.FichierEnCoursUtilisation, BusinessErrorResCommon.ErreursImport.FichierEnCoursUtilisation);
                }

                if (!brDocuments.IsSuccess)
                {
                    AlimenterRapportErreursGeneralesFichierCsv(fichierDocuments, brDocuments);
                    NbFichiersNonValides++;
                    continue;
                }

                NbFichiersValides++;
                listeBrDocument.AddRange(brDocuments.Value);
                listeReceptionArticle.AddRange(listeReceptionArticleFichier.Where(article => !listeReceptionArticle.Any(x => string.Equals(x.CodeArticleExterne, article.CodeArticleExterne, StringComparison.OrdinalIgnoreCase))));
            }

            br.Merge(ControlerEtAlimenterListeDocumentConnecteur(listeBrDocument, listeReceptionArticle));
            return br;
        }
    }
}
