// Missing from the first commit, written from its proxy (ImportFamArtModuleProxy, which part 015's standard import interop manager
// runs and whose result, a MessageRapportErreurUI, it sends back to the native side), its sibling imports (the inventories'),
// part 013's ImportFamArtRules and the family services: the import of the article families (FAMART.CSV of the dossier's settings
// import folder). Each line is checked by ImportFamArtRules, a code already given to a family (in the file or the dossier) being
// refused; the families kept are saved through the hosted services: a wine/spirit family with its wine and its bulk product
// (ISaisieFamArtService; the file gives no reserve (VCI) family), any other family alone (IFamArtService). The file's report is
// given back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.GestionCom.Parametres.Import;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Import.Produits
{
    using Lanlavik.GC.GestionCom.Produits;

    /// <summary>
    /// Module d'import des familles d'articles
    /// </summary>
    public class ImportFamArtModule : GestRapportImportModule, IModuleProxy
    {
        /// <summary>
        /// Type de famille d'une ligne vin alcool (ImportFamArtRules).
        /// </summary>
        const string TYPE_FAMART_VINALC = "V";

        /// <summary>
        /// Importer le fichier des familles d'articles.
        /// </summary>
        /// <returns>le rapport du fichier, null s'il n'y a aucun fichier à importer</returns>
        public MessageRapportErreurUI ImporterFichierFamArt()
        {
            DirectoryInfo repertoire = DonnerRepertoireImport(CommonCst.DossierImport.NomDossierParam);

            FileInfo fichier = repertoire.Exists
                ? repertoire.GetFiles().FirstOrDefault(x => string.Equals(x.Name, Cuverie.CuverieCst.ImportParametres.NomFichierFamArt, StringComparison.OrdinalIgnoreCase))
                : null;
            if (fichier == null)
            {
                return null;
            }

            TraiterFichierImportFamArt(fichier);

            MessageRapportErreurUI message = ListeMessagesErreurs.Find(x => string.Equals(x.Libelle, fichier.Name));
            if (message == null)
            {
                message = new MessageRapportErreurUI { Libelle = fichier.Name, StatutImport = StatutImportEnum.Valide };
                message.ErreursFichier.Add(Lanlavik.ApplicationResources.Instance.GetString("Common.Import.RapportImport.SuccesImport"));
                ListeMessagesErreurs.Add(message);
            }

            return message;
        }

        /// <summary>
        /// Traiter le fichier des familles : les lignes contrôlées, puis chaque famille retenue enregistrée.
        /// </summary>
        /// <param name="fichierInfo">Informations sur le fichier des familles</param>
        void TraiterFichierImportFamArt(FileInfo fichierInfo)
        {
            // Les codes déjà donnés à une famille du dossier sont refusés comme ceux répétés dans le fichier (no file shows what
            // an existing code does: chosen).
            BusinessResult brFamilles;
            List<FamArt> listeFamilles = ServiceProviderHelper<IFamArtService>.Instance.ChargerListe(out brFamilles);
            if (!CheckBusinessResult(brFamilles))
            {
                return;
            }

            BusinessResult<IEnumerable<Couleur>> brCouleurs = InstanceFor<ParametreComptaMatDataProvider>().CouleurUIService.DonnerListe();
            if (!CheckBusinessResult(brCouleurs))
            {
                return;
            }

            List<string> codesFamArt = (listeFamilles ?? new List<FamArt>()).Select(x => x.Code).ToList();
            foreach (FamArtImportee famArtImportee in CreerEntitesFamArtImportee(fichierInfo, codesFamArt, brCouleurs.Value ?? Enumerable.Empty<Couleur>()))
            {
                BusinessResult brFamille = EnregistrerFamille(famArtImportee);
                foreach (BusinessViolation bv in brFamille.Violations)
                {
                    AjouterMessageErreurLigne(ListeMessagesErreurs, fichierInfo.Name, famArtImportee.NumeroLigne, bv.Message);
                }
            }
        }

        /// <summary>
        /// Enregistre la famille importée par les services des familles.
        /// </summary>
        /// <param name="famArtImportee">la famille importée</param>
        /// <returns>le business result de l'enregistrement</returns>
        static BusinessResult EnregistrerFamille(FamArtImportee famArtImportee)
        {
            BusinessResult br;
            FamArt famille = new FamArt
            {
                Code = famArtImportee.Code,
                Libelle = famArtImportee.Libelle,
                Visibilite = famArtImportee.Visibilite,
                StockDetailCuvee = famArtImportee.StockDetailCuvee,
                LotObligatoireVrac = famArtImportee.LotObligatoireVrac,
                StockDetailLotVrac = famArtImportee.StockDetailLotVrac,
                LotObligatoire = famArtImportee.LotObligatoire,
                StockDetailLot = famArtImportee.StockDetailLot,
            };

            if (string.Equals(famArtImportee.TypeFamArt, TYPE_FAMART_VINALC))
            {
                // Le vin alcool de la famille prend son code et son libellé, comme à la saisie des familles vin alcool.
                famille.TypeFamArt = ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL;
                famille.UniteStockId = Stock.StockCst.UniteStockCode.Volume;
                famille.VinAlc = famArtImportee.VinAlc;
                famille.VinAlc.Code = famille.Code;
                famille.VinAlc.Libelle = famille.Libelle;

                Guid idFamille, idVinAlc, idProduitVrac, idFamilleVCI, idVinAlcVCI, idProduitVracVCI;
                bool autreVinAlcExiste, autreVinAlcLibelleExiste;
                ServiceProviderHelper<ISaisieFamArtService>.Instance.AjouterFamilleVinAlc(famille, null, out idFamille, out idVinAlc, out idProduitVrac,
                    out idFamilleVCI, out idVinAlcVCI, out idProduitVracVCI, out br, out autreVinAlcExiste, out autreVinAlcLibelleExiste);
            }
            else
            {
                famille.TypeFamArt = ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE;
                Guid idFamille;
                ServiceProviderHelper<IFamArtService>.Instance.Sauver(famille, out idFamille, out br);
            }

            return br ?? new BusinessResult();
        }

        /// <summary>
        /// Créer les entités famille d'article à importer, les erreurs de chaque ligne dans le rapport.
        /// </summary>
        /// <param name="fichierInfo">Informations sur le fichier des familles</param>
        /// <param name="codesFamArt">les codes déjà donnés, complétés des codes retenus</param>
        /// <param name="listeCouleursVin">les couleurs des vins</param>
        /// <returns>les familles retenues</returns>
        List<FamArtImportee> CreerEntitesFamArtImportee(FileInfo fichierInfo, List<string> codesFamArt, IEnumerable<Couleur> listeCouleursVin)
        {
            List<FamArtImportee> listeFamilles = new List<FamArtImportee>();

            ImportFichierCSVUIRules.LireLignes(ListeMessagesErreurs, fichierInfo, (reader, numLigne) =>
            {
                string[] champs = reader.Fields;
                Pays pays = null;
                if (champs.Length > 12 && !StringHelperGc.IsNullOrEmptyWithTrim(champs[12]))
                {
                    BusinessResult brPays;
                    pays = InstanceFor<CommonDataProvider>().PaysUIService.DonnerElement(champs[12].Trim(), out brPays);
                }

                BusinessResult<FamArtImportee> brFamArt = ImportFamArtRules.CreerEntiteFamArtImportee(champs, codesFamArt, listeCouleursVin, pays);

                FamArtImportee famArtImportee = brFamArt.Value;
                if (famArtImportee != null)
                {
                    famArtImportee.NumeroLigne = numLigne;
                    codesFamArt.Add(famArtImportee.Code);
                    listeFamilles.Add(famArtImportee);
                }

                foreach (BusinessViolation bv in brFamArt.Violations)
                {
                    AjouterMessageErreurLigne(ListeMessagesErreurs, fichierInfo.Name, numLigne, bv.Message);
                }
            });

            return listeFamilles;
        }

        #region Méthodes implémentant IModuleProxy

        /// <summary>
        /// Lance l'import des familles d'articles
        /// </summary>
        /// <param name="param">non utilisé</param>
        /// <returns>le rapport de l'import (MessageRapportErreurUI), null sans fichier à importer</returns>
        public object Execute(object param)
        {
            return ImporterFichierFamArt();
        }

        #endregion
    }
}
