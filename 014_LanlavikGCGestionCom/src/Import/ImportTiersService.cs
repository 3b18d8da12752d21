/*
 * Imports third parties (clients, suppliers and collaborators) together with the reference data
 * they point to. SauverDonneesAnnexes creates any missing reference records one kind after
 * another: families, titles, phone types, sales representatives, depots, carriers, free zones and
 * their list values, commercial profiles and fairs. It collects "created" and "not created"
 * warnings in one BusinessResult. SauverListeClient and SauverListeFournisseur then save each
 * tiers in turn. Each tiers gets its code and accounting account from GererCodeEtCompteComptable,
 * which falls back to RecodifierSiCodeExiste when the code is already taken. The AvecContacts
 * variants call those methods first and then save contacts only for the tiers that went through.
 * Per-tiers failures are returned in a list, and the loop goes on to the next tiers.
 */
namespace Lanlavik.GC.GestionCom.Import
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using CFGIP.Common;
    using CFGIP.Common.StreamingSQL;
    using CFGIP.General;
    using CFGIP.General.Parametres.Tiers;
    using CFGIP.General.Tiers;
    using Lanlavik.Concurrency;
    using Lanlavik.Data;
    using Lanlavik.Diagnostics;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.General;
    using Lanlavik.GC.GestionCom.Import.Connecteurs;
    using Lanlavik.GC.GestionCom.Prestashop;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.GestionCom.Tiers.Streaming;
    using Lanlavik.GC.GestionCom.Vente;
    using Lanlavik.Helpers;
    using ClientService = Lanlavik.GC.GestionCom.Tiers.ClientService;
    using ContactService = Lanlavik.GC.GestionCom.Tiers.ContactService;
    using FournisseurService = Lanlavik.GC.GestionCom.Tiers.FournisseurService;
    using TiersService = Lanlavik.GC.GestionCom.Tiers.TiersService;

    /// <summary>
    ///     Service pour importer des tiers
    /// </summary>
    public class ImportTiersService : ServiceModel.ServiceBase, IImportTiersService
    {
        /// <summary>
        /// Sauver les données annexes d'import : le zone libre du paramétrage avec les droits, la famille du tiers, le titre du tiers et la table annexe commission
        /// </summary>
        /// <param name="importTiersAnnexes">objet a enregistrer</param>
        /// <returns>information liste des messages erreurs</returns>
        public BusinessResult SauverDonneesAnnexes(ImportTiersAnnexes importTiersAnnexes)
        {
            // result accumulates every load and save of all sections. The checks below read this
            // shared result rather than each load's own result. Once it is no longer successful,
            // the remaining items of the current loop are only loaded, not created, and the method
            // returns at the end of that section.
            BusinessResult result = new BusinessResult();
            // Holds the code of the record currently being processed, so the SqlException handler
            // can log which record the import stopped on.
            var enregistrementArrete = string.Empty;

            try
            {
                // The argument is checked here, before any service is created or any record is
                // loaded.
                Requires.NotNull(importTiersAnnexes, "importTiersAnnexes");

                FamilleTiersService familleTiersService = new FamilleTiersService();

                foreach (FamilleTiers famille in importTiersAnnexes.DicoFamilleTiersParCode.Values)
                {
                    enregistrementArrete = famille.Code;
                    // Families are looked up by Id. A family is only created when the lookup
                    // succeeds and returns no value, so families already stored are never
                    // overwritten by the import data.
                    var resultatFamille = familleTiersService.ChargerFamilleTiersParId(famille.Id);
                    result.Merge(resultatFamille);
                    if (result.IsSuccess && resultatFamille.Value == null)
                    {
                        result.Merge(familleTiersService.SauverFamilleTiers(famille));
                        if (result.IsSuccess)
                        {
                            // Both outcomes are reported as warnings carrying the family code. The
                            // kind (FamilleCree or DonneeNonCreee) tells a created family from one
                            // that could not be saved.
                            result.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.FamilleCree, BusinessErrorResGestionCom.ImportTiers.FamilleCree, famille.Code);
                        }
                        else
                        {
                            result.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.DonneeNonCreee, BusinessErrorResGestionCom.ImportTiers.FamilleNonCree, famille.Code);
                        }
                    }
                }

                // Each section ends with this check, so a failure stops the import before the next
                // kind of reference data is touched.
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Titre
                foreach (Titre titre in importTiersAnnexes.DicoTitresParCode.Values)
                {
                    enregistrementArrete = titre.Code;
                    var parametresTiersService = new ParametresTiersService();
                    // Titles are checked with LireTitre on the whole title object, not on an id.
                    var resultatTitre = parametresTiersService.LireTitre(titre);
                    result.Merge(resultatTitre);
                    if (result.IsSuccess && resultatTitre.Value == null)
                    {
                        var listeTitre = new List<Titre> { titre };
                        var listeRetour = new List<Titre>();
                        // EnregistrerListeTitres takes the new titles plus two other lists. The
                        // same empty list is passed for both, so only this one title is submitted.
                        result.Merge(parametresTiersService.EnregistrerListeTitres(listeTitre, listeRetour, listeRetour));
                        if (result.IsSuccess)
                        {
                            result.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.TitreCree, BusinessErrorResGestionCom.ImportTiers.TitreCree, titre.Code);
                        }
                        else
                        {
                            result.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.DonneeNonCreee, BusinessErrorResGestionCom.ImportTiers.TitreNonCree, titre.Code);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // TypeTelephone
                foreach (TypeTelephone typeTel in importTiersAnnexes.DicoTypeTelParCode.Values)
                {
                    enregistrementArrete = typeTel.Code;
                    var typeTelService = new TypeTelephoneService();
                    BusinessResult br = null;
                    // Phone types are looked up by Id here. The load reports its status through
                    // the out parameter, which is merged before the returned object is tested for
                    // null.
                    var resulatTypeTel = typeTelService.ChargerCodeLibelleParId(typeTel.Id, out br);
                    result.Merge(br);
                    if (result.IsSuccess && resulatTypeTel == null)
                    {
                        var listeNouveaux = new List<TypeTelephone>();
                        var listeASupprimer = new List<TypeTelephone>();
                        listeNouveaux.Add(typeTel);
                        BusinessResult resultatSauverTypeTel;
                        // Same shape as the title save: one new type, and one empty list given for
                        // both other parameters.
                        typeTelService.SauverCodesLibelles(listeNouveaux, listeASupprimer, listeASupprimer, out resultatSauverTypeTel);
                        result.Merge(resultatSauverTypeTel);
                        if (result.IsSuccess)
                        {
                            // The created warning carries the Libelle, while the not-created
                            // warning carries the Code.
                            result.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.TypeTelCree, BusinessErrorResGestionCom.ImportTiers.TypeTelCree, typeTel.Libelle);
                        }
                        else
                        {
                            result.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.DonneeNonCreee, BusinessErrorResGestionCom.ImportTiers.TypeTelNonCree, typeTel.Code);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Représentant
                foreach (Representant representant in importTiersAnnexes.DicoRepresentantParCode.Values)
                {
                    enregistrementArrete = representant.Code;
                    var representantService = new RepresentantService();
                    // Unlike families, phone types and depots, representatives are looked up by
                    // Code.
                    var resulatRepresentant = representantService.ChargerRepresentantParCode(representant.Code);
                    result.Merge(resulatRepresentant);
                    if (result.IsSuccess && resulatRepresentant.Value == null)
                    {
                        // A fresh RolesTiers with only EstRepresentant set replaces whatever roles
                        // the imported object carried before it is saved.
                        representant.GestionRolesTiers = new RolesTiers();
                        representant.GestionRolesTiers.EstRepresentant = true;
                        result.Merge(representantService.SauverRepresentant(representant, false, false));
                        if (result.IsSuccess)
                        {
                            result.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.RepresentantCree, BusinessErrorResGestionCom.ImportTiers.RepresentantCree, representant.Code);
                        }
                        else
                        {
                            result.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.DonneeNonCreee, BusinessErrorResGestionCom.ImportTiers.RepresentantNonCree, representant.Code);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Dépot
                foreach (Depot depot in importTiersAnnexes.DicoDepotParCode.Values)
                {
                    enregistrementArrete = depot.Code;
                    // Depots are loaded through the static ChargerDepotParId by Id, while the save
                    // goes through a service instance.
                    var resulatDepot = DepotService.ChargerDepotParId(depot.Id);
                    result.Merge(resulatDepot);
                    if (result.IsSuccess && resulatDepot.Value == null)
                    {
                        var depotService = new DepotService();
                        depot.GestionRolesTiers = new RolesTiers();
                        depot.GestionRolesTiers.EstDepot = true;
                        // EstLogicielViticole from the import data is passed through to the depot
                        // save; the other flags are all false.
                        result.Merge(depotService.SauverDepot(depot, importTiersAnnexes.EstLogicielViticole, false, false, false, false));
                        if (result.IsSuccess)
                        {
                            result.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.DepotCree, BusinessErrorResGestionCom.ImportTiers.DepotCree, depot.Code);
                        }
                        else
                        {
                            result.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.DonneeNonCreee, BusinessErrorResGestionCom.ImportTiers.DepotNonCree, depot.Code);
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Transporteur
                enregistrementArrete = SauverTransporteur(importTiersAnnexes, result, enregistrementArrete);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Typetelephone
                SauverTypeTel(importTiersAnnexes, result);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Zone libre
                var pgtService = new ParamGenTiersService();

                // récupérer les zones lib existantes
                var resulparamGenTiers = pgtService.ChargerParamGenTiers();
                result.Merge(resulparamGenTiers);
                if (!result.IsSuccess)
                {
                    return result;
                }

                var listeZoneLibreTotale = new List<TiersZoneLibre>();

                // On supprime les zones libres du ParamGen
                var paramGenTiers = resulparamGenTiers.Value;
                // Every free zone in the general tiers settings is cleared and saved, whatever
                // TypeTiers is, before any imported zone is written back.
                paramGenTiers.ListeZonesLibres.Clear();
                result.Merge(pgtService.SauverParamGenTiers(paramGenTiers));

                // Pour le client
                if (importTiersAnnexes.TypeTiers == TypeTiersEnum.Client || importTiersAnnexes.TypeTiers == TypeTiersEnum.Aucun)
                {
                    var listeZoneLibrePourClient = importTiersAnnexes.DicoZoneLibreClientParCode.Values.ToList();
                    if (!listeZoneLibrePourClient.IsNullOrEmpty())
                    {
                        result.Merge(ParamGenTiersService.SauverTiersZonesLibresPourDuplicationParametrage(listeZoneLibrePourClient, TypeTiersEnum.Client));
                        listeZoneLibreTotale.AddRange(listeZoneLibrePourClient);
                    }
                }

                // Pour le fournisseur
                if (importTiersAnnexes.TypeTiers == TypeTiersEnum.Fournisseur || importTiersAnnexes.TypeTiers == TypeTiersEnum.Aucun)
                {
                    var listeZoneLibrePourFourn = importTiersAnnexes.DicoZoneLibreFournParCode.Values.ToList();
                    if (!listeZoneLibrePourFourn.IsNullOrEmpty())
                    {
                        result.Merge(ParamGenTiersService.SauverTiersZonesLibresPourDuplicationParametrage(listeZoneLibrePourFourn, TypeTiersEnum.Fournisseur));
                        listeZoneLibreTotale.AddRange(listeZoneLibrePourFourn);
                    }
                }

                // Sauver les valeurs de la liste
                SauverValeurZoneLibreListe(listeZoneLibreTotale, result, pgtService);

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Profil commercial
                if (!importTiersAnnexes.DicoProfilCommercialParCode.Values.IsNullOrEmpty())
                {
                    // All requested profiles are loaded in one call by their ids, then matched
                    // back by code below.
                    var listeIdPc = importTiersAnnexes.DicoProfilCommercialParCode.Values.Select(pc => pc.Id).ToList();
                    var profilCommercialService = new ProfilCommercialService();
                    var resultatProfilCommercial = profilCommercialService.ChargerListeProfilsCommerciauxParId(listeIdPc);
                    result.Merge(resultatProfilCommercial);
                    // Every requested profile that is not found is created.
                    if (result.IsSuccess)
                    {
                        foreach (ProfilCommercial profilCommercial in importTiersAnnexes.DicoProfilCommercialParCode.Values)
                        {
                            // Matching is by Code, ignoring case, so a stored "VIP" covers an
                            // imported "vip". If the load returns no list at all, every imported
                            // profile is created.
                            if (resultatProfilCommercial.Value == null || resultatProfilCommercial.Value.FirstOrDefault(pc => string.Equals(pc.Code, profilCommercial.Code, StringComparison.OrdinalIgnoreCase)) == null)
                            {
                                result.Merge(profilCommercialService.SauverProfilCommercial(profilCommercial));
                                // The created warning is added before the success check below,
                                // which returns on the first failing profile.
                                result.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.ProfilCommercialCree, BusinessErrorResGestionCom.ImportTiers.ProfilCommercialCree, profilCommercial.Code);
                            }

                            if (!result.IsSuccess)
                            {
                                return result;
                            }
                        }
                    }
                }

                var foireSalonService = new FoiresSalonsService();

                foreach (FoireSalon foirePaserlle in importTiersAnnexes.DicoFoiresParCode.Values)
                {
                    enregistrementArrete = foirePaserlle.Code;
                    var resultFoireSalon = foireSalonService.ChargerFoireSalon(foirePaserlle.Id);
                    result.Merge(resultFoireSalon);
                    // A fair counts as missing when the loaded fair has no Code, rather than when
                    // the value itself is null.
                    if (result.IsSuccess && resultFoireSalon.Value.Code == null)
                    {
                        result.Merge(foireSalonService.SauverFoireSalon(foirePaserlle));
                        result.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.FoireSalonCree, BusinessErrorResGestionCom.ImportTiers.FoireSalonCree, foirePaserlle.Code);
                    }

                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                // SQL errors are logged with the code of the record being processed and are not
                // rethrown. The caller receives the result as accumulated up to that point.
                Trace.Write(sqlEx, enregistrementArrete);
            }

            return result;
        }

        /// <summary>
        /// Sauver la liste des valeurs des zones libre de type liste
        /// </summary>
        /// <param name="listeZoneLibre">liste des zones libres</param>
        /// <param name="br">business result</param>
        /// <param name="paramGenTiersService">service de paramétrage générale des tiers</param>
        private static void SauverValeurZoneLibreListe(List<TiersZoneLibre> listeZoneLibre, BusinessResult br, ParamGenTiersService paramGenTiersService)
        {
            // All list values of all free zones are loaded once, then filtered per zone below.
            var resultatTiersZonesLibresListeValeurs = paramGenTiersService.ChargerZonesLibresListe();

            foreach (var zoneLibre in listeZoneLibre)
            {
                // Only zones of type Liste have values to save; zones of other types are skipped.
                if (zoneLibre.TypeZoneLibre == TypeZoneLibreTiersEnum.Liste)
                {
                    var listeSauver = new List<TiersZoneLibreListeValeur>();
                    List<TiersZoneLibreListeValeur> listeBaseTabFamilleArticle = new List<TiersZoneLibreListeValeur>();
                    // Keeps the stored values that belong to this zone, matched on
                    // TiersZoneLibreId.
                    listeBaseTabFamilleArticle = resultatTiersZonesLibresListeValeurs.Value.Where(zoneLibreListeValeur => object.Equals(zoneLibreListeValeur.TiersZoneLibreId, zoneLibre.Id)).ToList();
                    foreach (var tiersZoneLibreListeValeur in zoneLibre.ValeurZoneLibre)
                    {
                        // An incoming value is kept only if no stored value of this zone has the
                        // same Id. Example: stored ids {A, B} and incoming {B, C} mean only C is
                        // saved.
                        if (!listeBaseTabFamilleArticle.Where(valeur => object.Equals(valeur.Id, tiersZoneLibreListeValeur.Id)).Any())
                        {
                            listeSauver.Add(tiersZoneLibreListeValeur);
                        }
                    }

                    // The save runs for every Liste zone, with an empty list when all of its
                    // values already exist.
                    br.Merge(paramGenTiersService.SauverTiersZonesLibresListeValeurs(
                        listeSauver,
                        zoneLibre.Id));
                }
            }
        }

        /// <summary>
        /// Sauver la liste des types de télephone
        /// </summary>
        /// <param name="importTiersAnnexes">liste sauver</param>
        /// <param name="br">business result</param>
        private static void SauverTypeTel(ImportTiersAnnexes importTiersAnnexes, BusinessResult br)
        {
            TypeTelephoneService typeTelService = new TypeTelephoneService();

            List<TypeTelephone> listeTypeTelNouveau = new List<TypeTelephone>();
            List<TypeTelephone> listeTypeTelASupprimer = new List<TypeTelephone>();

            // charger les tyeptel
            BusinessResult resultatChargementType;
            List<TypeTelephone> listeTypeTelBdd = new List<TypeTelephone>();
            // ChargerCodesLibelles returns all stored phone types, with its status in the out
            // parameter.
            listeTypeTelBdd.AddRange(typeTelService.ChargerCodesLibelles(out resultatChargementType));
            br.Merge(resultatChargementType);

            // Si les types de BDD ont bien été chargés
            if (br.IsSuccess)
            {
                // Matching uses string.Equals on Code, which is case-sensitive, so a type whose
                // code differs only by case is added as new.
                foreach (var typeTel in importTiersAnnexes.DicoTypeTelParCode.Values)
                {
                    // S'il n'existe pas
                    if (!listeTypeTelBdd.Where(typeTelBdd => string.Equals(typeTelBdd.Code, typeTel.Code)).Any())
                    {
                        listeTypeTelNouveau.Add(typeTel);
                    }
                }

                // The same empty list fills both removal parameters. The out variable of the load
                // is reused for the save status, which is merged right after.
                typeTelService.SauverCodesLibelles(listeTypeTelNouveau, listeTypeTelASupprimer, listeTypeTelASupprimer, out resultatChargementType);
                br.Merge(resultatChargementType);
            }
        }

        /// <summary>
        /// Sauver les transporteurs
        /// </summary>
        /// <param name="importTiersAnnexes">liste sauver</param>
        /// <param name="br">business result</param>
        /// <param name="enregistrementArrete">code du transporteur arreté</param>
        /// <returns>le code du transporteur arreté</returns>
        private static string SauverTransporteur(ImportTiersAnnexes importTiersAnnexes, BusinessResult br, string enregistrementArrete)
        {
            foreach (Transporteur transporteur in importTiersAnnexes.DicoTransporteurParCode.Values)
            {
                // enregistrementArrete is a by-value parameter, so updating it here only reaches
                // the caller through the return value.
                enregistrementArrete = transporteur.Code;
                var transporteurService = new TransporteurService();
                // Carriers are loaded by Id with InfosAChargerTransporteurEnum.Tiers. Only a
                // successful load with no value leads to creation.
                var resulatTransporteur = transporteurService.ChargerTransporteurParId(InfosAChargerTransporteurEnum.Tiers, transporteur.Id);
                br.Merge(resulatTransporteur);
                if (br.IsSuccess && resulatTransporteur.Value == null)
                {
                    // As with representatives and depots, a fresh RolesTiers with only
                    // EstTransporteur set is given before saving.
                    transporteur.GestionRolesTiers = new RolesTiers();
                    transporteur.GestionRolesTiers.EstTransporteur = true;
                    br.Merge(transporteurService.SauverTransporteur(transporteur, false));
                    if (br.IsSuccess)
                    {
                        br.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.TransporteurCree, BusinessErrorResGestionCom.ImportTiers.TransporteurCree, transporteur.Code);
                    }
                    else
                    {
                        br.AddWarning(BusinessErrorKindsGestionCom.ImportTiers.DonneeNonCreee, BusinessErrorResGestionCom.ImportTiers.TransporteurNonCree, transporteur.Code);
                    }
                }
            }

            return enregistrementArrete;
        }

        /// <summary>
        /// Sauver la liste de clients saisie (sans contacts)
        /// </summary>
        /// <param name="listeASauver">liste des clients à sauver</param>
        /// <returns>la liste des erreurs</returns>
        public List<BusinessResult<ClientSaisie>> SauverListeClient(List<ClientSaisie> listeASauver)
        {
            // Only failed clients go into this list, so an empty list means every client was
            // saved.
            List<BusinessResult<ClientSaisie>> listeRetour = new List<BusinessResult<ClientSaisie>>();
            // Holds the last code assigned, used when logging a SqlException.
            var codeEnregistre = string.Empty;
            try
            {
                Requires.NotNull(listeASauver, "listeASauver");
                foreach (ClientSaisie client in listeASauver)
                {
                    BusinessResult<ClientSaisie> clientRetour = new BusinessResult<ClientSaisie>();

                    // For a tiers whose status is EnCoursDeTraitement, this copies the stored
                    // coordinates id onto the entered data. For any other status it returns an
                    // empty result.
                    clientRetour.Merge(CompleterCoordonneesIdParClientSaisieId(client));

                    // Recodification is requested for every status except EnCoursDeTraitement, so
                    // for a tiers with that status a taken code is not replaced by a new one.
                    var resultatCreerCodeEtCompteComptable = GererCodeEtCompteComptable(client, client.StatutReceptionTiersConnecteur != StatutReceptionTiersEnum.EnCoursDeTraitement);
                    clientRetour.Merge(resultatCreerCodeEtCompteComptable);
                    if (clientRetour.IsSuccess)
                    {
                        BusinessResult resultat = new BusinessResult();
                        // The client, its delivery addresses and its comment are saved inside one
                        // GCDataAccessSession. session.Complete is only reached when all three
                        // succeeded.
                        using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ImportTiersService)))
                        {
                            // The generated code and account are written into the client before
                            // saving, so a failing client returned to the caller also carries
                            // them.
                            client.Code = resultatCreerCodeEtCompteComptable.Value.Code;
                            client.InformationsComptables.CompteComptable = resultatCreerCodeEtCompteComptable.Value.CompteComptable;
                            codeEnregistre = resultatCreerCodeEtCompteComptable.Value.Code;
                            ClientService clientService = new ClientService();
                            resultat.Merge(clientService.SauverClient(client, true));
                            if (resultat.IsSuccess)
                            {
                                // Addresses, and then the comment, are only saved if every step
                                // before them succeeded.
                                resultat.Merge(AdresseLivraisonService.SauverAdressesLivraisonsSansStreaming(client.AdressesLivraison, client.Id, TypeTiersEnum.Client));
                            }

                            if (resultat.IsSuccess)
                            {
                                resultat.Merge(SauverCommentaire(client.BlocNotes, client.Id, TypeTiersEnum.Client));
                            }

                            if (resultat.IsSuccess)
                            {
                                session.Complete();
                            }
                        }

                        // The session result is merged into the per-client result after the
                        // session block has ended.
                        clientRetour.Merge(resultat);
                    }

                    if (!clientRetour.IsSuccess)
                    {
                        // A failing client is returned with Value set to the input object.
                        // SauverListeClientAvecContacts reads its Id from there.
                        clientRetour.Value = client;
                        listeRetour.Add(clientRetour);
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                // The SqlException is logged with codeEnregistre and rethrown, so the loop stops
                // and later clients in the list are not processed.
                Trace.Write(sqlEx, codeEnregistre);
                throw;
            }

            return listeRetour;
        }

        /// <summary>
        /// Cherche les coordonnées d'un tiers en cours de saisie pour completer l'id de coordonnees
        /// </summary>
        /// <param name="clientSaisie">le client à completer avec id de coordonnée</param>
        /// <returns>les erreurs en cas de problème</returns>
        private static BusinessResult CompleterCoordonneesIdParClientSaisieId(ClientSaisie clientSaisie)
        {
            BusinessResult br = new BusinessResult();
            if (clientSaisie.StatutReceptionTiersConnecteur == StatutReceptionTiersEnum.EnCoursDeTraitement)
            {
                var tiersService = new TiersService();
                // ChargerTiersParId replaces br through its out parameter, so the load status is
                // what this method returns.
                var tiers = tiersService.ChargerTiersParId(clientSaisie.Id, out br);
                if (br.IsSuccess && tiers != null)
                {
                    // The personne physique and entreprise coordinates both receive the same
                    // stored CoordonneesId when they are present; if the tiers is not found,
                    // nothing is changed.
                    if (clientSaisie.PersonnePhysique.Coordonnees != null)
                    {
                        clientSaisie.PersonnePhysique.Coordonnees.Id = tiers.CoordonneesId;
                    }

                    if (clientSaisie.Entreprise.Coordonnees != null)
                    {
                        clientSaisie.Entreprise.Coordonnees.Id = tiers.CoordonneesId;
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Enregistre le commentaire du tiers
        /// </summary>
        /// <param name="commentaire">Commentaire du tiers</param>
        /// <param name="tiersId">Identifiant du tiers</param>
        /// <param name="typeTiers">Type du tiers (sert pour savoir à quel table streaming on fait référence)</param>
        /// <returns>Un Business Result avec la liste des messages d'erreur</returns>
        private static BusinessResult SauverCommentaire(string commentaire, Guid tiersId, TypeTiersEnum typeTiers)
        {
            BusinessResult br = new BusinessResult();

            CommentaireStreamingService commentaireStreamingService =
                new CommentaireStreamingService();
            using (MemoryStream stream = new MemoryStream())
            {
                Commentaires commentaires = new Commentaires();
                // The comment text is stored under the key "Contenu" in a Commentaires object,
                // which is serialized into memory with DataContractSerializer.
                commentaires.ValeursCommentaires.Add("Contenu", commentaire);

                new DataContractSerializer(typeof(Commentaires)).WriteObject(stream, commentaires);
                // Rewinds so the streaming service reads the serialized content from the start.
                stream.Position = 0;

                CommentaireStreamParameters stmParam = new CommentaireStreamParameters();

                // Only Client selects the client table. Any other type, including Aucun, writes to
                // FournisseurCommentaire keyed by FournisseurId.
                if (typeTiers == TypeTiersEnum.Client)
                {
                    Dictionary<string, object> listeIdentifiantDescriptionTiers = new Dictionary<string, object>();
                    listeIdentifiantDescriptionTiers.Add(
                        "ClientId",
                        tiersId);
                    stmParam.IdentifiantsDescriptions = listeIdentifiantDescriptionTiers;
                    stmParam.NomTable =
                        "ClientCommentaire";
                }
                else
                {
                    Dictionary<string, object> listeIdentifiantDescriptionFournisseur = new Dictionary<string, object>();
                    listeIdentifiantDescriptionFournisseur.Add(
                        "FournisseurId",
                        tiersId);
                    stmParam.IdentifiantsDescriptions = listeIdentifiantDescriptionFournisseur;
                    stmParam.NomTable =
                        "FournisseurCommentaire";
                }

                stmParam.SchemaBdd = "GCGestCom";
                stmParam.InStream = stream;

                // The stream is disposed when the using block ends, so the save has to consume it
                // within this call.
                commentaireStreamingService.EnregistrerCommentaire(
                    stmParam);
            }

            return br;
        }

        /// <summary>
        /// Enregistre la liste de fournisseur saisie  (sans contacts)
        /// </summary>
        /// <param name="listeASauver">liste des fournisseur à sauver</param>
        /// <returns>la liste des erreurs</returns>
        public List<BusinessResult<FournisseurSaisie>> SauverListeFournisseur(List<FournisseurSaisie> listeASauver)
        {
            List<BusinessResult<FournisseurSaisie>> listeRetour = new List<BusinessResult<FournisseurSaisie>>();
            // One FournisseurService instance is shared by all suppliers of the batch.
            FournisseurService fournisseurService = new FournisseurService();
            var codeEnregistre = string.Empty;
            try
            {
                Requires.NotNull(listeASauver, "listeASauver");
                foreach (FournisseurSaisie fournisseur in listeASauver)
                {
                    BusinessResult<FournisseurSaisie> fournisseurRetour = new BusinessResult<FournisseurSaisie>();

                    ////////////// 3- COMPLETER AVEC L'IDCOORDONNEES ET PERSONNEPHY EN CHARGEANT LES ANCIENNES VAL //////////////////
                    if (fournisseur.StatutReceptionTiersConnecteur == StatutReceptionTiersEnum.EnCoursDeTraitement)
                    {
                        BusinessResult resultChargement;
                        Lanlavik.GC.GestionCom.Tiers.Tiers fournisseurTiers = new TiersService().ChargerTiersParId(fournisseur.Id, out resultChargement);
                        fournisseurRetour.Merge(resultChargement);
                        if (resultChargement.IsSuccess && fournisseurTiers != null)
                        {
                            if (fournisseur.PersonnePhysique.Coordonnees != null)
                            {
                                fournisseur.PersonnePhysique.Coordonnees.Id = fournisseurTiers.CoordonneesId;
                            }

                            if (fournisseur.Entreprise.Coordonnees != null)
                            {
                                fournisseur.Entreprise.Coordonnees.Id = fournisseurTiers.CoordonneesId;
                            }
                        }
                    }

                    ///////////// 4- AUTO-GENERER CODE ET COMPTE COMPTABLE SIX/////////////////
                    var resultatCreerCodeEtCompteComptable =
                            GererCodeEtCompteComptable(
                                fournisseur,
                                fournisseur.StatutReceptionTiersConnecteur != StatutReceptionTiersEnum.EnCoursDeTraitement);

                    // As for clients, recodification is requested for every status except
                    // EnCoursDeTraitement.
                    fournisseurRetour.Merge(resultatCreerCodeEtCompteComptable);
                    if (fournisseurRetour.IsSuccess)
                    {
                        fournisseur.Code = resultatCreerCodeEtCompteComptable.Value.Code;
                        fournisseur.InformationsComptables.CompteComptable = resultatCreerCodeEtCompteComptable.Value.CompteComptable;
                        codeEnregistre = resultatCreerCodeEtCompteComptable.Value.Code;
                        // Unlike SauverListeClient, the supplier, its addresses and its comment
                        // are saved with no GCDataAccessSession around them. Each step runs only
                        // if every earlier step succeeded.
                        fournisseurRetour.Merge(fournisseurService.SauverFournisseur(fournisseur));
                        if (fournisseurRetour.IsSuccess)
                        {
                            fournisseurRetour.Merge(AdresseLivraisonService.SauverAdressesLivraisonsSansStreaming(fournisseur.AdressesLivraison, fournisseur.Id, TypeTiersEnum.Fournisseur));
                        }

                        if (fournisseurRetour.IsSuccess)
                        {
                            fournisseurRetour.Merge(SauverCommentaire(fournisseur.BlocNotes, fournisseur.Id, TypeTiersEnum.Fournisseur));
                        }
                    }

                    if (!fournisseurRetour.IsSuccess)
                    {
                        // A failing supplier is returned with Value set to the input object, which
                        // SauverListeFournisseurAvecContacts uses to read its Id.
                        fournisseurRetour.Value = fournisseur;
                        listeRetour.Add(fournisseurRetour);
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                Trace.Write(sqlEx, codeEnregistre);
                throw;
            }

            return listeRetour;
        }

        /// <summary>
        /// Sauver les contacts de la liste
        /// </summary>
        /// <param name="listeContactsTiersGC">liste des contact</param>
        /// <returns>result</returns>
        private static BusinessResult SauverContacts(List<ContactTiersGC> listeContactsTiersGC)
        {
            // The whole list is handed to ContactService.SauverListeContacts in a single call.
            return ContactService.SauverListeContacts(listeContactsTiersGC);
        }

        /// <summary>
        /// Enregistre les contacts associés aux clients
        /// </summary>
        /// <param name="listeASauver">liste des clients</param>
        /// <param name="listeContacts">liste des contacts</param>
        /// <returns>les erreurs en cas de problème avec les clients non enregistrés</returns>
        public BusinessResult<List<BusinessResult<ClientSaisie>>> SauverListeClientAvecContacts(List<ClientSaisie> listeASauver, List<ContactTiersGC> listeContacts)
        {
            BusinessResult<List<BusinessResult<ClientSaisie>>> br = new BusinessResult<List<BusinessResult<ClientSaisie>>>();
            // Clients are saved first, and br.Value holds only the ones that failed.
            br.Value = this.SauverListeClient(listeASauver);
            List<ContactTiersGC> listeContactsTiersGC = new List<ContactTiersGC>();
            List<Guid> listeIdClientNonEnregistre = new List<Guid>();
            List<Guid> listeIdClientEnregistre = new List<Guid>();
            ContactService contactService = new ContactService();

            // Each failed entry has Value set to its client, so its Id identifies the client, and
            // every other input client is taken as saved. Example: inputs {A, B, C} with a failure
            // on B mean contacts are handled for A and C.
            listeIdClientNonEnregistre.AddRange(br.Value.Select(clientNonOk => clientNonOk.Value.Id));
            listeIdClientEnregistre.AddRange(listeASauver.Where(clientOk => !listeIdClientNonEnregistre.Contains(clientOk.Id)).Select(clientOk => clientOk.Id));

            foreach (var clientId in listeIdClientEnregistre)
            {
                // Contacts are matched to a client through ContactTiersCFGIP.TiersId.
                var listeContactClient = listeContacts.Where(x => x.ContactTiersCFGIP.TiersId.IsEqual(clientId));
                if (!listeContactClient.IsNullOrEmpty())
                {
                    // The usable contacts already stored for the client are loaded.
                    // MAJContactsTiersAImporter then combines them with the imported contacts
                    // before anything is saved.
                    var resultat = contactService.ChargerContacts(clientId, new ContactLookupFilter { FiltreContactInutilisable = FiltreContactInutilisableEnum.ChargerContactUtilisable });
                    br.Merge(resultat);
                    if (!br.IsSuccess)
                    {
                        // A failed load returns at once, and no contact of any client is saved,
                        // including the contacts gathered for earlier clients.
                        return br;
                    }

                    listeContactsTiersGC.AddRange(ImportTiersRules.MAJContactsTiersAImporter(listeContactClient, resultat.Value));
                }
            }

            // All gathered contacts are saved in one call after the loop.
            br.Merge(SauverContacts(listeContactsTiersGC));
            return br;
        }

        /// <summary>
        /// Enregistre les contacts associés aux fournisseurs
        /// </summary>
        /// <param name="listeASauver">liste des fournisseurs</param>
        /// <param name="listeContacts">liste des contacts</param>
        /// <returns>les erreurs en cas de problème avec les fournisseurs non enregistrés</returns>
        public BusinessResult<List<BusinessResult<FournisseurSaisie>>> SauverListeFournisseurAvecContacts(List<FournisseurSaisie> listeASauver, List<ContactTiersGC> listeContacts)
        {
            BusinessResult<List<BusinessResult<FournisseurSaisie>>> br = new BusinessResult<List<BusinessResult<FournisseurSaisie>>>();
            br.Value = this.SauverListeFournisseur(listeASauver);
            List<ContactTiersGC> listeContactsTiersGC = new List<ContactTiersGC>();
            List<Guid> listeIdFournisseurNonEnregistre = new List<Guid>();
            List<Guid> listeIdFournisseurEnregistre = new List<Guid>();

            listeIdFournisseurNonEnregistre.AddRange(br.Value.Select(clientNonOk => clientNonOk.Value.Id));
            listeIdFournisseurEnregistre.AddRange(listeASauver.Where(clientOk => !listeIdFournisseurNonEnregistre.Contains(clientOk.Id)).Select(clientOk => clientOk.Id));
            // Supplier contacts are not compared with stored contacts. Every imported contact
            // whose TiersId belongs to a saved supplier is passed on to the save.
            listeContactsTiersGC.AddRange(listeContacts.Where(contact => listeIdFournisseurEnregistre.Contains(contact.ContactTiersCFGIP.TiersId)));
            br.Merge(SauverContacts(listeContactsTiersGC));
            return br;
        }

        /// <summary>
        /// Sauver la liste de Collaborateur
        /// </summary>
        /// <param name="listeASauver">liste de collaborateur à sauver</param>
        /// <returns>la liste des erreurs</returns>
        public List<BusinessResult<CollaborateurGC>> SauverListeCollaborateurs(List<CollaborateurGC> listeASauver)
        {
            List<BusinessResult<CollaborateurGC>> listeRetour = new List<BusinessResult<CollaborateurGC>>();

            CollaborateurGCService collaborateurGCService = new CollaborateurGCService();
            // The null check sits outside any try, and this method has no SqlException handling.
            Requires.NotNull(listeASauver, "listeASauver");

            foreach (CollaborateurGC collaborateur in listeASauver)
            {
                BusinessResult<CollaborateurGC> collaborateurRetour = new BusinessResult<CollaborateurGC>();

                // Recodification starts at suffix 1, and the code is only replaced when it comes
                // back different.
                BusinessResult<string> codeRetour = RecodifierSiCodeExiste(collaborateur.Code, 1);
                collaborateurRetour.Merge(codeRetour);
                if (codeRetour.IsSuccess && !string.Equals(codeRetour.Value, collaborateur.Code))
                {
                    collaborateur.Code = codeRetour.Value;
                }

                // The save runs whatever the outcome of the recodification, and errors from both
                // are merged into the same per-collaborator result.
                collaborateurRetour.Merge(collaborateurGCService.SauverCollaborateurGC(collaborateur, false, true));
                if (!collaborateurRetour.IsSuccess)
                {
                    // Only failing collaborators are returned, each with Value set to the input
                    // object.
                    collaborateurRetour.Value = collaborateur;
                    listeRetour.Add(collaborateurRetour);
                }
            }

            return listeRetour;
        }

        /// <summary>
        /// Récupère un code avec le numéro du code si le code existe
        /// </summary>
        /// <param name="code">code du client</param>
        /// <param name="numeroCode">numero à rajouter après le code</param>
        /// <returns>le code avec le numerocode</returns>
        private static BusinessResult<string> RecodifierSiCodeExiste(string code, int numeroCode)
        {
            BusinessResult<string> resultat = new BusinessResult<string>();
            // Each call asks TiersService.CodeTiersExiste whether the candidate is taken, so there
            // is one query per candidate.
            var resultatCode = new TiersService().CodeTiersExiste(code);
            resultat.Merge(resultatCode);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // A free, non-empty code is returned unchanged, which ends the recursion.
            if (!resultatCode.Value && !code.IsNullOrEmpty())
            {
                resultat.Value = code;
                return resultat;
            }

            // Call n checks the code built with suffix n-1, so suffixes 1 to 99 are tried before
            // NombreCodesIdentiquesMax is reported.
            if (numeroCode == 100)
            {
                resultat.AddError(
                    BusinessErrorKindsCommon.ErreursImport.NombreCodesIdentiquesMax,
                    BusinessErrorResCommon.ErreursImport.NombreCodesIdentiquesMax,
                    code.Remove(4));
                return resultat;
            }

            var codeManquant = false;
            // An empty code switches to the purely numeric generator below, and the suffix built
            // in between is not used.
            if (code.IsNullOrEmpty())
            {
                codeManquant = true;
            }

            // Codes longer than five characters are cut to their first four, leaving room for a
            // three-digit number within seven characters.
            if (!codeManquant && code.Length > 5)
            {
                code = code.Remove(4);
            }

            // Example: "ABCDEF" becomes "ABCD", then "ABCD1", then is padded to "ABCD001". If that
            // is taken, the next call cuts it back to "ABCD" and builds "ABCD002". A short code
            // such as "AB" gives "AB00001", then "AB00002".
            code += numeroCode.ToString(CultureInfo.CurrentCulture);
            while (code.Length < 7)
            {
                // The insert position is just before the suffix digits, so padding zeros go
                // between the prefix and the number until the length reaches 7.
                code = code.Insert(code.Length - numeroCode.ToString(CultureInfo.CurrentCulture).Length, "0");
            }

            // Incremented before recursing, so the next call checks this candidate and, if it is
            // taken, builds the following one.
            numeroCode++;

            BusinessResult<string> recodificationCode;
            if (codeManquant)
            {
                recodificationCode = RecodifierSiCodeExistePourPrestashop(1);
                resultat.Merge(recodificationCode);
            }
            else
            {
                recodificationCode = RecodifierSiCodeExiste(code, numeroCode);
                resultat.Merge(recodificationCode);
            }

            // The value comes from the deepest call, which is either the first free code or
            // whatever that call held when it stopped on an error.
            resultat.Value = recodificationCode.Value;
            return resultat;
        }

        /// <summary>
        /// Générer un code pour prestashop
        /// </summary>
        /// <param name="numeroCode">numéro à partir duquel le code est généré</param>
        /// <returns>le code généré</returns>
        private static BusinessResult<string> RecodifierSiCodeExistePourPrestashop(int numeroCode)
        {
            // Builds a seven-digit zero-padded number: 1 gives "0000001" and 42 gives "0000042".
            var resultatCode = numeroCode.ToString(CultureInfo.CurrentCulture);
            while (resultatCode.Length < 7)
            {
                resultatCode = resultatCode.Insert(resultatCode.Length - numeroCode.ToString(CultureInfo.CurrentCulture).Length, "0");
            }

            BusinessResult<string> resultat = new BusinessResult<string>();

            var resultatCodeTiersExiste = new TiersService().CodeTiersExiste(resultatCode);
            resultat.Merge(resultatCodeTiersExiste);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // A free number is returned as the code, which ends the recursion.
            if (!resultatCodeTiersExiste.Value && !resultatCode.IsNullOrEmpty())
            {
                resultat.Value = resultatCode;
                return resultat;
            }

            // At 10000000 the number has eight digits and needs no padding. If it is taken,
            // CapaciteZoneDepasse is reported instead of trying further.
            if (numeroCode == 10000000)
            {
                resultat.AddError(
                    BusinessErrorKindsCommon.ErreursCommunes.CapaciteZoneDepasse,
                    BusinessErrorResCommon.ErreursImport.NbCaractereDepasse);
                return resultat;
            }

            numeroCode++;

            // Tries the next number, and the value of that call becomes this call's value.
            var resultatRecodifierCode = RecodifierSiCodeExistePourPrestashop(numeroCode);
            resultat.Merge(resultatRecodifierCode);
            resultat.Value = resultatRecodifierCode.Value;
            return resultat;
        }

        /// <summary>
        /// Créer un code et compte comptable
        /// </summary>
        /// <param name="clientFournisseurSaisie">le client fournisseur en cours de saisie</param>
        /// <param name="avecRecodification">Générer un code pour les cas d'import</param>
        /// <returns>le code et compte comptable</returns>
        private static BusinessResult<DonneesRetourClientFournisseur> GererCodeEtCompteComptable(
            IClientFournisseurSaisie clientFournisseurSaisie,
            bool avecRecodification)
        {
            // Création code
            BusinessResult<DonneesRetourClientFournisseur> resultat = new BusinessResult<DonneesRetourClientFournisseur>();
            // CreerTiersPourGestionCode builds the tiers data that the code services need. If it
            // fails, nothing else is tried.
            var resultatPersPhysique = ClientFournisseurRules.CreerTiersPourGestionCode(clientFournisseurSaisie);
            resultat.Merge(resultatPersPhysique);

            if (!resultatPersPhysique.IsSuccess)
            {
                return resultat;
            }

            var resultatCodeTiers = new BusinessResult<DonneesRetourClientFournisseur>();

            // Dispatches on the runtime type. Any other IClientFournisseurSaisie leaves
            // resultatCodeTiers with no value, so the method returns below without a code.
            if (clientFournisseurSaisie is ClientSaisie)
            {
                resultatCodeTiers = ClientService.GererCodeClientEtCompteComptable(
                    resultatPersPhysique.Value,
                    clientFournisseurSaisie.Code,
                    clientFournisseurSaisie.FamilleTiersId,
                    clientFournisseurSaisie.InformationsComptables.CompteComptable,
                    true);
            }
            else if (clientFournisseurSaisie is FournisseurSaisie)
            {
                resultatCodeTiers = FournisseurService.GererCodeFournisseurEtCompteComptable(
                    resultatPersPhysique.Value,
                    clientFournisseurSaisie.Code,
                    clientFournisseurSaisie.FamilleTiersId,
                    clientFournisseurSaisie.InformationsComptables.CompteComptable,
                    true);
            }

            // Le code existe déja
            resultat.Merge(resultatCodeTiers);
            // A result whose only violation is CodeExisteDeja is not treated as a failure here, so
            // the taken code can be replaced below. Any other violation, alone or together with
            // it, returns the result as it stands.
            bool leCodeExistedeja = resultatCodeTiers.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja) && resultatCodeTiers.Violations.Count == 1;
            if (!leCodeExistedeja)
            {
                if (!resultat.IsSuccess || resultatCodeTiers.Value == null)
                {
                    return resultat;
                }
            }

            resultat.Value = resultatCodeTiers.Value;
            if (avecRecodification)
            {
                if (leCodeExistedeja)
                {
                    // When the code was reported as taken, the entered code is put back into the
                    // returned value so that recodification starts from it.
                    resultatCodeTiers.Value.Code = clientFournisseurSaisie.Code;
                }

                // RecodifierSiCodeExiste returns the code unchanged if it is free, or a suffixed
                // code otherwise.
                var resultatCode = RecodifierSiCodeExiste(resultatCodeTiers.Value.Code, 1);
                resultat.Merge(resultatCode);
                if (resultatCode.IsSuccess && !string.Equals(resultatCode.Value, resultatCodeTiers.Value.Code))
                {
                    // Only a changed code leads to a new pass. The CodeExisteDeja violation is
                    // removed, the new code is written into the entered tiers, and its account is
                    // cleared so the old account is not reused.
                    resultat.Violations.Remove(resultat.Violations.Where(x => x.ErrorKind == BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja).FirstOrDefault());
                    clientFournisseurSaisie.Code = resultatCode.Value;
                    clientFournisseurSaisie.InformationsComptables.CompteComptable = string.Empty;
                    // The recursive call runs with avecRecodification false, so recoding happens
                    // at most once, and its value replaces the first pass's value. Example:
                    // entered "ABCDEF" is taken, becomes "ABCD001", and code and account are
                    // fetched again for "ABCD001".
                    var resultatNewCompte = GererCodeEtCompteComptable(clientFournisseurSaisie, false);
                    resultat.Merge(resultatNewCompte);
                    resultat.Value = resultatNewCompte.Value;
                }
            }

            return resultat;
        }
    }
}
