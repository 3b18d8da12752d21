/*
 * Turns a list-view content into a Contenu1270 record by copying its identity, quantities, product
 * fields and time-in-container entries. A container group gets no record and is returned as null.
 */
namespace Lanlavik.GC.Cuverie.Moulinette
{
    using System;

    /// <summary>
    /// Regles de gestion des contenus.
    /// </summary>
    public static class ContenuRules1270
    {
        /// <summary>
        /// Transforme un ContenuListe en Contenu.
        /// </summary>
        /// <param name="contenuListe">Le ContenuListe à transformer.</param>
        /// <param name="date">La date de création.</param>
        /// <returns>Le contenu si le contenant n'est pas un groupe, sinon null.</returns>
        public static Contenu1270 TransformerContenuListeEnContenu(ContenuListe1270 contenuListe, DateTime date)
        {
            Contenu1270 contenu = null;

            // Contents whose container type counts as a group have no Contenu1270 counterpart, so
            // they skip this block and reach the null return.
            if (!TypeContenantRules1270.EstUnGroupe(contenuListe.ContenantListe.TypeContenant))
            {
                // The new record keeps the source id and its creation date and time; only
                // DateModification takes the date argument.
                contenu = new Contenu1270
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
                // The TempsPassages entries are added by reference. Both objects share the same
                // TempsPassage1270 instances, so a change made through one shows in the other.
                contenu.TempsPassages.AddRange(contenuListe.TempsPassages);
            }

            // Callers must test for null, which means the container was a group.
            return contenu;
        }
    }
}
