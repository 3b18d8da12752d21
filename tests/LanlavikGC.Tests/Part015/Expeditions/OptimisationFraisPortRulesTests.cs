using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The carriage-cost optimisation's rules: the carriers priced for the criteria (unit, department, quantity, shipping
    // month's diesel surcharge, freight term's fixed fee), cheapest first, and the carriers without a rate last.
    public class OptimisationFraisPortRulesTests
    {
        private static TransporteurExpedition Transporteur(string code, ExpeditionCst.UniteTransportEnum unite, string departement, double quantiteTranche, double montant, bool forfait)
        {
            var zone = new ZoneGeographique { Code = departement };
            zone.ListeTarifZoneGeographique.Add(new TarifZoneGeographique { Quantite = quantiteTranche, Montant = montant, Forfait = forfait });
            var frais = new FraisPortTransporteur { Unite = unite, FraisFixe = new FraisFixes { Fixe = 5, Avance = 1, Du = 50 } };
            frais.ListeZoneGeographique.Add(zone);
            return new TransporteurExpedition { Id = Guid.NewGuid(), Code = code, Nom = code, FraisPort = frais };
        }

        [Fact]
        public void Priced_carriers_come_cheapest_first_with_the_months_diesel_surcharge_and_the_others_last_at_zero()
        {
            var parUnite = Transporteur("UNITE", ExpeditionCst.UniteTransportEnum.Colis, "75", 20, 3, false);
            parUnite.FraisPort.ListeTaxesGazole.Add(new TaxeGazole { DateDebut = new DateTime(2026, 3, 1), Taux = 10 });
            var forfait = Transporteur("FORFAIT", ExpeditionCst.UniteTransportEnum.Colis, "75", 50, 20, true);
            var autreUnite = Transporteur("KG", ExpeditionCst.UniteTransportEnum.Kg, "75", 20, 1, false);
            var criteres = new OptimisationFraisPortCritereUI { Unite = ExpeditionCst.UniteTransportEnum.Colis, CpDepartement = "75", Nombre = 10, DateExpedition = new DateTime(2026, 3, 14) };

            List<OptimisationFraisPortResultatUI> resultats = OptimisationFraisPortRules.OrdonerListeTransporteurSuivantCritere(
                criteres, new List<TransporteurExpedition> { autreUnite, parUnite, forfait }, ExpeditionCst.TypePortEnum.Avance, 20,
                new Dictionary<Guid, double>(), null, CultureInfo.InvariantCulture);

            Assert.Equal(new[] { "FORFAIT", "UNITE", "KG" }, resultats.ConvertAll(r => r.CodeTransporteur).ToArray());
            // flat rate: 20 + the fixed fee 5 + the prepaid fee 1, once for the shipment
            Assert.Equal(26, resultats[0].TotalHT, 6);
            Assert.Equal(2.6, resultats[0].PuHT.Value, 6);
            // per unit: 3 + 10 % diesel + (5 + 1) / 10 per parcel, for 10 parcels
            Assert.Equal(3.9, resultats[1].PuHT.Value, 6);
            Assert.Equal(39, resultats[1].TotalHT, 6);
            Assert.Equal(46.8, resultats[1].TotalTTC, 6);
            Assert.Equal(0d, resultats[2].TotalHT);
            Assert.Equal(new[] { 0, 1, 2 }, resultats.ConvertAll(r => r.Position.Value).ToArray());
        }

        [Fact]
        public void With_no_quantity_to_ship_a_carrier_gets_no_price_and_comes_with_the_unpriced_ones()
        {
            var parUnite = Transporteur("UNITE", ExpeditionCst.UniteTransportEnum.Colis, "75", 20, 3, false);
            var criteres = new OptimisationFraisPortCritereUI { Unite = ExpeditionCst.UniteTransportEnum.Colis, CpDepartement = "75", Nombre = 0, DateExpedition = new DateTime(2026, 3, 14) };

            List<OptimisationFraisPortResultatUI> resultats = OptimisationFraisPortRules.OrdonerListeTransporteurSuivantCritere(
                criteres, new List<TransporteurExpedition> { parUnite }, ExpeditionCst.TypePortEnum.Avance, 20,
                new Dictionary<Guid, double>(), null, CultureInfo.InvariantCulture);

            Assert.Equal(0d, resultats[0].PuHT.Value);
            Assert.Equal(0d, resultats[0].TotalHT);
            Assert.Equal(0d, resultats[0].TotalTTC);
        }

        [Fact]
        public void The_cartons_by_scale_of_several_documents_count_each_documents_lines_once()
        {
            var carton = new Conditionnement { Id = Guid.NewGuid() };
            Func<double, DocumentBase> document = quantite =>
            {
                var doc = new DocumentBase();
                doc.Lignes.Add(new DocumentDetailBase { DocumentDetailInformation = new DocumentDetailInformation { ConditionnementId = carton.Id, QuantiteUnitaire = quantite } });
                return doc;
            };

            UniteExpeditionUI total = OptimisationFraisPortRules.DonnerUniteExpeditionTotal(
                new List<DocumentBase> { document(6), document(4) }, new List<Conditionnement> { carton }, null, null,
                ExpeditionCst.UniteTransportEnum.CartonSuivantBareme, Guid.Empty);

            Assert.Equal(10d, total.Quantite);
        }
    }
}
