using Lanlavik.CFGIP.Common;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Domain;
using Lanlavik.Progiciel.Startup;
using Lanlavik.ServiceModel;

using System;
using System.IO;
using System.IO.Compression;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Composant d'initialisation des bases de données++
    /// </summary>
    public class GCDatabaseProvider : DataBaseProvider
    {
        public IObjectProviderOwner ObjectProviderOwner { get; set; }

        /// <summary>
        /// Info sur le nouveau dossier
        /// </summary>
        protected InfoNouveauDossier InfoNouveauDossier { get; set; }

        protected string CheminPathData { get; set; }

        #region IDataBaseProvider methods
        /// <summary>
        /// Création d'un nouveau  domain, d'une nouvelle base de données,
        /// Enregistrement du domain dans le registre
        /// </summary>
        /// <param name="dataSource">identifiant de la source de données, si Serveur OleDB/MSSQL ou TNS pour oracle</param>        /// <param name="applicationInfo">Informations sur l'application (code application graine, application Path</param>
        /// <param name="initializationInfo">Informations sur l'initialisation du domaine</param>
        /// <param name="br">Busines result qui contient les erreurs métiers aucune exception n'est propagée depuis ce service.</param>
        /// <returns>DomainInitializationResponse</returns>
        public override DomainInitializationResponse CreateDomain(string dataSource, ApplicationDescription applicationInfo, DomainInitializationInfo initializationInfo, out BusinessResult br)
        {
            // Both arguments are checked up front, whereas InfoNouveauDossier, CheminPathData and
            // ObjectProviderOwner must already be set by the caller.
            Requires.NotNull(applicationInfo, "applicationInfo");
            Requires.NotNull(initializationInfo, "initializationInfo");

            DomainInitializationResponse result = new DomainInitializationResponse();
            br = new BusinessResult();

            // The initialisation provider receives the new-folder info before any step below uses
            // it.
            ObjectProviderOwner.InstanceFor(InitialisationHelper.InitialisationBusinessDataProviderDescriptionInternal).InfoNouveauDossier = InfoNouveauDossier;

            String cheminCompletDossier = ApplicationRules.DonnerCheminCompletDossier(CheminPathData, InfoNouveauDossier.CodeDossierReference);
            String dataSetLabel = ApplicationRules.DonnerDataSetLabel(CheminPathData, InfoNouveauDossier.CodeDossierReference);
            String cheminFichierZipInit = ApplicationRules.DonnerCheminFichierInitZip(applicationInfo.ApplicationPath, InfoNouveauDossier.CodeDossierReference);

            // If the presence check fails, nothing is extracted and an empty response is returned,
            // with the errors in br.
            br.Merge(ObjectProviderOwner.InstanceFor(InitialisationHelper.InitialisationBusinessDataProviderDescriptionInternal).ControlerPresenceValdico(applicationInfo.ApplicationPath, InfoNouveauDossier.CodeDossierReference));

            if (!br.IsSuccess)
            {
                return result;
            }

            try
            {
                // The initial archive is unpacked into the data path, and ExtractToDirectory
                // throws if a file it writes already exists there.
                using (ZipArchive archive = ZipFile.OpenRead(cheminFichierZipInit))
                {
                    archive.ExtractToDirectory(CheminPathData);
                }
            }
            catch (DirectoryNotFoundException)
            {
                // Dossier introuvable dans Initialisation GC-W
                br.AddError(BusinessErrorKindsCommon.ErreurInfoNouveauDossier.DossierInitGCWIntrouvable,
                                                             BusinessErrorResCommon.ErreurInfoNouveauDossier.DossierInitGCWIntrouvable,
                                                             ApplicationRules.DonnerCheminInit(applicationInfo.ApplicationPath));
            }
            catch (FileNotFoundException)
            {
                // Fichier zip non trouvé dans Initialisation GC-W
                br.AddError(BusinessErrorKindsCommon.ErreurInfoNouveauDossier.FichierInitZipWIntrouvable,
                                                             BusinessErrorResCommon.ErreurInfoNouveauDossier.FichierInitZipWIntrouvable,
                                                             cheminFichierZipInit);
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException)
            {
                // Fichier zip inutilisable, corrompu ou inaccessible, ou extraction impossible dans le dossier de données
                br.AddError(BusinessErrorKindsCommon.ErreurInfoNouveauDossier.FichierInitZipWIntrouvable,
                                                             BusinessErrorResCommon.ErreurInfoNouveauDossier.FichierInitZipWIntrouvable,
                                                             cheminFichierZipInit);
            }

            // The database info is filled in even when extraction failed, so the caller always
            // gets a populated initializationInfo.
            initializationInfo.DataBaseInitializationInfo = new DatabaseInitializationInfo();
            initializationInfo.DataBaseInitializationInfo.DataSetLabel = dataSetLabel;
            initializationInfo.DataBaseInitializationInfo.DataSource = dataSource;

            // Domain creation runs only when every step so far has succeeded, and otherwise the
            // default response is returned.
            if (br.IsSuccess)
            {
                // appel de la méthode de la base pour la création
                BusinessResult brCreationDomaine;
                result = base.CreateDomain(dataSource, applicationInfo, initializationInfo, out brCreationDomaine);
                br.Merge(brCreationDomaine);

                // A missing reference database is reported with a message that points at the
                // initialisation folder rather than the generic one.
                if (!br.IsSuccess && br.HasViolations(BusinessErrorKinds.DatabaseRef.DatabaseRefDoesNotExist))
                {
                    // Changer le message d'erreur pour dire qu'on ne trouve pas le fichier dans initialisation GC-W
                    br.ChangerMessageViolation(BusinessErrorKinds.DatabaseRef.DatabaseRefDoesNotExist, BusinessErrorResCommon.ErreurInfoNouveauDossier.FichierRefInitIntrouvable);
                }
                else if (br.IsSuccess && result.Br.IsSuccess)
                {
                    // The created database is renamed to the full folder path only when both br
                    // and the response's own result are successful.
                    BusinessResult brInt;
                    // Renommer la base calculée en code dossier comptable siret.
                    ServiceProviderHelper<ISauvegardeService>.Instance.RenommerBase(result.CreatedDomain.DataBaseName, cheminCompletDossier, true, out brInt);
                    br.Merge(brInt);

                    if (br.IsSuccess)
                    {
                        // Finalisation runs only after a successful rename and takes the domain id
                        // derived from the licence's software type.
                        ObjectProviderOwner.InstanceFor(InitialisationHelper.InitialisationBusinessDataProviderDescriptionInternal).FinaliserInitialisationDomaine(ApplicationRules.DeterminerDomainIdPourTypeLogicielCourantAvecLicence(ApplicationRules.DeterminerTypeLogicielCourantAvecLicence(initializationInfo.LicenceInfo.Licence)), initializationInfo.LicenceInfo.Licence.Domain.Id, applicationInfo.ApplicationPath, CheminPathData, InfoNouveauDossier.CodeDossierReference);
                    }
                }
            }

            // on retourne le résultat mais aussi le br pour que la licenceInfo 
            // soit à jour coté client. (on rappelle que le domaine sera sans droit)
            return result;
        }
        #endregion
    }
}
