/*
 * Creates Contenu records, converts ContenuListe entries into Contenu, and filters sequences of
 * contents by kind. Every Initialiser method changes the caller's object in place. Each one gives
 * it a fresh Id and sets the creation date, the optional hour and the unit. The conversion keeps
 * the entry's own Id. The filters are lazy LINQ queries whose result depends on TypeContenu alone.
 */
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    /// <summary>
    /// Builds and filters contents by kind; each initialiser gives the content a new Id and its
    /// kind.
    /// </summary>
    public static class ContenuRules
    {
        /// <summary>
        /// Starting content of a container, with an initial quantity of zero.
        /// </summary>
        public static Contenu DonnerContenuInitial(Guid contenantId, DateTime dtCreation, Guid uniteId)
        {
            // Builds a new object instead of changing an existing one. HeureCreation, product,
            // price and passage times stay at the Contenu defaults.
            return new Contenu
            {
                Id = Guid.NewGuid(),
                ContenantId = contenantId,
                DtCreation = dtCreation,
                QuantiteInitiale = 0,
                TypeContenu = TypeContenuEnum.ContenuInitial,
                UniteId = uniteId
            };
        }

        /// <summary>
        /// The only initialiser that sets the container and copies the passage times.
        /// </summary>
        public static void InitialiserContenuDansUnContenant(Contenu contenu, DateTime dtCreation, DateTime? heureCreation, Guid contenantId, Guid uniteId, List<TempsPassage> listeTempsPassage)
        {
            // Replaces any Id already on the object, so references elsewhere that hold the old Id
            // no longer match this content.
            contenu.Id = Guid.NewGuid();
            contenu.TypeContenu = TypeContenuEnum.Contenant;

            contenu.DtCreation = dtCreation;
            // A null heureCreation clears any hour already stored on the content, because the
            // value is assigned without a check.
            contenu.HeureCreation = heureCreation;
            contenu.ContenantId = contenantId;
            contenu.UniteId = uniteId;
            // Appends to the existing passage times rather than replacing them.
            contenu.TempsPassages.AddRange(listeTempsPassage);
        }

        /// <summary>
        /// This and the kind-specific initialisers below leave ContenantId and TempsPassages as
        /// they were, so a reused object keeps its earlier container link and passage times.
        /// </summary>
        public static void InitialiserContenuPerte(Contenu contenu, DateTime dtCreation, DateTime? heureCreation, Guid uniteId)
        {
            contenu.Id = Guid.NewGuid();
            contenu.TypeContenu = TypeContenuEnum.Perte;

            contenu.DtCreation = dtCreation;
            contenu.HeureCreation = heureCreation;
            contenu.UniteId = uniteId;
        }

        public static void InitialiserContenuSortie(Contenu contenu, DateTime dtCreation, DateTime? heureCreation, Guid uniteId)
        {
            contenu.Id = Guid.NewGuid();

            // Sortie is the only difference from the Perte initialiser above; the other fields are
            // set the same way.
            contenu.TypeContenu = TypeContenuEnum.Sortie;

            contenu.DtCreation = dtCreation;
            contenu.HeureCreation = heureCreation;
            contenu.UniteId = uniteId;
        }

        public static void InitialiserContenuLotVendange(Contenu contenu, DateTime dtCreation, DateTime? heureCreation, Guid uniteId)
        {
            contenu.Id = Guid.NewGuid();
            // Quantities are not touched, so QuantiteInitiale keeps whatever value the caller gave
            // it before this call.
            contenu.TypeContenu = TypeContenuEnum.LotVendange;

            contenu.DtCreation = dtCreation;
            contenu.HeureCreation = heureCreation;
            contenu.UniteId = uniteId;
        }

        public static void InitialiserContenuInventaireDepart(Contenu contenu, DateTime dtCreation, DateTime? heureCreation, Guid uniteId)
        {
            contenu.Id = Guid.NewGuid();
            // The kind is InventaireDepart; the steps are otherwise the same as in the
            // neighbouring initialisers.
            contenu.TypeContenu = TypeContenuEnum.InventaireDepart;

            contenu.DtCreation = dtCreation;
            contenu.HeureCreation = heureCreation;
            contenu.UniteId = uniteId;
        }

        public static void InitialiserContenuRemplissage(Contenu contenu, DateTime dtCreation, DateTime? heureCreation, Guid uniteId)
        {
            contenu.Id = Guid.NewGuid();
            // The kind is Remplissage; dates and unit are overwritten just as in the other
            // initialisers.
            contenu.TypeContenu = TypeContenuEnum.Remplissage;

            contenu.DtCreation = dtCreation;
            contenu.HeureCreation = heureCreation;
            contenu.UniteId = uniteId;
        }

        public static void InitialiserContenuApport(Contenu contenu, DateTime dtCreation, DateTime? heureCreation, Guid uniteId)
        {
            contenu.Id = Guid.NewGuid();
            // The kind is Apport; nothing is validated, so an empty Guid for uniteId is stored as
            // given.
            contenu.TypeContenu = TypeContenuEnum.Apport;

            contenu.DtCreation = dtCreation;
            contenu.HeureCreation = heureCreation;
            contenu.UniteId = uniteId;
        }

        public static void InitialiserContenuEntreeStock(Contenu contenu, DateTime dtCreation, DateTime? heureCreation, Guid uniteId)
        {
            contenu.Id = Guid.NewGuid();
            // The kind is EntreeStock, which follows the same steps as the other kind-specific
            // initialisers.
            contenu.TypeContenu = TypeContenuEnum.EntreeStock;

            contenu.DtCreation = dtCreation;
            contenu.HeureCreation = heureCreation;
            contenu.UniteId = uniteId;
        }

        /// <summary>
        /// A null content is ignored with nothing set; the kind is chosen by the caller.
        /// </summary>
        public static void InitialiserContenuSucreMCR(Contenu contenu, DateTime dtCreation, DateTime? heureCreation, Guid uniteId, LotPdtAdditionnel lotPdtAdditionnel, TypeContenuEnum typeContenuSucreMCR)
        {
            // This method is the only one here with a null check; the other initialisers
            // dereference contenu directly and throw NullReferenceException on null.
            if (contenu != null)
            {
                contenu.Id = Guid.NewGuid();
                // The caller's value is assigned without any check on which TypeContenuEnum member
                // it is.
                contenu.TypeContenu = typeContenuSucreMCR;

                contenu.DtCreation = dtCreation;
                contenu.HeureCreation = heureCreation;
                contenu.UniteId = uniteId;
                // The lot is linked only after the new Id is set, so it points at the content's
                // final Id.
                if (lotPdtAdditionnel != null)
                    lotPdtAdditionnel.ContenuId = contenu.Id;
            }
        }

        /// <summary>
        /// Returns null for a group container; callers must handle that result.
        /// </summary>
        public static Contenu TransformerContenuListeEnContenu(ContenuListe contenuListe, DateTime date)
        {
            Contenu contenu = null;
            // Reads contenuListe.ContenantListe.TypeContenant before anything else, so a null
            // entry or a null ContenantListe throws here instead of returning null.
            if (!TypeContenantRules.EstUnGroupe(contenuListe.ContenantListe.TypeContenant))
            {
                // Unlike the initialisers, this keeps the entry's Id so both records match.
                // DtCreation is copied from the entry, while DateModification takes the date
                // argument.
                contenu = new Contenu
                {
                    ContenantId = contenuListe.ContenantId,
                    DtCreation = contenuListe.DtCreation,
                    DateModification = date,
                    HeureCreation = contenuListe.HeureCreation,
                    Id = contenuListe.Id,
                    MillesimeId = contenuListe.MillesimeId,
                    Prix = contenuListe.Prix,
                    ProduitId = contenuListe.ProduitId,
                    QuantiteEcartTotale = contenuListe.QuantiteEcartTotale,
                    QuantiteInitiale = contenuListe.QuantiteInitiale,
                    TypeContenu = contenuListe.TypeContenu,
                    UniteId = contenuListe.UniteId,
                    ZoneLibre1Id = contenuListe.ZoneLibre1Id,
                    ZoneLibre2Id = contenuListe.ZoneLibre2Id,
                    ZoneLibre3Id = contenuListe.ZoneLibre3Id,
                    ZoneLibre4Id = contenuListe.ZoneLibre4Id,
                    ZoneLibre5Id = contenuListe.ZoneLibre5Id
                };
                // Appends the list entry's passage times to the new content.
                contenu.TempsPassages.AddRange(contenuListe.TempsPassages);
            }
            return contenu;
        }

        /// <summary>
        /// Only container contents can carry operations.
        /// </summary>
        public static IEnumerable<Contenu> ExtraireContenusPouvantAvoirDesOperations(IEnumerable<Contenu> listeContenus)
        {
            // Enumerable.Where throws ArgumentNullException at once on a null list. The filtering
            // itself is deferred and runs again on each enumeration.
            return from contenu in listeContenus
                   where contenu.TypeContenu == TypeContenuEnum.Contenant
                   select contenu;
        }

        /// <summary>
        /// Maintenance also applies to initial contents, unlike operations and analyses.
        /// </summary>
        public static IEnumerable<Contenu> ExtraireContenusPouvantAvoirDesEntretiens(IEnumerable<Contenu> listeContenus)
        {
            // For contents of kinds Contenant, ContenuInitial and Perte, in that order, this
            // yields the first two and keeps their order.
            return from contenu in listeContenus
                   where contenu.TypeContenu == TypeContenuEnum.Contenant || contenu.TypeContenu == TypeContenuEnum.ContenuInitial
                   select contenu;
        }

        /// <summary>
        /// This uses the same predicate as the operations filter, so ContenuInitial contents are
        /// left out here even though the maintenance filter keeps them.
        /// </summary>
        public static IEnumerable<Contenu> ExtraireContenusPouvantAvoirDesAnalyses(IEnumerable<Contenu> listeContenus)
        {
            return from contenu in listeContenus
                   where contenu.TypeContenu == TypeContenuEnum.Contenant
                   select contenu;
        }
    }
}
