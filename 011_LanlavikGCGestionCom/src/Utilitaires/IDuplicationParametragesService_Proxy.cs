using System;
using System.ServiceModel;
using System.Collections.Generic;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    /// <summary>
    /// Contrat de duplication des paramètres
    /// </summary>
    public class IDuplicationParametragesService_Proxy : ServiceProxyBase<IDuplicationParametragesService>, IDuplicationParametragesService, Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        ///<param name="endpointConfigurationName">Nom du endpoint</param>
        ///<param name="wcfFileConfig">Chemin du service</param>
        ///<param name="context">Contexte du service</param>
        ///<param name="serviceProvider">Contenu du liste des services</param>
        public IDuplicationParametragesService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        ///  Contrôle si le dossier cible est vide
        /// </summary>
        /// <param name="recupArticles">true si les articles sont récupérés, sinon false</param>
        /// <param name="recupClients">true si les clients sont récupérés, sinon false</param>
        /// <returns>Erreur si le dossier cible n'est pas vide</returns>
        public virtual BusinessResult ControlerDossierCibleVide(bool recupArticles, bool recupClients)
        {
            // BeforeCall runs once per proxy call, not once per attempt, so retries stay inside a
            // single Before/After pair.
            BeforeCall("ControlerDossierCibleVide");
            try
            {
                // Attempt counter handed to OnExceptionCall; it starts at zero for the first
                // failure and rises by one for each retry granted.
                int __num = 0;
                // The loop only ends by returning the service result or by rethrowing. While
                // OnExceptionCall keeps returning true the call is repeated with no limit set
                // here, so any cap on retries has to come from OnExceptionCall. A bare throw keeps
                // the original stack trace.
                while (true) try { return this.InnerInterface.ControlerDossierCibleVide(recupArticles, recupClients); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                // Runs whether the call returns or throws, so every BeforeCall is matched even
                // when the last attempt fails.
                AfterCall("ControlerDossierCibleVide");
            }
        }

        /// <summary>
        /// Contrôle si le dossier est mono-société
        /// </summary>
        /// <returns>True si le dossier est mono-société</returns>
        public virtual Lanlavik.Data.BusinessResult<bool> VerifierMonoSociete()
        {
            BeforeCall("VerifierMonoSociete");
            try
            {
                int __num = 0;
                // Same retry rule as the other calls: the server is asked again after each error
                // OnExceptionCall accepts.
                while (true) try { return this.InnerInterface.VerifierMonoSociete(); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("VerifierMonoSociete");
            }
        }

        /// <summary>
        /// Retourne l'ensemble des codes d'activité associés à une application
        /// </summary>
        /// <param name="appliName">nom de l'application</param>
        /// <returns>La liste des codes d'activités</returns>
        public virtual BusinessResult<List<string>> RetournerCodesActivites(string appliName)
        {
            BeforeCall("RetournerCodesActivites");
            try
            {
                int __num = 0;
                // A retry sends the same appliName again; the returned list comes only from the
                // attempt that succeeds.
                while (true) try { return this.InnerInterface.RetournerCodesActivites(appliName); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("RetournerCodesActivites");
            }
        }

        /// <summary>
        /// Retourne l'ensemble des codes de modules
        /// </summary>
        /// <param name="appliName">nom de l'application</param>
        /// <returns>La liste des codes de modules</returns>
        public virtual BusinessResult<List<string>> RetournerCodesModules(string appliName)
        {
            BeforeCall("RetournerCodesModules");
            try
            {
                int __num = 0;
                while (true) try { return this.InnerInterface.RetournerCodesModules(appliName); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("RetournerCodesModules");
            }
        }

        /// <summary>
        /// Duplication des paramètres de gestion des tiers
        /// </summary>
        /// <param name="parametres">paramètres dupliqués</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult DupliquerParamGenTiers(ParamGenTiers parametres)
        {
            BeforeCall("DupliquerParamGenTiers");
            try
            {
                int __num = 0;
                // The server may already have applied a failed attempt before the error reached
                // the client, and a retry sends the same parameters again. Whether that repeat is
                // harmless depends on the service.
                while (true) try { return this.InnerInterface.DupliquerParamGenTiers(parametres); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerParamGenTiers");
            }
        }

        /// <summary>
        /// Duplication de la liste des vendeurs
        /// </summary>
        /// <param name="listeVendeurs">liste des vendeurs dupliqués</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult DupliquerVendeurs(List<Vendeur> listeVendeurs)
        {
            BeforeCall("DupliquerVendeurs");
            try
            {
                int __num = 0;
                // The same list instance is sent on every attempt, so changing it between retries
                // is not possible from here.
                while (true) try { return this.InnerInterface.DupliquerVendeurs(listeVendeurs); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerVendeurs");
            }
        }

        /// <summary>
        /// Duplication de la liste des représentants
        /// </summary>
        /// <param name="listeRepresentants">liste des représentants dupliqués</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult DupliquerRepresentants(List<Representant> listeRepresentants)
        {
            BeforeCall("DupliquerRepresentants");
            try
            {
                int __num = 0;
                // Same retry pattern as DupliquerVendeurs; the representatives list is sent
                // unchanged on each attempt.
                while (true) try { return this.InnerInterface.DupliquerRepresentants(listeRepresentants); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerRepresentants");
            }
        }

        /// <summary>
        /// Duplication de la liste des transporteurs
        /// </summary>
        /// <param name="listeTransporteurs">liste des transporteurs dupliqués</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult DupliquerTransporteurs(List<Transporteur> listeTransporteurs)
        {
            BeforeCall("DupliquerTransporteurs");
            try
            {
                int __num = 0;
                // Carriers are sent again as-is on each retry accepted by OnExceptionCall.
                while (true) try { return this.InnerInterface.DupliquerTransporteurs(listeTransporteurs); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerTransporteurs");
            }
        }

        /// <summary>
        /// Duplication de la liste des Bureaux douanes
        /// </summary>
        /// <param name="listeBureauDouanes">liste des Bureaux douanes dupliqués</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult DupliquerBureauxDouanes(List<BureauDouanes> listeBureauDouanes)
        {
            BeforeCall("DupliquerBureauxDouanes");
            try
            {
                int __num = 0;
                // Customs offices list, retried with the same contents after each accepted error.
                while (true) try { return this.InnerInterface.DupliquerBureauxDouanes(listeBureauDouanes); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerBureauxDouanes");
            }
        }

        /// <summary>
        /// Duplication de la liste des Représentants Fiscaux
        /// </summary>
        /// <param name="listeRepresentantsFiscaux">liste des Représentants Fiscaux dupliqués</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult DupliquerRepresentantsFiscaux(List<RepresentantFiscal> listeRepresentantsFiscaux)
        {
            BeforeCall("DupliquerRepresentantsFiscaux");
            try
            {
                int __num = 0;
                // Fiscal representatives list, retried with the same contents after each accepted
                // error.
                while (true) try { return this.InnerInterface.DupliquerRepresentantsFiscaux(listeRepresentantsFiscaux); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerRepresentantsFiscaux");
            }
        }

        /// <summary>
        /// Duplication de la liste des Collaborateurs
        /// </summary>
        /// <param name="listeCollaborateurs">liste des Collaborateurs dupliqués</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult DupliquerCollaborateurs(List<CollaborateurGC> listeCollaborateurs)
        {
            BeforeCall("DupliquerCollaborateurs");
            try
            {
                int __num = 0;
                // Collaborators list, retried with the same contents after each accepted error.
                while (true) try { return this.InnerInterface.DupliquerCollaborateurs(listeCollaborateurs); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerCollaborateurs");
            }
        }

        /// <summary>
        /// Duplication de la liste des dépôts
        /// </summary>
        /// <param name="listeDepot">liste des dépôts dupliqués</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult DupliquerDepots(List<Depot> listeDepot)
        {
            BeforeCall("DupliquerDepots");
            try
            {
                int __num = 0;
                // Depots list, retried with the same contents after each accepted error.
                while (true) try { return this.InnerInterface.DupliquerDepots(listeDepot); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerDepots");
            }
        }

        /// <summary>
        /// Duplication de la liste des foires et salons
        /// </summary>
        /// <param name="listeFoiresSalons">liste des foires et salons dupliqués</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult DupliquerFoireSalon(List<FoireSalon> listeFoiresSalons)
        {
            BeforeCall("DupliquerFoireSalon");
            try
            {
                int __num = 0;
                // Fairs list, retried with the same contents after each accepted error.
                while (true) try { return this.InnerInterface.DupliquerFoireSalon(listeFoiresSalons); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerFoireSalon");
            }
        }


        /// <summary>
        /// Duplication de la liste des familles de tiers
        /// </summary>
        /// <param name="listeFamilleTiers">liste des familles dupliquées</param>
        /// <returns>Liste des id des familles source et les id des familles dupliqués</returns>
        public virtual BusinessResult<Dictionary<System.Guid, System.Guid>> DupliquerFamillesTiers(List<FamilleTiers> listeFamilleTiers)
        {
            BeforeCall("DupliquerFamillesTiers");
            try
            {
                int __num = 0;
                // The returned dictionary links each source family id to the id of its copy. Only
                // the successful attempt's map is returned, so ids created by a failed earlier
                // attempt do not appear in it.
                while (true) try { return this.InnerInterface.DupliquerFamillesTiers(listeFamilleTiers); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerFamillesTiers");
            }
        }

        /// <summary>
        /// Gere la duplication des clients
        /// </summary>
        /// <param name="listeClients">liste des clients à dupliquer</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult DupliquerClientsIncomplets(List<ClientSaisie> listeClients)
        {
            BeforeCall("DupliquerClientsIncomplets");
            try
            {
                int __num = 0;
                // This call and CompleterClients take the same ClientSaisie list type; both go
                // through the same retry loop.
                while (true) try { return this.InnerInterface.DupliquerClientsIncomplets(listeClients); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerClientsIncomplets");
            }
        }

        /// <summary>
        /// Gere la duplication des clients
        /// </summary>
        /// <param name="listeClients">liste des clients à dupliquer</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult CompleterClients(List<ClientSaisie> listeClients)
        {
            BeforeCall("CompleterClients");
            try
            {
                int __num = 0;
                // Takes the same list type as DupliquerClientsIncomplets and is retried the same
                // way.
                while (true) try { return this.InnerInterface.CompleterClients(listeClients); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("CompleterClients");
            }
        }

        /// <summary>
        /// Gere la duplication des fournisseurs
        /// </summary>
        /// <param name="listeFournisseurs">liste des fournisseurs à dupliquer</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult DupliquerFournisseurs(List<FournisseurSaisie> listeFournisseurs)
        {
            BeforeCall("DupliquerFournisseurs");
            try
            {
                int __num = 0;
                // Suppliers list, retried with the same contents after each accepted error.
                while (true) try { return this.InnerInterface.DupliquerFournisseurs(listeFournisseurs); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerFournisseurs");
            }
        }

        /// <summary>
        /// Duplication de la liste des titres
        /// </summary>
        /// <param name="listeTitres">liste des titres à dupliquer</param>
        /// <returns>Liste des id des titres source et les id des titres dupliqués</returns>
        public virtual BusinessResult<Dictionary<System.Guid, System.Guid>> DupliquerTitres(List<Titre> listeTitres)
        {
            BeforeCall("DupliquerTitres");
            try
            {
                int __num = 0;
                // Returns a source-id to copy-id map for titles; only the successful attempt's map
                // reaches the caller.
                while (true) try { return this.InnerInterface.DupliquerTitres(listeTitres); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerTitres");
            }
        }

        /// <summary>
        /// Duplication de la liste des types de téléphones
        /// </summary>
        /// <param name="listeTypeTelADupliquerDuDossierSource">liste des types de téléphones dupliqués</param>
        /// <returns>Liste des id des types de téléphones source et les id des types de téléphones dupliqués</returns>
        public virtual BusinessResult<Dictionary<System.Guid, System.Guid>> DupliquerTypeTelephones(List<TypeTelephone> listeTypeTelADupliquerDuDossierSource)
        {
            BeforeCall("DupliquerTypeTelephones");
            try
            {
                int __num = 0;
                // Returns a source-id to copy-id map for phone types, from the successful attempt
                // only.
                while (true) try { return this.InnerInterface.DupliquerTypeTelephones(listeTypeTelADupliquerDuDossierSource); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerTypeTelephones");
            }
        }

        /// <summary>
        /// Duplication de la liste des zones libres de Tiers
        /// </summary>
        /// <param name="listeZonesLibresTiersDuDossierSource">liste des zones libres de tiers dupliquées</param>
        /// <param name="listeValeurDossierSource">liste des valeurs des zones libres de tiers dupliquées</param>
        /// <returns>Données de résultat</returns>
        public virtual BusinessResult DupliquerZonesLibresTiers(List<TiersZoneLibre> listeZonesLibresTiersDuDossierSource, List<TiersZoneLibreListeValeur> listeValeurDossierSource)
        {
            BeforeCall("DupliquerZonesLibresTiers");
            try
            {
                int __num = 0;
                // Both lists are sent together on each attempt, so the fields and their value
                // lists always travel as one call.
                while (true) try { return this.InnerInterface.DupliquerZonesLibresTiers(listeZonesLibresTiersDuDossierSource, listeValeurDossierSource); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerZonesLibresTiers");
            }
        }

        /// <summary>
        /// Duplication de la liste des de fonction collaborateur
        /// </summary>
        /// <param name="listeFonctionsCollaborateurs">liste des fonctions collaborateurs dupliqués</param>
        /// <returns>Liste des id des fonctions collaborateurs source et les id des fonctions collaborateurs dupliqués</returns>
        public virtual BusinessResult<Dictionary<System.Guid, System.Guid>> DupliquerFonctionsCollaborateur(List<FonctionCollaborateur> listeFonctionsCollaborateurs)
        {
            BeforeCall("DupliquerFonctionsCollaborateur");
            try
            {
                int __num = 0;
                // Returns a source-id to copy-id map for collaborator functions, from the
                // successful attempt only.
                while (true) try { return this.InnerInterface.DupliquerFonctionsCollaborateur(listeFonctionsCollaborateurs); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerFonctionsCollaborateur");
            }
        }

        /// <summary>
        /// Duplication de la liste des de profil commercial
        /// </summary>
        /// <param name="listeProfilsCommerciaux">liste des profils commerciaux dupliqués</param>
        /// <returns>Liste des id des profils commerciaux source et les id des profils commerciaux dupliqués</returns>
        public virtual BusinessResult<Dictionary<System.Guid, System.Guid>> DupliquerProfilsCommerciaux(List<ProfilCommercial> listeProfilsCommerciaux)
        {
            BeforeCall("DupliquerProfilsCommerciaux");
            try
            {
                int __num = 0;
                // Returns a source-id to copy-id map for commercial profiles, from the successful
                // attempt only.
                while (true) try { return this.InnerInterface.DupliquerProfilsCommerciaux(listeProfilsCommerciaux); } catch (Exception __ex) { if (OnExceptionCall(__ex, __num)) __num++; else throw; }
            }
            finally
            {
                AfterCall("DupliquerProfilsCommerciaux");
            }
        }
    }
}
