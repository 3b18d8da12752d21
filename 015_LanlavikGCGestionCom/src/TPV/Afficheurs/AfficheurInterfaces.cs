using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
    /// <summary>
    /// Jeu de commandes (émulation) d'un afficheur client. Les codes ne sont montrés par aucun fichier :
    /// les membres sont ceux que les afficheurs et ManagerAfficheur utilisent.
    /// </summary>
    public enum ProtocoleAfficheurEnum
    {
        Inconnu,
        ESCPOS,
        AEDEX,
        Epson,
        xINXPHOS,
    }

    /// <summary>Matériel afficheur, tel que MaterielAfficheurBase l'implémente et que les protocoles l'interrogent.</summary>
    public interface IMaterielAfficheur
    {
        ProtocoleAfficheurEnum ProtcoleEmulation { get; }

        BusinessResult<bool> EstConnecte();

        byte DonnerByteCP1252EnEscPos();
    }

    /// <summary>Protocole d'un afficheur : construit les commandes d'affichage, telles que ProtocoleEscPos et ProtocoleAEDEX les construisent.</summary>
    public interface IProtocoleAfficheur
    {
        byte[] AfficherLigneSup(string ligne);

        byte[] AfficherLigneInf(string ligne);

        byte[] AfficherDeuxLignes(string message);

        byte[] ChangerCodepageEnCp1252(IMaterielAfficheur materiel);
    }

    /// <summary>Pilotage de l'afficheur client d'une caisse, tel que ManagerAfficheur l'implémente et que les écrans de caisse l'utilisent.</summary>
    public interface IManagerAfficheur : IDisposable
    {
        bool EstEnvoiCommandeDesactive { get; set; }

        string NomSupportCommunication { get; }

        BusinessResult ViderLigneInf();

        BusinessResult RafraichirLigneCourante(string libelle, Guid idProduit, decimal? prixUnitaire, string quantite, decimal? montantTTC, string uniteVenteCode, Devise devise, IObjectProvider description, Guid? gratuiteId, bool estPeseeManuelle);

        void FermerSupportCommunication();

        BusinessResult AfficherTotal(decimal? montantTTCTicket, decimal renduMonnaie, Devise devise, string codeReglement, string modeReglementEspece);

        BusinessResult AfficherMessageAttente();

        BusinessResult AfficherResumeLigne(string libelle, Guid idProduit, decimal? montantTTC, Devise devise, Guid? gratuiteId, bool estPeseeManuelle, IObjectProvider description);

        BusinessResult AfficherRemisePied(double pourcentageRemise);

        BusinessResult AfficherRemiseLigne(string libelle, Guid idProduit, double pourcentageRemise, IObjectProvider description);

        BusinessResult AfficherSuppressionLigne(string libelle, Guid? idProduit, string quantiteSupprime, string uniteVente, IObjectProvider description);

        BusinessResult AfficherPeseeEnCours();
    }
}
