using Lanlavik.Data;
using System;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Enum represente les informations d'une table ayant le constituant a un moment donnée de la replication
    /// </summary>
    [Flags]
    public enum ReplicationTableInteropEnum
    {
        /// <summary>
        /// Aucune
        /// </summary>
        None = 0,

        /// <summary>
        ///  DocumentsClient
        /// </summary>
        [EnumValueDescription("docli", "docli")]
        docli = 1,

        /// <summary>
        /// DocumentsFournisseur
        /// </summary>
        [EnumValueDescription("docen", "docen")]
        docen = 2,

        /// <summary>
        /// Articles-Références
        /// </summary>
        [EnumValueDescription("artic", "artic")]
        artic = 4,

        /// <summary>
        /// Complément Tiers - Partenaires
        /// </summary>
        [EnumValueDescription("acttiers", "acttiers")]
        acttiers = 8,

        /// <summary>
        /// Taxes d'en-tête document client
        /// </summary>
        [EnumValueDescription("doctv", "doctv")]
        doctv = 16,

        /// <summary>
        /// Taxes d'en-tête document fournisseur
        /// </summary>
        [EnumValueDescription("doctax", "doctax")]
        doctax = 32,

        /// <summary>
        /// Taxes de pied document client
        /// </summary>
        [EnumValueDescription("doclitax", "doclitax")]
        doclitax = 64,

        /// <summary>
        /// Règlements
        /// </summary>
        [EnumValueDescription("reglt", "reglt")]
        reglt = 128,

        /// <summary>
        /// Bordereaux des règlements
        /// </summary>
        [EnumValueDescription("borde", "borde")]
        borde = 256,

        /// <summary>
        /// Modes de règlements
        /// </summary>
        [EnumValueDescription("modrg", "modrg")]
        modrg = 512,

        /// <summary>
        /// Clients
        /// </summary>
        [EnumValueDescription("clien", "clien")]
        clien = 1024,

        /// <summary>
        /// Complément Articles- Lots
        /// </summary>
        [EnumValueDescription("articlot", "articlot")]
        articlot = 2048,

        /// <summary>
        /// Lots
        /// </summary>
        [EnumValueDescription("lot", "lot")]
        lot = 4096,
     
        /// <summary>
        /// Pré requis archivage
        /// </summary>
        // named by callers (the archived-years list before archiving, the history purge); no file shows their codes or bits:
        // the names stand as the codes, on the next free bits
        [EnumValueDescription("Cuverie", "Cuverie")]
        Cuverie = 8192,
        [EnumValueDescription("Paradox", "Paradox")]
        Paradox = 16384,
        [EnumValueDescription("")]
        PrerequisArchivage = docli | docen | doctv | doctax | doclitax | reglt | borde | modrg,

        // named by the customer work filter (ClientFournisseurListeUIRules.DonnerTablesARepliquer): no table, the customers'
        // and their documents' tables under other names, and the documents' lines, which no member holds (no file shows
        // its code: the name stands as the code, on the next free bit)
        AucuneTable = None,
        Tiers = clien,
        Documents = docli,
        [EnumValueDescription("LigneDocuments", "LigneDocuments")]
        LigneDocuments = 32768,

    }
}
