using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.CustomerDataWS;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Interop;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.Common
{
	/// <summary>
	///     Informations sur le dossier courant.
	/// </summary>
	public class InfosDossierUIContext : UIContextBase<InfosDossierUIContext>
	{
		#region Champs

		/// <summary>
		///     Chemin du dossier de LANLAVIK Compta.
		/// </summary>
		private string _cheminExeCompta;
		/// <summary>
		///     Chemin des données de données.
		/// </summary>
		private string _cheminPathData;
		/// <summary>
		///     Code du dossier.
		/// </summary>
		private string _codeDossier;
		/// <summary>
		///     Devise.
		/// </summary>
		private string _devise;
		/// <summary>
		///     Est compatible avec la protection 2007.
		/// </summary>
		private bool _estCompatibleProtection2007;
		/// <summary>
		///     Est l'option compteurs ouverte sur le site courant.
		/// </summary>
		private bool _estCompteursTicketParametresSiteCourant;
		/// <summary>
		///     Est l'option compteurs ouverte sur au moins un site (site central ou autre site)
		/// </summary>
		private bool _estCompteursTicketParametresAuMoinsUnSite;
		/// <summary>
		///     Est en mode limité.
		/// </summary>
		private bool _estEnModeLimite;
		/// <summary>
		///     Est le portugais.
		/// </summary>
		private bool _estPortugais;
		/// <summary>
		///     Est en réseau.
		/// </summary>
		private bool _estReseau;
		/// <summary>
		///     Est sur un site central (uniquement en mulitsites)
		/// </summary>
		private bool _estSurUnSiteCentral;
		/// <summary>
		///     Est synchronisation avec site central obligatoire
		/// </summary>
		private bool _estSynchroAvecSiteCentralOblig;
		/// <summary>
		///     Le TPV a-t-il une caisse ouverte ?
		/// </summary>
		private bool _estTPVCaisseOuverte;
		/// <summary>
		///     Image de fond.
		/// </summary>
		private string _imageFond;
		/// <summary>
		///     Langue par défaut.
		/// </summary>
		private string _langueDefaut;
		/// <summary>
		///     Nom de l'icone article.
		/// </summary>
		private string _nomIconeArticle;
		/// <summary>
		///     Notion cuvée.
		/// </summary>
		private string _notionCuvee;
		/// <summary>
		///     Pays de la sociét courante.
		/// </summary>
		private string _paysSocieteCourante;
		/// <summary>
		///     Possède la cuvée.
		/// </summary>
		private bool _possedeCuvee;
		/// <summary>
		///     Possède le module administratif viticole actif.
		/// </summary>
		private bool _possedeModuleAdministratifViticoleActif;
		/// <summary>
		///     Possède le module Achat sur les commandes résa primeur.
		/// </summary>
		private bool _possedeModuleBCResaPrimActif;
		/// <summary>
		///     Possède le module bons de livraisons.
		/// </summary>
		private bool _possedeModuleBLActif;
		/// <summary>
		///     Posséde le module devis.
		/// </summary>
		private bool _possedeModuleDevisActif;
		/// <summary>
		///     Possède le module effervescent actif.
		/// </summary>
		private bool _possedeModuleEffervescentsActif;
		/// <summary>
		///     Possède le module entretiens.
		/// </summary>
		private bool _possedeModuleEntretiensActif;
		/// <summary>
		///     Possède le module expéditions.
		/// </summary>
		private bool _possedeModuleExpeditionsActif;
		/// <summary>
		///     Possède le module GRC.
		/// </summary>
		private bool _possedeModuleGRCActif;
		/// <summary>
		///     Possède le module multi-sociétés.
		/// </summary>
		private bool _possedeModuleMultiSocActif;
		/// <summary>
		///     Possède le module pile de barrique.
		/// </summary>
		private bool _possedeModulePileBarriques;
		/// <summary>
		///     Possède le module des représentants.
		/// </summary>
		private bool _possedeModuleRepresentantsActif;
		/// <summary>
		///     Possède le module des stocks.
		/// </summary>
		private bool _possedeModuleStocksActif;
		/// <summary>
		///     Possède le module travaux et planning.
		/// </summary>
		private bool _possedeModuleTravPlanningActif;
		/// <summary>
		///     Possède l'option achat active.
		/// </summary>
		private bool _possedeOptionsAchatActive;
		/// <summary>
		///     Possède l'option apporteurs active.
		/// </summary>
		private bool _possedeOptionApporteursActive;
		/// <summary>
		///     Possède l'option code barre et étiqq. SSCC active.
		/// </summary>
		private bool _possedeOptionCodeBarreEtiqSSCCActive;
		/// <summary>
		///     Possède l'option facturation rapide active
		/// </summary>
		private bool _possedeOptionFacturationRapideActive;
		/// <summary>
		///     Possède l'option gestion des consignes active.
		/// </summary>
		private bool _possedeOptionGestionConsignesActive;
		/// <summary>
		///     Possède l'option gestion des droits.
		/// </summary>
		private bool _possedeOptionGestionDroits;
		/// <summary>
		///     Possède l'option gestion des OP active.
		/// </summary>
		private bool _possedeOptionGestionOPActive;
		/// <summary>
		///     Possède l'option intégration ISASITE active.
		/// </summary>
		private bool _possedeOptionIsasiteActive;
		/// <summary>
		///     Possède l'option intégration ISASITE MOBILE active.
		/// </summary>
		private bool _possedeOptionIsasiteMobileActive;
		/// <summary>
		///     Possède l'option liaison registre Champenois active.
		/// </summary>
		private bool _possedeOptionLiaisonRegChampenoisActive;
		/// <summary>
		///     Possède l'option mulitcompteurs active.
		/// </summary>
		private bool _possedeOptionMultiCompteursActive;
		/// <summary>
		///     Possède l'option ordre de fabrication active.
		/// </summary>
		private bool _possedeOptionOrdreFabricationActive;
		/// <summary>
		///     Possède l'option pocket eta active.
		/// </summary>
		private bool _possedeOptionPocketETAActive;
		/// <summary>
		///     Possède l'option poste de consultation active.
		/// </summary>
		private bool _possedeOptionPosteConsultActive;
		/// <summary>
		///     Possède l'option statistiques avancées active.
		/// </summary>
		private bool _possedeOptionStatsAvActive;
		/// <summary>
		///     Possède l'option statistiques personnalisables active.
		/// </summary>
		private bool _possedeOptionStatsPersosActive;
		/// <summary>
		///     Possède l'option terminal de point de vente active.
		/// </summary>
		private bool _possedeOptionTPVActive;
		/// <summary>
		///     Possède l'option saisie déclaration active.
		/// </summary>
		private bool _possedeOptionSaisieDecActive;
		/// <summary>
		///     Possède plusieurs sociétés ?
		/// </summary>
		private bool _possedePlusieursSocietes;
		/// <summary>
		///     Possède des tarifs en fonction des transporteurs.
		/// </summary>
		private bool _possedeTarifsTransporteur;
		/// <summary>
		///     Id de l'établissement courant.
		/// </summary>
		private Guid _siteId;
		/// <summary>
		///     Type image fond.
		/// </summary>
		private int _typeImageFond;

		/// <summary>
		///    Possède le kit du PGI activé.
		/// </summary>
		private bool _possedeModuleERPActif;
        /// <summary>
        ///     Possède le module export de bilan commercial (actif).
        /// </summary>
        private bool _possedeModuleExportBilanCommercial;
		/// <summary>
		///		Date de travail courante.
		/// </summary>
		private DateTime _dateTravail;
		/// <summary>
		///		Identifiant de l'entreprise entrée à l'application.
		/// </summary>
		private Guid _societeEntreeAppliId;
        /// <summary>
        ///     Possède le module ISASITE AUTONOME actif.
        /// </summary>
        private bool _possedeModuleIsasiteAutonomeActif;
        /// <summary>
        ///     Possède le module LIASON ISAFIL actif.
        /// </summary>
        private bool _possedeModuleLiasonIsafilActif;
        /// <summary>
        ///     Possède le module TPV AUTONOME actif.
        /// </summary>
        private bool _possedeModuleTPVAutonomeActif;
        /// <summary>
        ///     Possède le module TPV BALANCE actif.
        /// </summary>
        private bool _possedeModuleTPVBalanceActif;
        /// <summary>
        ///     Possède le module Chorus Pro Actif
        /// </summary>
        private bool _possedeModuleChorusProActif;
		/// <summary>
		///		Possède le module "Mode hébergé SAAS".
		/// </summary>
		private bool _possedeModuleModeHebergeSAASActif;
		/// <summary>
		/// Définit l'activité de gestion courante
		/// </summary>
		private CommonCst.ActiviteEnum _activite;
		/// <summary>
		/// Définit s'il y a une migration de la licence obligatoire
		/// </summary>
		private bool _estMiseAJourLicenceObligatoire;
        /// <summary>
        ///     Possède l'entrepôt fiscal dématérialisé
        /// </summary>
        private bool _possedeEntrepotFiscalDematerialise;
        /// <summary>
        ///     Possède le module Campagne Emailing
        /// </summary>
        private bool _possedeModuleCampagneEmailing;
        /// <summary>
        ///     Le dossier est reconnu comme chez un tiers mainteneur LANLAVIK
        /// </summary>
        private bool _estTiersMainteneurLanlavik;
        /// <summary>
        ///     Possède le module TPV Reseau
        /// </summary>
        private bool _possedeModuleTPVReseau;
        /// <summary>
        ///     Possède le module d'Import\Export Connecteur
        /// </summary>
        private bool _possedeModuleConnecteurImportExport;
        /// <summary>
        ///     Possède le module Connecteur client
        /// </summary>
        private bool _possedeModuleConnecteurClient;
        /// <summary>
        ///   Possède l'option Licence ISACompta
        /// </summary>
        private bool _possedeLicenceIsaCompta;
        /// <summary>
        ///     Possède le module registre de caves autonome actif
        /// </summary>
        private bool _possedeModuleRegistreDeCaveAutonomeActif;
        /// <summary>
        ///     Possède le module registre de caves (multisites) actif
        /// </summary>
        private bool _possedeModuleRegistreDeCaveActif;

        #endregion

        #region Propriétés

        /// <summary>
        ///     Le logiciel courant est un logiciel viticole (lu sur le contexte du logiciel, InfosAppliUIContext).
        /// </summary>
        public bool EstLogicielViticole
        {
            get { return InfosAppliUIContext.DefaultContext.EstLogicielViticole; }
        }

        /// <summary>
        ///     Chemin du dossier de LANLAVIK Compta.
        /// </summary>
        public string CheminExeCompta
        {
            get
            {
                return _cheminExeCompta;
            }
            set
            {
              
                // The frozen check runs before the write, so a frozen instance is never changed
                // and raises no notification. Changes are made on a clone and handed to TryChange.
                // Every setter below follows the same pattern.
                CheckIsNotFrozen();
                _cheminExeCompta = value;
                // The string has to match the property name exactly, or bound controls will not
                // refresh.
                RaisePropertyChanged("CheminExeCompta");
            }
        }

        /// <summary>
        ///     Chemin des données de données.
        /// </summary>
        public string CheminPathData
        {
            get
            {
                return _cheminPathData;
            }
            set
            {
                   
                CheckIsNotFrozen();
                _cheminPathData = value;
                RaisePropertyChanged("CheminPathData");
            }
        }

        /// <summary>
        ///     Code du dossier.
        /// </summary>
        public string CodeDossier
        {
            get
            {
                return _codeDossier;
            }
            set
            {
                 
                CheckIsNotFrozen();
                _codeDossier = value;
                RaisePropertyChanged("CodeDossier");
            }
        }
        /// <summary>
        ///     Devise.
        /// </summary>
        public string Devise
        {
            get
            {
                return _devise;
            }
            set
            {
                      
                CheckIsNotFrozen();
                _devise = value;
                RaisePropertyChanged("Devise");
            }
        }
        /// <summary>
        ///     Est compatible avec la protection 2007.
        /// </summary>
        public bool EstCompatibleProtection2007
        {
            get
            {
                return _estCompatibleProtection2007;
            }
            set
            {
                     
                CheckIsNotFrozen();
                _estCompatibleProtection2007 = value;
                RaisePropertyChanged("EstCompatibleProtection2007");
            }
        }
        /// <summary>
        ///     Est l'option compteurs ouverte sur le site courant.
        /// </summary>
        public bool EstCompteursTicketParametresSiteCourant
        {
            get
            {
                return _estCompteursTicketParametresSiteCourant;
            }
            set
            {
         
                CheckIsNotFrozen();
                _estCompteursTicketParametresSiteCourant = value;
                RaisePropertyChanged("EstCompteursTicketParametresSiteCourant");
            }
        }
        /// <summary>
        ///     Est l'option compteurs ouverte sur au moins un site (site central ou autre site)
        /// </summary>
        public bool EstCompteursTicketParametresAuMoinsUnSite
        {
            get
            {
                return _estCompteursTicketParametresAuMoinsUnSite;
            }
            set
            {
                   
                CheckIsNotFrozen();
                _estCompteursTicketParametresAuMoinsUnSite = value;
                RaisePropertyChanged("EstCompteursTicketParametresAuMoinsUnSite");
            }
        }
        /// <summary>
        ///     Est en mode limité.
        /// </summary>
        public bool EstEnModeLimite
        {
            get
            {
                return _estEnModeLimite;
            }
            set
            {
                      
                CheckIsNotFrozen();
                _estEnModeLimite = value;
                RaisePropertyChanged("EstEnModeLimite");
            }
        }
        /// <summary>
        ///     Est le portugais.
        /// </summary>
        public bool EstPortugais
        {
            get
            {
                return _estPortugais;
            }
            set
            {
                  
                CheckIsNotFrozen();
                _estPortugais = value;
                RaisePropertyChanged("EstPortugais");
            }
        }
        /// <summary>
        ///     Est en réseau.
        /// </summary>
        public bool EstReseau
        {
            get
            {
                return _estReseau;
            }
            set
            {
                       
                CheckIsNotFrozen();
                _estReseau = value;
                RaisePropertyChanged("EstReseau");
            }
        }
        /// <summary>
        ///     Est sur un site central (uniquement en mulitsites)
        /// </summary>
        public bool EstSurUnSiteCentral
        {
            get
            {
                return _estSurUnSiteCentral;
            }
            set
            {
                        
                CheckIsNotFrozen();
                _estSurUnSiteCentral = value;
                RaisePropertyChanged("EstSurUnSiteCentral");
            }
        }
        /// <summary>
        ///     Est synchronisation avec site central obligatoire
        /// </summary>
        public bool EstSynchroAvecSiteCentralOblig
        {
            get
            {
                return _estSynchroAvecSiteCentralOblig;
            }
            set
            {
                         
                CheckIsNotFrozen();
                _estSynchroAvecSiteCentralOblig = value;
                RaisePropertyChanged("EstSynchroAvecSiteCentralOblig");
            }
        }
        /// <summary>
        ///     Le TPV a-t-il une caisse ouverte ?
        /// </summary>
        public bool EstTPVCaisseOuverte
        {
            get
            {
                return _estTPVCaisseOuverte;
            }
            set
            {
         
                CheckIsNotFrozen();
                _estTPVCaisseOuverte = value;
                RaisePropertyChanged("EstTPVCaisseOuverte");
            }
        }
        /// <summary>
        ///     Image de fond.
        /// </summary>
        public string ImageFond
        {
            get
            {
                return _imageFond;
            }
            set
            {
               
                CheckIsNotFrozen();
                _imageFond = value;
                RaisePropertyChanged("ImageFond");
            }
        }
        /// <summary>
        ///     Langue par défaut.
        /// </summary>
        public string LangueDefaut
        {
            get
            {
                return _langueDefaut;
            }
            set
            {
                  
                CheckIsNotFrozen();
                _langueDefaut = value;
                RaisePropertyChanged("LangueDefaut");
            }
        }
        /// <summary>
        ///     Nom de l'icone article.
        /// </summary>
        public string NomIconeArticle
        {
            get
            {
                return _nomIconeArticle;
            }
            set
            {
         
                CheckIsNotFrozen();
                _nomIconeArticle = value;
                RaisePropertyChanged("NomIconeArticle");
            }
        }
        /// <summary>
        ///     Notion cuvée.
        /// </summary>
        public string NotionCuvee
        {
            get
            {
                return _notionCuvee;
            }
            set
            {
                  
                CheckIsNotFrozen();
                _notionCuvee = value;
                RaisePropertyChanged("NotionCuvee");
            }
        }
        /// <summary>
        ///     Pays socité courante.
        /// </summary>
        public string PaysSocieteCourante
        {
            get
            {
                return _paysSocieteCourante;
            }
            set
            {
                   
                CheckIsNotFrozen();
                _paysSocieteCourante = value;
                RaisePropertyChanged("PaysSocieteCourante");
            }
        }
        /// <summary>
        ///     Possède la cuvée.
        /// </summary>
        public bool PossedeCuvee
        {
            get
            {
                return _possedeCuvee;
            }
            set
            {
                    
                CheckIsNotFrozen();
                _possedeCuvee = value;
                RaisePropertyChanged("PossedeCuvee");
            }
        }
        /// <summary>
        ///     Possède le module administratif viticole actif.
        /// </summary>
        public bool PossedeModuleAdministratifViticoleActif
        {
            get
            {
                return _possedeModuleAdministratifViticoleActif;
            }
            set
            {
         
                CheckIsNotFrozen();
                _possedeModuleAdministratifViticoleActif = value;
                RaisePropertyChanged("PossedeModuleAdministratifViticoleActif");
            }
        }
        /// <summary>
        ///     Possède le module LIASON ISAFIL actif.
        /// </summary>
        public bool PossedeModuleLiasonIsafilActif
        {
            get
            {
                return _possedeModuleLiasonIsafilActif;
            }
            set
            {
      
                CheckIsNotFrozen();
                _possedeModuleLiasonIsafilActif = value;
                RaisePropertyChanged("PossedeModuleLiasonIsafilActif");
            }
        }
        /// <summary>
        ///     Possède le module Achat sur les commandes résa primeur.
        /// </summary>
        public bool PossedeModuleBCResaPrimActif
        {
            get
            {
                return _possedeModuleBCResaPrimActif;
            }
            set
            {
           
                CheckIsNotFrozen();
                _possedeModuleBCResaPrimActif = value;
                RaisePropertyChanged("PossedeModuleBCResaPrimActif");
            }
        }
        /// <summary>
        ///     Possède le module bons de livraisons.
        /// </summary>
        public bool PossedeModuleBLActif
        {
            get
            {
                return _possedeModuleBLActif;
            }
            set
            {
          
                CheckIsNotFrozen();
                _possedeModuleBLActif = value;
                RaisePropertyChanged("PossedeModuleBLActif");
            }
        }
        /// <summary>
        ///     Posséde le module devis.
        /// </summary>
        public bool PossedeModuleDevisActif
        {
            get
            {
                return _possedeModuleDevisActif;
            }
            set
            {
            
                CheckIsNotFrozen();
                _possedeModuleDevisActif = value;
                RaisePropertyChanged("PossedeModuleDevisActif");
            }
        }
        /// <summary>
        ///     Possède le module effervescent actif.
        /// </summary>
        public bool PossedeModuleEffervescentsActif
        {
            get
            {
                return _possedeModuleEffervescentsActif;
            }
            set
            {
             
                CheckIsNotFrozen();
                _possedeModuleEffervescentsActif = value;
                RaisePropertyChanged("PossedeModuleEffervescentsActif");
            }
        }
        /// <summary>
        ///     Possède le module entretiens.
        /// </summary>
        public bool PossedeModuleEntretiensActif
        {
            get
            {
                return _possedeModuleEntretiensActif;
            }
            set
            {
           
                CheckIsNotFrozen();
                _possedeModuleEntretiensActif = value;
                RaisePropertyChanged("PossedeModuleEntretiensActif");
            }
        }
        /// <summary>
        ///     Possède le module expéditions.
        /// </summary>
        public bool PossedeModuleExpeditionsActif
        {
            get
            {
                return _possedeModuleExpeditionsActif;
            }
            set
            {
        
                CheckIsNotFrozen();
                _possedeModuleExpeditionsActif = value;
                RaisePropertyChanged("PossedeModuleExpeditionsActif");
            }
        }
        /// <summary>
        ///     Possède le module GRC.
        /// </summary>
        public bool PossedeModuleGRCActif
        {
            get
            {
                return _possedeModuleGRCActif;
            }
            set
            {
         
                CheckIsNotFrozen();
                _possedeModuleGRCActif = value;
                RaisePropertyChanged("PossedeModuleGRCActif");
            }
        }
        /// <summary>
        ///     Possède le module multi-sociétés.
        /// </summary>
        public bool PossedeModuleMultiSocActif
        {
            get
            {
                return _possedeModuleMultiSocActif;
            }
            set
            {
            
                CheckIsNotFrozen();
                _possedeModuleMultiSocActif = value;
                RaisePropertyChanged("PossedeModuleMultiSocActif");
            }
        }
        /// <summary>
        ///     Possède le module pile de barrique.
        /// </summary>
        public bool PossedeModulePileBarriques
        {
            get
            {
                return _possedeModulePileBarriques;
            }
            set
            {
                   
                CheckIsNotFrozen();
                _possedeModulePileBarriques = value;
                RaisePropertyChanged("PossedeModulePileBarriques");
            }
        }
        /// <summary>
        ///     Possède le module des représentants.
        /// </summary>
        public bool PossedeModuleRepresentantsActif
        {
            get
            {
                return _possedeModuleRepresentantsActif;
            }
            set
            {
            
                CheckIsNotFrozen();
                _possedeModuleRepresentantsActif = value;
                RaisePropertyChanged("PossedeModuleRepresentantsActif");
            }
        }
        /// <summary>
        ///     Possède le module des stocks.
        /// </summary>
        public bool PossedeModuleStocksActif
        {
            get
            {
                return _possedeModuleStocksActif;
            }
            set
            {
             
                CheckIsNotFrozen();
                _possedeModuleStocksActif = value;
                RaisePropertyChanged("PossedeModuleStocksActif");
            }
        }
        /// <summary>
        ///     Possède le module travaux et planning.
        /// </summary>
        public bool PossedeModuleTravPlanningActif
        {
            get
            {
                return _possedeModuleTravPlanningActif;
            }
            set {
                 
                CheckIsNotFrozen();
                _possedeModuleTravPlanningActif = value;
                RaisePropertyChanged("PossedeModuleTravPlanningActif");
            }
        }
        /// <summary>
        ///     Possède l'option achat active.
        /// </summary>
        public bool PossedeOptionAchatActive
        {
            get
            {
                return _possedeOptionsAchatActive;
            }
            set
            {
        
                CheckIsNotFrozen();
                _possedeOptionsAchatActive = value;
                RaisePropertyChanged("PossedeOptionAchatActive");
            }
        }
        /// <summary>
        ///     Possède l'option apporteurs active.
        /// </summary>
        public bool PossedeOptionApporteursActive
        {
            get
            {
                return _possedeOptionApporteursActive;
            }
            set
            {
                  
                CheckIsNotFrozen();
                _possedeOptionApporteursActive = value;
                RaisePropertyChanged("PossedeOptionApporteursActive");
            }
        }
        /// <summary>
        ///     Possède l'option code barre et étiqq. SSCC active.
        /// </summary>
        public bool PossedeOptionCodeBarreEtiqSSCCActive
        {
            get
            {
                return _possedeOptionCodeBarreEtiqSSCCActive;
            }
            set
            {
             
                CheckIsNotFrozen();
                _possedeOptionCodeBarreEtiqSSCCActive = value;
                RaisePropertyChanged("PossedeOptionCodeBarreEtiqSSCCActive");
            }
        }
        /// <summary>
        ///     Possède l'option facturation rapide active
        /// </summary>
        public bool PossedeOptionFacturationRapideActive
        {
            get
            {
                return _possedeOptionFacturationRapideActive;
            }
            set
            {
             
                CheckIsNotFrozen();
                _possedeOptionFacturationRapideActive = value;
                RaisePropertyChanged("PossedeOptionFacturationRapideActive");
            }
        }
        /// <summary>
        ///     Possède l'option gestion des consignes active.
        /// </summary>
        public bool PossedeOptionGestionConsignesActive
        {
            get
            {
                return _possedeOptionGestionConsignesActive;
            }
            set
            {
            
                CheckIsNotFrozen();
                _possedeOptionGestionConsignesActive = value;
                RaisePropertyChanged("PossedeOptionGestionConsignesActive");
            }
        }
        /// <summary>
        ///     Possède l'option gestion des droits.
        /// </summary>
        public bool PossedeOptionGestionDroits
        {
            get
            {
                return _possedeOptionGestionDroits;
            }
            set
            {
                 
                CheckIsNotFrozen();
                _possedeOptionGestionDroits = value;
                RaisePropertyChanged("PossedeOptionGestionDroits");
            }
        }
        /// <summary>
        ///     Possède l'option gestion des OP active.
        /// </summary>
        public bool PossedeOptionGestionOPActive
        {
            get
            {
                return _possedeOptionGestionOPActive;
            }
            set
            {
              
                CheckIsNotFrozen();
                _possedeOptionGestionOPActive = value;
                RaisePropertyChanged("PossedeOptionGestionOPActive");
            }
        }
        /// <summary>
        ///     Possède l'option intégration ISASITE active.
        /// </summary>
        public bool PossedeOptionIsasiteActive
        {
            get
            {
                return _possedeOptionIsasiteActive;
            }
            set
            {
           
                CheckIsNotFrozen();
                _possedeOptionIsasiteActive = value;
                RaisePropertyChanged("PossedeOptionIsasiteActive");
            }
        }
        /// <summary>
        ///     Possède l'option intégration ISASITE MOBILE active.
        /// </summary>
        public bool PossedeOptionIsasiteMobileActive
        {
            get
            {
                return _possedeOptionIsasiteMobileActive;
            }
            set
            {
                     
                CheckIsNotFrozen();
                _possedeOptionIsasiteMobileActive = value;
                RaisePropertyChanged("PossedeOptionIsasiteMobileActive");
            }
        }
        /// <summary>
        ///     Possède l'option liaison registre Champenois active.
        /// </summary>
        public bool PossedeOptionLiaisonRegChampenoisActive
        {
            get
            {
                return _possedeOptionLiaisonRegChampenoisActive;
            }
            set
            {
       
                CheckIsNotFrozen();
                _possedeOptionLiaisonRegChampenoisActive = value;
                RaisePropertyChanged("PossedeOptionLiaisonRegChampenoisActive");
            }
        }
        /// <summary>
        ///     Possède l'option mulitcompteurs active.
        /// </summary>
        public bool PossedeOptionMultiCompteursActive
        {
            get
            {
                return _possedeOptionMultiCompteursActive;
            }
            set
            {
         
                CheckIsNotFrozen();
                _possedeOptionMultiCompteursActive = value;
                RaisePropertyChanged("PossedeOptionMultiCompteursActive");
            }
        }
        /// <summary>
        ///     Possède l'option ordre de fabrication active.
        /// </summary>
        public bool PossedeOptionOrdreFabricationActive
        {
            get
            {
                return _possedeOptionOrdreFabricationActive;
            }
            set
            {
              
                CheckIsNotFrozen();
                _possedeOptionOrdreFabricationActive = value;
                RaisePropertyChanged("PossedeOptionOrdreFabricationActive");
            }
        }
        /// <summary>
        ///     Possède l'option pocket eta active.
        /// </summary>
        public bool PossedeOptionPocketETAActive
        {
            get
            {
                return _possedeOptionPocketETAActive;
            }
            set
            {
               
                CheckIsNotFrozen();
                _possedeOptionPocketETAActive = value;
                RaisePropertyChanged("PossedeOptionPocketETAActive");
            }
        }
        /// <summary>
        ///     Possède l'option poste de consultation active.
        /// </summary>
        public bool PossedeOptionPosteConsultActive
        {
            get
            {
                return _possedeOptionPosteConsultActive;
            }
            set
            {
      
                CheckIsNotFrozen();
                _possedeOptionPosteConsultActive = value;
                RaisePropertyChanged("PossedeOptionPosteConsultActive");
            }
        }
        /// <summary>
        ///     Possède l'option saisie déclaration active.
        /// </summary>
        public bool PossedeOptionSaisieDecActive
        {
            get
            {
                return _possedeOptionSaisieDecActive;
            }
            set
            {
       
                CheckIsNotFrozen();
                _possedeOptionSaisieDecActive = value;
                RaisePropertyChanged("PossedeOptionSaisieDecActive");
            }
        }
        /// <summary>
        ///     Possède l'option statistiques avancées active.
        /// </summary>
        public bool PossedeOptionStatsAvActive
        {
            get
            {
                return _possedeOptionStatsAvActive;
            }
            set
            {
               
                CheckIsNotFrozen();
                _possedeOptionStatsAvActive = value;
                RaisePropertyChanged("PossedeOptionStatsAvActive");
            }
        }
        /// <summary>
        ///     Possède l'option statistiques personnalisables active.
        /// </summary>
        public bool PossedeOptionStatsPersosActive
        {
            get
            {
                return _possedeOptionStatsPersosActive;
            }
            set
            {
         
                CheckIsNotFrozen();
                _possedeOptionStatsPersosActive = value;
                RaisePropertyChanged("PossedeOptionStatsPersosActive");
            }
        }
        /// <summary>
        ///     Possède l'option terminal de point de vente active.
        /// </summary>
        public bool PossedeOptionTPVActive
        {
            get
            {
                return _possedeOptionTPVActive;
            }
            set
            {
                      
                CheckIsNotFrozen();
                _possedeOptionTPVActive = value;
                RaisePropertyChanged("PossedeOptionTPVActive");
            }
        }
        /// <summary>
        ///     Possède plusieurs sociétés ?
        /// </summary>
        public bool PossedePlusieursSocietes
        {
            get
            {
                return _possedePlusieursSocietes;
            }
            set
            {
              
                CheckIsNotFrozen();
                _possedePlusieursSocietes = value;
                RaisePropertyChanged("PossedePlusieursSocietes");
            }
        }
        /// <summary>
        ///     Possède des tarifs en fonction des transporteurs.
        /// </summary>
        public bool PossedeTarifsTransporteur
        {
            get
            {
                return _possedeTarifsTransporteur;
            }
            set
            {
              
                CheckIsNotFrozen();
                _possedeTarifsTransporteur = value;
                RaisePropertyChanged("PossedeTarifsTransporteur");
            }
        }
        /// <summary>
        ///     Id de l'établissement courant.
        /// </summary>
        public Guid SiteId
        {
            get
            {
                return _siteId;
            }
            set
            {
                 
                CheckIsNotFrozen();
                _siteId = value;
                RaisePropertyChanged("SiteId");
            }
        }
        /// <summary>
        ///     Type image fond.
        /// </summary>
        public int TypeImageFond
        {
            get
            {
                return _typeImageFond;
            }
            set
            {
          
                CheckIsNotFrozen();
                _typeImageFond = value;
                RaisePropertyChanged("TypeImageFond");
            }
        }
        /// <summary>
        ///     Possède le kit du PGI activé.
        /// </summary>
        public bool PossedeModuleERPActif
        {
            get
            {
                return _possedeModuleERPActif;
            }
            set
            {
          
                CheckIsNotFrozen();
                _possedeModuleERPActif = value;
                RaisePropertyChanged("PossedeModuleERPActif");
            }
        }
        /// <summary>
        ///     Possède le module export de bilan commercial (actif).
        /// </summary>
        public bool PossedeModuleExportBilanCommercial
        {
            get
            {
                return _possedeModuleExportBilanCommercial;
            }
            set
            {
             
                CheckIsNotFrozen();
                _possedeModuleExportBilanCommercial = value;
                RaisePropertyChanged("PossedeModuleExportBilanCommercial");
            }
        }

               /// <summary>
		///		Date de travail courante.
		/// </summary>
		public DateTime DateTravail
		{
			get
			{
				return _dateTravail;
			}
			set
			{
				   
				CheckIsNotFrozen();
				_dateTravail = value;
				RaisePropertyChanged("DateTravail");
			}
		}
		/// <summary>
		///		Identifiant de l'entreprise entrée à l'application.
		/// </summary>
		public Guid SocieteEntreeAppliId
		{
			get
			{
				return _societeEntreeAppliId;
			}
			set
			{
				   
				CheckIsNotFrozen();
				_societeEntreeAppliId = value;
				RaisePropertyChanged("SocieteEntreeAppliId");
			}
		}
		/// <summary>
        ///     Possède le module ISASITE AUTONOME actif.
        /// </summary>
        public bool PossedeModuleIsasiteAutonomeActif
        {
            get
            {
                return _possedeModuleIsasiteAutonomeActif;
            }
            set
            {
               
                CheckIsNotFrozen();
                _possedeModuleIsasiteAutonomeActif = value;
                RaisePropertyChanged("PossedeModuleIsasiteAutonomeActif");
            }
        }
        /// <summary>
        ///     Possède le module TPV AUTONOME actif.
        /// </summary>
        public bool PossedeModuleTPVAutonomeActif
        {
            get
            {
                return _possedeModuleTPVAutonomeActif;
            }
            set
            {
             
                CheckIsNotFrozen();
                _possedeModuleTPVAutonomeActif = value;
                RaisePropertyChanged("PossedeModuleTPVAutonomeActif");
            }
        }
        /// <summary>
        ///     Possède le module TPV BALANCE actif.
        /// </summary>
        public bool PossedeModuleTPVBalanceActif
        {
            get
            {
                return _possedeModuleTPVBalanceActif;
            }
            set
            {
                  
                CheckIsNotFrozen();
                _possedeModuleTPVBalanceActif = value;
                RaisePropertyChanged("PossedeModuleTPVBalanceActif");
            }
        }
        /// <summary>
        ///     Possède le module Chorus Pro Actif
        /// </summary>
        public bool PossedeModuleChorusProActif
        {
            get
            {
                return _possedeModuleChorusProActif;
            }
            set
            {
                       
                CheckIsNotFrozen();
                _possedeModuleChorusProActif = value;
                RaisePropertyChanged("PossedeModuleChorusProActif");
            }
        }
		/// <summary>
		///		Possède le module "Mode hébergé SAAS".
		/// </summary>
		public bool PossedeModuleModeHebergeSAASActif
		{
			get
			{
				return _possedeModuleModeHebergeSAASActif;
			}
			set
			{
					   
				CheckIsNotFrozen();
				_possedeModuleModeHebergeSAASActif = value;
				RaisePropertyChanged("PossedeModuleModeHebergeSAASActif");
			}
		}
		/// <summary>
		/// Définit l'activité de gestion courante
		/// </summary>
		public CommonCst.ActiviteEnum Activite
		{
			get
			{
				return _activite;
			}
			set
			{
				   
				CheckIsNotFrozen();
				_activite = value;
				RaisePropertyChanged("Activite");
			}
		}
		/// <summary>
		/// Définit s'il y a une migration de la licence obligatoire
		/// </summary>
		public bool EstMiseAJourLicenceObligatoire
		{
			get
			{
				return _estMiseAJourLicenceObligatoire;
			}
			set
			{
				   
				CheckIsNotFrozen();
				_estMiseAJourLicenceObligatoire = value;
				RaisePropertyChanged("EstMiseAJourLicenceObligatoire");
			}
		}

        /// <summary>
        ///     Possède l'entrepôt fiscal dématérialisé
        /// </summary>
        public bool PossedeEntrepotFiscalDematerialise
        {
            get
            {
                return _possedeEntrepotFiscalDematerialise;
            }
            set
            {
                        
                CheckIsNotFrozen();
                _possedeEntrepotFiscalDematerialise = value;
                RaisePropertyChanged("PossedeEntrepotFiscalDematerialise");
            }
        }


        /// <summary>
        /// Possède le module Campagne Emailing
        /// </summary>
        public bool PossedeModuleCampagneEmailing
        {
            get
            {
                return _possedeModuleCampagneEmailing;
            }
            set
            {
             
                CheckIsNotFrozen();
                _possedeModuleCampagneEmailing = value;
                RaisePropertyChanged("PossedeModuleCampagneEmailing");
            }
        }

        /// <summary>
        /// This flag is true only when the customer data service said so during the last successful
        /// check, and false otherwise.
        /// </summary>
        public bool EstTiersMainteneurLanlavik
        {
            get
            {
                return _estTiersMainteneurLanlavik;
            }
            set
            {
         
                CheckIsNotFrozen();
                _estTiersMainteneurLanlavik = value;
                RaisePropertyChanged("EstTiersMainteneurLanlavik");
            }
        }


        /// <summary>
        /// Possède le module TPV Reseau
        /// </summary>
        public bool PossedeModuleTPVReseau
        {
            get
            {
                return _possedeModuleTPVReseau;
            }
            set
            {
               
                CheckIsNotFrozen();
                _possedeModuleTPVReseau = value;
                RaisePropertyChanged("PossedeModuleTPVReseau");
            }
        }

        /// <summary>
        /// Possède le module d'Import\Export Connecteur
        /// </summary>
        public bool PossedeModuleConnecteurImportExport
        {
            get
            {
                return _possedeModuleConnecteurImportExport;
            }
            set
            {
                CheckIsNotFrozen();
                _possedeModuleConnecteurImportExport = value;
                RaisePropertyChanged("PossedeModuleConnecteurImportExport");
            }
        }

        /// <summary>
        /// Possède le module Connecteur client
        /// </summary>
        public bool PossedeModuleConnecteurClient
        {
            get
            {
                return _possedeModuleConnecteurClient;
            }
            set
            {
                CheckIsNotFrozen();
                _possedeModuleConnecteurClient = value;
                RaisePropertyChanged("PossedeModuleConnecteurClient");
            }
        }

        /// <summary>
        ///   Possède l'option Licence ISACompta
        /// </summary>
        public bool PossedeLicenceIsaCompta
        {
            get
            {
                return _possedeLicenceIsaCompta;
            }
            set
            {
                CheckIsNotFrozen();
                _possedeLicenceIsaCompta = value;
                RaisePropertyChanged("PossedeLicenceIsaCompta");
            }
        }

        /// <summary>
        ///     Possède le module registre de caves autonome actif
        /// </summary>
        public bool PossedeModuleRegistreDeCaveAutonomeActif
        {
            get
            {
                return _possedeModuleRegistreDeCaveAutonomeActif;
            }
            set
            {
                CheckIsNotFrozen();
                _possedeModuleRegistreDeCaveAutonomeActif = value;
                RaisePropertyChanged("PossedeModuleRegistreDeCaveAutonomeActif");
            }
        }

        /// <summary>
        ///     Possède le module registre de caves (multisites) actif
        /// </summary>
        public bool PossedeModuleRegistreDeCaveActif
        {
            get
            {
                return _possedeModuleRegistreDeCaveActif;
            }
            set
            {
                CheckIsNotFrozen();
                _possedeModuleRegistreDeCaveActif = value;
                RaisePropertyChanged("PossedeModuleRegistreDeCaveActif");
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// With no arguments, booleans start false, strings null, Guid fields Guid.Empty,
        /// DateTravail DateTime.MinValue and Activite its default enum value, until an update
        /// method fills them.
        /// </summary>
        public InfosDossierUIContext()
		{
		}

		#endregion


		#region UIContextBase

		/// <summary>
		/// Every field has to be copied here. Clone is used by every update method, so a field left
		/// out would come back at its default after any update. New fields must be added both here
		/// and in the field list. base.Assign runs last so the base class copies its own state
		/// after this class's state.
		/// </summary>
		protected override void Assign( InfosDossierUIContext source )
		{
			_cheminExeCompta = source._cheminExeCompta;
			_cheminPathData = source._cheminPathData;
			_codeDossier = source._codeDossier;
			_devise = source._devise;
			_estCompatibleProtection2007 = source._estCompatibleProtection2007;
			_estCompteursTicketParametresAuMoinsUnSite = source._estCompteursTicketParametresAuMoinsUnSite;
			_estCompteursTicketParametresSiteCourant = source._estCompteursTicketParametresSiteCourant;
			_estEnModeLimite = source._estEnModeLimite;
			_estPortugais = source._estPortugais;
			_estReseau = source._estReseau;
			_estSurUnSiteCentral = source._estSurUnSiteCentral;
			_estSynchroAvecSiteCentralOblig = source._estSynchroAvecSiteCentralOblig;
			_estTPVCaisseOuverte = source._estTPVCaisseOuverte;
			_imageFond = source._imageFond;
			_langueDefaut = source._langueDefaut;
			_nomIconeArticle = source._nomIconeArticle;
			_notionCuvee = source._notionCuvee;
			_paysSocieteCourante = source._paysSocieteCourante;
			_possedeModuleAdministratifViticoleActif = source._possedeModuleAdministratifViticoleActif;
			_possedeModuleBCResaPrimActif = source._possedeModuleBCResaPrimActif;
			_possedeModuleBLActif = source._possedeModuleBLActif;
			_possedeModuleDevisActif = source._possedeModuleDevisActif;
			_possedeModuleEffervescentsActif = source._possedeModuleEffervescentsActif;
			_possedeModuleEntretiensActif = source._possedeModuleEntretiensActif;
			_possedeModuleExpeditionsActif = source._possedeModuleExpeditionsActif;
			_possedeModuleGRCActif = source._possedeModuleGRCActif;
			_possedeModuleMultiSocActif = source._possedeModuleMultiSocActif;
			_possedeModulePileBarriques = source._possedeModulePileBarriques;
			_possedeModuleRepresentantsActif = source._possedeModuleRepresentantsActif;
			_possedeModuleStocksActif = source._possedeModuleStocksActif;
			_possedeModuleTravPlanningActif = source._possedeModuleTravPlanningActif;
			_possedeOptionCodeBarreEtiqSSCCActive = source._possedeOptionCodeBarreEtiqSSCCActive;
			_possedeOptionFacturationRapideActive = source._possedeOptionFacturationRapideActive;
			_possedeOptionGestionConsignesActive = source._possedeOptionGestionConsignesActive;
			_possedeOptionGestionDroits = source._possedeOptionGestionDroits;
			_possedeOptionGestionOPActive = source._possedeOptionGestionOPActive;
			_possedeOptionIsasiteActive = source._possedeOptionIsasiteActive;
			_possedeOptionIsasiteMobileActive = source._possedeOptionIsasiteMobileActive;
			_possedeOptionLiaisonRegChampenoisActive = source._possedeOptionLiaisonRegChampenoisActive;
			_possedeOptionMultiCompteursActive = source._possedeOptionMultiCompteursActive;
			_possedeOptionPocketETAActive = source._possedeOptionPocketETAActive;
			_possedeOptionPosteConsultActive = source._possedeOptionPosteConsultActive;
			_possedeOptionsAchatActive = source._possedeOptionsAchatActive;
			_possedeOptionSaisieDecActive = source._possedeOptionSaisieDecActive;
			_possedeOptionStatsAvActive = source._possedeOptionStatsAvActive;
			_possedeOptionStatsPersosActive = source._possedeOptionStatsPersosActive;
			_possedeOptionTPVActive = source._possedeOptionTPVActive;
			_possedePlusieursSocietes = source._possedePlusieursSocietes;
			_possedeTarifsTransporteur = source._possedeTarifsTransporteur;
			_siteId = source._siteId;
			_typeImageFond = source._typeImageFond;

			_possedeModuleERPActif = source._possedeModuleERPActif;
			_possedeModuleExportBilanCommercial = source._possedeModuleExportBilanCommercial;
			_possedeCuvee = source._possedeCuvee;
			_possedeOptionApporteursActive = source._possedeOptionApporteursActive;
			_possedeOptionOrdreFabricationActive = source._possedeOptionOrdreFabricationActive;
			_dateTravail = source._dateTravail;
			_societeEntreeAppliId = source._societeEntreeAppliId;
			_possedeModuleIsasiteAutonomeActif = source._possedeModuleIsasiteAutonomeActif;
			_possedeModuleLiasonIsafilActif = source._possedeModuleLiasonIsafilActif;
			_possedeModuleTPVAutonomeActif = source._possedeModuleTPVAutonomeActif;
			_possedeModuleTPVBalanceActif = source._possedeModuleTPVBalanceActif;
			_activite = source._activite;
			_estMiseAJourLicenceObligatoire = source._estMiseAJourLicenceObligatoire;
            _possedeEntrepotFiscalDematerialise = source._possedeEntrepotFiscalDematerialise;
            _possedeModuleCampagneEmailing = source._possedeModuleCampagneEmailing;
            _estTiersMainteneurLanlavik = source._estTiersMainteneurLanlavik;
            _possedeModuleTPVReseau = source._possedeModuleTPVReseau;
            _possedeLicenceIsaCompta = source._possedeLicenceIsaCompta;
            _possedeModuleConnecteurImportExport = source._possedeModuleConnecteurImportExport;
            _possedeModuleConnecteurClient = source._possedeModuleConnecteurClient;
            _possedeModuleRegistreDeCaveAutonomeActif = source._possedeModuleRegistreDeCaveAutonomeActif;
            _possedeModuleRegistreDeCaveActif = source._possedeModuleRegistreDeCaveActif;
			_possedeModuleChorusProActif = source._possedeModuleChorusProActif;
			_possedeModuleModeHebergeSAASActif = source._possedeModuleModeHebergeSAASActif;
			// The base state is copied after the fields of this class.
			base.Assign( source );
		}

		#endregion

		#region Méthodes

		/// <summary>
		///     Notifier que les droits ont été modifié.
		/// </summary>
		public static void NotifierDroitsModifies()
		{
				// This is static: rights are rebuilt by the rights manager for the whole
				// application, not for this instance.
				ManagerDroitsGC.MettreAJourDroits();
		}

		/// <summary>
		///		Met à jour l'entreprise d'entrée dans l'application.
		/// </summary>
		public bool MettreAJourSocieteEntreeApplication(Guid societeId)
		{
				// The result of TryChange is returned so the caller knows whether the new company
				// was accepted.
				var nouveauContexte = Clone();
				nouveauContexte.SocieteEntreeAppliId = societeId;
				return TryChange(nouveauContexte);
		}

		public void MettreAJourNbEntreprisesDossier(int nbEntreprisesDossier)
		{
				var nouveauContexte = Clone();
				// Only a count above one counts as several companies. A count of 0 or 1 gives
				// false, and a negative count also gives false.
				nouveauContexte.PossedePlusieursSocietes = nbEntreprisesDossier > 1;
				TryChange(nouveauContexte);
		}

		public void MettreAJourPaysEntrepriseEntreeApplication(string paysEntreprise)
		{
			var nouveauContexte = Clone();
			nouveauContexte.PaysSocieteCourante = paysEntreprise;
			TryChange(nouveauContexte);
		}

		/// <summary>
		/// Only the settings carried by the interop object are copied. Module flags, activity,
		/// working date, entry company and maintainer status keep their current values. This is the
		/// same field set that ContexteVersInfosDossierInterop writes, so a round trip keeps them.
		/// A null argument throws before anything changes.
		/// </summary>
		public bool MettreAJourDepuisInfosInterop( Lanlavik.GC.Common.Interop.InfosDossierInterop infosDossierInterop )
		{
			var nouveauContexte = Clone();
			nouveauContexte.CodeDossier = infosDossierInterop.CodeDossier;
			nouveauContexte.Devise = infosDossierInterop.Devise;
			nouveauContexte.EstCompatibleProtection2007 = infosDossierInterop.EstCompatibleProtection2007;
			nouveauContexte.EstCompteursTicketParametresSiteCourant = infosDossierInterop.EstCompteursTicketParametresSiteCourant;
			nouveauContexte.EstCompteursTicketParametresAuMoinsUnSite = infosDossierInterop.EstCompteursTicketParametresAuMoinsUnSite;
			nouveauContexte.EstEnModeLimite = infosDossierInterop.EstEnModeLimite;
			nouveauContexte.EstPortugais = infosDossierInterop.EstPortugais;
			nouveauContexte.EstReseau = infosDossierInterop.EstReseau;
			nouveauContexte.EstSurUnSiteCentral = infosDossierInterop.EstSurUnSiteCentral;
			nouveauContexte.EstSynchroAvecSiteCentralOblig = infosDossierInterop.EstSynchroAvecSiteCentralOblig;
			nouveauContexte.EstTPVCaisseOuverte = infosDossierInterop.EstTPVCaisseOuverte;
			nouveauContexte.ImageFond = infosDossierInterop.ImageFond;
			nouveauContexte.LangueDefaut = infosDossierInterop.LangueDefaut;
			nouveauContexte.NomIconeArticle = infosDossierInterop.NomIconeArticle;
			nouveauContexte.NotionCuvee = infosDossierInterop.NotionCuvee;
			nouveauContexte.PaysSocieteCourante = infosDossierInterop.PaysSocieteCourante;
			nouveauContexte.PossedeCuvee = infosDossierInterop.PossedeCuvee;
			nouveauContexte.PossedePlusieursSocietes = infosDossierInterop.PossedePlusieursSocietes;
			nouveauContexte.PossedeTarifsTransporteur = infosDossierInterop.PossedeTarifsTransporteur;
			nouveauContexte.SiteId = infosDossierInterop.SiteId;
			nouveauContexte.TypeImageFond = infosDossierInterop.TypeImageFond;
			nouveauContexte.CheminExeCompta = infosDossierInterop.CheminExeCompta;
			nouveauContexte.CheminPathData = infosDossierInterop.CheminPathData;

			// All of these fields are submitted together in one change.
			return TryChange(nouveauContexte);
		}

		public void MettreAJourEtatCaisse( bool estCaisseOuverte )
		{
			var nouveauContexte = Clone();
			nouveauContexte.EstTPVCaisseOuverte = estCaisseOuverte;
			TryChange(nouveauContexte);
		}

        public void MettreAJourPossedeCuvee(bool estCuveeActive)
        {
          var nouveauContexte = Clone();
          nouveauContexte.PossedeCuvee = estCuveeActive;
          TryChange(nouveauContexte);
        }

        public void MettreAJourPossedeEntrepotFiscalDematerialise(bool estDemat)
        {
            var nouveauContexte = Clone();
            nouveauContexte.PossedeEntrepotFiscalDematerialise = estDemat ;
            TryChange(nouveauContexte);
        }

        public void VerifierEntrFiscDemat()
        {
            BusinessResult<bool> result = ServiceProviderHelper<IEntreeApplicationService>.Instance.VerifierEntrFiscDemat();
            // Whatever value the service result holds is passed straight through, without checking
            // IsSuccess.
            MettreAJourPossedeEntrepotFiscalDematerialise(result.Value);
        }

		/// <summary>
		///		Met à jour la date de travail.
		/// </summary>		
		public void MettreAJourDateTravail(DateTime dateTravail)
		{
			// When the date is unchanged, no clone is made and no change is submitted, so
			// listeners see nothing.
			if (this.DateTravail != dateTravail)
			{
				var nouveauContexte = Clone();
				nouveauContexte.DateTravail = dateTravail;
				TryChange(nouveauContexte);
			}
		}

		/// <summary>
		/// Initialiser les modules et notifier les droits.
		/// </summary>
		public BusinessResult MettreAJourModulesEtNotifierDroits()
		{
			// Both the refresh and the rights notification depend on this call succeeding.
			BusinessResult<Dictionary<string, bool>> resultModules = ServiceProviderHelper<IProtectionService>.Instance.ObtenirModules();
			if (resultModules.IsSuccess)
			{
				// The licence's module codes are copied into a new list, so adding to it further
				// down never touches the installed licence itself. This line assumes the installed
				// licence is an InstalledLicenceBase; any other type makes the cast throw.
				IList<string> modulesLicence = ((InstalledLicenceBase)ClientContext.Current.InstalledLicence).Modules.Select(m => m.Code).ToList();

				// The Champagne flag comes from whether the Champagne cellar-register key is
				// present in the dictionary returned by the protection service. The bool value
				// stored under that key is not read here.
				MettreAJourModulesDisponibles(resultModules.Value, modulesLicence, resultModules.Value.ContainsKey(CommonCst.Protection2013.ModulesLibres.LiasonRegistreCaveChampenois));
				// Rights are recalculated only after the new module flags have been submitted, so
				// the rights manager reads the updated state.
				NotifierDroitsModifies();
			}
			// The service result goes back to the caller even when it failed. On failure no module
			// flag changes and rights are not notified, so the context keeps its previous modules.
			return resultModules;
		}

		public void VerifierTiersMainteneur()
		{
			// The value defaults to false. It stays false when the call fails or the response is
			// null.
			bool estTiersMainteneur = false;
			try
			{
				// The binding is built in code, so no client configuration file is needed.
				// TransportWithMessageCredential runs over HTTPS and sends the user name and
				// password inside the message. For that reason the transport itself carries no
				// client credential.
				WSHttpBinding bind = new WSHttpBinding();
				bind.Name = "WSHttpBinding_ICustomerDataServiceV1";
				bind.Security.Mode = SecurityMode.TransportWithMessageCredential;
				bind.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
				bind.Security.Message.ClientCredentialType = MessageCredentialType.UserName;
				EndpointAddress endPoint = new EndpointAddress( "https://customerdataservice.example/CustomerDataServiceV1.svc" );
				// The using block closes the client when it is done. A WCF client on a faulted
				// channel can throw while being disposed, and that exception is also swallowed by
				// the catch below.
				using (CustomerDataServiceV1Client client = new CustomerDataServiceV1Client(bind, endPoint))
				{
					client.ClientCredentials.UserName.UserName = CommonCst.WebServices.UtilisateurDSI;
					client.ClientCredentials.UserName.Password = CommonCst.WebServices.MdpDSI;
					GetTiersMainteneursRequestV1 requestGetTiersMainteneurs = new GetTiersMainteneursRequestV1
					{
						ClientId = ClientContext.Current.ClientId,
						ApplicationCode = CommonCst.Updater_CodeAppli,
						ApplicationVersion = new Version(InfosAppliUIContext.VersionMajeure)
					};
					// This is a synchronous network call, so the calling thread blocks until it
					// returns or fails.
					GetTiersMainteneursResponseV1 reponseTiersMainteneur = client.GetTiersMainteneurs(requestGetTiersMainteneurs);
					// A null response counts as not a third-party maintainer.
					if (reponseTiersMainteneur != null)
					{
						estTiersMainteneur = reponseTiersMainteneur.IsTiersMainteneurLANLAVIK;
					}
				}
			}
			catch (Exception)
			{
				// on ne fais rien si on a pas réussi à trouver l'info
				// on devra faire en fonction de l'endroit ou on a besoin de cette info
			}
			// This runs outside the try block, so the flag is always written, even after a
			// failure. A failure resets it to false rather than keeping the last value.
			MettreAJourTiersMainteneur(estTiersMainteneur);
		}

		/// <summary>
		/// This is private, so the flag is only set through VerifierTiersMainteneur.
		/// </summary>
		private void MettreAJourTiersMainteneur(bool estTiersMainteneurLanlavik)
		{

			var nouveauContexte = Clone();
			nouveauContexte.EstTiersMainteneurLanlavik = estTiersMainteneurLanlavik;
			TryChange(nouveauContexte);
		}

		public bool MettreAJourModulesDisponibles( Dictionary<string, bool> modulesBase, IList<string> modulesLicence, bool estChampenois )
		{
			// The module flags are all set on a single clone and submitted together with one
			// TryChange. The context therefore never shows a mix of old and new rights.
			var nouveauContexte = Clone();

			// Licence invalide : ajout du module Poste de consultation
			if (((InstalledLicenceBase)ClientContext.Current.InstalledLicence).Validity == CheckValidity.LicenceValidity.Invalid
				&& modulesLicence != null && !modulesLicence.Contains(CommonCst.Protection2013.ModulesNonLibres.PosteDeConsultation))
			{
				// With an invalid licence, the consultation-station module is added to the list
				// the caller passed in. The caller's list is modified in place, so it must be
				// mutable. The Contains check stops the code from being added twice when this
				// method runs more than once on the same list. A null list is left as is.
				modulesLicence.Add(CommonCst.Protection2013.ModulesNonLibres.PosteDeConsultation);
			}

			// A HashSet gives constant-time lookups for the checks below, and duplicate codes from
			// the rules collapse into one entry. Each flag is true only when its exact code is in
			// the set. Every module absent from the set is reset to false, not left at its earlier
			// value.
			var droits = new HashSet<string>(GestionModulesRules.ObtenirModulesActiverDansUIContext(modulesBase, modulesLicence, estChampenois));
			nouveauContexte.PossedeModuleAdministratifViticoleActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.AdministratifViticole);
			nouveauContexte.PossedeModuleBCResaPrimActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.CommandeReservationPrimeur);
			nouveauContexte.PossedeModuleBLActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.BonsDeLivraison);
			nouveauContexte.PossedeModuleDevisActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.Devis);
			nouveauContexte.PossedeModuleEffervescentsActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.Effervescents);
			nouveauContexte.PossedeModuleEntretiensActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.HACCP);
			nouveauContexte.PossedeModuleExpeditionsActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.Expeditions);
			nouveauContexte.PossedeModuleGRCActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.GestionDeLaRelationClient);
			nouveauContexte.PossedeModuleMultiSocActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.MultiSocietes);
			nouveauContexte.PossedeModulePileBarriques = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.PilesDeBarriques);
			nouveauContexte.PossedeModuleRepresentantsActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.Representants);
			nouveauContexte.PossedeModuleStocksActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.Stocks);
			nouveauContexte.PossedeModuleTravPlanningActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.TravauxPlanning);
			nouveauContexte.PossedeOptionAchatActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.Achat);
			nouveauContexte.PossedeOptionApporteursActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.Apporteurs);
			nouveauContexte.PossedeOptionCodeBarreEtiqSSCCActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.CodeBarreEtEtiquettesSscc);
			nouveauContexte.PossedeOptionGestionConsignesActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.GestionDesConsignes);
			nouveauContexte.PossedeOptionGestionDroits = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.GestionDesDroits);
			nouveauContexte.PossedeOptionGestionOPActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.GestionDesOp);
			nouveauContexte.PossedeOptionIsasiteActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.Isasite);
			nouveauContexte.PossedeOptionIsasiteMobileActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.IsasiteMobile);
			nouveauContexte.PossedeOptionMultiCompteursActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.MultiCompteurs);
			nouveauContexte.PossedeOptionOrdreFabricationActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.OrdreDeFabrication);
			nouveauContexte.PossedeOptionPocketETAActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.PocketEta);
			nouveauContexte.PossedeOptionPosteConsultActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.PosteDeConsultation);
			nouveauContexte.PossedeOptionSaisieDecActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.SaisieDecentralisee);
			nouveauContexte.PossedeOptionStatsAvActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.StatistiquesAvancees);
			nouveauContexte.PossedeOptionStatsPersosActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.StatistiquesPersonnalisables);
			nouveauContexte.PossedeOptionTPVActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.TerminalPointDeVente);
			// The ERP flag needs both the Cuverie and the General codes. If either one is missing
			// it is false.
			nouveauContexte.PossedeModuleERPActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.Cuverie) && droits.Contains(CommonCst.Protection2013.ModulesNonLibres.General);
			// This code and the Champagne register code on the next line come from ModulesLibres,
			// not ModulesNonLibres like the others. A new flag has to be looked up in the right
			// group.
			nouveauContexte.PossedeModuleExportBilanCommercial = droits.Contains(CommonCst.Protection2013.ModulesLibres.ExportBilanCommercial);
			nouveauContexte.PossedeOptionLiaisonRegChampenoisActive = droits.Contains(CommonCst.Protection2013.ModulesLibres.LiasonRegistreCaveChampenois);
			nouveauContexte.PossedeOptionFacturationRapideActive = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.FacturationRapide);
			nouveauContexte.PossedeModuleIsasiteAutonomeActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.IsasiteAutonome);
			nouveauContexte.PossedeModuleLiasonIsafilActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.LiasonIsafil);
			nouveauContexte.PossedeModuleTPVAutonomeActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.TPVAutonome);
			nouveauContexte.PossedeModuleTPVBalanceActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.TPVBalance);
            nouveauContexte.PossedeModuleCampagneEmailing = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.CampagneEmailing);
            nouveauContexte.PossedeModuleTPVReseau = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.TPVReseau);
            nouveauContexte.PossedeModuleConnecteurClient = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.ConnecteurClient);
            nouveauContexte.PossedeModuleConnecteurImportExport = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.ConnecteurImportExport);
            nouveauContexte.PossedeModuleRegistreDeCaveAutonomeActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.RegistreDeCaveAutonome);
            nouveauContexte.PossedeModuleRegistreDeCaveActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.RegistreDeCave);
			nouveauContexte.PossedeModuleChorusProActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.ChorusPro);
			nouveauContexte.PossedeModuleModeHebergeSAASActif = droits.Contains(CommonCst.Protection2013.ModulesNonLibres.ModeHebergeSAAS);
			// The result is true only if TryChange accepted the new context.
			return TryChange( nouveauContexte );
		}

		public bool MettreAJourActivite(List<string> codesActivites)
		{
			var nouveauContexte = Clone();
			// On se base sur les 3 codes ETA, Vinif et Viti
			string codeModuleActif = codesActivites[0];// On prend le premier, mais il ne doit pas y en avoir plusieurs
			// The comparison ignores case, so "eta" and "ETA" both count as ETA.
			if (string.Equals(codeModuleActif, CommonCst.Protection2013.Activites.ETA, StringComparison.OrdinalIgnoreCase))
			{
				nouveauContexte.Activite = CommonCst.ActiviteEnum.ETA;
			}
			else if (string.Equals(codeModuleActif, CommonCst.Protection2013.Activites.Viticulture, StringComparison.OrdinalIgnoreCase))
			{
				nouveauContexte.Activite = CommonCst.ActiviteEnum.Viticulture;
			}
			else
			{
				// Any code that is neither ETA nor viticulture, including null or an unknown
				// value, falls back to Vinificateur.
				nouveauContexte.Activite = CommonCst.ActiviteEnum.Vinificateur;
			}
			return TryChange(nouveauContexte);
		}

		/// <summary>
		/// The flag is stored exactly as given. Nothing is computed from it here.
		/// </summary>
		public bool MettreAJourLicenceObligatoire(bool estMiseAJourLicenceObligatoire)
		{
			var nouveauContexte = Clone();

			nouveauContexte.EstMiseAJourLicenceObligatoire = estMiseAJourLicenceObligatoire;

			return TryChange(nouveauContexte);
		}

        /// <summary>
        /// Mise à jour de la licence ISACompta
        /// </summary>
        public bool MettreAJourLicenceIsaCompta(bool possedeLicenceIsaCompta)
        {
            var nouveauContexte = Clone();
            nouveauContexte.PossedeLicenceIsaCompta = possedeLicenceIsaCompta;
            return TryChange(nouveauContexte);
        }

		/// <summary>
		///     Copier en InfosDossierInterop pour qu'il soit serialisable.
		/// </summary>
		public InfosDossierInterop ContexteVersInfosDossierInterop()
		{
			// Only the fields accepted by MettreAJourDepuisInfosInterop are exported. Module
			// flags, activity, working date and maintainer status are not included, so they must
			// be sent some other way if needed.
			InfosDossierInterop infosDossier = new InfosDossierInterop
			{
				CodeDossier = CodeDossier,
				Devise = Devise,
				EstCompatibleProtection2007 = EstCompatibleProtection2007,
				EstCompteursTicketParametresAuMoinsUnSite = EstCompteursTicketParametresAuMoinsUnSite,
				EstCompteursTicketParametresSiteCourant = EstCompteursTicketParametresSiteCourant,
				EstEnModeLimite = EstEnModeLimite,
				EstPortugais = EstPortugais,
				EstReseau = EstReseau,
				EstSurUnSiteCentral = EstSurUnSiteCentral,
				EstSynchroAvecSiteCentralOblig = EstSynchroAvecSiteCentralOblig,
				EstTPVCaisseOuverte = EstTPVCaisseOuverte,
				ImageFond = ImageFond,
				LangueDefaut = LangueDefaut,
				NomIconeArticle = NomIconeArticle,
				NotionCuvee = NotionCuvee,
				PaysSocieteCourante = PaysSocieteCourante,
				PossedePlusieursSocietes = PossedePlusieursSocietes,
				PossedeTarifsTransporteur = PossedeTarifsTransporteur,
				SiteId = SiteId,
				TypeImageFond = TypeImageFond,
				PossedeCuvee = PossedeCuvee,
				CheminExeCompta = CheminExeCompta,
				CheminPathData = CheminPathData
			};

			// A new object is created on every call, so changes made to it never reach this
			// context.
			return infosDossier;
		}

		/// <summary>
		/// Création d'un InfoDossier à partir du contexte.
		/// </summary>
		public InfoDossier ContexteVersInfoDossier()
		{
		    // This builds a new InfoDossier holding a subset of the module flags plus some derived
		    // values.
		    InfoDossier infoDossier = new InfoDossier
		    {
		        PossedeModuleStocksActif = PossedeModuleStocksActif,
		        PossedeOptionApporteursActive = PossedeOptionApporteursActive,
		        PossedeModulePileBarriquesActif = PossedeModulePileBarriques,
		        PossedeModuleEntretiensActif = PossedeModuleEntretiensActif,
		        PossedeModuleEffervescentsActif = PossedeModuleEffervescentsActif,
                PossedeGestionRelationTiers = (PossedeModuleCampagneEmailing && ContexteVersInfosDossierInterop().EstSurUnSiteCentral) || PossedeModuleGRCActif,
		        EstTiersMainteneurLanlavik = EstTiersMainteneurLanlavik,
                EstRegistreDeCave = ApplicationRules.EstRegistreDeCave(DefaultContext.PossedeModuleRegistreDeCaveActif, PossedeModuleRegistreDeCaveAutonomeActif),
                PossedeModuleModeHebergeSAASActif = PossedeModuleModeHebergeSAASActif,
				DateTravail = DateTravail,
                LangueDefaut = LangueDefaut
		    };

            return infoDossier;
		}

		#endregion
	}
}
