using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Chargements des données supplémentaires
    /// liées à un client (entité "ClientBase")
    /// </summary>
    [Flags]
    public enum ClientChargementEnum
    {
        /// <summary>
        /// Flags, with None, 0, setting no bit. Members combine, e.g. Base | Livraison = 1 + 8 = 9.
        /// </summary>
        None = 0,

        /// <summary>
        /// Seulement les informations de base
        /// </summary>
        Base = 1,

        Facturation = 2,

        AdresseFacturation = 4,

        Livraison = 8,

        AdresseLivraison = 16,

        ZoneLibre = 32,

        EDI = 64,

        Divers = 128,

        // The groups below: no file shows their codes (the next free bits).
        DonnesCommercialesTiers = 256,

        DonnesFinancieresTiers = 512,

        Remarques = 1024,

        Gln = 2048,

        CompteCentralisateur = 4096,

        // named by callers; no file shows its code (the next free bits)
        Siret = 8192,
        Siren = 16384,
        NAF = 32768,
        CodeReferenceExterne = 65536,
        CodeHermesPourVSCPro = 131072,
        CodeRevendeur = 262144,
        CodeDestinataire = 524288,
        UtilisableEDI = 1048576,
        // named by callers (the pallet transformation: whether the customer allows SSCC barcodes); no file shows its code
        AvecCodeBarreSSCCAutorise = 2097152
    }
}
