using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Interventions.Import;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie
{
	///<inheritdoc cref="IImportApportsService"/>
	public class ImportApportsService : ServiceBase, IImportApportsService
	{
		/// <summary>
		/// Import un apport (Il sauvegarde les paramètres (Cépages, Parcelles, TypeVendange), l'intervention de type apport, le contenu et, Facultatif: les données analytiques et les données ampélographiques.
		/// </summary>
		/// <param name="apportImport">L'apport à importer.</param>
		/// <param name="cepages">Le dictionnaire code cépage, cépageId existant ou ajouté auparavant.</param>
		/// <param name="encepagements">Le dictionnaire codeParcelle, encépagement existant</param>
		/// <param name="typeVendanges">Le dictionnaire libelle, typevendangeId existant ou ajouté auparavant.</param>
		/// <param name="unites">Le dictionnaire des unités d'où la clé est le code de l'unité et la valeur est l'ID de l'uniré.</param>
		/// <param name="estConcerneRCA"> Indicateur précisant si le mvt d'apport doit être concerné par le RCA (Oui si le client est concerné par le RCA et la date de mouvement est posterieure à la date de validité RCA) </param>
		/// <returns>Le résultat de l'opération d'import de l'apport. S'il a échoué, le BuinessResult contient la description de l'erreur.</returns>
		private BusinessResult ImporterUnApportImport(BonApportImport apportImport, Dictionary<string, Guid> cepages, Dictionary<string, Encepagement> encepagements, 
			Dictionary<string, Guid> typeVendanges, Dictionary<string, Guid> unites, bool estConcerneRCA)
		{
		   var interventionService = new InterventionService();
		   var analyseService = new AnalyseService();
		   var result = new BusinessResult();
		   // Destinations get their ContenuId here, before the intervention is built from the same
		   // apport. If any destination has no vat content at the apport date, the method stops
		   // and nothing is saved for this apport.
		   var resultAppelRemplirIdsContenus = RemplirContenusIdsDestinations(apportImport);
		   result.Merge(resultAppelRemplirIdsContenus);
		   if (!result.IsSuccess)
		   {
		      return result;
		   }
		   // The dictionaries passed in must already hold every variety code, parcel code and
		   // harvest type label used by this apport. ImporterApports builds them for the whole
		   // batch before any apport is imported.
		   var intervention = ImportApportsRules.CreerInterventionApportDepuisApportImport(apportImport, cepages, encepagements, typeVendanges, unites);
		   var donneesAnnexes = ImportApportsRules.CreerDonneesAnnexesInterventionDepuisApportImport(apportImport);
		   var resultSauverIntervention = interventionService.SauverIntervention(intervention, donneesAnnexes);
		   result.Merge(resultSauverIntervention);
		   if (!result.IsSuccess)
		   {
		      return result;
		   }

		   // Analyses and degree updates run only when the apport has analytic criteria. Without
		   // criteria, saving the intervention is the whole import.
		   if (apportImport.CriteresAnalytiques.Any())
		   {
		      var tracabiliteService = new TraçabiliteService();
		      // This lookup needs intervention.Apport.Id, so it can only run after the
		      // intervention has been saved.
		      var brgetApportVendangeContenuId = tracabiliteService.DonnerApportVendangeContenuIdPourMvtId(intervention.Apport.Id);
		      result.Merge(brgetApportVendangeContenuId);
		      if (!result.IsSuccess)
		      {
		         return result;
		      }

		      // If no content id comes back for the movement, the analysis and degree update are
		      // skipped and the result still succeeds.
		      if (!brgetApportVendangeContenuId.Value.IsNullOrEmpty())
		      {
		         var analyse = ImportApportsRules.CreerAnalyseDepuisApportImport(apportImport, brgetApportVendangeContenuId.Value);
		         BusinessResult sauverAnalyseBr;
		         analyseService.SauverAnalyse(analyse, null, out sauverAnalyseBr);
		         result.Merge(sauverAnalyseBr);
		         if (!result.IsSuccess)
		         {
		            return result;
		         }

		         // Toujours mettre à jour les degrés dans les cas d'import, car, on doit laisser passer les apports contenant 0 jour de macération.
		         result.Merge((InterventionService.MettreAJourDegreMvtComptaMatDetail(intervention, analyse, estConcerneRCA)));
		         if(!result.IsSuccess)
		         {
		            return result;
		         }
		      }
		   }

		   return result;
	   }

      /// <inheritdoc cref="IImportApportsService.ImporterApports"/>.
      public BusinessResult<Guid> ImporterApports(IEnumerable<BonApportImport> apportsImport)
      {
         var result = new BusinessResult<Guid>();
         Requires.NotNull(apportsImport, nameof(apportsImport));

         // Création des cépages inexistants
         var resultCepagesEnregistres = CreerCepagesSiBesoin(apportsImport);
         result.Merge(resultCepagesEnregistres);
         if (!result.IsSuccess)
         {
            return result;
         }

         // Création des parcelles et encépagements inexistants
         var parcellesImport = apportsImport.SelectMany(a => a.Parcelles).ToList();
         var resultParcellesEnregistrees = CreerParcellesEtEncepagementsSiBesoin(parcellesImport, resultCepagesEnregistres.Value);
         result.Merge(resultParcellesEnregistrees);
         if (!result.IsSuccess)
         {
            return result;
         }

         // Création des types de vendanges inexistants
         var libellesTypesVendange = apportsImport.SelectMany(b => b.Parcelles.Select(p => p.TypeVendange)).Where(libelle => !String.IsNullOrEmpty(libelle)).ToList();
         var resultTypesVendangeEnregistres = CreerTypesVendangeSiBesoin(libellesTypesVendange);
         result.Merge(resultTypesVendangeEnregistres);
         if (!result.IsSuccess)
         {
            return result;
         }

         //Chargement des unités
         var resultDictUnites = ObtenirDictionnaireUnitesSysteme();
         result.Merge(resultDictUnites);
         if(!result.IsSuccess)
         {
            return result;
         }

         // The RCA flag is read once and applied to every apport in the batch.
         var resultRCA = ProtectionService.EstConcerneParModuleRCA();
         result.Merge(resultRCA);
         if(!result.IsSuccess)
         {
            return result;
         }
         //Import des apport une pour un
         foreach (var apportImport in apportsImport)
         {
            var resultImport = ImporterUnApportImport(apportImport, resultCepagesEnregistres.Value, resultParcellesEnregistrees.Value, resultTypesVendangeEnregistres.Value,
               resultDictUnites.Value, resultRCA.Value);
            result.Merge(resultImport);
            if (!result.IsSuccess)
            {
               // The failing apport's Id goes into Value so the caller can report which slip
               // failed. On success Value is left unset.
               result.Value = apportImport.Id;
               return result;
            }
         }

         return result;
      }

      /// <summary>
      /// Crée les cépages qui n'existent pas en base à partir des apportsImport.
      /// </summary>
      /// <param name="apports">Les apports</param>
      private BusinessResult<Dictionary<string, Guid>> CreerCepagesSiBesoin(IEnumerable<BonApportImport> apports)
      {
         var resultCreer = new BusinessResult<Dictionary<string, Guid>>();
         var cepageService = new CepageService();

         var brCepages = cepageService.ChargerCepages();
         resultCreer.Merge(brCepages);
         if(!resultCreer.IsSuccess)
         {
            return resultCreer;
         }

         // This rewrites the apports in place and must run before the missing-variety check. Both
         // that check and the dictionary below read the codes as they stand after this call.
         ImportApportsRules.RemplacerCodesCepagesInexistantesParCepagesAvecSonLibelle(apports, brCepages.Value);
         var cepagesInexistantes = ImportApportsRules.ObtenirCepagesInexistantesEnBDD(apports, brCepages.Value);

         if (cepagesInexistantes.Any())
         {
            var resultCepagesAjoutes = EnregistrerCepages(cepagesInexistantes);
            resultCreer.Merge(resultCepagesAjoutes);
            if (!resultCreer.IsSuccess)
            {
               return resultCreer;
            }

            // The saved varieties are appended to the loaded list, so the lookup below finds them
            // without reloading.
            brCepages.Value.AddRange(resultCepagesAjoutes.Value);
         }

         // First() throws if a code is still unmatched. Every code is expected to exist by now,
         // either loaded or just created. The code match ignores case.
         resultCreer.Value = ImportApportsRules.ObtenirTousCepages(apports).Select(cepage => cepage.Code).ToDictionary(
               code => code,
               code => brCepages.Value.First(cepage => String.Equals(cepage.Code, code, StringComparison.OrdinalIgnoreCase)).Id);

         return resultCreer;
      }

      private BusinessResult<List<Cepage>> EnregistrerCepages(IEnumerable<CepageImport> cepagesInexistantes)
      {
         var resultAjout = new BusinessResult<List<Cepage>>();

         // The built Cepage objects are returned as saved, so their Ids become the dictionary
         // values used for the rest of the import.
         var cepages = cepagesInexistantes.Select(cepage => ImportApportsRules.CreerCepageDepuisCepageImport(cepage)).ToList();
         var cepageService = new CepageService();

         resultAjout.Merge(cepageService.SauverCepages(cepages, Enumerable.Empty<Cepage>(), Enumerable.Empty<Guid>()));

         if (resultAjout.IsSuccess)
         {
            resultAjout.Value = cepages;
         }

         return resultAjout;
      }

      /// <summary>
      /// Crée les parcelles et les encépagements inexistants dans le referentiel parcellaire.
      /// </summary>
      /// <param name="parcellesImport">Les parcelles à importer ou bien mettre à jour</param>
      /// <param name="dictionnaireCepages">Dictionnaire (code cépage, cépageId) </param>
      /// <returns>Le dictionnaire CodeParcelle, encepagement pour les parcelles à savoir les encépagements possibles lors de l'import</returns>
      private BusinessResult<Dictionary<string, Encepagement>> CreerParcellesEtEncepagementsSiBesoin(List<ParcelleImport> parcellesImport, Dictionary<string, Guid> dictionnaireCepages)
      {
         var creerParcellesResult = new BusinessResult<Dictionary<string, Encepagement>>();
         var parcelleService = new ParcelleService();
         BusinessResult resultChargerParcelles;
         var parcelles = parcelleService.ChargerParcelles(out resultChargerParcelles);
         creerParcellesResult.Merge(resultChargerParcelles);
         if(!creerParcellesResult.IsSuccess)
         {
            return creerParcellesResult;
         }

         // Existing parcels are matched on code ignoring case. Grouping by code keeps the first
         // occurrence, so each missing code is created once, with the data of its first slip.
         var parcellesInexistantes = parcellesImport.Where(parcelle =>
               { return !parcelles.Any(p => String.Equals(p.Code, parcelle.Code, StringComparison.OrdinalIgnoreCase)); })
            .GroupBy(p => p.Code)
            .Select(g => g.First())
            .ToList();

         // Runs before saving so that the labels of the new parcels are adjusted against the
         // parcels already loaded.
         ImportApportsRules.FormaterLibelleParcellesPourEviterDoublon(parcelles, parcellesInexistantes);

         if (parcellesInexistantes.Any())
         {
            var resultCreationParcelles = EnregistrerParcellesEtEncepagements(parcellesInexistantes, dictionnaireCepages);
            creerParcellesResult.Merge(resultCreationParcelles);
            if(!creerParcellesResult.IsSuccess)
            {
               return creerParcellesResult;
            }

            // The new parcels are added to the loaded list, so every imported code resolves below
            // without a reload.
            parcelles.AddRange(resultCreationParcelles.Value);
         }
         
         // Each parcel code maps to the first encépagement of its parcel. First() throws if a
         // parcel has none. Distinct here compares codes with case, while the lookup ignores it.
         creerParcellesResult.Value = parcellesImport.Select(parcelle => parcelle.Code).Distinct().ToDictionary(code => code, code =>
               parcelles.First(parcelle => String.Equals(parcelle.Code, code, StringComparison.OrdinalIgnoreCase)).Encepagements.First());

         return creerParcellesResult;
      }


      /// <summary>
      /// Enregistrer la liste des parcelles qui n'existent pas dans le referentiel parcellaire avec leurs encépagements.
      /// </summary>
      /// <returns>Les parcelles crées à retourner </returns>
      private BusinessResult<IEnumerable<Parcelle>> EnregistrerParcellesEtEncepagements(IEnumerable<ParcelleImport> parcellesInexistantes, Dictionary<string, Guid> dictionnaireCepages)
      {
         var ajouterParcellesResult = new BusinessResult<IEnumerable<Parcelle>>();
         var parcelles = new List<Parcelle>();
         var parcelleService = new ParcelleService();

         // Parcels are saved one by one. A failure returns at once, and the parcels saved before
         // it stay saved as far as this method goes.
         foreach (var parcelleImport in parcellesInexistantes)
         {
            var parcelle = ImportApportsRules.CreerParcelleDepuisParcelleImport(parcelleImport, dictionnaireCepages);
            BusinessResult ajouterParcelleResult;
            parcelleService.SauverParcelle(parcelle, out ajouterParcelleResult);
            ajouterParcellesResult.Merge(ajouterParcelleResult);
            if (!ajouterParcellesResult.IsSuccess)
            {
               return ajouterParcellesResult;
            }

            parcelles.Add(parcelle);
         }

         ajouterParcellesResult.Value = parcelles;

         return ajouterParcellesResult;
      }

      /// <summary>
      /// Créer les types de vendanges inexistants.
      /// </summary>
      /// <param name="libellesTypesVendange">Les libellés des types de vendanges.</param>
      /// <returns>Dictionnaire des libellés des types de vendanges associés à leurs id.</returns>
      private BusinessResult<Dictionary<string, Guid>> CreerTypesVendangeSiBesoin(List<string> libellesTypesVendange)
      {
         var resultCreation = new BusinessResult<Dictionary<string, Guid>>();
         BusinessResult resultChargerTypeVendange;
         var typeVendangeService = new TypeVendangeService();

         var typesVendange = typeVendangeService.ChargerCodesLibelles(out resultChargerTypeVendange);
         resultCreation.Merge(resultChargerTypeVendange);
         if(!resultCreation.IsSuccess)
         {
            return resultCreation;
         }

         // The match on existing labels is ordinal and case-sensitive, and Distinct keeps a label
         // repeated across slips from being created twice.
         var libellesTypesAEnregistrer = libellesTypesVendange.Where(libelle => !typesVendange.Any(type => type.Libelle == libelle)).Distinct();
         if (libellesTypesAEnregistrer.Any())
         {
            BusinessResult resultSauver;
            // The Ids are set here, so they can be used in the dictionary without reading them
            // back after the save.
            var typesVendangeASauver = libellesTypesAEnregistrer.Select(libelle => new TypeVendange { Libelle = libelle, Id = Guid.NewGuid() }).ToList();
            typeVendangeService.SauverCodesLibelles(typesVendangeASauver, new List<TypeVendange>(), new List<TypeVendange>(), out resultSauver);
            resultCreation.Merge(resultSauver);
            if(!resultCreation.IsSuccess)
            {
               return resultCreation;
            }

            // The new types are appended so that the ordinal lookup below finds every label. That
            // lookup uses the same case-sensitive rule as the filter above.
            typesVendange.AddRange(typesVendangeASauver);
         }

         // Keys are the distinct labels as they appear in the slips, for example three slips with
         // "Manuelle" give one key.
         resultCreation.Value = libellesTypesVendange.Distinct().ToDictionary(libelle => libelle, libelle =>
               typesVendange.First(type => String.Equals(type.Libelle, libelle, StringComparison.Ordinal)).Id);

         return resultCreation;
      }

      /// <summary>
      /// Obtient en un seul appel le dictionnaire des unités de vigne essentielles : Litres, Hectolitres, Kg.
      /// </summary>
      /// <returns>Le dictionnaire avec la clé code csv unité et la valeur id de l'entité.</returns>
      private BusinessResult<Dictionary<string, Guid>> ObtenirDictionnaireUnitesSysteme()
      {
         var resultDictionnaire = new BusinessResult<Dictionary<string, Guid>>();
         var serviceUnite = new UniteService();
         BusinessResult result;
         // The three units are loaded separately, and the first failure stops the load without
         // building a partial dictionary.
         var uniteLitre = serviceUnite.ChargerUniteParDonneeSystemeId(CuverieCst.Unite.LITRE, out result);
         resultDictionnaire.Merge(result);
         if(!resultDictionnaire.IsSuccess)
         {
            return resultDictionnaire;
         }

         var uniteHectolitre = serviceUnite.ChargerUniteParDonneeSystemeId(CuverieCst.Unite.HECTOLITRE, out result);
         resultDictionnaire.Merge(result);
         if (!resultDictionnaire.IsSuccess)
         {
            return resultDictionnaire;
         }

         var uniteKilogrammes = serviceUnite.ChargerUniteParDonneeSystemeId(CuverieCst.Unite.KILOGRAMME, out result);
         resultDictionnaire.Merge(result);
         if (!resultDictionnaire.IsSuccess)
         {
            return resultDictionnaire;
         }

         // Keys are the system unit codes, and the rules used when building interventions look
         // units up by these codes.
         resultDictionnaire.Value = new Dictionary<string, Guid>()
         {
            {CuverieCst.Unite.LITRE, uniteLitre.Id},
            {CuverieCst.Unite.HECTOLITRE, uniteHectolitre.Id },
            { CuverieCst.Unite.KILOGRAMME, uniteKilogrammes.Id}
         };

         return resultDictionnaire;
      }

      /// <summary>
      /// Remplit l'identifiant du contenu de cuverie dans les destinations à partir du code du contenant.
      /// </summary>
      /// <param name="apport"> L'apport comportant les destinations. </param>
      /// <returns> BusinessResult contenant l'id de l'apport si le remplissage s'est mal passé. </returns>
      private BusinessResult<Guid> RemplirContenusIdsDestinations(BonApportImport apport)
      {
         var result = new BusinessResult<Guid>();
         foreach (var destination in apport.Destinations)
         {
            var contenuResult = ObtenirContenuPourContenantEtDate(destination.ContenantId, apport.Date);
            result.Merge(contenuResult);
            if (!result.IsSuccess)
            {
               return result;
            }

            // A null content is not a service failure. It means the vat held nothing at that date,
            // and it is turned into an error naming the vat code.
            if(contenuResult.Value == null)
            {
               result.AddError(BusinessErrorKindsCuverie.SynchronisationApports.ContenantInexistantACetteDate, BusinessErrorResCuverie.ImportApports.ContenantInexistantACetteDate, destination.CodeContenant);
               // Value carries the apport Id only on this error path.
               result.Value = apport.Id;
               return result;
            }

            destination.ContenuId = contenuResult.Value.Id;
         }

         return result;
      }

      /// <summary>
      /// Obtient le contenu du contenant à une date donnée.
      /// </summary>
      /// <param name="contenantId"> Identifiant du contenant dont on veut le contenu. </param>
      /// <param name="date"> Date à laquelle on veut le contenu. </param>
      /// <returns> BusinessResult contenant le contenu si OK (value = null si non trouvé). </returns>
      private BusinessResult<Contenu> ObtenirContenuPourContenantEtDate(Guid contenantId, DateTime date)
      {
         var resultRecuperation = new BusinessResult<Contenu>();
         BusinessResult result;
         var contenuService = new ContenuService();
         // Returns null when the vat has no content at that date, and the caller treats that case.
         var contenu = contenuService.ChargerContenuParContenantIdEnDate(contenantId, date, out result);
         resultRecuperation.Merge(result);
         if (resultRecuperation.IsSuccess)
         {
            // Value stays null on failure, so callers check IsSuccess before reading it.
            resultRecuperation.Value = contenu;
         }

         return resultRecuperation;
      }
   }
}
