using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    /// <summary>
    /// Static helpers that copy settings, products and business partners between company files,
    /// resolving code and Id clashes before the data reaches the target file.
    /// </summary>
    public static class DuplicationParametragesRules
    {
        /// <summary>
        /// Keys 1 to 4 are the step numbers of the duplication wizard, in the order the steps are
        /// shown; each value is a localised step title.
        /// </summary>
        public static Dictionary<int, string> DonnerNomsEtapesDuplicationParametrage()
        {
            Dictionary<int, string> dico = new Dictionary<int, string>();
            dico.Add(1, ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisieDuplicationParametrages.ParamDossier"));
            dico.Add(2, ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisieDuplicationParametrages.ParamRecupArticles"));
            dico.Add(3, ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisieDuplicationParametrages.ParamRecupTiers"));
            dico.Add(4, ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisieDuplicationParametrages.DupplicationParam"));

            return dico;
        }

        /// <summary>
        /// Méthode qui modifie les codes des élèments de la liste à dupliquer afin de résoudre les conflits avec les codes du dossier cible
        /// Permet de regarnir la liste avec des nouvelles entités dont les codes sont forcement uniques sauf s'ils existent déjà dans le dossier cible
        /// </summary>
        /// <typeparam name="T">T est un type générique, il doit être obligatoirement un ICodeLibelle</typeparam>
        /// <param name="listeADupliquer">List d'éléments à dupliquer</param>
        /// <param name="listeExistanteDossierCible">Liste d'éléments existants dans le dossier cible</param>
        public static List<T> SupprimerOuRecodierElementsListe<T>(List<T> listeADupliquer, List<T> listeExistanteDossierCible)
            where T : ICodeLibelle
        {
            // Callers of this overload do not need the Id mapping, so it is filled and then
            // discarded.
            Dictionary<Guid, Guid> dicoCorrespondancesEntreDossier;

            return SupprimerOuRecodierElementsListe(listeADupliquer, listeExistanteDossierCible, out dicoCorrespondancesEntreDossier);
        }

        /// <summary>
        /// Méthode qui modifie les codes des élèments de la liste à dupliquer afin de résoudre les conflits avec les codes du dossier cible
        /// Permet de regarnir la liste avec des nouvelles entités dont les codes sont forcement uniques sauf s'ils existent déjà dans le dossier cible
        /// </summary>
        /// <typeparam name="T">T est un type générique, il doit être obligatoirement un ICodeLibelle</typeparam>
        /// <param name="listeADupliquer">List d'éléments à dupliquer</param>
        /// <param name="listeExistanteDossierCible">Liste d'éléments existants dans le dossier cible</param>
        /// <param name="dicoCorrespondancesEntreDossier">Dico des correspondances entre les id pour la liste</param>
        public static List<T> SupprimerOuRecodierElementsListe<T>(
            List<T> listeADupliquer,
            List<T> listeExistanteDossierCible,
            out Dictionary<Guid, Guid> dicoCorrespondancesEntreDossier) where T : ICodeLibelle
        {
            // Both lists are changed in place: entries are removed from and recoded in
            // listeADupliquer, and the same instance is returned.
            Requires.NotNull(listeExistanteDossierCible, "listeExistanteDossierCible");
            Requires.NotNull(listeADupliquer, "listeADupliquer");

            dicoCorrespondancesEntreDossier = new Dictionary<Guid, Guid>();

            // On récupère les codes des éléments déjà existants dans la cible
            foreach (T element in listeExistanteDossierCible)
            {
                // Si le code est déjà présent, il faut le modifier
                T elementADupliquer = listeADupliquer.Find(x => string.Equals(x.Code, element.Code));

                // Gestion des codes identiques (si les code sont différents, on modifie l'un des deux)
                if (elementADupliquer != null)
                {
                    // Same code and same label, ignoring case, is treated as the same entry, so
                    // the source Id is mapped to the existing target Id instead of copying it.
                    if (string.Equals(elementADupliquer.Libelle, element.Libelle, StringComparison.OrdinalIgnoreCase))
                    {
                        // Si code et libellé identiques, on ne duplique pas l'élément, il existe déjà dans la cible, on enleve de la liste
                        listeADupliquer.Remove(elementADupliquer);
                        // Add throws on a duplicate key, so two target entries sharing one code
                        // would fail here if the same source Id came up twice.
                        dicoCorrespondancesEntreDossier.Add(elementADupliquer.Id, element.Id);
                    }
                    else
                    {
                        // Gestion des id identiques (si les code sont différents, on modifie l'un des deux)
                        if (elementADupliquer.Id == element.Id)
                        {
                            // Same Id but a different label: the copy gets a new Id so it cannot
                            // overwrite the target row, and the mapping records target Id to new
                            // Id.
                            elementADupliquer.Id = Guid.NewGuid();

                            // Mise en place des correspondances entre dossier
                            dicoCorrespondancesEntreDossier.Add(element.Id, elementADupliquer.Id);
                        }
                        else if (listeExistanteDossierCible.Exists(x => x.Id == elementADupliquer.Id))
                        {
                            // This source Id is already in the target under another code, so it
                            // was copied before; it is dropped and not recoded.
                            listeADupliquer.Remove(elementADupliquer);
                            continue;
                        }

                        // On met a jour le code avec un incrément qui est la valeur finalement utilisée 
                        int compt = 1;
                        int increment;
                        // First try replaces the last character with "1" and counts up until the
                        // code is free in the target list; for example, "ABC" is tried as "AB1",
                        // "AB2" and so on.
                        elementADupliquer.Code = ModifierCodeElement(listeExistanteDossierCible, elementADupliquer.Code, compt, out increment);

                        // compt becomes the counter that finally worked, so the second search
                        // below starts from there and does not go back over codes already
                        // rejected.
                        compt += increment;

                        // On refait le check sur les duplications de code dans la liste à dupliquer
                        if (listeADupliquer.Exists(x => string.Equals(x.Code, elementADupliquer.Code) && x.Id != elementADupliquer.Id))
                        {
                            // Si le code existe toujours dans la liste à dupliquer on modifie donc a nouveau le code (en partant du résultat du précédant incrément pour eviter la boucle)
                            elementADupliquer.Code = ModifierCodeElement(listeADupliquer.Concat(listeExistanteDossierCible).ToList(), elementADupliquer.Code, compt, out increment);
                        }
                    }
                }
                else
                {
                    // Si il n y a pas de code en double, on regarde dans les ID
                    elementADupliquer = listeADupliquer.Find(x => x.Id == element.Id);

                    // Different code but the same Id would collide on insert, so the source entry
                    // is left out of the copy.
                    if (elementADupliquer != null)
                    {
                        // Si les id sont les memes, il y aura un conflit, on enleve donc l'élément de la liste
                        listeADupliquer.Remove(elementADupliquer);
                    }
                }
            }

            // The returned list is the caller's own list, now filtered and recoded.
            return listeADupliquer;
        }

        /// <summary>
        /// Méthode qui modifie les codes des élèments de type ITiersGC de la liste à dupliquer afin de résoudre les conflits avec les codes du dossier cible
        /// Permet de regarnir la liste avec des nouvelles entités dont les codes sont forcement uniques sauf s'ils existent déjà dans le dossier cible
        /// </summary>
        /// <typeparam name="T">T est un type générique, il doit être obligatoirement un ITiersGC</typeparam>
        /// <param name="listeADupliquer">List d'éléments à dupliquer</param>
        /// <param name="listeExistanteDossierCible">Liste d'éléments existants dans le dossier cible</param>
        public static List<T> SupprimerOuRecodierTiersListe<T>(List<T> listeADupliquer, List<T> listeExistanteDossierCible)
            where T : ITiersGC
        {
            // Partners follow the same recoding as ICodeLibelle entries, but the match is by Id,
            // not by label, and no Id mapping is produced.
            Requires.NotNull(listeExistanteDossierCible, "listeExistanteDossierCible");
            Requires.NotNull(listeADupliquer, "listeADupliquer");

            // On récupère les codes des éléments déjà existants dans la cible
            foreach (T element in listeExistanteDossierCible)
            {
                // Si le code est déjà présent, il faut le modifier
                T elementADupliquer = listeADupliquer.Find(x => string.Equals(x.Code, element.Code));

                // Gestion des codes identiques (si les code sont différents, on modifie l'un des deux)
                if (elementADupliquer != null)
                {
                    // Si code et id identiques, on ne duplique pas le tiers, il existe déjà dans la cible, on enleve de la liste
                    if (elementADupliquer.Id == element.Id)
                    {
                        // Same code and same Id means the partner already exists in the target.
                        listeADupliquer.Remove(elementADupliquer);
                    }
                    // Si les id sont différents, il faut faire attention sur les différents tiers
                    // -> Si c'est identique, on l'enleve de la liste, il à déjà été dupliqué
                    else if (listeExistanteDossierCible.Exists(x => x.Id == elementADupliquer.Id))
                    {
                        // The Id exists in the target under another code, so the partner was
                        // copied before.
                        listeADupliquer.Remove(elementADupliquer);
                    }
                    else
                    {
                        // On met a jour le code avec un incrément qui est la valeur finalement utilisée 
                        int compt = 1;
                        int increment;
                        // A partner with a clashing code gets a free code, searched first in the
                        // target list and then in the list to copy.
                        elementADupliquer.Code = ModifierCodeElementTiers(listeExistanteDossierCible, elementADupliquer.Code, compt, out increment);

                        // Keeps the counter that worked so the search in the list to copy starts
                        // from there.
                        compt += increment;

                        // On refait le check sur les duplications de code dans la liste à dupliquer
                        if (listeADupliquer.Exists(x => string.Equals(x.Code, elementADupliquer.Code) && x.Id != elementADupliquer.Id))
                        {
                            // Si le code existe toujours dans la liste à dupliquer on modifie donc a nouveau le code (en partant du résultat du précédant incrément pour eviter la boucle)
                            elementADupliquer.Code = ModifierCodeElementTiers(listeADupliquer.Concat(listeExistanteDossierCible).ToList(), elementADupliquer.Code, compt, out increment);
                        }

                        // The accounting account is the first three characters of the old account
                        // followed by the new partner code, so the two stay in step; an account
                        // shorter than three characters makes Substring throw.
                        if (elementADupliquer is ClientSaisie)
                        {
                            var elem = elementADupliquer as ClientSaisie;

                            // Partners without accounting data keep no account and need no update.
                            if (elem.InformationsComptables != null)
                            {
                                // Modification du compte comptable en conséquence
                                elem.InformationsComptables.CompteComptable = elem.InformationsComptables.CompteComptable.Substring(0, 3) + elementADupliquer.Code;
                            }
                        }
                        else if (elementADupliquer is FournisseurSaisie)
                        {
                            var elem = elementADupliquer as FournisseurSaisie;

                            if (elem.InformationsComptables != null)
                            {
                                // Modification du compte comptable en conséquence
                                elem.InformationsComptables.CompteComptable = elem.InformationsComptables.CompteComptable.Substring(0, 3) + elementADupliquer.Code;
                            }
                        }
                    }
                }
                else
                {
                    // Si il n y a pas de code en double, on regarde dans les ID
                    elementADupliquer = listeADupliquer.Find(x => x.Id == element.Id);

                    if (elementADupliquer != null)
                    {
                        // Si les id sont les memes, il y aura un conflit, on enleve donc l'élément de la liste
                        listeADupliquer.Remove(elementADupliquer);
                    }
                }
            }

            return listeADupliquer;
        }

        /// <summary>
        /// Effectue l'incrément sur les codes comptables des élements
        /// </summary>
        /// <typeparam name="T">T doit être un ICodeLibelle</typeparam>
        /// <param name="listeElement">Liste à parcourir</param>
        /// <param name="code">Code à modifier</param>
        /// <param name="compteur">compteur d'incrément</param>
        /// <param name="increment">Incrément lors de l'algo</param>
        /// <returns>Nouveau code avec incrément</returns>
        private static string ModifierCodeElement<T>(List<T> listeElement, string code, int compteur, out int increment) where T : ICodeLibelle
        {
            // increment ends up as the last counter tried minus one, so the caller can add it to 1
            // and get that counter back.
            increment = compteur - 1;

            // Pas de "multiplication" de changement de codes, il faut repartir de l'initial qui est : Code + Compteur (se qui au final induit les X0 -> X% avec compteur)
            // cf fin methode
            if (compteur == 1)
            {
                // On the first call the last character is replaced by the counter, which keeps the
                // code the same length: "CLI5" becomes "CLI1", then "CLI2" and so on. A code of
                // length zero makes Substring throw here.
                code = code.Substring(0, code.Length - 1);
            }
            else if (compteur == 10 && code.Length > 1)
            {
                // At counter 10 one more character is removed so that two digits replace it:
                // "CLI9" was tried as "CLI" + "9", and is now tried as "CL" + "10".
                code = code.Substring(0, code.Length - 2);
            }

            // The comparison is ordinal and case-sensitive. Recursion goes one level deeper for
            // each code that is taken.
            if (listeElement.Exists(x => string.Equals(x.Code, code + compteur.ToString(CultureInfo.CurrentCulture))))
            {
                // Si il existe déjà on rappelle la méthode en incrémentant
                compteur = compteur + 1;
                increment = increment + 1;
                return ModifierCodeElement(
                    listeElement,
                    code,
                    compteur,
                    out increment);
            }

            return code + compteur.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Effectue l'incrément sur les codes comptables des élements
        /// </summary>
        /// <typeparam name="T">T doit être un ITiersGC</typeparam>
        /// <param name="listeElement">Liste à parcourir</param>
        /// <param name="code">Code à modifier</param>
        /// <param name="compteur">compteur d'incrément</param>
        /// <param name="increment">Incrément lors de l'algo</param>
        /// <returns>Nouveau code avec incrément</returns>
        private static string ModifierCodeElementTiers<T>(List<T> listeElement, string code, int compteur, out int increment) where T : ITiersGC
        {
            // Same logic as ModifierCodeElement, restricted to ITiersGC.
            increment = compteur - 1;

            // Pas de "multiplication" de changement de codes, il faut repartir de l'initial qui est : Code + Compteur (se qui au final induit les X0 -> X% avec compteur)
            // cf fin methode
            if (compteur == 1)
            {
                // The last character is replaced by the counter so the code length stays the same
                // until the counter reaches 10.
                code = code.Substring(0, code.Length - 1);
            }
            else if (compteur == 10 && code.Length > 1)
            {
                // From 10 upward the counter has two digits, so one more character of the base is
                // removed.
                code = code.Substring(0, code.Length - 2);
            }

            // One recursion for each code that is taken, until a code is free.
            if (listeElement.Exists(x => string.Equals(x.Code, code + compteur.ToString(CultureInfo.CurrentCulture))))
            {
                // Si il existe déjà on rappelle la méthode en incrémentant
                compteur = compteur + 1;
                increment = increment + 1;
                return ModifierCodeElementTiers(
                    listeElement,
                    code,
                    compteur,
                    out increment);
            }

            return code + compteur.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Methode qui supprime de la liste à dupliquer tout élement qui a déjà un code existant dans le dossier cible
        /// </summary>
        /// <typeparam name="T">T doit être un ITiersGC</typeparam>
        /// <param name="listeADupliquer">Liste de tiers à dupliquer</param>
        /// <param name="listeExistanteDossierCible">Liste de tiers déjà existante dans le dossier cible</param>
        /// <param name="br">BusinessResult d'erreur</param>
        /// <returns>Liste filtrée de tiers</returns>
        public static List<T> SupprimerTiersSiDejaExistant<T>(List<T> listeADupliquer, List<T> listeExistanteDossierCible, out BusinessResult br) where T : ITiersGC
        {
            // Unlike the recoding methods, this one never renames: any code clash drops the
            // partner and adds an error that carries the code.
            Requires.NotNull(listeExistanteDossierCible, "listeExistanteDossierCible");
            Requires.NotNull(listeADupliquer, "listeADupliquer");

            br = new BusinessResult();

            // On récupère les codes des éléments déjà existants dans la cible
            foreach (T element in listeExistanteDossierCible)
            {
                // Si le code est déjà présent, le tiers n'est pas répliqué
                T elementADupliquer = listeADupliquer.Find(x => string.Equals(x.Code, element.Code));

                if (elementADupliquer != null)
                {
                    // Each dropped partner adds its own TiersNonReplique error, so br can hold
                    // several errors.
                    listeADupliquer.Remove(elementADupliquer);
                    br.AddError(
                        BusinessErrorKindsGestionCom.DuplicationParametrage.TiersNonReplique,
                        BusinessErrorResGestionCom.DuplicationParametrage.TiersNonReplique,
                        element.Code);
                }
                else
                {
                    // Si il n y a pas de code en double, on regarde dans les ID
                    elementADupliquer = listeADupliquer.Find(x => x.Id == element.Id);

                    // A partner with a different code but the same Id is dropped without an error.
                    if (elementADupliquer != null)
                    {
                        // Si les id sont les memes, il y aura un conflit, on enleve donc l'élément de la liste
                        listeADupliquer.Remove(elementADupliquer);
                    }
                }
            }

            return listeADupliquer;
        }

        /// <summary>
        /// Méthode permettant de récupérer la liste des ids des tiers ayant subis des modifications justifiant une mise à jour des champs de synchro
        /// </summary>
        /// <param name="listeTiersIdsASauverParadox">Liste des id de tiers que l'on a récupéré paradox (Dans le STOCKEDDTATA)</param>
        /// <param name="listeCompleteTiersIdsSQL">Liste complète des id récupérés par la méthode SQL GestComDuplicationParametragesGetLstIdTiersCompletebyType</param>
        public static List<Guid> TrierListeIdTiersSauvegardes(List<Guid> listeTiersIdsASauverParadox, List<Guid> listeCompleteTiersIdsSQL)
        {
            // Keeps only the Ids from the first list that also appear in the second list, in the
            // order of the first list.
            Requires.NotNull(listeTiersIdsASauverParadox, "listeTiersIdsASauverParadox");
            Requires.NotNull(listeCompleteTiersIdsSQL, "listeCompleteTiersIdsSQL");

            List<Guid> listeGuidInBase = new List<Guid>();
            foreach (Guid tiersId in listeTiersIdsASauverParadox)
            {
                if (listeCompleteTiersIdsSQL.Exists(x => x.IsEqual(tiersId)))
                {
                    listeGuidInBase.Add(tiersId);
                }
            }

            return listeGuidInBase;
        }

        /// <summary>
        /// Methode permettant de filtrer les donnees que le dossier d'origine a connaissance avant la synchro paradox
        /// </summary>
        /// <param name="listeIdsDonneesASynchroniser">liste des id à synchroniser envoyée par paradox</param>
        /// <param name="listeIdsEnBase">liste des ids trouvées par la requete SQL en fonction du type de données</param>
        /// <param name="listeIdsDonneesOrigine">liste des id de la base d'origine</param>
        public static void RecupererDonneesIdsASynchroniserParadox(GuidNullableCollectionContainer listeIdsDonneesASynchroniser, IEnumerable<Guid> listeIdsEnBase, IList<Guid> listeIdsDonneesOrigine)
        {
            Requires.NotNull(listeIdsDonneesASynchroniser, "listeIdsDonneesASynchroniser");
            // Adds each origin Id that is found among the Ids in the database. A lookup that finds
            // nothing returns Guid.Empty, which IsNullOrEmpty rejects.
            for (int j = 0; j < listeIdsDonneesOrigine.Count(); j++)
            {
                if (!listeIdsEnBase.FirstOrDefault(x => x.IsEqual(listeIdsDonneesOrigine[j])).IsNullOrEmpty())
                {
                    listeIdsDonneesASynchroniser.Items.Add(new GuidNullableContainer() { GuidString = listeIdsDonneesOrigine[j].ToString() });
                }
            }
        }
    }
}
