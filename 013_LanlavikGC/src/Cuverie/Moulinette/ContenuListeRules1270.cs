/*
 * Builds the single ContenuListe1270 that stands for a group of containers by folding the member
 * contents into it. Quantities and capacity are summed. Each descriptive field takes the first
 * member's value and keeps it only while later members agree; otherwise it becomes null,
 * Guid.Empty for EntrepriseId, or false for the nullable container flags. The batch path creates
 * the group entry, runs the content merge and then the container merge for each member, and
 * records the member ids at the end. ReprendreInfosContenuSurUnGroupe does the same merge one
 * member at a time and uses the count of recorded ids to spot the first member.
 */
namespace Lanlavik.GC.Cuverie.Moulinette
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Regles de gestion des contenus de l'entité ContenuListe
    /// </summary>
    public static class ContenuListeRules1270
    {
        /// <summary>
        /// Crée un contenu liste à partir une liste de contenus qui appartiennent au même groupe de contenants.
        /// </summary>
        /// <param name="groupe">Le contenant regroupeur.</param>
        /// <param name="contenusDuGroupe">Liste de ContenuListe qui appartiennent à un groupe.</param>
        /// <returns>Contenu représentant le groupe de contenants.</returns>
        public static ContenuListe1270 CreerContenuListePourUnGroupeDeContenants(GroupeContenants1270 groupe, IList<ContenuListe1270> contenusDuGroupe)
        {
            // Starts from a new group entry built by the overload below, so the sums that follow
            // add onto the quantities that overload sets.
            ContenuListe1270 groupeContenuListe = CreerContenuListePourUnGroupeDeContenants(groupe);
            // indice counts the members already merged and always equals i here. Its value 0 is
            // what tells both merge helpers to copy the first member's fields instead of comparing
            // them.
            int indice = 0;
            for (var i = 0; i < contenusDuGroupe.Count; i++)
            {
                // The content fields are merged first, and the returned member is then handed to
                // the container merge, so both merges work on the same element.
                ContenuListe1270 contenuListe = RemplirContenuListePourGroupeDeContenants(contenusDuGroupe, groupeContenuListe, indice, i);

                // The container fields are merged with the same indice, so the first member also
                // seeds the group's ContenantListe. The member's ContenantListe is dereferenced,
                // so a member without one throws here.
                CreerContenantListePourGroupeDeContenants(groupeContenuListe, indice, contenuListe);
                indice++;
            }

            // Member ids are recorded only after the loop, so the merge helpers never see them.
            // For an empty input the loop does nothing, and the group entry comes back with its
            // initial values and no ids.
            var liste = contenusDuGroupe.Select(contenuDuGroupe => contenuDuGroupe.Id);
            groupeContenuListe.ContenusDuGroupe.AddRange(liste);

            return groupeContenuListe;
        }

        /// <summary>
        /// Remplit un contenu liste avec les valeurs du contenu liste en cours.
        /// </summary>
        /// <param name="contenusDuGroupe">La liste des contenus du groupe.</param>
        /// <param name="groupeContenuListe">Le contenu liste du groupe.</param>
        /// <param name="indice">L'indice du contenu dans la liste.</param>
        /// <param name="i">L'indice du contenu dans la liste contenuDuGroupe.</param>
        /// <returns>Le contenu courant.</returns>
        private static ContenuListe1270 RemplirContenuListePourGroupeDeContenants(IList<ContenuListe1270> contenusDuGroupe, ContenuListe1270 groupeContenuListe, int indice, int i)
        {
            // The member is read at position i; indice only drives the first-member test.
            ContenuListe1270 contenuListe = contenusDuGroupe[i];

            // Quantities are plain sums over all members, for example initial quantities 100 and
            // 50 give 150.
            groupeContenuListe.QuantiteInitiale += contenuListe.QuantiteInitiale;
            groupeContenuListe.QuantiteEcartTotale += contenuListe.QuantiteEcartTotale;
            groupeContenuListe.QuantiteMvtStockTotale += contenuListe.QuantiteMvtStockTotale;
            // Every identifier follows the same rule: the first member sets it, and a later member
            // keeps it only when GuidHelper.IsEqual finds it equal to the current group value;
            // otherwise it is set to null. For example product ids A, A, B give A after the second
            // member and null after the third.
            groupeContenuListe.ProduitId = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ProduitId, contenuListe.ProduitId)) ? contenuListe.ProduitId : null;
            groupeContenuListe.MillesimeId = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.MillesimeId, contenuListe.MillesimeId)) ? contenuListe.MillesimeId : null;

            groupeContenuListe.FamPdtId = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.FamPdtId, contenuListe.FamPdtId))
                                              ? contenuListe.FamPdtId
                                              : null;
            groupeContenuListe.CuveeId = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.CuveeId, contenuListe.CuveeId))
                                             ? contenuListe.CuveeId
                                             : null;
            // CouleurId is a string compared with string.Equals, which is ordinal and
            // case-sensitive, and two null colours count as equal.
            groupeContenuListe.CouleurId = (indice == 0 || string.Equals(groupeContenuListe.CouleurId, contenuListe.CouleurId))
                                               ? contenuListe.CouleurId
                                               : null;
            groupeContenuListe.StadeId = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.StadeId, contenuListe.StadeId))
                                             ? contenuListe.StadeId
                                             : null;
            groupeContenuListe.ZoneLibre1Id = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ZoneLibre1Id, contenuListe.ZoneLibre1Id))
                                                  ? contenuListe.ZoneLibre1Id
                                                  : null;
            groupeContenuListe.ZoneLibre2Id = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ZoneLibre2Id, contenuListe.ZoneLibre2Id))
                                                  ? contenuListe.ZoneLibre2Id
                                                  : null;
            groupeContenuListe.ZoneLibre3Id = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ZoneLibre3Id, contenuListe.ZoneLibre3Id))
                                                  ? contenuListe.ZoneLibre3Id
                                                  : null;
            groupeContenuListe.ZoneLibre4Id = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ZoneLibre4Id, contenuListe.ZoneLibre4Id))
                                                  ? contenuListe.ZoneLibre4Id
                                                  : null;
            groupeContenuListe.ZoneLibre5Id = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ZoneLibre5Id, contenuListe.ZoneLibre5Id))
                                                  ? contenuListe.ZoneLibre5Id
                                                  : null;
            // Prix uses the lifted == on nullable values. Two nulls compare equal, but a null
            // against a value does not, so a null price on any later member clears the group
            // price.
            groupeContenuListe.Prix = (indice == 0 || groupeContenuListe.Prix == contenuListe.Prix) ? contenuListe.Prix : null;

            return contenuListe;
        }

        /// <summary>
        /// Crée le contenant d'un contenu liste qui représente un groupe.
        /// </summary>
        /// <param name="groupeContenuListe">Le contenu liste.</param>
        /// <param name="indice">L'indice du contenu liste.</param>
        /// <param name="contenuListe">Le contenu liste courant.</param>
        private static void CreerContenantListePourGroupeDeContenants(ContenuListe1270 groupeContenuListe, int indice, ContenuListe1270 contenuListe)
        {
            // Capacities add up like the quantities, so the group's capacity is the total of its
            // members' capacities.
            groupeContenuListe.ContenantListe.Capacite += contenuListe.ContenantListe.Capacite;

            // Location and building follow the keep-while-equal rule, so a group spread over two
            // buildings ends with a null BatimentId.
            groupeContenuListe.ContenantListe.LieuId = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ContenantListe.LieuId, contenuListe.ContenantListe.LieuId)) ? contenuListe.ContenantListe.LieuId : null;
            groupeContenuListe.ContenantListe.BatimentId = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ContenantListe.BatimentId, contenuListe.ContenantListe.BatimentId)) ? contenuListe.ContenantListe.BatimentId : null;
            // After the first member, this nullable flag becomes a plain AND that treats a missing
            // value as false: true followed by null gives false, not null. It can stay null only
            // when the group has a single member whose flag is null.
            groupeContenuListe.ContenantListe.Stockage = (indice == 0) ? contenuListe.ContenantListe.Stockage : groupeContenuListe.ContenantListe.Stockage.HasValue && contenuListe.ContenantListe.Stockage.HasValue && groupeContenuListe.ContenantListe.Stockage.Value && contenuListe.ContenantListe.Stockage.Value;
            groupeContenuListe.ContenantListe.Vinification = (indice == 0) ? contenuListe.ContenantListe.Vinification : groupeContenuListe.ContenantListe.Vinification.HasValue && contenuListe.ContenantListe.Vinification.HasValue && groupeContenuListe.ContenantListe.Vinification.Value && contenuListe.ContenantListe.Vinification.Value;
            // EstSurUnPlan is a plain boolean AND, so the group counts as on a plan only if every
            // member is.
            groupeContenuListe.ContenantListe.EstSurUnPlan = (indice == 0) ? contenuListe.ContenantListe.EstSurUnPlan : groupeContenuListe.ContenantListe.EstSurUnPlan && contenuListe.ContenantListe.EstSurUnPlan;

            // The container model identifiers also use the keep-while-equal rule.
            groupeContenuListe.ContenantListe.TypeCuveId = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ContenantListe.TypeCuveId, contenuListe.ContenantListe.TypeCuveId))
                                                               ? contenuListe.ContenantListe.TypeCuveId
                                                               : null;
            groupeContenuListe.ContenantListe.ModeleBarriqueId = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ContenantListe.ModeleBarriqueId, contenuListe.ContenantListe.ModeleBarriqueId))
                                                                     ? contenuListe.ContenantListe.ModeleBarriqueId
                                                                     : null;
            groupeContenuListe.ContenantListe.CondiBtId = (indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ContenantListe.CondiBtId, contenuListe.ContenantListe.CondiBtId))
                                                              ? contenuListe.ContenantListe.CondiBtId
                                                              : null;
            // EntrepriseId falls back to Guid.Empty instead of null when members disagree, so a
            // mixed group is detected by testing for Guid.Empty.
            groupeContenuListe.ContenantListe.EntrepriseId = indice == 0 || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ContenantListe.EntrepriseId, contenuListe.ContenantListe.EntrepriseId) ? contenuListe.ContenantListe.EntrepriseId : System.Guid.Empty;
        }

        /// <summary>
        /// Crée un contenu liste avec sa propriété de contenant pour un groupe de contenants.
        /// </summary>
        /// <param name="groupe">Le groupe de contenants.</param>
        /// <returns>Le contenu liste initialisé pour le groupe de contenants.</returns>
        public static ContenuListe1270 CreerContenuListePourUnGroupeDeContenants(GroupeContenants1270 groupe)
        {
            // Gives the group entry its own new id, links it to the group through
            // GroupeContenantsId and builds its ContenantListe from the group through
            // ContenantListeRules1270. Initial and variance quantities start at zero.
            return new ContenuListe1270 { Id = System.Guid.NewGuid(), QuantiteInitiale = 0, QuantiteEcartTotale = 0, GroupeContenantsId = groupe.Id, ContenantListe = ContenantListeRules1270.CreerContenantListePourUnGroupeDeContenants(groupe, true) };
        }

        /// <summary>
        /// Reprend les informations d'un contenu sur un groupe de contenants.
        /// </summary>
        /// <param name="groupeContenuListe">Le contenu liste.</param>
        /// <param name="contenuDuGroupe">Le contenu du groupe de contenants.</param>
        /// <param name="contenantDuGroupe">Le contenant du groupe de contenants.</param>
        public static void ReprendreInfosContenuSurUnGroupe(ContenuListe1270 groupeContenuListe, ContenuListe1270 contenuDuGroupe, ContenantListe1270 contenantDuGroupe)
        {
            // Si on ajoute le premier contenant au groupe.
            bool premierContenu = groupeContenuListe.ContenusDuGroupe.Count == 0;

            // This method adds one member to an existing group entry. The first-member flag above
            // comes from the recorded ids, so it relies on ContenusDuGroupe being empty only
            // before the first call. Calling it twice with the same member adds that member's
            // quantities twice.
            groupeContenuListe.QuantiteInitiale += contenuDuGroupe.QuantiteInitiale;
            groupeContenuListe.QuantiteEcartTotale += contenuDuGroupe.QuantiteEcartTotale;
            groupeContenuListe.QuantiteMvtStockTotale += contenuDuGroupe.QuantiteMvtStockTotale;

            // DtCreation keeps the latest creation date seen. The first member always sets it, and
            // each later member replaces it when its date is equal or later. The batch path above
            // leaves DtCreation untouched.
            if (premierContenu || groupeContenuListe.DtCreation <= contenuDuGroupe.DtCreation)
            {
                groupeContenuListe.DtCreation = contenuDuGroupe.DtCreation;
            }
            // Descriptive fields use the same keep-while-equal rule as the batch merge, with
            // premierContenu standing in for indice == 0.
            groupeContenuListe.ProduitId = (premierContenu || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ProduitId, contenuDuGroupe.ProduitId)) ? contenuDuGroupe.ProduitId : null;
            groupeContenuListe.CuveeId = (premierContenu || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.CuveeId, contenuDuGroupe.CuveeId)) ? contenuDuGroupe.CuveeId : null;
            groupeContenuListe.CouleurId = (premierContenu || object.Equals(groupeContenuListe.CouleurId, contenuDuGroupe.CouleurId)) ? contenuDuGroupe.CouleurId : null;
            groupeContenuListe.MillesimeId = (premierContenu || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.MillesimeId, contenuDuGroupe.MillesimeId)) ? contenuDuGroupe.MillesimeId : null;
            groupeContenuListe.StadeId = (premierContenu || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.StadeId, contenuDuGroupe.StadeId)) ? contenuDuGroupe.StadeId : null;
            groupeContenuListe.FamPdtId = (premierContenu || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.FamPdtId, contenuDuGroupe.FamPdtId)) ? contenuDuGroupe.FamPdtId : null;
            groupeContenuListe.CouleurId = (premierContenu || string.Equals(groupeContenuListe.CouleurId, contenuDuGroupe.CouleurId)) ? contenuDuGroupe.CouleurId : null;
            groupeContenuListe.ZoneLibre1Id = (premierContenu || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ZoneLibre1Id, contenuDuGroupe.ZoneLibre1Id)) ? contenuDuGroupe.ZoneLibre1Id : null;
            groupeContenuListe.ZoneLibre2Id = (premierContenu || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ZoneLibre2Id, contenuDuGroupe.ZoneLibre2Id)) ? contenuDuGroupe.ZoneLibre2Id : null;
            groupeContenuListe.ZoneLibre3Id = (premierContenu || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ZoneLibre3Id, contenuDuGroupe.ZoneLibre3Id)) ? contenuDuGroupe.ZoneLibre3Id : null;
            groupeContenuListe.ZoneLibre4Id = (premierContenu || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ZoneLibre4Id, contenuDuGroupe.ZoneLibre4Id)) ? contenuDuGroupe.ZoneLibre4Id : null;
            groupeContenuListe.ZoneLibre5Id = (premierContenu || Lanlavik.GuidHelper.IsEqual(groupeContenuListe.ZoneLibre5Id, contenuDuGroupe.ZoneLibre5Id)) ? contenuDuGroupe.ZoneLibre5Id : null;
            groupeContenuListe.Prix = (premierContenu || groupeContenuListe.Prix == contenuDuGroupe.Prix) ? contenuDuGroupe.Prix : null;

            // Container fields are merged by ContenantListeRules1270 with the same first-member
            // flag, so the content and container sides agree on which call was the first.
            ContenantListeRules1270.ReprendreInfosContenantsSurUnGroupe(groupeContenuListe.ContenantListe, contenantDuGroupe, premierContenu);

            // Recording the id last is what makes premierContenu false on the next call. Each call
            // appends, so ids are not deduplicated.
            groupeContenuListe.ContenusDuGroupe.Add(contenuDuGroupe.Id);
        }
    }
}
