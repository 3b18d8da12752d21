using System;
using Lanlavik.Resources;
using Lanlavik.Data;
using Lanlavik.Data.Enums;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Enumère les tables de tiers
    /// </summary>
    [Flags]
    public enum NomTableTiersEnum
    {
        /// <summary>
        /// Valeur None
        /// </summary>
        None = 0,

        /// <summary>
        /// Table client (CFGIP.Client)
        /// </summary>
        [EnumValueDescription(null, "CFGIP.Client")]
        Client = 1,

        /// <summary>
        /// Table collaborateur (CFGIP.Collaborateur)
        /// </summary>
        [EnumValueDescription(null, "CFGIP.Collaborateur")]
        Collaborateur = 2,

        /// <summary>
        /// Table dossier
        /// </summary>
        [EnumValueDescription(null, "GFGIP.Dossier")]
        Dossier = 4,

        /// <summary>
        /// Table fournisseur
        /// </summary>
        [EnumValueDescription(null, "CFGIP.Fournisseur")]
        Fournisseur = 8,

        /// <summary>
        /// Table bureau des douanes
        /// </summary>
        [EnumValueDescription(null, "GCGestCom.BureauDouane")]
        BureauDouane = 16,

        /// <summary>
        /// Table dépot
        /// </summary>
        [EnumValueDescription(null, "GCGestCom.Depot")]
        Depot = 32,

        /// <summary>
        /// Table famille de tiers
        /// </summary>
        [EnumValueDescription(null, "GCGestCom.FamilleTiers")]
        FamilleTiers = 64,

        /// <summary>
        /// Table représentant
        /// </summary>
        [EnumValueDescription(null, "GCGestCom.Representant")]
        Representant = 128,

        /// <summary>
        /// Table représentant fiscal
        /// </summary>
        [EnumValueDescription(null, "GCGestCom.RepresentantFiscal")]
        RepresentantFiscal = 256,

        /// <summary>
        /// Table de site
        /// </summary>
        [EnumValueDescription(null, "GCGestCom.Site")]
        Site = 512,

        /// <summary>
        /// Table de transporteurs
        /// </summary>
        [EnumValueDescription(null, "GCGestCom.Transporteur")]
        Transporteur = 1024,

        /// <summary>
        /// Table des vendeurs
        /// </summary>
        [EnumValueDescription(null, "GCGestCom.Vendeur")]
        Vendeur = 2048,

        // named by callers (DuplicationParametragesService): the client table under another name
        Client_ = Client,
    }
}
