using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Informations supplémentaires déjà chargées dans <see cref="ITiersGC"/>
    /// à charger pour un ou plusieurs tiers client ou fournisseur.
    /// </summary>
    [Flags]
    public enum InfosAChargerTransporteurEnum
    {
        /// <summary>
        /// Permet de spécifier qu'on ne chargera pas les coordonnées.
        /// Dans les retours de recherche les coordonnées sont toujours dans les tiers.
        /// </summary>
        None = 0,

        /// <summary>
        /// Informations sur le transporteur
        /// </summary>
        Transporteur = 1,

        // No file shows its value: every part of the carrier.
        Tous = -1,

        // No file shows its value: the carrier's main identities (its company).
        IdentitésPrincipales = 2,

        // named by callers (the import of third parties); no file shows its code: the carrier itself
        Tiers = Transporteur,
        // named by callers; no file shows its code: the next free bit
        CoordonneesBancaires = 4,
        // named by callers (the address interop of part 015: the company's description, its registered office); another
        // name of the main identities
        DescriptionEntreprise = IdentitésPrincipales,
        // named by the carriers' entry (015) when it loads the carrier shown, its shipping costs coming later; no file shows
        // its value: the carrier with its company (the service reads nothing without the main identities)
        Basique = Transporteur | IdentitésPrincipales,
        // named by the carriers' list (015), which loads the country labels of the addresses for its search fields; no file
        // shows its value: the next free bit, with the company that holds those addresses
        PaysAdresseSeulement = 8 | IdentitésPrincipales,
    }
}
