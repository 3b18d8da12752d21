using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Utilitaires.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tresorerie;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using System.Globalization;
using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    /// <summary>
    /// Service de duplication des parametrages
    /// </summary>
    public class DuplicationParametragesService : ServiceBase, IDuplicationParametragesService
    {
        /// <summary>
        /// Controle que le dossier cible ne contient pas encore de parametrages automatiquement importable
        /// </summary>
        /// <param name="recupArticles">Recuperation des articles ?</param>        
        /// <param name="recupClients">Recuperation des clients ?</param>        
        /// <returns>Retourne les erreurs ayant eu lieu s'il y a des parametres non vides dans le dossier cible</returns>
        public BusinessResult ControlerDossierCibleVide(bool recupArticles, bool recupClients)
        {
            BusinessResult result = new BusinessResult();

            #region Ariticles
            if (recupArticles)
            {
                // More than 3 sellable products counts as not empty. Up to 3 are allowed. If the
                // count cannot be read, its errors are passed on without this check.
                BusinessResult<int> resultNbArticlesCommercialisables = ProduitService.DonnerNbProduitCommercialisable();

                result.Merge(resultNbArticlesCommercialisables);

                if((resultNbArticlesCommercialisables.IsSuccess) && (resultNbArticlesCommercialisables.Value > 3))
                {
                    result.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.ArticleDossierCibleNonVide, BusinessErrorResGestionCom.DuplicationParametrage.ArticleDossierCibleNonVide);
                }
            }                
            #endregion

            #region Clients
            if (recupClients)
            {
                TiersService tiersService = new TiersService();
                // Any existing client record makes the target not empty.
                BusinessResult< bool > resultExistTiers = tiersService.ExisteTiersParNomTable( NomTableTiersEnum.Client_ );

                result.Merge( resultExistTiers );

                if( ( resultExistTiers.IsSuccess ) && ( resultExistTiers.Value ) )
                {
                    result.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.ClientDossierCibleNonVide, BusinessErrorResGestionCom.DuplicationParametrage.ClientDossierCibleNonVide);
                }
            }           
            #endregion
            
            // Errors from both checks are collected, so the caller sees every reason at once.
            return result;
        }

        /// <summary>
        /// Verifie si le domaine courant est monosociete
        /// </summary>
        /// <returns>True si monosociete</returns>
        public BusinessResult<bool> VerifierMonoSociete()
        {
            return DuplicationParametragesDAL.VerifierMonoSociete();
        }

        private static BusinessResult<InstalledLicence> RecupererLicence(string appliName)
        {
            byte[] originalLicenceStream = null;
            BusinessResult<InstalledLicence> result = new BusinessResult<InstalledLicence>();

            // Only the first client code returned for the domain is used. If none is returned,
            // indexing element 0 throws.
            string clientCode = DomainSqlHelper.GetClientOfDomain(appliName, ServiceContext.Current.DomainId)[0];

            BusinessResult licenceResult;

            result.Value = InstalledLicenceProvider.GetLicence(clientCode, ServiceContext.Current.DomainId, appliName, DBLicenceProvider.GetLicence, out originalLicenceStream, out licenceResult);

            result.Merge(licenceResult);
            return result;
        }

        /// <summary>
        /// Retourne les codes des activites presentes dans la licence du dossier courant
        /// </summary>
        /// <param name="appliName">Nom de l'application</param>
        /// <returns>Les codes d'activite presents dans la licence</returns>
        public BusinessResult<List<string>> RetournerCodesActivites(string appliName)
        {
            BusinessResult<InstalledLicence> resultLicence = RecupererLicence(appliName);

            BusinessResult<List<string>> result = new BusinessResult<List<string>>();
            result.Value = new List<string>();
            result.Merge(resultLicence);
            // A failed load or a null licence both give the "licence not retrieved" error along
            // with an empty list. The error is added even when the merge already carried errors.
            if (result.IsSuccess && (resultLicence.Value != null))
            {
                foreach( Lanlavik.Progiciel.Data.Licence.Activity activity in resultLicence.Value.Activities )
                {
                    result.Value.Add( activity.Code );
                }
            }
            else
            {
                result.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.LicenceNonRecuperee, BusinessErrorResGestionCom.DuplicationParametrage.LicenceNonRecuperee);
            }
            return result;
        }

        /// <summary>
        /// Retourne les codes des modules presents dans la licence du dossier courant
        /// </summary>
        /// <param name="appliName">Nom de l'application</param>
        /// <returns>Les codes des modules presents dans la licence</returns>
        public BusinessResult<List<string>> RetournerCodesModules(string appliName)
        {
            BusinessResult<InstalledLicence> resultLicence = RecupererLicence(appliName);

            BusinessResult<List<string>> result = new BusinessResult<List<string>>();
            result.Value = new List<string>();
            result.Merge(resultLicence);
            if( result.IsSuccess && ( resultLicence.Value != null ) )
            {
                foreach( Lanlavik.Progiciel.Data.Licence.Module module in resultLicence.Value.Modules )
                {
                    result.Value.Add( module.Code );
                }
            }
            else
            {
                result.AddError(BusinessErrorKindsGestionCom.DuplicationParametrage.LicenceNonRecuperee, BusinessErrorResGestionCom.DuplicationParametrage.LicenceNonRecuperee);
            }
            return result;
        }
                
        #region Tiers

        #region Tiers

        /// <summary>
        /// Returns the code unchanged when no tiers uses it; otherwise a unique code built by the
        /// tiers service. If the existence check fails, the result's value is left unset.
        /// </summary>
        internal static BusinessResult<string> VerifierEtRecodifierCodeTiers(string code)
        {
            BusinessResult<string> result = new BusinessResult<string>();

            TiersService tiersService = new TiersService();
            BusinessResult<bool> resultVerification = tiersService.CodeTiersExiste(code);
            result.Merge(resultVerification);
            // If the check fails, nothing is recoded and the result returns with its Value unset.
            if ( !result.IsSuccess ) { return result; }

            result.Value = code;
            if (resultVerification.Value)
            {
                result = tiersService.DonnerCodeUnique(code);
            }
            return result;
        }
       
        /// <summary>
        /// Enregistre les roles du tiers 
        /// </summary>
        /// <param name="tiers">Le tiers</param>
        /// <param name="typeInitial">Type de denomination de depart du Tiers</param>
        /// <returns>Les erreurs eventuelles</returns>
        public static BusinessResult EnregistrerRolesTiers<TTiers>(TTiers tiers, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination typeInitial) where TTiers : ITiersGC, IVisibiliteEntite, IInutilisableEntite
        {            
            BusinessResult result = new BusinessResult();
            // With no role settings on the tiers, nothing is done and success is returned.
            if (tiers.GestionRolesTiers != null)
            {
                InfosTiersGC infosTiers = TiersRules.ObtenirInfosTiers(tiers);

                if (tiers.GestionRolesTiers.EstClient || tiers.GestionRolesTiers.EstFournisseur)
                {
                    String paysEntreprise = String.Empty;
                    // on recupere la premiere entrepriseFacturante
                    SaisieEntrepriseFacturanteService entrepriseFacturanteService = new SaisieEntrepriseFacturanteService();
                    BusinessResult<List<EntrepriseFacturante>> resultRechercheEntreprise = entrepriseFacturanteService.ChargerListeEntreprisesFacturantes();
                    result.Merge( resultRechercheEntreprise );
                    if ( !result.IsSuccess ) { return result; }
                    // Uses the first billing company. If the list is empty, indexing element 0
                    // throws.
                    EntrepriseFacturante entrepriseFacturante = resultRechercheEntreprise.Value[ 0 ];
                    // If the establishment, its description or its address is missing, the country
                    // stays empty.
                    if( ( entrepriseFacturante.Etablissement != null ) && ( entrepriseFacturante.Etablissement.Description != null ) && ( entrepriseFacturante.Etablissement.Description.Adresse != null ) )
                    {
                        paysEntreprise = entrepriseFacturante.Etablissement.Description.Adresse.Pays;
                    }

                    // The role the tiers already has by its own type is skipped. Each flag is
                    // cleared on the copied infos before the Add call, so that call does not see
                    // the role as already set.
                    if (tiers.GestionRolesTiers.EstClient && !( tiers is ClientSaisie ))
                    {
                        infosTiers.GestionRolesTiers.EstClient = false;
                        result.Merge( new GestionRolesTiersService().AjouterTiersEnTantQueClient(infosTiers, paysEntreprise, typeInitial) );
                    }
                    if (tiers.GestionRolesTiers.EstFournisseur && !( tiers is FournisseurSaisie ))
                    {
                        infosTiers.GestionRolesTiers.EstFournisseur = false;
                        result.Merge(new GestionRolesTiersService().AjouterTiersEnTantQueFournisseur(infosTiers, paysEntreprise, typeInitial));
                    }                                                            
                }
                if (tiers.GestionRolesTiers.EstCollaborateur && !( tiers is CollaborateurGC ))
                {
                    infosTiers.GestionRolesTiers.EstCollaborateur = false;
                    result.Merge(new GestionRolesTiersService().AjouterTiersEnTantQueCollaborateur(infosTiers));
                }
                // This block reloads the billing companies through a different service class and
                // links the depot to the first one. It runs even when the client and supplier
                // block above already loaded them.
                if (tiers.GestionRolesTiers.EstDepot && !(tiers is Depot))
                {
                    // on recupere la premiere entrepriseFacturante
                    EntrepriseFacturanteService entrepriseFacturanteService = new EntrepriseFacturanteService();
                    BusinessResult<List<EntrepriseFacturante>> resultRechercheEntreprise = entrepriseFacturanteService.ChargerListeEntreprisesFacturantes();
                    result.Merge( resultRechercheEntreprise );
                    if ( !result.IsSuccess ) { return result; }
                    EntrepriseFacturante entrepriseFacturante = resultRechercheEntreprise.Value[ 0 ];
                    
                    infosTiers.GestionRolesTiers.EstDepot = false;
                    result.Merge(new GestionRolesTiersService().AjouterTiersEnTantQueDepot(infosTiers, entrepriseFacturante.Id, false, false, false));
                }
                if (tiers.GestionRolesTiers.EstRepresentant && !( tiers is Representant ))
                {
                    infosTiers.GestionRolesTiers.EstRepresentant = false;
                    result.Merge(new GestionRolesTiersService().AjouterTiersEnTantQueRepresentant(infosTiers));
                }
                if (tiers.GestionRolesTiers.EstRepresentantFiscal && !(tiers is RepresentantFiscal))
                {
                    infosTiers.GestionRolesTiers.EstRepresentantFiscal = false;
                    result.Merge(new GestionRolesTiersService().AjouterTiersEnTantQueRepresentantFiscal(infosTiers));
                }
                if (tiers.GestionRolesTiers.EstTransporteur && !( tiers is Transporteur ))
                {
                    infosTiers.GestionRolesTiers.EstTransporteur = false;
                    result.Merge(new GestionRolesTiersService().AjouterTiersEnTantQueTransporteur(infosTiers));
                }
                if (tiers.GestionRolesTiers.EstVendeur && !( tiers is Vendeur ))
                {
                    infosTiers.GestionRolesTiers.EstVendeur = false;
                    result.Merge(new GestionRolesTiersService().AjouterTiersEnTantQueVendeur(infosTiers));
                }                                                         
            }                        
            return result;
        }

        #endregion    
        
        #region VENDEURS
        /// <summary>
        /// Duplique les vendeurs dans le dossier courant
        /// </summary>
        /// <param name="listeVendeurs">la Liste des vendeurs a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult DupliquerVendeurs(List<Vendeur> listeVendeurs)
        {
            return Dupliquer(listeVendeurs, new VendeurService().SauverListeVendeurPourDuplicationParametrage);
        }
        #endregion
        
        #region FONCTIONS COLLABORATEUR
        /// <summary>
        /// Duplique les fonctions des collaborateurs dans le dossier courant
        /// </summary>
        /// <param name="listeFonctionsCollaborateurs">la Liste des fonctions des collaborateurs a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult<Dictionary<Guid, Guid>> DupliquerFonctionsCollaborateur(List<FonctionCollaborateur> listeFonctionsCollaborateurs)
        {            
            return DupliquerAvecRetourCorrespondance(listeFonctionsCollaborateurs, new FonctionCollaborateurService().SauverListeFonctionsCollaborateursPourDuplicationParametrage);
        }
        #endregion

        #region REPRESENTANTS
        /// <summary>
        /// Duplique les Représentants dans le dossier courant
        /// </summary>
        /// <param name="listeRepresentants">la Liste des représentants a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult DupliquerRepresentants(List<Representant> listeRepresentants)
        {
            return Dupliquer(listeRepresentants, new RepresentantService().SauverListeRepresentantsPourDuplicationParametrage);
        }
        #endregion

        #region BUREAUX DOUANES
        /// <summary>
        /// Duplique les Bureaux Douanes dans le dossier courant
        /// </summary>
        /// <param name="listeBureauDouanes">la Liste des bureaux douanes a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult DupliquerBureauxDouanes(List<BureauDouanes> listeBureauDouanes)
        {
            return Dupliquer(listeBureauDouanes, new BureauDouanesService().SauverListeBureauDouanesPourDuplication);
        }
        #endregion

        #region DEPOT        
        /// <summary>
        /// Duplique les depots dans le dossier courant
        /// </summary>
        /// <param name="listeDepot">la Liste des depot a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult DupliquerDepots(List<Depot> listeDepot)
        {
            return Dupliquer(listeDepot, new DepotService().SauverListeDepotPourDuplication);
        }
        #endregion

        #region TRANSPORTEURS
        /// <summary>
        /// Duplique les Transporteurs dans le dossier courant
        /// </summary>
        /// <param name="listeTransporteurs">la Liste des transporteurs a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult DupliquerTransporteurs(List<Transporteur> listeTransporteurs)
        {
            return Dupliquer(listeTransporteurs, new TransporteurService().SauverListeTransporteursPourDuplication);
        }
        #endregion

        #region REPRESENTANTS FISCAUX
        /// <summary>
        /// Duplique les Représentants Fiscaux dans le dossier courant
        /// </summary>
        /// <param name="listeRepresentantsFiscaux">la Liste des représentants fiscaux a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult DupliquerRepresentantsFiscaux(List<RepresentantFiscal> listeRepresentantsFiscaux)
        {
            return Dupliquer(listeRepresentantsFiscaux, new RepresentantFiscalService().SauverListeRepresentantsFiscauxPourDuplication);
        }
        #endregion

        #region COLLABORATEUR
        /// <summary>
        /// Duplique les collaborateurs dans le dossier courant
        /// </summary>
        /// <param name="listeCollaborateurs">la Liste des collaborateurs a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult DupliquerCollaborateurs(List<CollaborateurGC> listeCollaborateurs)
        {
            return Dupliquer(listeCollaborateurs, new CollaborateurGCService().SauverListeCollaborateurGCPourDuplication);
        }
        #endregion

        #region CLIENTS

        /// <summary>
        /// Duplique les clients incomplets dans le dossier courant
        /// </summary>
        /// <param name="listeClients">la Liste des clients a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult DupliquerClientsIncomplets(List<ClientSaisie> listeClients)
        {
            return Dupliquer(listeClients, new ClientService().SauverListeClientsIncompletsPourDuplicationParametrage);
        }
        /// <summary>
        /// Duplique les clients dans le dossier courant
        /// </summary>
        /// <param name="listeClients">la Liste des clients a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult CompleterClients(List<ClientSaisie> listeClients)
        {
            return Dupliquer(listeClients, new ClientService().CompleterListeClientsPourDuplicationParametrage);
        }

        #endregion

        #region FOURNISSEURS

        /// <summary>
        /// Duplique les fournisseurs dans le dossier courant
        /// </summary>
        /// <param name="listeFournisseurs">la Liste des Fournisseurs a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult DupliquerFournisseurs(List<FournisseurSaisie> listeFournisseurs)
        {
            return Dupliquer(listeFournisseurs, new FournisseurService().SauverListeFournisseursPourDuplicationParametrage);
        }

        #endregion

        #region FAMILLES TIERS
        /// <summary>
        /// Duplique les familles tiers dans le dossier courant
        /// </summary>
        /// <param name="listeFamilleTiers">Liste des familles tiers a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult<Dictionary<Guid, Guid>> DupliquerFamillesTiers(List<FamilleTiers> listeFamilleTiers)
        {
            return DupliquerAvecRetourCorrespondance(listeFamilleTiers, new FamilleTiersService().SauverListeFamilleTiersPourDuplication);
        }

        #endregion

        #region Types de téléphone
        /// <summary>
        /// Duplique les types de telephone dans le dossier courant
        /// </summary>
        /// <remarks>On ne cherche pas à compléter les types manquants du dossier courant avec ceux provenant du dossier source.</remarks>
        /// <param name="listeTypeTelADupliquerDuDossierSource">Liste des types de telephone a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult<Dictionary<Guid, Guid>> DupliquerTypeTelephones(List<TypeTelephone> listeTypeTelADupliquerDuDossierSource)
        {
            Requires.NotNull(listeTypeTelADupliquerDuDossierSource, "listeTypeTelADupliquerDuDossierSource");
            BusinessResult<Dictionary<Guid, Guid>> result = new BusinessResult<Dictionary<Guid, Guid>>();
            result.Value = new Dictionary<Guid, Guid>();

            TypeTelephoneService typeTelephoneService = new TypeTelephoneService();
            BusinessResult resultChargerTypeTel;
            // If the load fails, nothing is saved and the mapping is returned empty.
            List<TypeTelephone> liste = typeTelephoneService.ChargerCodesLibelles(out resultChargerTypeTel);
            result.Merge(resultChargerTypeTel);
            if (!result.IsSuccess) { return result; }

            foreach (TypeTelephone typeTel in liste)
            {
                // Phone types are matched by trimmed label, ignoring case. A matched source type
                // is removed from the list so it is not created again. If its Id differs, the
                // entry maps the source Id to the current Id so references can be redirected.
                TypeTelephone typeTelDossierSource = listeTypeTelADupliquerDuDossierSource.Find(x => string.Equals(x.Libelle.Trim(), typeTel.Libelle.Trim(), StringComparison.OrdinalIgnoreCase));
                if (typeTelDossierSource != null)
                {
                    listeTypeTelADupliquerDuDossierSource.Remove(typeTelDossierSource);
                    if (!typeTel.Id.Equals(typeTelDossierSource.Id))
                    {
                        result.Value.Add(typeTelDossierSource.Id, typeTel.Id);
                    }
                }
            }

            BusinessResult resultDuplication;
            // Only source types with no label match are created. The two empty lists are passed as
            // the other list arguments of the save call, so existing current types are left
            // unchanged.
            typeTelephoneService.SauverCodesLibelles(listeTypeTelADupliquerDuDossierSource, new List<TypeTelephone>(), new List<TypeTelephone>(), out resultDuplication);
            result.Merge(resultDuplication);

            return result;
        }
        #endregion

        #region ParametreGenerauxTiers
        /// <summary>
        /// Duplique les parametres generaux tiers
        /// </summary>
        /// <param name="parametres">Les parametres generaux tiers a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult DupliquerParamGenTiers(ParamGenTiers parametres)
        {
            Requires.NotNull(parametres, "parametres");
            BusinessResult result = new BusinessResult();

            ParamGenTiersService serv = new ParamGenTiersService();
            BusinessResult<ParamGenTiers> resultChargerParam = serv.ChargerParamGenTiers();
            result.Merge(resultChargerParam);
            if (!result.IsSuccess) { return result; }

            // If no general tiers settings exist yet in the current file, the source settings are
            // saved as they are.
            if (resultChargerParam.Value == null)
            {
                result.Merge(serv.SauverParamGenTiers(parametres));
            }
            else
            {
                // Only a default family that is present but holds an empty Guid is replaced by the
                // source value. A null or set value in the current file is kept.
                if ( resultChargerParam.Value.FamilleParDefautClientId.HasValue && GuidHelper.IsNullOrEmpty(resultChargerParam.Value.FamilleParDefautClientId.Value))
                {
                    resultChargerParam.Value.FamilleParDefautClientId = parametres.FamilleParDefautClientId;
                }                
                if ( resultChargerParam.Value.FamilleParDefautFournisseurtId.HasValue && GuidHelper.IsNullOrEmpty(resultChargerParam.Value.FamilleParDefautFournisseurtId.Value))
                {
                    resultChargerParam.Value.FamilleParDefautFournisseurtId = parametres.FamilleParDefautFournisseurtId;
                }            
                result.Merge(serv.SauverParamGenTiers(resultChargerParam.Value));
            }
            return result;
        }
        #endregion

        #region Zones Libres Tiers
        /// <summary>
        /// Supprime les zones libres du dossier source en trop par rapport a celles du dossier courant
        /// </summary>
        /// <param name="listeZonesLibresTiersDuDossier">A partir de cette liste, il ne faut conserver que les listes de zones libres avec un nombre de zones compris 
        /// entre le nombre de zones actuellement en vigueur dans le dossier courant et le nombre de zones qu'il est possible de creer</param>
        /// <param name="listeValeurDossier">A partir de cette liste, ne plus prendre en compte les valeurs pour les zones libres supprimees</param>
        private static BusinessResult SupprimerZonesLibresTiersEnTrop(List<TiersZoneLibre> listeZonesLibresTiersDuDossier, List<TiersZoneLibreListeValeur> listeValeurDossier)
        {
            BusinessResult retour = new BusinessResult();
            foreach (TypeZoneLibreTiersEnum typeZoneLibreSource in Enum.GetValues(typeof(TypeZoneLibreTiersEnum)))
            {
                foreach (TypeTiersEnum typeTiers in new TypeTiersEnum[] { TypeTiersEnum.Client, TypeTiersEnum.Fournisseur })
                {
                    // Counted per tiers type and zone type. Example: a maximum of 5 with 7 client
                    // zones of one type drops the two with the highest order, plus their list
                    // values, and adds one warning.
                    if (listeZonesLibresTiersDuDossier.Count(z => z.TypeTiers == typeTiers && z.TypeZoneLibre == typeZoneLibreSource) > ParamGenTiersRules.DonnerNbMaxZoneLibre(typeZoneLibreSource))
                    {
                        List<TiersZoneLibre> listeZlASupprimer = listeZonesLibresTiersDuDossier.FindAll(z => z.TypeTiers == typeTiers && z.TypeZoneLibre == typeZoneLibreSource)
                                                                 .OrderBy(zl => zl.Ordre).ToList();
                        // Starts at the maximum count, so the first zones of the sorted list, up
                        // to that count, are kept.
                        for (Int32 i = ParamGenTiersRules.DonnerNbMaxZoneLibre(typeZoneLibreSource); i < listeZlASupprimer.Count; i++)
                        {
                            // Only the Id and tiers type are checked here; the zone type is
                            // already fixed by the list it comes from.
                            listeZonesLibresTiersDuDossier.RemoveAll(zl => zl.TypeTiers == typeTiers && GuidHelper.IsEqual(zl.Id, listeZlASupprimer[i].Id));
                            if (listeValeurDossier.Exists(v => Equals(v.TiersZoneLibreId, listeZlASupprimer[i].Id)))
                            {
                                listeValeurDossier.RemoveAll(v => Equals(v.TiersZoneLibreId, listeZlASupprimer[i].Id));
                            }
                        }                        
                        // A warning, not an error, so IsSuccess stays true and the remaining zones
                        // are still saved.
                        retour.AddWarning(BusinessErrorKindsGestionCom.DuplicationParametrage.DuplicationZoneLibreMax, BusinessErrorResGestionCom.DuplicationParametrage.DuplicationZoneLibreMaxFmt,
                            EnumHelper.GetResourceString(typeZoneLibreSource), EnumHelper.GetResourceString(typeTiers), ParamGenTiersRules.DonnerNbMaxZoneLibre(typeZoneLibreSource));
                    }                    
                }
            }
            return retour;
        }

        /// <summary>
        /// Duplique les zones libres Tiers dans le dossier courant
        /// </summary>
        /// <param name="listeZonesLibresTiersDuDossierSource">Liste des zones libres tiers du dossier source a sauver</param>
        /// <param name="listeValeurDossierSource">Liste des valeurs des zones libres liste du dossier source</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult DupliquerZonesLibresTiers(List<TiersZoneLibre> listeZonesLibresTiersDuDossierSource, List<TiersZoneLibreListeValeur> listeValeurDossierSource)
        {
            BusinessResult result = new BusinessResult();
            
            List<TiersZoneLibre> listeZonesLibresDossierCourant = new List<TiersZoneLibre>();
            BusinessResult<List<TiersZoneLibre>> resultChargerListeZlClient = new ParamGenTiersService().ChargerListeTiersZonesLibres(TypeTiersEnum.Client);
            result.Merge(resultChargerListeZlClient);
            if (!result.IsSuccess) { return result; }
            if (!resultChargerListeZlClient.Value.IsNullOrEmpty()) { listeZonesLibresDossierCourant.AddRange(resultChargerListeZlClient.Value); }

            BusinessResult<List<TiersZoneLibre>> resultChargerListeZlFournisseur = new ParamGenTiersService().ChargerListeTiersZonesLibres(TypeTiersEnum.Fournisseur);
            result.Merge(resultChargerListeZlFournisseur);
            if (!result.IsSuccess) { return result; }
            if (!resultChargerListeZlFournisseur.Value.IsNullOrEmpty()) { listeZonesLibresDossierCourant.AddRange(resultChargerListeZlFournisseur.Value); }

            foreach (TiersZoneLibre zoneLibre in listeZonesLibresDossierCourant)
            {
                TiersZoneLibre zoneLibreSource = listeZonesLibresTiersDuDossierSource.Find(x => string.Equals(x.Libelle, zoneLibre.Libelle, StringComparison.OrdinalIgnoreCase));
                // Same label and same Id means the zone already exists in the current file; the
                // source copy takes the current order so saving does not reorder it. Same label
                // with a different Id falls to the else branch and is added as a separate zone.
                if (zoneLibreSource != null && Object.Equals(zoneLibre.Id, zoneLibreSource.Id)) //la zone libre existe dans le dossier courant : on met a jour son ordre
                {
                    zoneLibreSource.Ordre = zoneLibre.Ordre;
                }
                else //la zone libre n'existe pas
                {
                    // Source zone with the same type and order is pushed down one slot, and
                    // further if needed, so the current-file zone added below keeps its order
                    // without a clash.
                    TiersZoneLibre zoneLibreSourceMemeOrdre = listeZonesLibresTiersDuDossierSource.Find(x => x.TypeTiers == zoneLibre.TypeTiers && x.TypeZoneLibre == zoneLibre.TypeZoneLibre && x.Ordre == zoneLibre.Ordre);
                    if (zoneLibreSourceMemeOrdre != null)
                    {
                        IncrementerOrdreZoneLibre(listeZonesLibresTiersDuDossierSource, zoneLibreSourceMemeOrdre);
                    }
                    // The current-file zone is added to the source list so the saves below rewrite
                    // the complete set. A zone that matched in the if branch is not added again.
                    listeZonesLibresTiersDuDossierSource.Add(zoneLibre);                    
                }
            }

            // Capping runs after the merge, so zones from the current file count toward the
            // maximum. Because the list is sorted by order before trimming, the zones with the
            // highest order are dropped first.
            BusinessResult resultSupprimeZlEnTrop = SupprimerZonesLibresTiersEnTrop(listeZonesLibresTiersDuDossierSource, listeValeurDossierSource);
            result.Merge(resultSupprimeZlEnTrop);

            IEnumerable<TiersZoneLibre> listeZlClientDuDossierSource = listeZonesLibresTiersDuDossierSource.Cast<TiersZoneLibre>().Where(clientZoneLibre => clientZoneLibre.TypeTiers == TypeTiersEnum.Client);
            if (!listeZlClientDuDossierSource.IsNullOrEmpty())
            {
                result.Merge(ParamGenTiersService.SauverTiersZonesLibresPourDuplicationParametrage(listeZlClientDuDossierSource.ToList(), TypeTiersEnum.Client));
            }

            IEnumerable<TiersZoneLibre> listeZlFournisseurDuDossierSource = listeZonesLibresTiersDuDossierSource.Cast<TiersZoneLibre>().Where(clientZoneLibre => clientZoneLibre.TypeTiers == TypeTiersEnum.Fournisseur);
            if (!listeZlFournisseurDuDossierSource.IsNullOrEmpty())
            {
                result.Merge(ParamGenTiersService.SauverTiersZonesLibresPourDuplicationParametrage(listeZlFournisseurDuDossierSource.ToList(), TypeTiersEnum.Fournisseur));
            }

            result.Merge(DupliquerValeursZonesLibresTiers(listeValeurDossierSource));
            return result;
        }

        /// <summary>
        /// Raises the order of the given zone until no other zone of the same tiers type and zone
        /// type in the list has that order. Example: orders 2, 3 and 4 taken and the zone at 2: it
        /// goes to 3, then 4, then 5. Only the given zone moves; the zones it passes are not shifted.
        /// </summary>
        private void IncrementerOrdreZoneLibre(List<TiersZoneLibre> listeZonesLibresDossierSource, TiersZoneLibre zoneLibre)
        {
            zoneLibre.Ordre++;
            TiersZoneLibre zoneLibreSource = listeZonesLibresDossierSource.Find(x => x.TypeTiers == zoneLibre.TypeTiers && x.TypeZoneLibre == zoneLibre.TypeZoneLibre && x.Ordre == zoneLibre.Ordre && !Object.Equals(x.Id, zoneLibre.Id));
            if (zoneLibreSource != null)
            {
                IncrementerOrdreZoneLibre(listeZonesLibresDossierSource, zoneLibre);
            }
        }

        private static BusinessResult DupliquerValeursZonesLibresTiers(List<TiersZoneLibreListeValeur> listeValeurDossierSource)
        {
            BusinessResult result = new BusinessResult();

            // On récupère la liste des ListesValeurs pour les zones listes du dossier courant
            ParamGenTiersService paramGenTiersService = new ParamGenTiersService();
            BusinessResult<List<TiersZoneLibreListeValeur>> resultChargerZonesLibresListe = paramGenTiersService.ChargerZonesLibresListe();
            result.Merge(resultChargerZonesLibresListe);
            if (!result.IsSuccess) { return result; }
            List<TiersZoneLibreListeValeur> listeValeurDossierCourant = resultChargerZonesLibresListe.Value;

            foreach (TiersZoneLibreListeValeur valeurZoneLibre in listeValeurDossierCourant)
            {
                // Values are matched by label alone, across all zones. A source value whose label
                // and Id both match a current value already exists and is not saved again.
                TiersZoneLibreListeValeur valeurZoneLibreSource = listeValeurDossierSource.Find(x => string.Equals(x.Libelle, valeurZoneLibre.Libelle, StringComparison.OrdinalIgnoreCase));
                if (valeurZoneLibreSource != null && Object.Equals(valeurZoneLibre.Id, valeurZoneLibreSource.Id))
                {
                    listeValeurDossierSource.Remove(valeurZoneLibreSource);
                }
            }

            if (!listeValeurDossierSource.IsNullOrEmpty())
            {
                // One save per zone, each holding only that zone's values, because the save call
                // takes the zone Id.
                IEnumerable<Guid> listeIdZlSource = listeValeurDossierSource.GroupBy(x => x.TiersZoneLibreId).Select(x => x.First().TiersZoneLibreId);
                foreach (Guid zoneLibreTiersId in listeIdZlSource)
                {
                    var listeValeur = listeValeurDossierSource.Cast<TiersZoneLibreListeValeur>().Where(valeur => Object.Equals(valeur.TiersZoneLibreId, zoneLibreTiersId));
                    if (!listeValeur.IsNullOrEmpty())
                    {
                        result.Merge(new ParamGenTiersService().SauverTiersZonesLibresListeValeurs(listeValeur.ToList(), zoneLibreTiersId));
                    }
                }
            }

            return result;
        }

        #endregion

        #region Titres
        /// <summary>
        /// Duplique les titres dans le dossier courant
        /// </summary>
        /// <param name="listeTitres">Liste des titres a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult<Dictionary<Guid, Guid>> DupliquerTitres(List<Titre> listeTitres)
        {
            Requires.NotNull( listeTitres, "listeTitres" );
            BusinessResult< Dictionary< Guid, Guid > > result = new BusinessResult< Dictionary< Guid, Guid > >();
            result.Value = new Dictionary< Guid, Guid >();

            ParametresTiersService parametresTiersService = new ParametresTiersService();

            BusinessResult resultLireTitre;
            List< Titre > listeTitresDossierCourant = parametresTiersService.LireListeTitres(out resultLireTitre);
            result.Merge( resultLireTitre );
            if ( !result.IsSuccess ) { return result; }

            // Titles are matched on code only; titles in the current file with a blank code are
            // skipped.
            foreach (Titre titreDossierCible in listeTitresDossierCourant)
            {
                if( !String.IsNullOrWhiteSpace( titreDossierCible.Code ) )
                {
                    Titre titreADupliquer = listeTitres.Find(x => string.Equals(x.Code, titreDossierCible.Code, StringComparison.OrdinalIgnoreCase));
                    if ( titreADupliquer != null )
                    {
                        // Same code and same label: the source title is not saved, and its Id is
                        // mapped to the current title's Id.
                        if (string.Equals(titreADupliquer.Libelle, titreDossierCible.Libelle, StringComparison.OrdinalIgnoreCase)) //on remplace le titre du dossier courant par celui du dossier cible
                        {
                            listeTitres.Remove(titreADupliquer);
                            result.Value.Add(titreADupliquer.Id, titreDossierCible.Id);
                        }
                        else //on regenere un nouvel identifiant pour la liste du dossier cible
                        {
                            // Same code but a different label, and the same Id: the source title
                            // gets a new Id so it does not overwrite the current one. This entry
                            // maps current Id to new Id, the reverse of the direction used above.
                            if ( Object.Equals( titreADupliquer.Id, titreDossierCible.Id ) )
                            {
                                titreADupliquer.Id = Guid.NewGuid();
                                result.Value.Add(titreDossierCible.Id, titreADupliquer.Id);
                            }
                            else if ( listeTitresDossierCourant.Exists(x => Object.Equals( x.Id, titreADupliquer.Id ) ) )
                            {
                                listeTitres.Remove( titreADupliquer );
                            }

                            // The first renaming checks the codes of the source list. If the
                            // result clashes with a current-file code of another Id, renaming goes
                            // on from the counter reached, this time checking current-file codes.
                            int compteur = 1;
                            int increment;
                            titreADupliquer.Code = ModifierCodeTitre(listeTitres, titreADupliquer.Code, compteur, out increment);
                            compteur = compteur + increment;
                            if (listeTitresDossierCourant.Exists(x => string.Equals(x.Code, titreADupliquer.Code, StringComparison.OrdinalIgnoreCase) && !Object.Equals(x.Id, titreADupliquer.Id))) //on existe deja dans le dossier courant
                            {
                                titreADupliquer.Code = ModifierCodeTitre(listeTitresDossierCourant, titreADupliquer.Code, compteur, out increment);
                            }
                        }
                    }
                }                
            }

            // The list still holds every source title except those matched as identical or dropped
            // above. Null is passed for the other two list arguments of the save call.
            new ParametresTiersService().EnregistrerListeTitres(listeTitres, null, null, out resultLireTitre);
            result.Merge( resultLireTitre );

            return result;
        }
        #endregion

        #region FoireSalon
        /// <summary>
        /// Duplique les foires et les salons dans le dossier courant
        /// </summary>
        /// <param name="listeFoiresSalons">Liste des FoireSalons à sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult DupliquerFoireSalon(List<FoireSalon> listeFoiresSalons)
        {
            return Dupliquer(listeFoiresSalons, new FoiresSalonsService().EnregistrerListeFoireEtSalonPourDuplication);            
        }
        #endregion

        #region ProfilsCommerciaux

        /// <summary>
        /// Duplique les ProfilsCommerciaux dans le dossier courant
        /// </summary>
        /// <param name="listeProfilsCommerciaux">La liste des profilsCommerciaux a sauver</param>
        /// <returns>Les resultats d'operation</returns>
        public BusinessResult<Dictionary<Guid, Guid>> DupliquerProfilsCommerciaux(List<ProfilCommercial> listeProfilsCommerciaux)
        {
            return DupliquerAvecRetourCorrespondance(listeProfilsCommerciaux, new ProfilCommercialService().EnregistrerListeProfilsCommerciauxPourDuplication);
        }
        #endregion
       
        /// <summary>
        /// With counter 1 the last character is replaced by a number. At 10 two characters are cut,
        /// so the code keeps the same length as with one digit. Example: "MR" checks "M1", "M2" and
        /// so on until a free code is found. A one-character code becomes an empty base followed by
        /// the number.
        /// </summary>
        private string ModifierCodeTitre(List<Titre> listeTitres, string code, int compteur, out int increment)
        {
            // The increment is compteur - 1 at the first call of the chain. Each recursive call
            // overwrites it, so the caller gets the value from the last call.
            increment = compteur - 1;
            if (compteur == 1)
            {
                // An empty code has length 0, so Substring here would throw.
                code = code.Substring(0, code.Length - 1);
            }
            else if (compteur == 10 && code.Length > 1)
            {
                // The base was already cut by one character at counter 1 and is passed unchanged
                // into each recursive call. So at 10, two more characters are removed from it.
                code = code.Substring(0, code.Length - 2);                
            }

            // Codes are compared ignoring case. The number is formatted with the current culture.
            if (listeTitres.Exists(x => string.Equals(x.Code, code + compteur.ToString(CultureInfo.CurrentCulture), StringComparison.OrdinalIgnoreCase)))
            {
                compteur++;
                return ModifierCodeTitre(listeTitres, code, compteur, out increment);
            }            
            return code + compteur.ToString(CultureInfo.CurrentCulture);
        }
        #endregion

        #region Generic

        private delegate BusinessResult MethodeDeDuplicationParametrage<T>(List<T> liste);

        private delegate BusinessResult<Dictionary<Guid, Guid>> MethodeDeDuplicationParametrageAvecRetourCorresPondance<T>(List<T> liste);

        /// <summary>
        /// Wraps the save so its errors come back merged into a new result rather than as the
        /// save's own object.
        /// </summary>
        private static BusinessResult Dupliquer<T>(List<T> liste, MethodeDeDuplicationParametrage<T> methodeDuplication)
            where T : class, new()
        {
            BusinessResult result = new BusinessResult();

            //call the requested method
            result.Merge(methodeDuplication(liste));
            return result;
        }

        /// <summary>
        /// Returns the save result as it is. The dictionary maps source Ids to the Ids kept in the
        /// current file.
        /// </summary>
        private static BusinessResult<Dictionary<Guid, Guid>> DupliquerAvecRetourCorrespondance<T>(List<T> liste, MethodeDeDuplicationParametrageAvecRetourCorresPondance<T> methodeDuplication)
            where T : class, new()
        {
            BusinessResult<Dictionary<Guid, Guid>> result = methodeDuplication(liste);
            return result;
        }
        #endregion
    }
}
