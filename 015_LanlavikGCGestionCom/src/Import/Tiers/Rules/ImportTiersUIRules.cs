// GC's own UI rules (Lanlavik GC client), missing from the first commit: written from their callers (the connector's
// reception summary, the contributors' import and the third-party import wizard).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Import.Tiers.Rules
{
    public static partial class ImportTiersUIRules
    {
        /// <summary>
        /// Fills the annex data of an import with what the dossier already holds (families, titles, VAT situations, phone
        /// kinds, representatives, depots, commercial profiles, contact means, free zones of the imported kind (keyed by their label), taxes, fairs,
        /// payment terms and modes, carriers, price categories, countries and the company's depots), each keyed by its code
        /// as the import rules key the ones they create, so that a row naming an existing code takes it rather than creating
        /// it again. A list that cannot be loaded adds its errors to the result.
        /// </summary>
        public static BusinessResult AlimentationImportTiersDonneesAnnexes(ImportTiersAnnexes importTiersAnnexes, IObjectProvider moduleAppelant, TypeTiersEnum typeTiers)
        {
            Requires.NotNull(importTiersAnnexes, "importTiersAnnexes");
            Requires.NotNull(moduleAppelant, "moduleAppelant");
            BusinessResult result = new BusinessResult();
            importTiersAnnexes.TypeTiers = typeTiers;

            Remplir(importTiersAnnexes.DicoFamilleTiersParCode, moduleAppelant.InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).DonnerListe(), x => x.Code, result);
            BusinessResult brTitres;
            IEnumerable<Titre> titres = moduleAppelant.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireListeTitres(out brTitres);
            Remplir(importTiersAnnexes.DicoTitresParCode, new BusinessResult<IEnumerable<Titre>> { Value = titres }.MergeAndReturn(brTitres), x => x.Code, result);
            Remplir(importTiersAnnexes.DicoSituationTVAParCode, moduleAppelant.InstanceFor<SituationTVAUIService>(SituationTVAUIService.DefaultDescription).DonnerListe(), x => x.Code, result);
            Remplir(importTiersAnnexes.DicoTypeTelParCode, moduleAppelant.InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).DonnerListe(), x => x.Code, result);
            Remplir(importTiersAnnexes.DicoRepresentantParCode, moduleAppelant.InstanceFor<RepresentantUIService>(RepresentantUIService.DefaultDescription).DonnerListe(), x => x.Code, result);
            Remplir(importTiersAnnexes.DicoDepotParCode, moduleAppelant.InstanceFor<DepotUIService>(DepotUIService.DefaultDescription).DonnerListe(), x => x.Code, result);
            Remplir(importTiersAnnexes.DicoProfilCommercialParCode, moduleAppelant.InstanceFor<ProfilCommercialUIService>(ProfilCommercialUIService.DefaultDescription).DonnerListe(), x => x.Code, result);
            Remplir(importTiersAnnexes.DicoMoyenContactParCode, moduleAppelant.InstanceFor<MoyenContactUIService>(MoyenContactUIService.DefaultDescription).DonnerListe(), x => x.Code, result);
            Remplir(importTiersAnnexes.DicoTaxesParCode, moduleAppelant.InstanceFor<TaxeUIService>(TaxeUIService.DefaultDescription).DonnerListe(), x => x.Code, result);
            Remplir(importTiersAnnexes.DicoFoiresParCode, moduleAppelant.InstanceFor<FoireUIService>(FoireUIService.DefaultDescription).DonnerListe(), x => x.Code, result);
            Remplir(importTiersAnnexes.DicoDelaisReglementParCode, moduleAppelant.InstanceFor<DelaiReglementUIService>(DelaiReglementUIService.DefaultDescription).DonnerListe(), x => x.Code, result);
            Remplir(importTiersAnnexes.DicoModeReglementParCode, moduleAppelant.InstanceFor<ModeReglementUIService>(ModeReglementUIService.DefaultDescription).DonnerListe(), x => x.Code, result);
            Remplir(importTiersAnnexes.DicoTransporteurParCode, moduleAppelant.InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription).DonnerListe(), x => x.Code, result);

            // The price categories come as the till's interop entities: their code and label are what the import reads.
            BusinessResult<IEnumerable<CategorieTarifaireInterop>> brCategories = moduleAppelant.InstanceFor<CategorieTarifaireUIService>(CategorieTarifaireUIService.DefaultDescription).DonnerListe();
            Remplir(importTiersAnnexes.DicoCategorieTarifaireParCode,
                    new BusinessResult<IEnumerable<CategorieTarifaire>> { Value = brCategories.Value == null ? null : brCategories.Value.Select(x => new CategorieTarifaire { Code = x.Code, Libelle = x.Libelle }).ToList() }.MergeAndReturn(brCategories),
                    x => x.Code, result);

            // The free zones of the kind imported (customers' or suppliers').
            if (typeTiers == TypeTiersEnum.Client || typeTiers == TypeTiersEnum.Fournisseur)
            {
                BusinessResult<List<TiersZoneLibre>> brZonesLibres = ServiceProviderHelper<IParamGenTiersService>.Instance.ChargerListeTiersZonesLibres(typeTiers);
                result.Merge(brZonesLibres);
                // The import rules key the free zones by their label, as it stands.
                var dicoZonesLibres = typeTiers == TypeTiersEnum.Client ? importTiersAnnexes.DicoZoneLibreClientParCode : importTiersAnnexes.DicoZoneLibreFournParCode;
                if (brZonesLibres.IsSuccess && brZonesLibres.Value != null)
                {
                    foreach (TiersZoneLibre zoneLibre in brZonesLibres.Value.Where(x => !string.IsNullOrEmpty(x.Libelle) && !dicoZonesLibres.ContainsKey(x.Libelle)))
                    {
                        dicoZonesLibres.Add(zoneLibre.Libelle, zoneLibre);
                    }
                }
            }

            BusinessResult<IEnumerable<Pays>> brPays = moduleAppelant.InstanceFor<PaysUIService>(PaysUIService.DefaultDescription).DonnerListe();
            result.Merge(brPays);
            if (brPays.IsSuccess && brPays.Value != null)
            {
                importTiersAnnexes.ListePays.Clear();
                importTiersAnnexes.ListePays.AddRange(brPays.Value);
            }

            BusinessResult<IEnumerable<DepotSociete>> brDepotsSociete = moduleAppelant.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerListeVisible();
            result.Merge(brDepotsSociete);
            if (brDepotsSociete.IsSuccess && brDepotsSociete.Value != null)
            {
                importTiersAnnexes.ListeDepotSociete.Clear();
                importTiersAnnexes.ListeDepotSociete.AddRange(brDepotsSociete.Value);
            }

            return result;
        }

        /// <summary>
        /// Hands the annex data saved by an import (the third-party families it created) on to the native side, as the
        /// family screen does after its own save.
        /// </summary>
        public static BusinessResult SauverDonneesDelphi(ImportTiersAnnexes importTiersAnnexes)
        {
            BusinessResult result = new BusinessResult();
            if (importTiersAnnexes == null)
            {
                return result;
            }

            foreach (var familleTiers in importTiersAnnexes.DicoFamilleTiersParCode.Values)
            {
                TiersInteropServiceProxy.Instance.SauverFamilleTiers(familleTiers.Id);
            }
            return result;
        }

        /// <summary>Puts each loaded entity with a code in the dictionary, under its code, as the import rules add the ones they create (the first one kept).</summary>
        private static void Remplir<T>(IDictionary<string, T> dictionnaire, BusinessResult<IEnumerable<T>> chargement, Func<T, string> code, BusinessResult result)
        {
            result.Merge(chargement);
            if (!chargement.IsSuccess || chargement.Value == null)
            {
                return;
            }
            foreach (T element in chargement.Value)
            {
                string cle = code(element);
                if (!string.IsNullOrEmpty(cle) && !dictionnaire.ContainsKey(cle))
                {
                    dictionnaire.Add(cle, element);
                }
            }
        }

        private static BusinessResult<IEnumerable<T>> MergeAndReturn<T>(this BusinessResult<IEnumerable<T>> resultat, BusinessResult autre)
        {
            resultat.Merge(autre);
            return resultat;
        }
    }
}
