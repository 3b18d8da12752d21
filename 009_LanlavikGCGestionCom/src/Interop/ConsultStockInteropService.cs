using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Common.Interop.Contract;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Interop
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    /// <summary>
    /// Cette classe correspond a l'initailisation pour avoir les infos coté native/CNI en natif.
    /// </summary>
    public class ConsultStockInteropService : InteropServiceBase,  IConsultStockInteropService
    {

        #region Constantes

        /// <summary>
        /// Nom de la commande d'interop pour donner les réservations
        /// </summary>
        private const string CommandDonnerListeReservations = "DonnerListeReservations";
        /// <summary>
        /// Nom de la commande d'interop pour donner les commandes
        /// </summary>
        private const string CommandDonnerListeCommandes = "DonnerListeCommandes";
        /// <summary>
        /// Nom de la commande d'interop pour donner les réservations réservations des articles associés
        /// </summary>
        private const string CommandDonnerListeReservationsArtAss = "DonnerListeReservationsArtAss";
        /// <summary>
        /// Nom de la commande d'interop pour donner les commandes des articles associés
        /// </summary>
        private const string CommandDonnerListeCommandesArtAss = "DonnerListeCommandesArtAss";
        /// <summary>
        /// Nom de la classe native a utiliser
        /// </summary>
        private const string ClassNameInterop = "TConsultStockInteropManager";

        #endregion

        #region methodes public


        #region Protocole général

        /// <summary>
        /// Methode d'appel de de appel depuis l'interop du Managed vers le native
        /// </summary>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Donne la liste des ProduitDocument (contenant les caractéristiques) pour une requete défini et d'une liste de critères de tri défini.
        /// </summary>
        /// <param name="command">commande a envoyé au native</param>
        /// <param name="requete">Requete.</param>
        /// <param name="paramatrage">Paramatrage.</param>
        /// <returns>La liste des ProduitDocument (contenant les caractéristiques) pour une requete défini et d'une liste de critères de tri défini.</returns>
        private List<ConsultStockDetailDocument> DonnerListeDocumentsSuivantCommande(string command, ConsultStockRequete requete, ConsultStockParam paramatrage)
        {
            // The request object is mutated in place before being wrapped, so the caller's
            // criteria are changed by this call, including the stock unit taken from the settings.
            ConsultStockRequeteInterop rq = new ConsultStockRequeteInterop();
            // The stock unit always comes from the settings and overrides any value already set on
            // the request criteria.
            requete.ConsultStockCriteresInfo.UniteStockId = paramatrage.UniteStockId;
    
            // Each optional identifier is normalised to Guid.Empty before serialisation, so the
            // native side receives an empty Guid rather than a missing value for an unset filter.
            if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.FamPdtId))
                requete.ConsultStockCriteresInfo.FamPdtId = Guid.Empty;

            if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.CondiId))
                requete.ConsultStockCriteresInfo.CondiId = Guid.Empty;

            if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.CuveeId))
                requete.ConsultStockCriteresInfo.CuveeId = Guid.Empty;

            if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.EmballageId))
                requete.ConsultStockCriteresInfo.EmballageId = Guid.Empty;

            // FamPdtId is checked a second time here; running it again has no further effect
            // because the first check already normalised it.
            if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.FamPdtId))
                requete.ConsultStockCriteresInfo.FamPdtId = Guid.Empty;

            if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.LotId))
                requete.ConsultStockCriteresInfo.LotId = Guid.Empty;

            if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.MillesimeId))
                requete.ConsultStockCriteresInfo.MillesimeId = Guid.Empty;

            if (GuidHelper.IsNullOrEmpty(requete.ConsultStockCriteresInfo.ProduitId))
                requete.ConsultStockCriteresInfo.ProduitId = Guid.Empty;

            // The request is attached after normalisation so the serialised payload carries the
            // adjusted identifiers.
            rq.Requete = requete;

            string CritereATriee = "";
            string _CritereATriee = "";
            
            // Sorting is skipped entirely when no stop criterion is given or it is Aucun; the
            // native call then receives an empty criteria string.
            if (requete.ConsultStockCritere != null)
                if (requete.ConsultStockCritere != ConsultStockCritere.Aucun)
                {
                    // A family-level query sorts on Famille alone and ignores the configured sort
                    // criteria.
                    if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.SurFamille)
                        CritereATriee = ConsultStockCritere.Famille.ToString();
                    else
                        foreach (ConsultStockCritere critere in paramatrage.CriteresTri)
                        {
                            // Each configured criterion is mapped to the name the native side
                            // expects; these names are the enum member names except for Couleur.
                            switch (critere)
                            {
                                // Aucun and unknown values leave _CritereATriee unchanged, so the
                                // previous criterion name is appended again.
                                case ConsultStockCritere.Aucun:
                                    break;
                                case ConsultStockCritere.Famille:
                                    _CritereATriee = ConsultStockCritere.Famille.ToString();
                                    break;
                                case ConsultStockCritere.Millesime:
                                    _CritereATriee = ConsultStockCritere.Millesime.ToString();
                                    break;
                                case ConsultStockCritere.Conditionnement:
                                    _CritereATriee = ConsultStockCritere.Conditionnement.ToString();
                                    break;
                                case ConsultStockCritere.Cuvee:
                                    _CritereATriee = ConsultStockCritere.Cuvee.ToString();
                                    break;
                                case ConsultStockCritere.Emballage:
                                    _CritereATriee = ConsultStockCritere.Emballage.ToString();
                                    break;
                                case ConsultStockCritere.Carac1:
                                    _CritereATriee = ConsultStockCritere.Carac1.ToString();
                                    break;
                                case ConsultStockCritere.Carac2:
                                    _CritereATriee = ConsultStockCritere.Carac2.ToString();
                                    break;
                                case ConsultStockCritere.Carac3:
                                    _CritereATriee = ConsultStockCritere.Carac3.ToString();
                                    break;
                                case ConsultStockCritere.Carac4:
                                    _CritereATriee = ConsultStockCritere.Carac4.ToString();
                                    break;
                                case ConsultStockCritere.Carac5:
                                    _CritereATriee = ConsultStockCritere.Carac5.ToString();
                                    break;
                                case ConsultStockCritere.Carac6:
                                    _CritereATriee = ConsultStockCritere.Carac6.ToString();
                                    break;
                                case ConsultStockCritere.Carac7:
                                    _CritereATriee = ConsultStockCritere.Carac7.ToString();
                                    break;
                                case ConsultStockCritere.Carac8:
                                    _CritereATriee = ConsultStockCritere.Carac8.ToString();
                                    break;
                                case ConsultStockCritere.Carac9:
                                    _CritereATriee = ConsultStockCritere.Carac9.ToString();
                                    break;
                                // Couleur is sent as "CouleurVin" rather than the enum name, so
                                // renaming this string changes the native sort key.
                                case ConsultStockCritere.CouleurVin:
                                    _CritereATriee = "CouleurVin";
                                    break;
                                case ConsultStockCritere.Produit:
                                    _CritereATriee = ConsultStockCritere.Produit.ToString();
                                    break;
                                case ConsultStockCritere.Lot:
                                    _CritereATriee = ConsultStockCritere.Lot.ToString();
                                    break;
                                default:
                                    break;
                            }

                            // Criteria are joined with ";" in configuration order, for example
                            // Famille then Millesime gives "Famille;Millesime".
                            if (string.IsNullOrEmpty(CritereATriee))
                                CritereATriee = _CritereATriee;
                            else
                                CritereATriee = CritereATriee + ";" + _CritereATriee;

                            // The loop stops once the requested criterion has been appended, so
                            // only the criteria up to and including it are sent.
                            if (requete.ConsultStockCritere.HasValue)
                                if (requete.ConsultStockCritere == critere)
                                    break;
                        }
                }

            // The semicolon-separated list travels alongside the request; an empty string means no
            // sorting.
            rq.CriteresAAppliquer = CritereATriee;
            ConsultStockDetailDocumentCollectionContainer ListeDocuments;
            // The request is serialised, sent under the given command name, and the reply is
            // deserialised into a container of documents.
            Common.Interop.InteropHelper.DeserialiseString<ConsultStockDetailDocumentCollectionContainer>(
                ExecuteToNativeWorld(command, Common.Interop.InteropHelper.SerializerObjet(rq)), out ListeDocuments);

            // A reply with a null Items collection would make ToList throw, so the native side is
            // expected to always return a collection.
            return ListeDocuments.Items.ToList();
        }


        /// <summary>
        /// Donne la liste des commandes à sortir en respectant les critères de consultation récupéré depuis le paramètrage application
        /// </summary>
        /// <param name="requete">Requete</param>
        /// <param name="paramatrage">Paramatrage</param>
        /// <param name="businessResult">Retour de la BR</param>
        /// <returns>La liste des commandes à sortir en respectant les critères de consultation récupéré depuis le paramètrage application</returns>
        public List<ConsultStockDetailDocument> DonnerListeCommandes(ConsultStockRequete requete, ConsultStockParam paramatrage, out BusinessResult businessResult)
        {
            // The business result is always returned as a new, empty result; failures surface only
            // as exceptions from the native call.
            businessResult = new BusinessResult();
            return this.DonnerListeDocumentsSuivantCommande(CommandDonnerListeCommandes, requete, paramatrage);
        }


        /// <summary>
        /// Donne la liste des réservations à sortir en respectant les critères de consultation récupéré depuis le paramètrage application
        /// </summary>
        /// <param name="requete">Requete</param>
        /// <param name="paramatrage">Paramatrage</param>
        /// <param name="businessResult">Retour de la BR</param>
        /// <returns>La liste des Réservations à sortir en respectant les critères de consultation récupéré depuis le paramètrage application </returns>
        public List<ConsultStockDetailDocument> DonnerListeReservations(ConsultStockRequete requete, ConsultStockParam paramatrage, out BusinessResult businessResult)
        {
            // Same contract as DonnerListeCommandes, sending the reservation command instead.
            businessResult = new BusinessResult();
            return this.DonnerListeDocumentsSuivantCommande(CommandDonnerListeReservations, requete, paramatrage);
        }


        /// <summary>
        /// Donne la liste des commandes des articles associés à sortir en respectant les critères de consultation récupéré depuis le paramètrage application
        /// </summary>
        /// <param name="requete">Requete</param>
        /// <param name="paramatrage">Paramatrage</param>
        /// <param name="businessResult">Retour de la BR</param>
        /// <returns>La liste des commandes des articles associés à sortir en respectant les critères de consultation récupéré depuis le paramètrage application</returns>
        public List<ConsultStockDetailDocument> DonnerListeCommandesArtAss(ConsultStockRequete requete, ConsultStockParam paramatrage, out BusinessResult businessResult)
        {
            // Same contract as DonnerListeCommandes, sending the associated-article order command.
            businessResult = new BusinessResult();
            return this.DonnerListeDocumentsSuivantCommande(CommandDonnerListeCommandesArtAss, requete, paramatrage);
        }



        /// <summary>
        /// Donne la liste des réservations à sortir en respectant les critères de consultation récupéré depuis le paramètrage application
        /// </summary>
        /// <param name="requete">Requete</param>
        /// <param name="paramatrage">Paramatrage</param>
        /// <param name="businessResult">Retour de la BR</param>
        /// <returns>La liste des Réservations à sortir en respectant les critères de consultation récupéré depuis le paramètrage application </returns>
        public List<ConsultStockDetailDocument> DonnerListeReservationsArtAss(ConsultStockRequete requete, ConsultStockParam paramatrage, out BusinessResult businessResult)
        {
            // Same contract as DonnerListeReservations, sending the associated-article reservation
            // command.
            businessResult = new BusinessResult();
            return this.DonnerListeDocumentsSuivantCommande(CommandDonnerListeReservationsArtAss, requete, paramatrage);
        }


        #endregion

    }
}
