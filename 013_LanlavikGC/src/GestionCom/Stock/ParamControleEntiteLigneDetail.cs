using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Objet contenant les informations nécessaires pour le contrôle des saisies
    /// </summary>
    public class ParamControleEntiteLigneDetail
    {
        /// <summary>
        /// Gets or sets Informations de l'application
        /// </summary>
        public InfoAppliContext InfoAppliContext { get; set; }

        /// <summary>
        /// Gets or sets Paramètres utilisés pour la validation et les traitements
        /// </summary>
        public InformationsNecessaireEntiteLigneDetails InformationsNecessaireEntiteLigneDetails { get; set; }

        /// <summary>
        /// Gets or sets Infos de l'entreprise sur laquelle on travaille
        /// </summary>
        public InfosEntrFiscEntiteLigneDetails InfosEntrFiscNecessairesEntiteLigneDetails { get; set; }

        /// <summary>
        ///Gets or sets Informations sur le produit en consultation
        /// </summary>
        public VinAlc VinAlcool { get; set; }

        /// <summary>
        /// Gets or sets Produit
        /// </summary>
        public GestionCom.Produits.Produit Produit { get; set; }

        /// <summary>
        /// Gets or sets information sur la capsule actuelle
        /// </summary>
        public Capsule Capsule { get; set; }

        /// <summary>
        /// Gets or sets the object TypeTraitementPdtOeno
        /// </summary>
        public TypeTraitementPdtOeno TypeTraitementPdtOeno { get; set; }
    }
}
