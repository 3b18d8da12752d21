using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import
{
    /// <summary>
    /// Finds code clashes for families, carriers, sales agents and depots being imported. It
    /// records at most one clash per record id to be created, and the first clash found for that id
    /// is the one kept.
    /// </summary>
    public class ImportTiersIdentificateurConflitCode
    {
        private readonly ImportTiersAnnexes _donneesAnnexesPreexistantes;
        private readonly ImportTiersAnnexes _donneesAnnexesACreer;
        private readonly Dictionary<Guid, AssistantImportTiersInfoConflitCode> _dicoConflits;

        /// <summary>
        /// Neither set is copied. The dictionaries passed in are read as they are when
        /// DonnerConflits runs.
        /// </summary>
        public ImportTiersIdentificateurConflitCode(ImportTiersAnnexes donneesAnnexesPreexistantes, ImportTiersAnnexes donneesAnnexesACreer)
        {
            _donneesAnnexesPreexistantes = donneesAnnexesPreexistantes;
            _donneesAnnexesACreer = donneesAnnexesACreer;
            _dicoConflits = new Dictionary<Guid, AssistantImportTiersInfoConflitCode>();
        }

        /// <summary>
        /// Checks against existing data run before checks between records to be created. Since a
        /// record keeps only its first clash, a clash with an existing code (EstPreexistant = true)
        /// takes precedence over a clash inside the import. Swapping these two calls would change
        /// which clash is reported. The same dictionary instance is returned on every call. A
        /// second call adds nothing, because every id found is already present.
        /// </summary>
        public Dictionary<Guid, AssistantImportTiersInfoConflitCode> DonnerConflits()
        {
            IdentifierConflitsDonneesACreerAvecDonneesPreexistantes();
            IdentifierConflitsEntreDonneesACreer();

            return _dicoConflits;
        }

        #region Recherche des conflits de données à créer avec les données pré-existantes

        /// <summary>
        /// Each record type is compared with every other type's existing codes, and also with the
        /// general list of existing partner codes. A record is never compared with existing codes
        /// of its own type here.
        /// </summary>
        private void IdentifierConflitsDonneesACreerAvecDonneesPreexistantes()
        {
            IdentififierConflitsFamillesACreerAvecDonneesPreexistantes();
            IdentififierConflitsTransporteursACreerAvecDonneesPreexistantes();
            IdentififierConflitsRepresentantsACreerAvecDonneesPreexistantes();
            IdentififierConflitsDepotsACreerAvecDonneesPreexistantes();
        }

        #region Familles

        /// <summary>
        /// The checks within one type run in order: partner codes, then carriers, then sales
        /// agents, then depots. A family whose code clashes with several of these is reported only
        /// against the first match.
        /// </summary>
        private void IdentififierConflitsFamillesACreerAvecDonneesPreexistantes()
        {
            // Conflit si on souhaite créer une famille avec un code identique à un code tiers existant (type indifférent)
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoFamilleTiersParCode,
                                                                     _donneesAnnexesPreexistantes.ListeCodeTiers, TypeTiersEnum.FamilleTiers, TypeTiersEnum.Cli,
                                                                     true);
            // Conflit si on souhaite créer une famille avec un code identique à un code transporteur existant
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoFamilleTiersParCode,
                                                                     _donneesAnnexesPreexistantes.DicoTransporteurParCode.Keys, TypeTiersEnum.FamilleTiers, TypeTiersEnum.Transporteur,
                                                                     true);
            // Conflit si on souhaite créer une famille avec un code identique à un code représentant existant
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoFamilleTiersParCode,
                                                                     _donneesAnnexesPreexistantes.DicoRepresentantParCode.Keys, TypeTiersEnum.FamilleTiers, TypeTiersEnum.Representant,
                                                                     true);
            // Conflit si on souhaite créer une famille avec un code identique à un code dépôt existant
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoFamilleTiersParCode,
                                                                     _donneesAnnexesPreexistantes.DicoDepotParCode.Keys, TypeTiersEnum.FamilleTiers, TypeTiersEnum.Depot,
                                                                     true);
        }

        #endregion

        #region Transporteurs

        private void IdentififierConflitsTransporteursACreerAvecDonneesPreexistantes()
        {
            // Conflit si on souhaite créer un transporteur avec un code identique à un code tiers existant (type indifférent)
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoTransporteurParCode,
                                                                     _donneesAnnexesPreexistantes.ListeCodeTiers, TypeTiersEnum.Transporteur, TypeTiersEnum.Cli,
                                                                     true);
            // Conflit si on souhaite créer un transporteur avec un code identique à un code famille existant
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoTransporteurParCode,
                                                                     _donneesAnnexesPreexistantes.DicoFamilleTiersParCode.Keys, TypeTiersEnum.Transporteur, TypeTiersEnum.FamilleTiers,
                                                                     true);
            // Conflit si on souhaite créer un transporteur avec un code identique à un code représentant existant
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoTransporteurParCode,
                                                                     _donneesAnnexesPreexistantes.DicoRepresentantParCode.Keys, TypeTiersEnum.Transporteur, TypeTiersEnum.Representant,
                                                                     true);
            // Conflit si on souhaite créer un transporteur avec un code identique à un code dépôt existant
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoTransporteurParCode,
                                                                     _donneesAnnexesPreexistantes.DicoDepotParCode.Keys, TypeTiersEnum.Transporteur, TypeTiersEnum.Depot,
                                                                     true);
        }

        #endregion

        #region Représentants

        private void IdentififierConflitsRepresentantsACreerAvecDonneesPreexistantes()
        {
            // Conflit si on souhaite créer un représentant avec un code identique à un code tiers existant (type indifférent)
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoRepresentantParCode,
                                                                     _donneesAnnexesPreexistantes.ListeCodeTiers, TypeTiersEnum.Representant, TypeTiersEnum.Cli,
                                                                     true);
            // Conflit si on souhaite créer un représentant avec un code identique à un code famille existant
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoRepresentantParCode,
                                                                     _donneesAnnexesPreexistantes.DicoFamilleTiersParCode.Keys, TypeTiersEnum.Representant, TypeTiersEnum.FamilleTiers,
                                                                     true);
            // Conflit si on souhaite créer un représentant avec un code identique à un code transporteur existant
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoRepresentantParCode,
                                                                     _donneesAnnexesPreexistantes.DicoTransporteurParCode.Keys, TypeTiersEnum.Representant, TypeTiersEnum.Transporteur,
                                                                     true);
            // Conflit si on souhaite créer un représentant avec un code identique à un code dépôt existant
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoRepresentantParCode,
                                                                     _donneesAnnexesPreexistantes.DicoDepotParCode.Keys, TypeTiersEnum.Representant, TypeTiersEnum.Depot,
                                                                     true);
        }

        #endregion
        #region Depots

        private void IdentififierConflitsDepotsACreerAvecDonneesPreexistantes()
        {
            // Conflit si on souhaite créer un dépôt avec un code identique à un code tiers existant (type indifférent)
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoDepotParCode,
                                                                     _donneesAnnexesPreexistantes.ListeCodeTiers, TypeTiersEnum.Depot, TypeTiersEnum.Cli,
                                                                     true);
            // Conflit si on souhaite créer un dépôt avec un code identique à un code famille existant
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoDepotParCode,
                                                                     _donneesAnnexesPreexistantes.DicoFamilleTiersParCode.Keys, TypeTiersEnum.Depot, TypeTiersEnum.FamilleTiers,
                                                                     true);
            // Conflit si on souhaite créer un dépôt avec un code identique à un code transporteur existant
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoDepotParCode,
                                                                     _donneesAnnexesPreexistantes.DicoTransporteurParCode.Keys, TypeTiersEnum.Depot, TypeTiersEnum.Transporteur,
                                                                     true);
            // Conflit si on souhaite créer un dépôt avec un code identique à un code représentant existant
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoDepotParCode,
                                                                     _donneesAnnexesPreexistantes.DicoRepresentantParCode.Keys, TypeTiersEnum.Depot, TypeTiersEnum.Representant,
                                                                     true);
        }
        #endregion


        #endregion

        #region Recherche des conflits des données à créer avec les autres données à créer

        /// <summary>
        /// Only pairs of different types are compared. Each pair is checked in both directions, so
        /// both records get their own entry. For example, a family "A1" and a carrier "a1" both to
        /// be created give two entries, one per id, with EstPreexistant = false. A record that
        /// already has a clash with existing data keeps that entry.
        /// </summary>
        private void IdentifierConflitsEntreDonneesACreer()
        {
            IdentifierConflitsFamillesACreerAvecDonneesACreer();
            IdentifierConflitsTransporteursACreerAvecDonneesACreer();
            IdentifierConflitsRepresentantsACreerAvecDonneesACreer();
            IdentifierConflitsDepotsACreerAvecDonneesACreer();
        }

        /// <summary>
        /// These run after the checks against existing data. A family that already clashed with an
        /// existing code is skipped here by the ContainsKey test.
        /// </summary>
        private void IdentifierConflitsFamillesACreerAvecDonneesACreer()
        {
            // Conflit si on souhaite créer une famille avec un code identique à un code transporteur à créer
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoFamilleTiersParCode,
                                                                     _donneesAnnexesACreer.DicoTransporteurParCode.Keys, TypeTiersEnum.FamilleTiers, TypeTiersEnum.Transporteur,
                                                                     false);
            // Conflit si on souhaite créer une famille avec un code identique à un code représentant à créer
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoFamilleTiersParCode,
                                                                     _donneesAnnexesACreer.DicoRepresentantParCode.Keys, TypeTiersEnum.FamilleTiers, TypeTiersEnum.Representant,
                                                                     false);
            // Conflit si on souhaite créer une famille avec un code identique à un code dépôt à créer
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoFamilleTiersParCode,
                                                                     _donneesAnnexesACreer.DicoDepotParCode.Keys, TypeTiersEnum.FamilleTiers, TypeTiersEnum.Depot,
                                                                     false);
        }

        private void IdentifierConflitsTransporteursACreerAvecDonneesACreer()
        {
            // Conflit si on souhaite créer un transporteur avec un code identique à un code famille à créer
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoTransporteurParCode,
                                                                     _donneesAnnexesACreer.DicoFamilleTiersParCode.Keys, TypeTiersEnum.Transporteur, TypeTiersEnum.FamilleTiers,
                                                                     false);
            // Conflit si on souhaite créer un transporteur avec un code identique à un code représentant à créer
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoTransporteurParCode,
                                                                     _donneesAnnexesACreer.DicoRepresentantParCode.Keys, TypeTiersEnum.Transporteur, TypeTiersEnum.Representant,
                                                                     false);
            // Conflit si on souhaite créer un transporteur avec un code identique à un code dépôt à créer
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoTransporteurParCode,
                                                                     _donneesAnnexesACreer.DicoDepotParCode.Keys, TypeTiersEnum.Transporteur, TypeTiersEnum.Depot,
                                                                     false);
        }

        private void IdentifierConflitsRepresentantsACreerAvecDonneesACreer()
        {
            // Conflit si on souhaite créer un représentant avec un code identique à un code famille à créer
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoRepresentantParCode,
                                                                     _donneesAnnexesACreer.DicoFamilleTiersParCode.Keys, TypeTiersEnum.Representant, TypeTiersEnum.FamilleTiers,
                                                                     false);
            // Conflit si on souhaite créer un représentant avec un code identique à un code transporteur à créer
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoRepresentantParCode,
                                                                     _donneesAnnexesACreer.DicoTransporteurParCode.Keys, TypeTiersEnum.Representant, TypeTiersEnum.Transporteur,
                                                                     false);
            // Conflit si on souhaite créer un représentant avec un code identique à un code dépôt à créer
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoRepresentantParCode,
                                                                     _donneesAnnexesACreer.DicoDepotParCode.Keys, TypeTiersEnum.Representant, TypeTiersEnum.Depot,
                                                                     false);
        }

        private void IdentifierConflitsDepotsACreerAvecDonneesACreer()
        {
            // Conflit si on souhaite créer un dépôt avec un code identique à un code famille à créer
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoDepotParCode,
                                                                     _donneesAnnexesACreer.DicoFamilleTiersParCode.Keys, TypeTiersEnum.Depot, TypeTiersEnum.FamilleTiers,
                                                                     false);
            // Conflit si on souhaite créer un dépôt avec un code identique à un code transporteur à créer
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoDepotParCode,
                                                                     _donneesAnnexesACreer.DicoTransporteurParCode.Keys, TypeTiersEnum.Depot, TypeTiersEnum.Transporteur,
                                                                     false);
            // Conflit si on souhaite créer un dépôt avec un code identique à un code représentant à créer
            IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers(_donneesAnnexesACreer.DicoDepotParCode,
                                                                     _donneesAnnexesACreer.DicoRepresentantParCode.Keys, TypeTiersEnum.Depot, TypeTiersEnum.Representant,
                                                                     false);
        }


        #endregion

        /// <summary>
        /// Records each entry of dicoEntitesACreer whose key matches a code in
        /// listeCodesAConfronter. The key is taken as the code to be created. typeTiersOrigine and
        /// the flag are stored as given; they are not inferred from the data. An empty dictionary
        /// or an empty list records nothing.
        /// </summary>
        private void IdentifierConflitsTypesTiersACreerAvecAutreTypeTiers<T>(Dictionary<string, T> dicoEntitesACreer, IEnumerable<string> listeCodesAConfronter, TypeTiersEnum typeTiersAcreer,
                                                                        TypeTiersEnum typeTiersOrigine, bool estRechercheConflitAvecDonneesPreexistantes) 
        {
            // The cost is one full scan of listeCodesAConfronter per record. For example, 500
            // records against 2,000 codes means up to 1,000,000 comparisons per call.
            // listeCodesAConfronter is enumerated again for every record, so it must give the same
            // codes each time it is enumerated.
            foreach (var kvpEntiteACreer in dicoEntitesACreer)
            {
                // The comparison ignores case and culture. "dep01" and "DEP01" clash, but codes
                // that differ only in leading or trailing spaces do not.
                if (listeCodesAConfronter.Any(c => string.Equals(c, kvpEntiteACreer.Key, StringComparison.OrdinalIgnoreCase)))
                {
                    // The id, not the code, keys the result. Two records with different ids never
                    // overwrite each other, even when they share a code.
                    Guid idEntiteAcreer = DonnerIdEntite(kvpEntiteACreer.Value);

                    // Only the first clash found for an id is kept. Later clashes for the same
                    // record are dropped, not merged.
                    if (!_dicoConflits.ContainsKey(idEntiteAcreer))
                    {
                        _dicoConflits.Add(idEntiteAcreer, new AssistantImportTiersInfoConflitCode
                            {
                                Code = kvpEntiteACreer.Key,
                                EstPreexistant = estRechercheConflitAvecDonneesPreexistantes,
                                TypeTiersACreer = typeTiersAcreer,
                                TypeTiersOrigine = typeTiersOrigine
                            });
                    }
                }
            }
        }

        /// <summary>
        /// Only these four types carry an id that can be read here. Any other type throws
        /// InvalidOperationException, so adding a new record type to the checks above needs a
        /// branch here too.
        /// </summary>
        private static Guid DonnerIdEntite(object entite)
        {
            if (entite is FamilleTiers)
            {
                return (entite as FamilleTiers).Id;
            }
            if (entite is Representant)
            {
                return (entite as Representant).Id;
            }
            if (entite is Depot)
            {
                return (entite as Depot).Id;
            }
            if (entite is Transporteur)
            {
                return (entite as Transporteur).Id;
            }
            throw new InvalidOperationException(string.Format("On ne devrait pas chercher les conflits pour le type {0}",entite.GetType()));
        }
    }
}
