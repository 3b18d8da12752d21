// Missing from the first commit, written from its proxy (ImportInventairesModuleProxy, which part 015's standard import interop
// manager runs), its sibling ImportInventairesArticlesModule (the articles' inventory), part 013's ImportInventairesDepartRules and
// part 006's ImportInventairesService: the import of the containers' inventory (INVENTAIRECV.CSV of the dossier's inventory import
// folder). The file's lines are checked one by one; those kept are sent by inventory date, grouped by company code, to the hosted
// service, which writes one starting inventory a company.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Inventaire.Import;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.GestionCom.Import;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module d'import des inventaires contenants (inventaire de départ)
    /// </summary>
    public class ImportInventairesModule : GestRapportImportModule, IModuleProxy
    {
        /// <summary>
        /// Charger le fichier d'inventaire des contenants.
        /// </summary>
        public void ChargerFichierInventairesContenants()
        {
            DirectoryInfo repertoire = DonnerRepertoireImport(CommonCst.DossierImport.NomDossierInvent);

            // Comme pour l'import des inventaires articles : un répertoire absent est créé, sans rapport.
            if (repertoire.Exists == false)
            {
                repertoire.Create();
                return;
            }

            FileInfo fichier = repertoire.GetFiles().FirstOrDefault(x => string.Equals(x.Name, CommonCst.ImportInventaires.NomFichierInventaireDepart, StringComparison.OrdinalIgnoreCase));
            if (fichier != null)
            {
                TraiterFichierImportInventairesContenants(fichier);

                // Un fichier sans message est importé sans erreur.
                if (!ListeMessagesErreurs.Exists(x => string.Equals(x.Libelle, fichier.Name)))
                {
                    ListeMessagesErreurs.Add(new MessageRapportErreurUI { Libelle = fichier.Name, StatutImport = StatutImportEnum.OK });
                    ListeMessagesErreurs.Last().ErreursFichier.Add(Lanlavik.ApplicationResources.Instance.GetString("Common.Import.RapportImport.SuccesImport"));
                }

                string libelle = Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ParamRepriseDonneesCuveForm.Succes");
                Lanlavik.Progiciel.Data.Treatment.TreatmentReport resultatJournal = JournalRules.CreerEvenementJournal(ContexteJournal, libelle, CommonCst.GCTreatmentTypeEnum.Importation, true);
                if (!CheckBusinessResult(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(resultatJournal, ContexteJournal, true)))
                {
                    return;
                }
            }
            else
            {
                AvertirAucunFichierAImporter();
            }

            RapportImportUIRules.CreerFichiersRapportImport(this.ListeMessagesErreurs, CommonCst.DossierImport.NomDossierInvent, CommonCst.NomRapportImport.NomRapportImportInventCV);
        }

        /// <summary>
        /// Traiter le fichier d'inventaire des contenants : ses lignes contrôlées, puis enregistrées par date d'inventaire et par société.
        /// </summary>
        /// <param name="fichierInfo">Informations sur le fichier d'inventaire des contenants</param>
        void TraiterFichierImportInventairesContenants(FileInfo fichierInfo)
        {
            List<InventaireDepartImporte> listeInventaires = CreerEntitesInventaireDepartImporte(fichierInfo);

            foreach (var inventairesParDate in listeInventaires.GroupBy(x => x.DateInventaire.Value.Date))
            {
                Dictionary<string, List<InventaireDepartImporte>> dListesInventairesParSociete = new Dictionary<string, List<InventaireDepartImporte>>(StringComparer.OrdinalIgnoreCase);
                foreach (InventaireDepartImporte inventaire in inventairesParDate)
                {
                    List<InventaireDepartImporte> liste;
                    if (!dListesInventairesParSociete.TryGetValue(inventaire.SocieteCode, out liste))
                    {
                        liste = new List<InventaireDepartImporte>();
                        dListesInventairesParSociete.Add(inventaire.SocieteCode, liste);
                    }
                    liste.Add(inventaire);
                }

                // Le service prend une date d'inventaire : les lignes lui sont envoyées date par date (no file shows how a file of
                // several dates is sent: chosen).
                BusinessResult br = ServiceProviderHelper<IImportInventairesService>.Instance.ImporterInventaireDepart(inventairesParDate.Key, dListesInventairesParSociete);
                TraitementErreursApresImport(ListeMessagesErreurs, br, fichierInfo.Name);
            }
        }

        /// <summary>
        /// Créer les entités inventaire de départ à importer, les erreurs de chaque ligne dans le rapport.
        /// </summary>
        /// <param name="fichierInfo">Informations sur le fichier d'inventaire des contenants</param>
        /// <returns>les lignes retenues</returns>
        List<InventaireDepartImporte> CreerEntitesInventaireDepartImporte(FileInfo fichierInfo)
        {
            List<InventaireDepartImporte> listeInventaires = new List<InventaireDepartImporte>();
            List<string> codesContenant = new List<string>();

            ImportFichierCSVUIRules.LireLignes(ListeMessagesErreurs, fichierInfo, (reader, numLigne) =>
            {
                BusinessResult<InventaireDepartImporte> brInventaire = ImportInventairesDepartRules.CreerEntiteInventaireDepartImporte(reader.Fields, codesContenant);

                InventaireDepartImporte inventaire = brInventaire.Value;
                if (inventaire != null && inventaire.DateInventaire.HasValue)
                {
                    inventaire.NumeroLigne = numLigne;
                    codesContenant.Add(inventaire.ContenantCode);
                    listeInventaires.Add(inventaire);
                }

                foreach (BusinessViolation bv in brInventaire.Violations)
                {
                    AjouterMessageErreurLigne(ListeMessagesErreurs, fichierInfo.Name, numLigne, bv.Message);
                }
            });

            return listeInventaires;
        }

        #region Méthodes implémentant IModuleProxy

        /// <summary>
        /// Lance l'import des inventaires contenants
        /// </summary>
        /// <param name="param">non utilisé</param>
        /// <returns>null</returns>
        public object Execute(object param)
        {
            ChargerFichierInventairesContenants();
            return null;
        }

        #endregion
    }
}
