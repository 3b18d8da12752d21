// GC's own code (Lanlavik GC client), missing from the first commit, written from its caller (InitialiserContexte, for the
// Karnott connector) and from what the module's other pieces read after it: the equipment reports since the connector's last
// reception (KarnottRules.DonnerDateReceptionReportEquipment), with the sessions left out of an earlier reception
// (ChargerListeEquipmentSessionNonIntegreParConnecteur, fetched again by 009's KarnottUIRules.DonnerListeReportEquipmentsAIntegre
// through the KarnottAPIServiceHelper) go to _listeReportEquipment, which ControlerEtEnregistrer turns into documents through
// KarnottUIRules.ListeDocumentKarnottVersListeDocumentConnecteur. That rule matches each session of a report to its Karnott
// document line by EquipmentSessionId and gives the document that line's Id, and EnregistrerDonneesDocuments keeps the
// session of a line whose document failed (its EquipmentId, FromDate and ToDate): so one DocumentConnecteurKarnott line per
// session of each report, with the report's equipment and the session's dates. The equipments of the reports that no product
// correspondence names (CodeArticleExterne is the equipment's id) are _listeEquipmentKarnottSansCorrespondance, offered as
// articles to map (KarnottRules.ListeEquipmentVersListeReceptionArticleConnecteur); the products already mapped,
// _listeProduitKarnottAvecCorrespondanceExistante, are kept out of the product lookup (FiltrerProduitKarnott). The
// sessions' clusters that no third-party correspondence names (CodeExterne is the cluster's id, as the rule reads it) are
// offered as third parties to map to a GC customer (EnregistrerCorrespondanceTiers saves them for Karnott).
// Sessions retried now leave the list of sessions left out: the documents' conversion and saving add back those that fail again.
// Choices no file shows: a Karnott line's label is the equipment's name and the cluster's name; the step never asks to close
// the window (Value false).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class SaisieRecapitulatifReceptionConnecteurModule
    {
        /// <summary>
        /// Réceptionne les sessions des équipements Karnott depuis la dernière réception, et celles non intégrées alors.
        /// </summary>
        /// <returns>false : la fenêtre du récapitulatif s'ouvre sur ce qui a été reçu</returns>
        private BusinessResult<bool> ReceptionnerDonneesKarnott()
        {
            BusinessResult<bool> br = new BusinessResult<bool>();
            br.Value = false;

            br.Merge(ChargerCorrespondancesConnecteur());
            if (!br.IsSuccess)
            {
                return br;
            }
            _listeProduitKarnottAvecCorrespondanceExistante = new SortedSet<Guid>(_listeCorrespondanceProduitConnecteur.Select(x => x.ProduitId));

            BusinessResult<List<EquipmentSessionNonIntegreConnecteurKarnott>> brSessions = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeEquipmentSessionNonIntegreParConnecteur(_connecteurCourant.Id);
            br.Merge(brSessions);
            if (!br.IsSuccess)
            {
                return br;
            }

            KarnottAPIServiceHelper karnottAPI = InstanceFor<KarnottAPIServiceHelper>(KarnottAPIServiceHelper.Description);
            br.Merge(karnottAPI.Initialiser());
            if (!br.IsSuccess)
            {
                return br;
            }

            DateTime dateReception = KarnottRules.DonnerDateReceptionReportEquipment(_connecteurCourant, UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail);
            BusinessResult<List<ReportEquipment>> brReports = KarnottUIRules.DonnerListeReportEquipmentsAIntegre(dateReception, brSessions.Value ?? new List<EquipmentSessionNonIntegreConnecteurKarnott>(), karnottAPI);
            br.Merge(brReports);
            if (!br.IsSuccess)
            {
                return br;
            }
            _listeReportEquipment = brReports.Value ?? new List<ReportEquipment>();
            _listeEquipmentSessionNonIntegre = new List<EquipmentSessionNonIntegreConnecteurKarnott>();

            // Les équipements des rapports sans correspondance produit
            List<int> listeIdEquipment = _listeReportEquipment.Select(x => x.IdEquipment).Distinct().ToList();
            _listeEquipmentKarnottSansCorrespondance = new List<Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott.Equipment>();
            if (listeIdEquipment.Any())
            {
                BusinessResult<IList<Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott.Equipment>> brEquipments = karnottAPI.ChargerListeEquipement();
                br.Merge(brEquipments);
                if (!br.IsSuccess)
                {
                    return br;
                }
                _listeEquipmentKarnottSansCorrespondance.AddRange((brEquipments.Value ?? new List<Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott.Equipment>())
                    .Where(x => listeIdEquipment.Contains(x.Id)
                                && !_listeCorrespondanceProduitConnecteur.Any(corr => string.Equals(corr.CodeArticleExterne, x.Id.ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal))));
                AlimenterListeReceptionArticleConnecteur(KarnottRules.ListeEquipmentVersListeReceptionArticleConnecteur(_listeEquipmentKarnottSansCorrespondance).ToList());
            }

            // Les clusters des sessions sans correspondance tiers
            var sessions = _listeReportEquipment.Where(x => x.ListEquipmentSessions != null)
                                                .SelectMany(x => x.ListEquipmentSessions.Select(s => new { Report = x, Session = s }))
                                                .ToList();
            List<string> listeCodeCluster = sessions.Select(x => x.Session.ClusterId.ToString(CultureInfo.CurrentCulture)).Distinct().ToList();
            BusinessResult<List<CorrespondanceTiersConnecteur>> brCorrespondancesTiers = ServiceProviderHelper<IConnecteurService>.Instance.ChargerCorrespondancesTiersConnecteur(_connecteurCourant.Id, listeCodeCluster);
            br.Merge(brCorrespondancesTiers);
            if (!br.IsSuccess)
            {
                return br;
            }
            _listeCorrespondanceTiersConnecteur = brCorrespondancesTiers.Value ?? new List<CorrespondanceTiersConnecteur>();

            List<TiersConnecteur> listeClusterSansCorrespondance = sessions
                .GroupBy(x => x.Session.ClusterId)
                .Where(g => !_listeCorrespondanceTiersConnecteur.Any(corr => string.Equals(corr.CodeExterne, g.Key.ToString(CultureInfo.CurrentCulture), StringComparison.Ordinal)))
                .Select(g => new TiersConnecteur
                {
                    Code = g.Key.ToString(CultureInfo.CurrentCulture),
                    Nom = g.Select(x => x.Report).Where(r => r.IdCluster == g.Key).Select(r => r.NameCluster).FirstOrDefault(),
                    TypeTiers = TypeTiersEnum.Client
                })
                .ToList();
            if (listeClusterSansCorrespondance.Any())
            {
                ListeTiersConnecteur.AddRangeEntity(listeClusterSansCorrespondance);
            }

            // Une ligne de document Karnott par session
            List<DocumentConnecteurKarnott> listeDocumentKarnott = sessions.Select(x => new DocumentConnecteurKarnott
            {
                Id = Guid.NewGuid(),
                EquipmentSessionId = x.Session.Id,
                EquipmentId = x.Report.IdEquipment,
                FromDate = x.Session.FromDate,
                ToDate = x.Session.ToDate,
                LibelleDocument = string.IsNullOrEmpty(x.Report.NameCluster) ? x.Report.NameEquipment : string.Format(CultureInfo.CurrentCulture, "{0} - {1}", x.Report.NameEquipment, x.Report.NameCluster)
            }).ToList();
            if (listeDocumentKarnott.Any())
            {
                ListeDocumentConnecteurKarnott.AddRangeEntity(listeDocumentKarnott);
            }

            return br;
        }
    }
}
