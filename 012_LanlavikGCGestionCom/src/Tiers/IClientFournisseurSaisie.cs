using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Contact;
using Lanlavik.GC.GestionCom.Import.Connecteurs;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Builds on IClientFournisseur. Per their summaries, Entreprise is meant for a company and
    /// PersonnePhysique for a natural person, so only the one matching the tier kind applies.
    /// AdressesLivraison and Taxes have getters only, so callers fill the returned lists.
    /// LivrerAAdresseFact is typed GestionMultiAdressesEnum, so it has three states rather than two
    /// despite its name.
    /// </summary>
    public interface IClientFournisseurSaisie: IClientFournisseur
    {
        #region Propriets

        /// <summary>
        /// Tiers entreprise associé au client / fournisseur
        /// Uniquement si le client / fournisseur est une entreprise
        /// </summary>
        Entreprise Entreprise { get; set; }

        /// <summary>
        /// Personne physique associée au client / fournisseur
        /// Uniquement si le client / fournisseur est un tiers physique
        /// </summary>
        PersonnePhysique PersonnePhysique { get; set; }

        /// <summary>
        /// Identifiant de la famille de tiers associée au client / fournisseur
        /// </summary>
        System.Guid FamilleTiersId { get; set; }

        /// <summary>
        /// Tiers inutilisable 
        /// </summary>
        bool Inutilisable { get; set; }

        /// <summary>
        /// Tiers visible 
        /// </summary>
        bool Visibilite { get; set; }

        /// <summary>
        /// Etablissement associé au client / fournisseur
        /// </summary>
        Etablissement Etablissement { get; set; }

        /// <summary>
        /// Informations GRC associés au client / fournisseur
        /// </summary>
        InformationsGRC InformationsGRC { get; set; }

        /// <summary>
        /// Informations accises associées au client / fournisseur
        /// </summary>
        InformationsAccises InformationsAccises { get; set; }

        /// <summary>
        /// Valeurs des zones libres client / fournisseur
        /// </summary>
        ListeValeursZonesLibresTiers ListeValeursZonesLibresTiers { get; set; }

        /// <summary>
        /// Livrer à l’adresse de facturation 
        /// </summary>
        GestionMultiAdressesEnum LivrerAAdresseFact { get; set; }

        /// <summary>
        /// Adresses de livraison du client / fournisseur
        /// </summary>
        List<AdresseLivraison> AdressesLivraison { get; }

        /// <summary>
        /// Consignes répétées sur les adresses de livraison 
        /// </summary>
        bool ConsignesToutesAdrLivr { get; set; }

        /// <summary>
        /// Valeurs d'expédition répétées sur les adresses de livraison 
        /// </summary>
        bool ValeursExpedToutesAdrLivr { get; set; }

        /// <summary>
        /// Taxes affectées au client / fournisseur
        /// </summary>
        List<string> Taxes { get; }

        #endregion

        /// <summary>
        /// Information renvoyées par les connecteurs
        /// </summary>
        StatutReceptionTiersEnum? StatutReceptionTiersConnecteur { get; set; }
    }
}
