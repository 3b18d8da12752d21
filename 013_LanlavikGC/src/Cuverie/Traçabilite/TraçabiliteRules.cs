/*
 * Turns a validated cellar intervention into traceability data, and walks the graph that data
 * forms. ConvertirInterventionEnTraçabilite picks a converter from the movement type. The
 * converter loads each contenu it touches through ITraçabiliteRulesDataProvider and creates a new
 * "fils" contenu for every container involved. It then links parents to those fils with Arc
 * records in litres, collects écarts and stade rows, and writes ContenuApresMvtId or
 * ContenusDuGroupeApresMvt back onto the movement details it was given. Before any contenu is
 * created, a grouped container is exploded into one movement detail per member by
 * DupliquerListeDetailsMouvementEtEclaterGroupesContenants, and the map from each copy to its
 * original is how results reach the intervention. Separately, ConstruireArbre rebuilds an
 * in-memory graph from stored contenus and arcs, and the two ParcourirArbre methods drive an
 * IVisiteurTraçabilite over it, breadth-first or depth-first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    /// <summary>
    /// Static rules with no state of their own. Many methods mutate what they receive, though:
    /// movement details, the infos dictionary, the stade list and loaded ContenuListe objects.
    /// Callers should therefore treat those arguments as changed after any conversion.
    /// </summary>
    public static class TraçabiliteRules
    {
        #region Méthodes Publiques

        /// <summary>
        /// Construit l'arbre de la traçabilité à partir du contenu racine.
        /// </summary>
        /// <param name="contenuRacine">Le contenu qui va servir de racine à l'arbre</param>
        /// <param name="listeContenus">La liste des contenus à inclure dans l'arbre</param>
        /// <param name="listeArcs">La liste des arcs à inclure dans l'arbre</param>
        /// <returns>L'arbre de traçabilité issu de la liste des arcs, à partir du contenu racine</returns>
        public static Arbre ConstruireArbre(Contenu contenuRacine, List<Contenu> listeContenus, List<Arc> listeArcs)
        {
            Requires.NotNull(listeArcs, "listeArcs");
            Requires.NotNull(contenuRacine, "contenuRacine");
            // All three inputs are checked with Requires.NotNull before the lookup is built, so
            // the method always works on real lists even when they are empty.
            Requires.NotNull(listeContenus, "listeContenus");

            // Construction d'un dictionnaire de correspondance Id de contenu -> arbreContenu
            Dictionary<Guid, ArbreContenu> dictionnaireArbreContenus = new Dictionary<Guid, ArbreContenu>();
            // The root is inserted first and is the only node whose QuantiteIssueDuContenuRacine
            // starts at its own QuantiteInitiale. Every other node starts at 0, so propagating the
            // root quantity along the arcs is left to the visitors. All nodes start unvisited at
            // Profondeur 1, and the traversals overwrite that depth.
            ArbreContenu arbreContenuRacine = new ArbreContenu { Contenu = contenuRacine, EstDejaVisitePrefixe = false, EstDejaVisitePostfixe = false, Profondeur = 1, QuantiteIssueDuContenuRacine = contenuRacine.QuantiteInitiale };
            dictionnaireArbreContenus.Add(arbreContenuRacine.Contenu.Id, arbreContenuRacine);
            foreach (Contenu c in listeContenus)
            {
                // If listeContenus also contains the root or repeats an Id, this guard keeps the
                // first entry. Without it, Dictionary.Add would throw on the duplicate key.
                if (!dictionnaireArbreContenus.ContainsKey(c.Id))
                {
                    dictionnaireArbreContenus.Add(c.Id, new ArbreContenu { Contenu = c, EstDejaVisitePrefixe = false, EstDejaVisitePostfixe = false, Profondeur = 1, QuantiteIssueDuContenuRacine = 0 });
                }
            }

            // ProfondeurMax is only initialised to 1 here. Nothing in this method measures the
            // real depth of the graph.
            Arbre arbre = new Arbre { ContenuRacine = arbreContenuRacine, ProfondeurMax = 1 };

            // Construction de l'arbre à partir de la liste des arcs
            foreach (Arc a in listeArcs)
            {
                ArbreContenu arbreContenuPere;
                // TryGetValue leaves the out variable null when the Id is unknown, and the null
                // test below relies on that.
                dictionnaireArbreContenus.TryGetValue(a.PereId, out arbreContenuPere);
                ArbreContenu arbreContenuFils;
                dictionnaireArbreContenus.TryGetValue(a.FilsId, out arbreContenuFils);
                // An arc is kept only when both of its ends are among the supplied contenus; arcs
                // pointing outside the set are dropped without error. Arcs are not deduplicated,
                // so a repeated Arc gives two parallel ArbreArc links. Contenus that cannot be
                // reached from the root are still linked to each other, but a traversal starting
                // at the root never reaches them.
                if (arbreContenuPere != null && arbreContenuFils != null)
                {
                    // Both endpoints share this single ArbreArc instance, so a flag such as
                    // EstDejaVisite set while walking from one side is also seen from the other
                    // side.
                    ArbreArc arbreArc = new ArbreArc { Arc = a, ContenuPere = arbreContenuPere, ContenuFils = arbreContenuFils, EstDejaVisite = false };

                    // Each node records both directions: ArcsContenusFils serves downstream walks
                    // (VersFils) and ArcsContenusPeres serves upstream walks (VersPere).
                    arbreContenuPere.ArcsContenusFils.Add(arbreArc);
                    arbreContenuFils.ArcsContenusPeres.Add(arbreArc);
                }
            }

            return arbre;
        }

        /// <summary>
        /// Parcours l'arbre en largeur.
        /// </summary>
        /// <param name="visiteur">The visiteur chargé de traiter les noeuds de l'arbre et ses arcs.</param>
        /// <param name="arbre">L'arbre à parcourir.</param>
        /// <param name="sensParcours">Le sens du parcours de l'arbre.</param>
        public static void ParcourirArbreEnLargeur(IVisiteurTraçabilite visiteur, Arbre arbre, SensParcours sensParcours)
        {
            Requires.NotNull(visiteur, "visiteur");
            Requires.NotNull(arbre, "arbre");

            // One InfoVisiteurTraçabilite is shared by every callback of the walk, so anything the
            // visitor stores in it persists from node to node.
            InfoVisiteurTraçabilite infoVisiteur = new InfoVisiteurTraçabilite { ContenuRacine = arbre.ContenuRacine, SensParcours = sensParcours };
            // The root callbacks bracket the whole walk. The prefix runs before the first node is
            // dequeued, and TraiterContenuRacinePostfixe runs after the queue is empty.
            visiteur.TraiterContenuRacinePrefixe(arbre.ContenuRacine);

            Queue<ArbreContenu> queueContenus = new Queue<ArbreContenu>();
            queueContenus.Enqueue(arbre.ContenuRacine);
            // FIFO breadth-first loop with no visited check. A contenu reachable through two arcs
            // is enqueued and visited once per arc, and its Profondeur keeps the value written by
            // the last arc processed. Example: root R has fils A and B, and both feed C; C is
            // enqueued from A and again from B, so it is visited twice.
            while (queueContenus.Count > 0)
            {
                ArbreContenu contenu = queueContenus.Dequeue();

                // Here the node's prefix and postfix callbacks surround only its own arc loop, not
                // its descendants. This differs from the depth-first walk, where the postfix runs
                // after the whole subtree.
                visiteur.VisiterContenuPrefixe(contenu, infoVisiteur);

                #region Gestion du parcours des arcs
                // Any SensParcours value other than VersPere takes the VersFils branch.
                if (sensParcours == SensParcours.VersPere)
                {
                    foreach (ArbreArc arc in contenu.ArcsContenusPeres)
                    {
                        visiteur.VisiterArcPrefixe(arc, infoVisiteur);
                        // For each arc the order is: arc prefix, enqueue the neighbour, set its
                        // depth, arc postfix. The neighbour is only visited later, when it is
                        // dequeued, so the arc callbacks never see the results of that neighbour's
                        // own visit.
                        queueContenus.Enqueue(arc.ContenuPere);

                        // mise à jour de la profondeur
                        arc.ContenuPere.Profondeur = contenu.Profondeur + 1;

                        visiteur.VisiterArcPostfixe(arc, infoVisiteur);
                    }
                }
                else // (sensParcours == SensParcours.VersFils)
                {
                    foreach (ArbreArc arc in contenu.ArcsContenusFils)
                    {
                        visiteur.VisiterArcPrefixe(arc, infoVisiteur);
                        queueContenus.Enqueue(arc.ContenuFils);

                        // Depth is the current node's depth plus one at enqueue time. With the
                        // root at 1, its fils get 2 and their fils get 3; the upstream branch
                        // applies the same rule to parents.
                        arc.ContenuFils.Profondeur = contenu.Profondeur + 1;

                        visiteur.VisiterArcPostfixe(arc, infoVisiteur);
                    }
                }
                #endregion

                // The postfix runs after all of this node's arcs are handled but before any of the
                // neighbours it enqueued are visited.
                visiteur.VisiterContenuPostfixe(contenu, infoVisiteur);
            }

            // The root postfix runs once, after every queued node has been dequeued and visited.
            visiteur.TraiterContenuRacinePostfixe(arbre.ContenuRacine);
        }

        /// <summary>
        /// Parcours l'arbre en profondeur.
        /// </summary>
        /// <param name="visiteur">The visiteur chargé de traiter les noeuds de l'arbre et ses arcs.</param>
        /// <param name="arbre">L'arbre à parcourir.</param>
        /// <param name="sensParcours">Le sens du parcours de l'arbre.</param>
        public static void ParcourirArbreEnProfondeur(IVisiteurTraçabilite visiteur, Arbre arbre, SensParcours sensParcours)
        {
            Requires.NotNull(visiteur, "visiteur");
            Requires.NotNull(arbre, "arbre");

            // This is the same shared context as in the breadth-first walk. Here it also carries
            // ArreterParcoursEnProfondeurBrancheCourante, which the visitor may set to prune a
            // branch.
            InfoVisiteurTraçabilite infoVisiteur = new InfoVisiteurTraçabilite { ContenuRacine = arbre.ContenuRacine, SensParcours = sensParcours };
            visiteur.TraiterContenuRacinePrefixe(arbre.ContenuRacine);

            // Recursion starts at the root, which keeps the Profondeur it already has (1 when the
            // tree comes from ConstruireArbre).
            ParcourirArbreEnProfondeur(visiteur, arbre.ContenuRacine, infoVisiteur);

            visiteur.TraiterContenuRacinePostfixe(arbre.ContenuRacine);
        }

        /// <summary>
        /// Méthode récursive pour encapsuler le parcours de l'arbre en profondeur.
        /// </summary>
        /// <param name="visiteur">The visiteur chargé de traiter les noeuds de l'arbre et ses arcs.</param>
        /// <param name="contenu">Le contenu à traiter.</param>
        /// <param name="infoVisiteur">Les explications sur le contexte de l'arbre.</param>
        private static void ParcourirArbreEnProfondeur(IVisiteurTraçabilite visiteur, ArbreContenu contenu, InfoVisiteurTraçabilite infoVisiteur)
        {
            // The prefix runs first so the visitor can decide, through
            // ArreterParcoursEnProfondeurBrancheCourante, whether the branch below this node is
            // explored at all.
            visiteur.VisiterContenuPrefixe(contenu, infoVisiteur);

            // This class reads the flag but never clears it. Once the visitor sets it, every later
            // node is pruned as well until the visitor resets it, for example in a postfix
            // callback. A pruned node still receives its postfix callback.
            if (!infoVisiteur.ArreterParcoursEnProfondeurBrancheCourante)
            {
                if (infoVisiteur.SensParcours == SensParcours.VersPere)
                {
                    // The selector lambda lets one loop serve both directions: it picks
                    // ContenuPere when walking upstream and ContenuFils when walking downstream.
                    ParcourirArcsEnProfondeur(visiteur, infoVisiteur, contenu.Profondeur, contenu.ArcsContenusPeres, arc => arc.ContenuPere);
                }
                else // (sensParcours == SensParcours.VersFils)
                {
                    ParcourirArcsEnProfondeur(visiteur, infoVisiteur, contenu.Profondeur, contenu.ArcsContenusFils, arc => arc.ContenuFils);
                }
            }

            // The postfix runs after the whole subtree below this node has been visited, so a
            // visitor can aggregate the results of its descendants here.
            visiteur.VisiterContenuPostfixe(contenu, infoVisiteur);
        }

        /// <summary>
        /// Parcourir les arcs en profondeur.
        /// </summary>
        /// <param name="visiteur">The visiteur chargé de traiter les noeuds et arcs de l'arbre.</param>
        /// <param name="infoVisiteur">Les explications sur le contexte de l'arbre.</param>
        /// <param name="profondeur">La profondeur du contenu en cours de traitement.</param>
        /// <param name="arcs">Les arcs du contenu en cours de traitement.</param>
        /// <param name="selecteurContenuSuivant">Un point d'entrée pour déterminer le contenu à traiter. Permet en fait de savoir dans quel attribut de l'ArbreArc regarder pour déterminer le contenu suivant.</param>
        private static void ParcourirArcsEnProfondeur(IVisiteurTraçabilite visiteur, InfoVisiteurTraçabilite infoVisiteur, int profondeur, List<ArbreArc> arcs, Func<ArbreArc, ArbreContenu> selecteurContenuSuivant)
        {
            // There is no visited check, so a contenu reached by several arcs is walked once per
            // arc, subtree included. The recursion is as deep as the longest path from the root.
            foreach (ArbreArc arc in arcs)
            {
                ArbreContenu contenuSuivant = selecteurContenuSuivant(arc);
                // The neighbour's depth is written after the arc prefix and before the recursion.
                // The arc prefix therefore still sees the neighbour's previous Profondeur, while
                // the neighbour's node prefix sees the new one.
                visiteur.VisiterArcPrefixe(arc, infoVisiteur);
                // mise à jour de la profondeur
                contenuSuivant.Profondeur = profondeur + 1;
                ParcourirArbreEnProfondeur(visiteur, contenuSuivant, infoVisiteur);
                visiteur.VisiterArcPostfixe(arc, infoVisiteur);
                // EstDejaVisite is set only after the arc's postfix. On the first traversal both
                // arc callbacks see the earlier value (false when the tree comes from
                // ConstruireArbre). This method never reads the flag; it exists for visitors.
                arc.EstDejaVisite = true;
            }
        }
        #endregion

        #region Méthodes Privées

        /// <summary>
        /// Convertit une intervention en une suite de contenus fils, d'arcs et d'écarts pour alimenter la traçabilité.
        /// </summary>
        /// <param name="intervention">L'intervention concernée.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        public static void ConvertirInterventionEnTraçabilite(Intervention intervention, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            // Only the intervention itself is checked. The type-specific payload (Apport,
            // Assemblage and so on) is passed on exactly as found on the intervention.
            Requires.NotNull(intervention, "intervention");

            // The type comparison ignores case. A TypeMvtId matching none of the constants falls
            // to the final else, which returns empty outputs and a successful result.
            string typeMvtId = intervention.TypeMvtId;
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                // Every branch must assign all five out parameters. Beyond their outputs, the
                // converters write ContenuApresMvtId or ContenusDuGroupeApresMvt back onto the
                // intervention's movement details. They also add entries to
                // dictionnaireInfosMvtDetailParMvtDetailId for exploded groups and append to
                // listeStadesContenus.
                ConvertirApportEnTraçabilite(intervention.Dt, intervention.Heure, intervention.Apport, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                ConvertirAssemblageEnTraçabilite(intervention.Dt, intervention.Heure, intervention.Assemblage, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                // Chaptalisation returns its BusinessResult instead of using an out parameter. The
                // result object is therefore created here and the returned result is merged into
                // it.
                br = new BusinessResult();
                br.Merge(ConvertirChaptalisationEnTraçabilite(intervention.Dt, intervention.Heure, intervention.Chaptalisation, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId));
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                // Dégorgement has its own converter because liqueur, retour doseuse and BVD need
                // specific arcs that the generic origin/destination conversion does not make.
                ConvertirDegorgementEnTraçabilite(intervention.Dt, intervention.Heure, intervention.Degorgement, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase))
            {
                ConvertirEntreeStockEnTraçabilite(intervention.Dt, intervention.Heure, intervention.EntreeStock, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                ConvertirFonteSucreEnTraçabilite(intervention.Dt, intervention.Heure, intervention.FonteSucre, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                // The starting inventory creates a stock source contenu for every destination, so
                // the initial quantities have a traceable parent.
                ConvertirInventaireDepartEnTraçabilite(intervention.Dt, intervention.Heure, intervention.InventaireDepart, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                // For bottling, the liqueur outputs are merged into the origines before the
                // generic origin/destination conversion runs.
                ConvertirMiseBtEnTraçabilite(intervention.Dt, intervention.Heure, intervention.MiseBt, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                // Perte and Sortie share one pattern. The origin keeps its remainder, and the
                // removed volume becomes a dedicated contenu.
                ConvertirPerteEnTraçabilite(intervention.Dt, intervention.Heure, intervention.Perte, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                ConvertirRemplissageEnTraçabilite(intervention.Dt, intervention.Heure, intervention.Remplissage, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                ConvertirSortieEnTraçabilite(intervention.Dt, intervention.Heure, intervention.Sortie, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                ConvertirTransfertEnTraçabilite(intervention.Dt, intervention.Heure, intervention.Transfert, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
            }
            else
            {
                // Unknown types still produce fresh, empty collections, so callers can iterate the
                // outputs without null checks.
                br = new BusinessResult();
                listeContenus = new List<Contenu>();
                listeArcs = new List<Arc>();
                listeEcarts = new List<Ecart>();
                liensEcartIdMvtDetailId = new Dictionary<Guid, Guid>();
            }

        }

        private static void ConvertirApportEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, Apport apport, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            // Apport has no origin container. The delivered volume enters through a new contenu
            // initialised as an Apport, and that contenu feeds every destination.
            ConvertirMouvementDestinationEnTraçabilite(dtIntervention, heureIntervention, apport.Id, apport.Destinations, TypeContenuEnum.Apport, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
        }

        private static void ConvertirAssemblageEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, Assemblage assemblage, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            // Assemblage uses the origin/destination conversion with no additional product lots.
            // The empty list keeps the prorata total equal to the sum of the origin quantities.
            ConvertirMouvementOrigineDestinationEnTraçabilite(dtIntervention, heureIntervention, assemblage.Id, assemblage.Origines, assemblage.Destinations, new List<LotPdtAdditionnel>(), traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
        }

        private static BusinessResult ConvertirChaptalisationEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, Chaptalisation chaptalisation, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId)
        {
            BusinessResult br = new BusinessResult();

            listeContenus = new List<Contenu>();
            listeArcs = new List<Arc>();
            listeEcarts = new List<Ecart>();
            liensEcartIdMvtDetailId = new Dictionary<Guid, Guid>();

            // Set when no separate arc from the VinObtenu contenu to its résultant should be
            // added. That happens when either VinBase or the liqueur is the same contenu as
            // VinObtenu.
            bool chaptalisationSansLiqueur = false;

            // Chaptalisation, VinBase and VinObtenu are mandatory. Without them the traceability
            // error is recorded and the empty lists created above are returned.
            if (chaptalisation == null || chaptalisation.VinBase == null || chaptalisation.VinObtenu == null)
            {
                br.AddError(BusinessErrorKindsCuverie.Interventions.ErreurGenerationTracabilite, BusinessErrorResCuverie.Interventions.ErreurGenerationTracabilite);
                return br;
            }

            // On charge l'unité par son identifiant système (pour éviter de charger le libellé).
            BusinessResult brUnite;
            // Every quantity and arc of this conversion is expressed in the litre unit. If that
            // unit cannot be loaded, nothing is produced.
            Unite unite = traçabiliteRulesDataProvider.DonnerUniteParDonneeSystemeId(CuverieCst.Unite.LITRE, out brUnite);
            br.Merge(brUnite);

            if (!br.IsSuccess || unite == null)
            {
                // chargement unité impossible
                return br;
            }

            // 
            // Référence au contenu en aval d'un mouvement (unité - chaptalisation.VinObtenu.QuantiteUnite)
            // 

            BusinessResult brYB;
            // VinObtenu's container is loaded first because its résultant is the target that every
            // other input points to.
            ContenuListe contenuVinObtenu = traçabiliteRulesDataProvider.DonnerContenuListe(chaptalisation.VinObtenu.ContenuAvantMvtId, dtIntervention, out brYB);
            br.Merge(brYB);
            if (!br.IsSuccess || contenuVinObtenu == null)
            {
                // chargement contenuVinObtenu impossible
                return br;
            }

            // Le contenu résultant de MvtDetail.VinObtenu
            Contenu contenuResultantenuVinObtenu = InitialiserContenuFils(chaptalisation.VinObtenu, contenuVinObtenu, dtIntervention, heureIntervention, unite.Id, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, traçabiliteRulesDataProvider);
            // The résultant starts with the VinObtenu contenu's quantity, as computed inside
            // InitialiserContenuFils by CalculerQuantiteIssueDuContenuPereDansLeContenuFils. Later
            // steps add the VinBase, liqueur or sugar volumes to it.
            listeContenus.Add(contenuResultantenuVinObtenu);
            // Writes the new contenu back onto the movement detail so the intervention can be
            // linked to its traceability output.
            chaptalisation.VinObtenu.ContenuApresMvtId = contenuResultantenuVinObtenu.Id;

            // 
            // Référence au contenu en aval d'un mouvement (unité - chaptalisation.VinBase.QuantiteUnite)
            // 

            BusinessResult brXB;
            ContenuListe contenuVinBase = traçabiliteRulesDataProvider.DonnerContenuListe(chaptalisation.VinBase.ContenuAvantMvtId, dtIntervention, out brXB);
            br.Merge(brXB);
            // If VinBase cannot be loaded, the method returns with the VinObtenu résultant already
            // in listeContenus and no arc yet.
            if (!br.IsSuccess || contenuVinBase == null)
            {
                // chargement contenuVinBase impossible
                return br;
            }

            // Arc reliant vinbase à vinobtenu
            AjouterArc(listeArcs, chaptalisation.Id, contenuVinBase.Id, contenuResultantenuVinObtenu.Id, unite.Id, chaptalisation.VinBase.Quantite);

            // Example with distinct contenus, no stock movement that day: VinObtenu holds 1000,
            // VinBase holds 500 and VinBase.Quantite is 200. The arc above carries 200. The
            // VinBase résultant gets 500 − 200 = 300, with an arc of 300 from VinBase. The
            // VinObtenu résultant becomes 1000 + 200 = 1200.
            if (!GuidHelper.IsEqual(chaptalisation.VinBase.ContenuAvantMvtId, chaptalisation.VinObtenu.ContenuAvantMvtId))
            {
                // Le contenu résultant de MvtDetail.VinBase (à ne pas considérer s'il s'agit du même id que VinObtenu)
                Contenu contenuResultantenuVinBase = InitialiserContenuFils(chaptalisation.VinBase, contenuVinBase, dtIntervention, heureIntervention, unite.Id, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, traçabiliteRulesDataProvider);
                // InitialiserContenuFils set the full available quantity. Subtracting what went to
                // VinObtenu leaves the volume that stays in the VinBase container.
                contenuResultantenuVinBase.QuantiteInitiale -= chaptalisation.VinBase.Quantite;
                listeContenus.Add(contenuResultantenuVinBase);
                chaptalisation.VinBase.ContenuApresMvtId = contenuResultantenuVinBase.Id;

                // The transferred volume is credited to the résultant only in this branch. When
                // VinBase is the VinObtenu contenu, its volume is already part of that résultant's
                // starting quantity.
                contenuResultantenuVinObtenu.QuantiteInitiale += chaptalisation.VinBase.Quantite;
                // Arc reliant vinbase à son contenu résultant
                AjouterArc(listeArcs, chaptalisation.Id, contenuVinBase.Id, contenuResultantenuVinBase.Id, unite.Id, contenuResultantenuVinBase.CalculerQuantiteCourante());
            }
            else
            {
                // Same contenu: no separate VinBase résultant is created, and both movement
                // details point to the VinObtenu résultant. The flag suppresses the extra
                // VinObtenu arc at the end.
                chaptalisationSansLiqueur = true;
                chaptalisation.VinBase.ContenuApresMvtId = contenuResultantenuVinObtenu.Id;
            }

            // 
            // Référence au contenu en aval d'un mouvement (unité - chaptalisation.Liqueur.QuantiteUnite)
            // 

            if (chaptalisation.Liqueur != null && chaptalisation.Liqueur.ContenuAvantMvtId != null)
            {
                // Valeur renvoyée par la méthode : true si VinObtenu et Liqueur sont le même contenu, false sinon.
                BusinessResult<bool> brLiqueur = GenererTraçabilitePourLiqueurChaptalisation(dtIntervention, heureIntervention, chaptalisation, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, listeContenus, listeArcs, unite.Id, contenuResultantenuVinObtenu);
                // The helper's Value is true only when the liqueur is the VinObtenu contenu
                // itself. In that case the final VinObtenu arc is suppressed, as it is for
                // VinBase.
                br.Merge(brLiqueur);
                if (brLiqueur.Value == true)
                {
                    chaptalisationSansLiqueur = true;
                }
            }
            else
            {
                // Sugar lots are considered only when no liqueur contenu is given.
                TypeContenuEnum typeSucre;
                // DM 9888 - On calcule le type du contenu à créer en fonction des informations saisies à l'intervention (informations fort de la DM 9614 mise en 12.92)
                if (chaptalisation.VolumeGenereFonteSucre != null && chaptalisation.VolumeGenereFonteSucre != 0)
                {
                    // A non-null, non-zero VolumeGenereFonteSucre selects FonteSucre contenus,
                    // whose quantity the helper scales by that volume. Otherwise each lot becomes
                    // a Sucre contenu with its raw quantity.
                    typeSucre = TypeContenuEnum.FonteSucre;
                }
                else
                {
                    typeSucre = TypeContenuEnum.Sucre;
                }

                // Contenus pour chaque lot produit adittionnel de sucre
                foreach (LotPdtAdditionnel lotPdtAdditionnel in chaptalisation.LotsPdtAdditionnel)
                {
                    // Each lot adds its own contenu and arc, and increases the VinObtenu
                    // résultant's quantity.
                    GenererTraçabilitePourLotPdtAdditionnelChaptalisation(dtIntervention, heureIntervention, chaptalisation, listeContenus, listeArcs, unite.Id, contenuResultantenuVinObtenu, lotPdtAdditionnel, typeSucre);
                }

            }

            // Si les contenus vinobtenu et vinbase sont issus du même id, on ne peut pas avoir également l'arc allant du contenu
            // en aval d'un mouvement et l'arc allant de vinbase à vinobtenu
            if (!chaptalisationSansLiqueur)
            {
                // This uses the raw current quantity, not the day-adjusted one. When VinObtenu
                // held nothing, no arc from it is created. In that case the résultant takes
                // VinBase's product when no product was set from the screen infos, so the result
                // is not left without a product.
                if (IContenuRules.CalculerQuantiteCourante(contenuVinObtenu) != 0)
                {
                    // Arc reliant le contenu en aval d'un mouvement au contenu résultant de MvtDetail.VinObtenu
                    AjouterArc(listeArcs, chaptalisation.Id, contenuVinObtenu.Id, contenuResultantenuVinObtenu.Id, unite.Id, IContenuRules.CalculerQuantiteCourante(contenuVinObtenu));
                }
                else
                {
                    if (GuidHelper.IsNullOrEmpty(contenuResultantenuVinObtenu.ProduitId))
                    {
                        contenuResultantenuVinObtenu.ProduitId = contenuVinBase.ProduitId;
                    }

                }
            }

            return br;
        }

        /// <summary>
        /// Creates one sugar contenu for a chaptalisation lot, adds it to the VinObtenu résultant's
        /// quantity and links it with an arc.
        /// </summary>
        private static void GenererTraçabilitePourLotPdtAdditionnelChaptalisation(DateTime dtIntervention, DateTime? heureIntervention, Chaptalisation chaptalisation, List<Contenu> listeContenus, List<Arc> listeArcs, Guid uniteLitreId, Contenu resultanteVinObtenu, LotPdtAdditionnel lotPdtAdditionnel, TypeContenuEnum typePdtAdditionnel)
        {
            Contenu contenuSucre = new Contenu();

            // DM 9888 - On utilise maintenant ContenuRules.InitialiserContenuSucreMCR pour initialiser le sucre ou la fonte de sucre (initialiserContenuSucreMCR a été introduit par la DM 9614 mise en 12.92)
            ContenuRules.InitialiserContenuSucreMCR(contenuSucre, dtIntervention, heureIntervention, uniteLitreId, lotPdtAdditionnel, typePdtAdditionnel);

            if (typePdtAdditionnel == TypeContenuEnum.FonteSucre)
            {
                // The FonteSucre quantity is the lot quantity multiplied by
                // VolumeGenereFonteSucre. .Value is only reached when the caller chose FonteSucre,
                // which it does only for a non-null, non-zero volume. Example: a lot of 50 with a
                // volume of 0.6 gives 30, while a Sucre lot of 50 stays 50.
                contenuSucre.QuantiteInitiale = lotPdtAdditionnel.Quantite * chaptalisation.VolumeGenereFonteSucre.Value;

            }
            else
            {
                contenuSucre.QuantiteInitiale = lotPdtAdditionnel.Quantite;
            }

            listeContenus.Add(contenuSucre);
            // The résultant grows by the sugar contenu's CalculerQuantiteCourante, while the arc
            // below carries the sugar's QuantiteInitiale.
            resultanteVinObtenu.QuantiteInitiale += contenuSucre.CalculerQuantiteCourante();

            AjouterArc(listeArcs, chaptalisation.Id, contenuSucre.Id, resultanteVinObtenu.Id, uniteLitreId, contenuSucre.QuantiteInitiale);
        }

        /// <summary>
        /// Links the liqueur to the VinObtenu résultant. When the liqueur is a different contenu,
        /// it also creates the liqueur's own résultant. The bool tells the caller whether the
        /// liqueur and VinObtenu are the same contenu.
        /// </summary>
        private static BusinessResult<bool> GenererTraçabilitePourLiqueurChaptalisation(DateTime dtIntervention, DateTime? heureIntervention, Chaptalisation chaptalisation, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, List<Contenu> listeContenus, List<Arc> listeArcs, Guid uniteLitreId, Contenu resultanteVinObtenu)
        {
            BusinessResult<bool> br = new BusinessResult<bool>();

            // 
            // Référence au contenu en aval d'un mouvement (unité - chaptalisation.Liqueur.QuantiteUnite)
            // 

            BusinessResult brZB;
            // On a load failure the method returns before adding any arc or contenu and before
            // setting Value.
            ContenuListe contenuLiqueur = traçabiliteRulesDataProvider.DonnerContenuListe(chaptalisation.Liqueur.ContenuAvantMvtId, dtIntervention, out brZB);
            br.Merge(brZB);
            if (!br.IsSuccess || contenuLiqueur == null)
            {
                // chargement contenuLiqueur impossible
                return br;
            }

            // Arc reliant le contenu en aval d'un mouvement au contenu résultant de MvtDetail.VinObtenu
            AjouterArc(listeArcs, chaptalisation.Id, contenuLiqueur.Id, resultanteVinObtenu.Id, uniteLitreId, chaptalisation.Liqueur.Quantite);


            // Example with distinct contenus: the liqueur tank holds 80 and Liqueur.Quantite is
            // 20. The arc above carries 20, the liqueur résultant keeps 80 − 20 = 60 with an arc
            // of 60, and the VinObtenu résultant grows by 20. When the liqueur is the VinObtenu
            // contenu, the arc above still exists but no volume is added, since it is already
            // counted.
            if (!GuidHelper.IsEqual(chaptalisation.Liqueur.ContenuAvantMvtId, chaptalisation.VinObtenu.ContenuAvantMvtId))
            {
                // Le contenu résultant de MvtDetail.Liqueur (à ne pas considérer s'il s'agit du même id que VinObtenu)
                Contenu contenuResultantenuLiqueur = InitialiserContenuFils(chaptalisation.Liqueur, contenuLiqueur, dtIntervention, heureIntervention, uniteLitreId, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, traçabiliteRulesDataProvider);
                contenuResultantenuLiqueur.QuantiteInitiale -= chaptalisation.Liqueur.Quantite;
                listeContenus.Add(contenuResultantenuLiqueur);
                chaptalisation.Liqueur.ContenuApresMvtId = contenuResultantenuLiqueur.Id;

                resultanteVinObtenu.QuantiteInitiale += chaptalisation.Liqueur.Quantite;
                // Arc reliant Liqueur à son contenu résultant
                AjouterArc(listeArcs, chaptalisation.Id, contenuLiqueur.Id, contenuResultantenuLiqueur.Id, uniteLitreId, contenuResultantenuLiqueur.CalculerQuantiteCourante());
            }
            else
            {
                // Value is set to true only here, and the caller reads true as "do not add the
                // separate VinObtenu arc".
                br.Value = true;
                chaptalisation.Liqueur.ContenuApresMvtId = resultanteVinObtenu.Id;
            }
            return br;
        }

        /// <summary>
        /// Ajoute un arc à la liste des arcs avec les informations passée en paramètres.
        /// </summary>
        /// <param name="listeArcs">La liste d'arcs.</param>
        /// <param name="mvtId">L'Id du mouvement ayant généré l'arc.</param>
        /// <param name="contenuPereId">L'Id de l'ancêtre de l'arc.</param>
        /// <param name="contenuFilsId">L'Id du descendant de l'arc.</param>
        /// <param name="uniteId">L'unité de mesure de l'arc.</param>
        /// <param name="quantite">La quantité de l'arc.</param>
        private static void AjouterArc(List<Arc> listeArcs, Guid mvtId, Guid contenuPereId, Guid contenuFilsId, Guid uniteId, decimal quantite)
        {
            // The quantity is stored exactly as given, zero or negative included. There is no
            // validation and no deduplication against arcs already in the list.
            Arc arc = new Arc { MvtId = mvtId, PereId = contenuPereId, FilsId = contenuFilsId, Quantite = quantite, UniteId = uniteId };
            listeArcs.Add(arc);
        }

        /// <summary>
        /// Convertit un dégorgement en une suite de contenus fils, d'arcs dans le but d'alimenter la traçalibilité.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="heureIntervention">L'heure de l'intervention.</param>
        /// <param name="degorgement">Le dégorgement à convertir.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        private static void ConvertirDegorgementEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, Degorgement degorgement, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            // All outputs are created before any validation, so every early return still hands
            // back non-null collections.
            br = new BusinessResult();
            listeContenus = new List<Contenu>();
            listeArcs = new List<Arc>();
            listeEcarts = new List<Ecart>();
            liensEcartIdMvtDetailId = new Dictionary<Guid, Guid>();

            // The dégorgement needs all of its movement details, and LotOrigine needs a contenu.
            // Liqueur, BVD and RetourDoseuse may still have no contenu, and the steps below treat
            // that as absent.
            if (degorgement == null || degorgement.LotOrigine == null || degorgement.LotOrigine.ContenuAvantMvtId == null || degorgement.Liqueur == null || degorgement.LotObtenu == null || degorgement.BVD == null || degorgement.RetourDoseuse == null)
            {
                br.AddError(BusinessErrorKindsCuverie.Interventions.ErreurGenerationTracabilite, BusinessErrorResCuverie.Interventions.ErreurGenerationTracabilite);
                return;
            }

            // On charge l'unité par son identifiant système (pour éviter de charger le libellé).
            BusinessResult brUnite;
            Unite unite = traçabiliteRulesDataProvider.DonnerUniteParDonneeSystemeId(CuverieCst.Unite.LITRE, out brUnite);
            br.Merge(brUnite);
            if (!br.IsSuccess || unite == null)
            {
                // chargement unité impossible
                return;
            }

            // LotOrigine is always an origin. The liqueur is an origin unless the whole liqueur
            // goes back into its own contenu through RetourDoseuse, meaning the same contenu and
            // an equal quantity. Example: liqueur 10 with a retour of 10 into the liqueur's
            // contenu excludes it; a retour of 2 keeps it.
            List<MvtDetail> origines = new List<MvtDetail> { degorgement.LotOrigine };
            if (degorgement.Liqueur.ContenuAvantMvtId != null &&
                !(degorgement.RetourDoseuse.ContenuAvantMvtId != null && GuidHelper.IsEqual(degorgement.RetourDoseuse.ContenuAvantMvtId, degorgement.Liqueur.ContenuAvantMvtId) &&
                    degorgement.RetourDoseuse.Quantite == degorgement.Liqueur.Quantite))
            {
                origines.Add(degorgement.Liqueur);
            }

            // LotObtenu is always a destination, and BVD is added when it has a contenu.
            // RetourDoseuse is added only when it targets a contenu other than the liqueur's. A
            // return into the liqueur's own contenu is instead credited to the liqueur origin's
            // résultant.
            List<MvtDetail> destinations = new List<MvtDetail> { degorgement.LotObtenu };
            if (degorgement.BVD.ContenuAvantMvtId != null)
            {
                destinations.Add(degorgement.BVD);
            }
            if (degorgement.RetourDoseuse.ContenuAvantMvtId != null &&
                !(degorgement.Liqueur.ContenuAvantMvtId != null && GuidHelper.IsEqual(degorgement.RetourDoseuse.ContenuAvantMvtId, degorgement.Liqueur.ContenuAvantMvtId)))
            {
                destinations.Add(degorgement.RetourDoseuse);
            }

            // The origins are converted first. On failure the method stops before the destination
            // step, leaving partial lists in the outputs together with the failed result.
            BusinessResult brOrigine = ConvertirMvtDetailsOriginesDegorgementEnTraçabilite(dtIntervention, heureIntervention, degorgement, origines, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, listeContenus, listeArcs, unite);
            br.Merge(brOrigine);
            if (!br.IsSuccess)
            {
                // convertir origines impossible
                return;
            }

            // The destination step writes LotObtenu.ContenuApresMvtId, and the final liqueur arc
            // below reads it, so that arc must come after this step.
            BusinessResult brDestination = ConvertirMvtDetailsDestinationsDegorgementEnTraçabilite(dtIntervention, heureIntervention, degorgement, origines, destinations, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, listeContenus, listeArcs, unite);
            br.Merge(brDestination);
            if (!br.IsSuccess)
            {
                // convertir destinations impossible
                return;
            }

            // Extra arc from the liqueur contenu to the LotObtenu résultant. It is skipped when
            // the retour has the same quantity as the liqueur. Otherwise it carries
            // Liqueur.Quantite, minus the retour quantity when a retour exists. Example: liqueur
            // 10 with a retour of 2 gives 8; with no retour it gives 10.
            if (degorgement.Liqueur.ContenuAvantMvtId != null)
            {
                if (degorgement.LotObtenu.ContenuApresMvtId != null)
                {
                    // on instancie l'arc dans tous les cas, seul la valeur du retour doseuse peut changer
                    if (degorgement.RetourDoseuse.ContenuAvantMvtId == null || degorgement.RetourDoseuse.Quantite != degorgement.Liqueur.Quantite)
                    {
                        Arc arcliqueurVersLotObtenu = new Arc { MvtId = degorgement.Id, PereId = degorgement.Liqueur.ContenuAvantMvtId.Value, FilsId = degorgement.LotObtenu.ContenuApresMvtId.Value, Quantite = degorgement.Liqueur.Quantite, UniteId = unite.Id };
                        if (degorgement.RetourDoseuse.ContenuAvantMvtId != null)
                        {
                            // The retour is subtracted whatever contenu it goes back to, as long
                            // as it has one.
                            arcliqueurVersLotObtenu.Quantite -= degorgement.RetourDoseuse.Quantite;
                        }

                        listeArcs.Add(arcliqueurVersLotObtenu);
                    }
                }
            }
        }

        /// <summary>
        /// Creates, for each dégorgement origin, the résultant left in its container and the arc
        /// from the origin contenu to it.
        /// </summary>
        private static BusinessResult ConvertirMvtDetailsOriginesDegorgementEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, Degorgement degorgement, List<MvtDetail> listeMvtDetailOrigines, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, List<Contenu> listeContenus, List<Arc> listeArcs, Unite uniteLitre)
        {
            BusinessResult br = new BusinessResult();

            foreach (MvtDetail mvtDetailOrigine in listeMvtDetailOrigines)
            {
                BusinessResult brOrigine;
                // A failed load stops the loop and returns the merged failure. Contenus and arcs
                // created for earlier origins stay in the lists.
                ContenuListe contenuOrigine = traçabiliteRulesDataProvider.DonnerContenuListe(mvtDetailOrigine.ContenuAvantMvtId, dtIntervention, out brOrigine);

                br.Merge(brOrigine);
                if (!br.IsSuccess || contenuOrigine == null)
                {
                    return br;
                }

                Contenu contenuFils = new Contenu();
                // The fils lives in the origin's container and starts with no TempsPassages; they
                // are copied below only if something remains.
                ContenuRules.InitialiserContenuDansUnContenant(contenuFils, dtIntervention, heureIntervention, contenuOrigine.ContenantId.Value, uniteLitre.Id, new List<TempsPassage>());
                mvtDetailOrigine.ContenuApresMvtId = contenuFils.Id;

                // Remaining quantity = day-adjusted available quantity minus what the movement
                // took. Example: 1000 available and 800 taken leaves 200.
                contenuFils.QuantiteInitiale = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuOrigine, dtIntervention, traçabiliteRulesDataProvider) - mvtDetailOrigine.Quantite;
                // The positivity test for copying TempsPassages comes before the liqueur retour
                // and perte adjustments below. A container emptied by the movement therefore gets
                // no TempsPassages even if a retour later refills it.
                if (contenuFils.QuantiteInitiale > 0)
                {
                    contenuFils.TempsPassages.AddRange(contenuOrigine.TempsPassages);
                }

                // When the retour goes back into the liqueur's own contenu, it is credited to the
                // liqueur's résultant. Example: the liqueur contenu holds 50, 10 is taken and 2
                // returns to it: 50 − 10 + 2 = 42.
                if (mvtDetailOrigine.TypeMvtDetail == TypeMvtDetailEnum.Liqueur)
                {
                    if (degorgement.RetourDoseuse.ContenuAvantMvtId != null && GuidHelper.IsEqual(degorgement.RetourDoseuse.ContenuAvantMvtId, mvtDetailOrigine.ContenuAvantMvtId))
                    {
                        contenuFils.QuantiteInitiale += degorgement.RetourDoseuse.Quantite;
                    }
                }

                // QuantitePerte is added back on the LotOrigine résultant. Example: 1000
                // available, 800 taken and a perte of 5 gives 205.
                if (mvtDetailOrigine.TypeMvtDetail == TypeMvtDetailEnum.LotOrigine)
                {
                    if (degorgement.QuantitePerte != null)
                    {
                        contenuFils.QuantiteInitiale += degorgement.QuantitePerte.Value;
                    }
                }

                // Product and screen infos are copied only when the résultant still holds
                // something. An emptied résultant keeps only the container data set by
                // InitialiserContenuDansUnContenant.
                if (contenuFils.QuantiteInitiale > 0)
                {
                    // Récupérer les infos du contenu correspondant à l'origine du mvtdetail
                    IContenuRules.RecopierInfosContenu(contenuOrigine, contenuFils);

                    //Récupérer les infos issues l'écran du mvt détail dans le contenu fils
                    if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetailOrigine.Id))
                    {
                        RemplirProprietesContenu(dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, mvtDetailOrigine, contenuFils);

                        if (contenuOrigine.StadeId != null)
                        {
                            // Besides the stade that RemplirProprietesContenu may add for the
                            // fils, a stade row with a null stade is recorded for the origin
                            // contenu at the fils's creation date when the origin has a stade.
                            listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenuOrigine.Id, contenuFils.DtCreation, null));
                        }
                    }
                }

                // The résultant and its arc are added even when the quantity is zero or negative.
                // The arc quantity equals the résultant's final QuantiteInitiale.
                listeContenus.Add(contenuFils);

                // Lien entre les dt mvtDetail d'origine & les contenus en aval du mvt
                Arc arcOriginesVersContenuFils = new Arc { MvtId = degorgement.Id, PereId = contenuOrigine.Id, FilsId = contenuFils.Id, Quantite = contenuFils.QuantiteInitiale, UniteId = uniteLitre.Id };
                listeArcs.Add(arcOriginesVersContenuFils);
            }

            return br;
        }

        /// <summary>
        /// Creates a résultant for each dégorgement destination, plus the arcs that feed it. These
        /// are: the destination's own previous content, the lot origin for LotObtenu and BVD, the
        /// sugar lots for LotObtenu, and the liqueur for RetourDoseuse.
        /// </summary>
        private static BusinessResult ConvertirMvtDetailsDestinationsDegorgementEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, Degorgement degorgement, List<MvtDetail> listeMvtDetailOrigines, List<MvtDetail> listeMvtDetailDestinations, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, List<Contenu> listeContenus, List<Arc> listeArcs, Unite uniteLitre)
        {
            BusinessResult br = new BusinessResult();

            foreach (MvtDetail mvtDetailDestination in listeMvtDetailDestinations)
            {
                // Accumulates the origin quantities already passed to CalculerTempsPassage for
                // this destination, and starts again at zero for each destination.
                decimal tempsPassageContenu = 0;

                BusinessResult brDestination;
                ContenuListe contenuDestination = traçabiliteRulesDataProvider.DonnerContenuListe(mvtDetailDestination.ContenuAvantMvtId, dtIntervention, out brDestination);

                br.Merge(brDestination);
                if (!br.IsSuccess || contenuDestination == null)

                {
                    return br;
                }

                Contenu contenuFils = new Contenu();
                // Unlike origin résultants, destination résultants start with the destination
                // contenu's TempsPassages. RemplirProprietesContenu may then append the entered
                // ones.
                ContenuRules.InitialiserContenuDansUnContenant(contenuFils, dtIntervention, heureIntervention, contenuDestination.ContenantId.Value, uniteLitre.Id, contenuDestination.TempsPassages);

                #region Récupérer les infos du contenu correspondant à la destination du mvtdetail

                if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetailDestination.Id))
                {
                    RemplirProprietesContenu(dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, mvtDetailDestination, contenuFils);

                    if (contenuDestination.StadeId != null)
                    {
                        listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenuDestination.Id, contenuFils.DtCreation, null));
                    }
                }
                #endregion
                if (mvtDetailDestination.TypeMvtDetail == TypeMvtDetailEnum.LotObtenu)
                {
                    BusinessResult brLotOrigine;
                    traçabiliteRulesDataProvider.DonnerContenuListe(degorgement.LotOrigine.ContenuAvantMvtId, dtIntervention, out brLotOrigine);

                    br.Merge(brLotOrigine);

                    if (!br.IsSuccess || contenuDestination == null)
                    {
                        return br;
                    }
                }

                // Destination résultant = day-adjusted existing quantity plus what the movement
                // added. Example: 100 present and 800 added gives 900.
                contenuFils.QuantiteInitiale = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuDestination, dtIntervention, traçabiliteRulesDataProvider) + mvtDetailDestination.Quantite;
                listeContenus.Add(contenuFils);

                // The destination's product type, as entered on screen, lets CalculerTempsPassage
                // detect a product change. It stays null when no product was entered or none could
                // be loaded.
                string typeProduitContenuActuel = null;
                if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetailDestination.Id))
                {
                    if (dictionnaireInfosMvtDetailParMvtDetailId[mvtDetailDestination.Id].ProduitId != null)
                    {
                        BusinessResult<Produit> brProduitContenuActuel = traçabiliteRulesDataProvider.ChargerProduitParId(dictionnaireInfosMvtDetailParMvtDetailId[mvtDetailDestination.Id].ProduitId.Value);
                        br.Merge(brProduitContenuActuel);
                        if (br.IsSuccess && brProduitContenuActuel.Value != null)
                        {
                            typeProduitContenuActuel = brProduitContenuActuel.Value.TypeProduitId;
                        }
                    }
                }

                // Temps passage contributions are computed for every origin in turn. The
                // accumulator tells each call how much volume has already been mixed in.
                foreach (MvtDetail mvtDetailOrigine in listeMvtDetailOrigines)
                {
                    BusinessResult brOrigine;
                    ContenuListe contenuOrigine = traçabiliteRulesDataProvider.DonnerContenuListe(mvtDetailOrigine.ContenuAvantMvtId, dtIntervention, out brOrigine);
                    br.Merge(brOrigine);
                    if (!brOrigine.IsSuccess)
                    {
                        return br;
                    }

                    // The returned accumulator grows by the origin quantity only when that origin
                    // counted, as decided inside CalculerTempsPassage.
                    tempsPassageContenu = CalculerTempsPassage(mvtDetailDestination, tempsPassageContenu, contenuFils, typeProduitContenuActuel, mvtDetailOrigine, contenuOrigine);
                }

                // The provider is queried again each time this quantity is needed. The arc from
                // the destination's previous content exists only when that content is positive.
                if (CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuDestination, dtIntervention, traçabiliteRulesDataProvider) > 0)
                {
                    // Lien entre le contenu de la destination & le contenu en aval du mvt
                    Arc arcDestinationVersContenuFils = new Arc { MvtId = degorgement.Id, PereId = contenuDestination.Id, FilsId = contenuFils.Id, Quantite = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuDestination, dtIntervention, traçabiliteRulesDataProvider), UniteId = uniteLitre.Id };
                    listeArcs.Add(arcDestinationVersContenuFils);
                }

                // LotObtenu receives the lot origin's volume, net of the BVD share when BVD has a
                // contenu and net of the perte. Example: LotOrigine 800, BVD 30 and perte 5 give
                // an arc of 765.
                if (mvtDetailDestination.TypeMvtDetail == TypeMvtDetailEnum.LotObtenu)
                {
                    // Lien entre le lot d'origine et le contenu obtenu
                    Arc arcLotOrigineVersContenuFils = new Arc { MvtId = degorgement.Id, PereId = degorgement.LotOrigine.ContenuAvantMvtId.Value, FilsId = contenuFils.Id, Quantite = degorgement.LotOrigine.Quantite, UniteId = uniteLitre.Id };
                    if (degorgement.BVD.ContenuAvantMvtId != null)
                    {
                        arcLotOrigineVersContenuFils.Quantite -= degorgement.BVD.Quantite;
                    }
                    if (degorgement.QuantitePerte != null)
                    {
                        arcLotOrigineVersContenuFils.Quantite -= degorgement.QuantitePerte.Value;
                    }

                    listeArcs.Add(arcLotOrigineVersContenuFils);

                    // Lien entre les contenus sucrés et le contenu obtenu
                    foreach (LotPdtAdditionnel lotPdtAdditionnel in degorgement.LotsPdtAdditionnel)
                    {
                        // Each sugar lot of the dégorgement becomes a Sucre contenu holding the
                        // lot quantity, linked only to the LotObtenu résultant.
                        Contenu contenuSucre = new Contenu();
                        ContenuRules.InitialiserContenuSucreMCR(contenuSucre, dtIntervention, heureIntervention, uniteLitre.Id, lotPdtAdditionnel, TypeContenuEnum.Sucre);
                        contenuSucre.QuantiteInitiale = lotPdtAdditionnel.Quantite;

                        listeContenus.Add(contenuSucre);

                        Arc arcSucreVersContenuFils = new Arc { MvtId = degorgement.Id, PereId = contenuSucre.Id, FilsId = contenuFils.Id, Quantite = lotPdtAdditionnel.Quantite, UniteId = uniteLitre.Id };
                        listeArcs.Add(arcSucreVersContenuFils);
                    }
                }

                // A retour into a contenu other than the liqueur's gets an arc from the liqueur
                // contenu carrying the retour quantity.
                if (mvtDetailDestination.TypeMvtDetail == TypeMvtDetailEnum.RetourDoseuse)
                {
                    if (degorgement.Liqueur.ContenuAvantMvtId != null)
                    {
                        //Création d'un nouvel arc
                        Arc arcLiqueurVersContenuFils = new Arc { MvtId = degorgement.Id, PereId = degorgement.Liqueur.ContenuAvantMvtId.Value, FilsId = contenuFils.Id, Quantite = mvtDetailDestination.Quantite, UniteId = uniteLitre.Id};
                        listeArcs.Add(arcLiqueurVersContenuFils);
                    }
                }

                // The BVD résultant is fed from the lot origin contenu with the BVD quantity. This
                // mirrors the amount subtracted from the LotObtenu arc above.
                if (mvtDetailDestination.TypeMvtDetail == TypeMvtDetailEnum.BVD)
                {
                    //Création d'un nouvel arc
                    Arc arcBvdVersContenuFils = new Arc { MvtId = degorgement.Id};

                    //Affectation des informations correspondant au mvtDetail lotOrigine 
                    arcBvdVersContenuFils.PereId = degorgement.LotOrigine.ContenuAvantMvtId.Value;
                    arcBvdVersContenuFils.FilsId = contenuFils.Id;
                    arcBvdVersContenuFils.Quantite = mvtDetailDestination.Quantite;
                    arcBvdVersContenuFils.UniteId = uniteLitre.Id;

                    listeArcs.Add(arcBvdVersContenuFils);
                }

                // Written last, once every arc for this destination exists.
                mvtDetailDestination.ContenuApresMvtId = contenuFils.Id;
            }

            return br;
        }

        /// <summary>
        /// Convertit une entrée de stock en une suite de contenus fils, d'arcs et d'écarts pour alimenter la traçalibilité.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="heureIntervention">L'heure de l'intervention.</param>
        /// <param name="entreeStock">L'entrée de stock à convertir.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        private static void ConvertirEntreeStockEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, EntreeStock entreeStock, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            // An entrée de stock has no origin container and is converted like an apport, with an
            // EntreeStock-typed source contenu.
            ConvertirMouvementDestinationEnTraçabilite(dtIntervention, heureIntervention, entreeStock.Id, entreeStock.Destinations, TypeContenuEnum.EntreeStock, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
        }

        /// <summary>
        /// Convertit une fonte de sucre en une suite de contenus fils, d'arcs et d'écarts pour alimenter la traçalibilité.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="heureIntervention">L'heure de l'intervention.</param>
        /// <param name="fonteSucre">La fonte de sucre à convertir.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        private static void ConvertirFonteSucreEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, FonteSucre fonteSucre, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            br = new BusinessResult();
            listeContenus = new List<Contenu>();
            listeArcs = new List<Arc>();
            listeEcarts = new List<Ecart>();
            liensEcartIdMvtDetailId = new Dictionary<Guid, Guid>();
            // Liqueur and VinBase are mandatory; a missing one produces the traceability error and
            // empty outputs.
            if (fonteSucre == null || fonteSucre.Liqueur == null || fonteSucre.VinBase == null)
            {
                br.AddError(BusinessErrorKindsCuverie.Interventions.ErreurGenerationTracabilite, BusinessErrorResCuverie.Interventions.ErreurGenerationTracabilite);
                return;
            }

            // On charge l'unité par son identifiant système (pour éviter de charger le libellé).
            BusinessResult brUnite;
            Unite unite = traçabiliteRulesDataProvider.DonnerUniteParDonneeSystemeId(CuverieCst.Unite.LITRE, out brUnite);
            br.Merge(brUnite);
            if (!br.IsSuccess || unite == null)
            {
                // chargement unité impossible
                return;
            }

            // Si les informations du liquide issu du contenu VinBase et Liqueur sont différents, 
            // on doit créer un nouvel arc entre le contenu Vinbase et le contenu créé par la fonte de sucre (contenu fils)
            if (!GuidHelper.IsEqual(fonteSucre.VinBase.ContenuAvantMvtId, fonteSucre.Liqueur.ContenuAvantMvtId))
            {
                BusinessResult brBase;
                // Branch for a VinBase that is a different contenu from the liqueur. Its résultant
                // keeps what is left after VinBase.Quantite leaves for the liqueur container.
                // Example: 500 available and 200 taken leaves 300, with an arc of 300.
                ContenuListe contenuBase = traçabiliteRulesDataProvider.DonnerContenuListe(fonteSucre.VinBase.ContenuAvantMvtId, dtIntervention, out brBase);
                br.Merge(brBase);
                if (!br.IsSuccess || contenuBase == null)
                {
                    // chargement contenuBase impossible
                    return;
                }

                Contenu contenuFilsBase = new Contenu();
                ContenuRules.InitialiserContenuDansUnContenant(contenuFilsBase, dtIntervention, heureIntervention, contenuBase.ContenantId.Value, unite.Id, new List<TempsPassage>());
                // Set here for the distinct-contenu case. When VinBase is the liqueur contenu, it
                // is instead pointed at the liqueur's résultant further down.
                fonteSucre.VinBase.ContenuApresMvtId = contenuFilsBase.Id;

                contenuFilsBase.QuantiteInitiale = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuBase, dtIntervention, traçabiliteRulesDataProvider) - fonteSucre.VinBase.Quantite;
                if (contenuFilsBase.QuantiteInitiale > 0)
                {
                    contenuFilsBase.TempsPassages.AddRange(contenuBase.TempsPassages);
                }

                // As for other origins, infos are copied only while something remains in the
                // container.
                if (contenuFilsBase.QuantiteInitiale > 0)
                {
                    // Récupérer les infos du contenu correspondant à l'origine du mvtdetail
                    IContenuRules.RecopierInfosContenu(contenuBase, contenuFilsBase);

                    //Récupérer les infos issues l'écran du mvt détail dans le contenu fils
                    if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(fonteSucre.VinBase.Id))
                    {
                        RemplirProprietesContenu(dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, fonteSucre.VinBase, contenuFilsBase);

                        if (contenuBase.StadeId != null)
                        {
                            listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenuBase.Id, contenuFilsBase.DtCreation, null));
                        }
                    }
                }

                listeContenus.Add(contenuFilsBase);

                // Lien entre les dt mvtDetail d'origine & les contenus en aval du mvt
                Arc arcOriginesVersContenuFilsBase = new Arc { MvtId = fonteSucre.Id, PereId = contenuBase.Id, FilsId = contenuFilsBase.Id, Quantite = contenuFilsBase.QuantiteInitiale, UniteId = unite.Id };
                // The arc is added whatever the remaining quantity, zero and negative included.
                listeArcs.Add(arcOriginesVersContenuFilsBase);
            }

            BusinessResult brLiqueur;
            // The fonte's result is built in the liqueur's container and inherits its
            // TempsPassages.
            ContenuListe contenuLiqueur = traçabiliteRulesDataProvider.DonnerContenuListe(fonteSucre.Liqueur.ContenuAvantMvtId, dtIntervention, out brLiqueur);
            br.Merge(brLiqueur);
            if (!br.IsSuccess || contenuLiqueur == null)
            {
                // chargement contenuLiqueur impossible
                return;
            }

            Contenu contenuFils = new Contenu();
            ContenuRules.InitialiserContenuDansUnContenant(contenuFils, dtIntervention, heureIntervention, contenuLiqueur.ContenantId.Value, unite.Id, contenuLiqueur.TempsPassages);

            //Récupérer les informations issues de l'écran du mvt détail dans le contenu fils
            if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(fonteSucre.Liqueur.Id))
            {
                RemplirProprietesContenu(dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, fonteSucre.Liqueur, contenuFils);

                if (contenuLiqueur.StadeId != null)
                {
                    listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenuLiqueur.Id, contenuFils.DtCreation, null));
                }
            }

            //Calcul de la quantité issue de la liqueur
            decimal quantiteIssueDesLots = 0;
            // Each lot contributes its quantity multiplied by QuantiteFonteKgSucre. Example: two
            // lots of 25 with QuantiteFonteKgSucre 0.6 give 15 + 15 = 30.
            foreach (LotPdtAdditionnel lotPdtAdd in fonteSucre.LotsPdtAdditionnel)
            {
                quantiteIssueDesLots = quantiteIssueDesLots + (lotPdtAdd.Quantite * fonteSucre.QuantiteFonteKgSucre);
            }

            decimal quantiteIssueDuContenuPereDansLeContenuFils = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuLiqueur, dtIntervention, traçabiliteRulesDataProvider);

            // Résultant = the liqueur container's day-adjusted quantity, plus the dissolved sugar,
            // plus the VinBase volume when VinBase is another contenu. Example: 100 in the liqueur
            // container, 30 from the lots and 200 of VinBase give 330. When VinBase is the liqueur
            // contenu, its volume is already inside the 100.
            contenuFils.QuantiteInitiale = quantiteIssueDuContenuPereDansLeContenuFils + quantiteIssueDesLots;
            if (!GuidHelper.IsEqual(fonteSucre.VinBase.ContenuAvantMvtId, fonteSucre.Liqueur.ContenuAvantMvtId))
            {
                contenuFils.QuantiteInitiale = contenuFils.QuantiteInitiale + fonteSucre.VinBase.Quantite;
            }

            listeContenus.Add(contenuFils);

            // With distinct contenus, the liqueur container's previous content gets its own arc
            // when it is positive. With the same contenu no such arc is made, and VinBase's
            // résultant is this single fils.
            if (!GuidHelper.IsEqual(fonteSucre.VinBase.ContenuAvantMvtId, fonteSucre.Liqueur.ContenuAvantMvtId))
            {
                // Lien entre les dt mvtDetail d'origine & les contenus en aval du mvt
                if (quantiteIssueDuContenuPereDansLeContenuFils > 0)
                {
                    Arc arcOriginesVersContenuFils = new Arc { MvtId = fonteSucre.Id, PereId = contenuLiqueur.Id, FilsId = contenuFils.Id, Quantite =  quantiteIssueDuContenuPereDansLeContenuFils, UniteId = unite.Id };
                    listeArcs.Add(arcOriginesVersContenuFils);
                }
            }
            else
            {
                fonteSucre.VinBase.ContenuApresMvtId = contenuFils.Id;
            }

            // Lien entre les dt mvtDetail d'origine & les contenus en aval du mvt
            BusinessResult brVinBase;
            // VinBase is loaded again so that the arc below is created whichever branch ran. When
            // VinBase and the liqueur share a contenu, that arc is the only one from the contenu
            // to the fils, and it carries VinBase.Quantite.
            ContenuListe contenuVinBase = traçabiliteRulesDataProvider.DonnerContenuListe(fonteSucre.VinBase.ContenuAvantMvtId, dtIntervention, out brVinBase);
            br.Merge(brVinBase);
            if (!brVinBase.IsSuccess)
            {
                return;
            }

            Arc arcOriginesVersContenuFilsSurFonteSucre = new Arc { MvtId = fonteSucre.Id, PereId = contenuVinBase.Id, FilsId = contenuFils.Id, Quantite = fonteSucre.VinBase.Quantite, UniteId = unite.Id };
            listeArcs.Add(arcOriginesVersContenuFilsSurFonteSucre);

            // Mise à jour du contenu après mouvement de la liqueur
            fonteSucre.Liqueur.ContenuApresMvtId = contenuFils.Id;

            // Boucle sur les lots produits additionnels
            foreach (LotPdtAdditionnel lotPdtAdditionnel in fonteSucre.LotsPdtAdditionnel)
            {
                // Each lot becomes a FonteSucre contenu with the scaled quantity, matching the
                // amount included in the résultant above, and gets an arc of the same value.
                decimal quantiteFonteSucre = lotPdtAdditionnel.Quantite * fonteSucre.QuantiteFonteKgSucre;
                
                Contenu contenuSucre = new Contenu();
                ContenuRules.InitialiserContenuSucreMCR(contenuSucre, dtIntervention, heureIntervention, unite.Id, lotPdtAdditionnel, TypeContenuEnum.FonteSucre);
                contenuSucre.QuantiteInitiale = quantiteFonteSucre;

                listeContenus.Add(contenuSucre);

                Arc arcSucreVersContenuFils = new Arc { MvtId = fonteSucre.Id, PereId = contenuSucre.Id, FilsId = contenuFils.Id, Quantite = quantiteFonteSucre, UniteId = unite.Id };
                listeArcs.Add(arcSucreVersContenuFils);
            }
        }

        /// <summary>
        /// Convertit un inventaire de départ en une suite de contenus fils, d'arcs et d'écarts pour alimenter la traçalibilité.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="heureIntervention">L'heure de l'intervention.</param>
        /// <param name="inventaireDepart">L'inventaire de départ à convertir.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        private static void ConvertirInventaireDepartEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, InventaireDepart inventaireDepart, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            br = new BusinessResult();
            listeContenus = new List<Contenu>();
            listeArcs = new List<Arc>();
            listeEcarts = new List<Ecart>();
            liensEcartIdMvtDetailId = new Dictionary<Guid, Guid>();

            // On charge l'unité par son identifiant système (pour éviter de charger le libellé).
            BusinessResult brUnite;
            Unite unite = traçabiliteRulesDataProvider.DonnerUniteParDonneeSystemeId(CuverieCst.Unite.LITRE, out brUnite);
            br.Merge(brUnite);
            if (!br.IsSuccess || unite == null)
            {
                // chargement unité impossible
                return;
            }

            // Filled by the explosion step: it maps each exploded movement detail Id to the
            // intervention's original detail, so results can be written back to the original.
            Dictionary<Guid, MvtDetail> mvtDetailsParMvtDetailAvecGroupeEclateId = new Dictionary<Guid, MvtDetail>();

            BusinessResult brDestination;
            // Groups of containers are exploded into one movement detail per member before any
            // contenu is created.
            List<MvtDetail> destinationsAvecGroupesEclates = DupliquerListeDetailsMouvementEtEclaterGroupesContenants(dtIntervention, inventaireDepart.Destinations, traçabiliteRulesDataProvider, mvtDetailsParMvtDetailAvecGroupeEclateId, dictionnaireInfosMvtDetailParMvtDetailId, out brDestination);
            br.Merge(brDestination);
            if (!br.IsSuccess)
            {
                // convertir destinations impossible
                return;
            }

            foreach (MvtDetail mvtDetailDestination in destinationsAvecGroupesEclates)
            {

                BusinessResult brContenu;
                ContenuListe contenuDestination = traçabiliteRulesDataProvider.DonnerContenuListe(mvtDetailDestination.ContenuAvantMvtId, dtIntervention, out brContenu);
                br.Merge(brContenu);
                if (!br.IsSuccess)
                {
                    return;
                }

                // Each destination gets its own stock source contenu holding the inventoried
                // quantity, so the graph shows where the starting volume came from.
                Contenu contenuStock = new Contenu();
                ContenuRules.InitialiserContenuInventaireDepart(contenuStock, dtIntervention, heureIntervention, unite.Id);
                contenuStock.QuantiteInitiale = mvtDetailDestination.Quantite;
                listeContenus.Add(contenuStock);

                Contenu contenuDestinationId = new Contenu();
                // The destination résultant carries over the container's TempsPassages. Its
                // quantity is set below to the inventoried quantity alone, without adding the
                // container's previous content.
                ContenuRules.InitialiserContenuDansUnContenant(contenuDestinationId, dtIntervention, heureIntervention, contenuDestination.ContenantId.Value, unite.Id, contenuDestination.TempsPassages);

                #region Récupérer les infos du contenu correspondant à l'origine du mvtdetail
                if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetailDestination.Id))
                {
                    RemplirProprietesContenu(dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, mvtDetailDestination, contenuDestinationId);

                    if (contenuDestination.StadeId != null)
                    {
                        listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenuDestination.Id, contenuDestinationId.DtCreation, null));
                    }
                }

                #endregion

                // A non-grouped detail gets a single ContenuApresMvtId. A detail that came from an
                // exploded group collects every member's résultant in the original detail's
                // ContenusDuGroupeApresMvt.
                if (GuidHelper.IsNullOrEmpty(mvtDetailDestination.GroupeContenantsId))
                {
                    mvtDetailsParMvtDetailAvecGroupeEclateId[mvtDetailDestination.Id].ContenuApresMvtId = contenuDestinationId.Id;
                }
                else
                {
                    mvtDetailsParMvtDetailAvecGroupeEclateId[mvtDetailDestination.Id].ContenusDuGroupeApresMvt.Add(contenuDestinationId.Id);
                }

                contenuDestinationId.QuantiteInitiale = mvtDetailDestination.Quantite;
                listeContenus.Add(contenuDestinationId);

                // A non-empty écart is attached to the new résultant, dated with the intervention,
                // and remembered against the exploded detail's Id. liensEcartIdMvtDetailId.Add
                // throws if two details share an écart Id.
                if (EcartRules.EstEcartNonVide(mvtDetailDestination.Ecart))
                {
                    mvtDetailDestination.Ecart.ContenuId = contenuDestinationId.Id;
                    mvtDetailDestination.Ecart.Dt = dtIntervention;
                    mvtDetailDestination.Ecart.Heure = heureIntervention;
                    listeEcarts.Add(mvtDetailDestination.Ecart);
                    liensEcartIdMvtDetailId.Add(mvtDetailDestination.Ecart.Id, mvtDetailDestination.Id);
                }

                // Arc from the stock source to the résultant. For group members only
                // GroupeContenuFilsId is set, because the source belongs to no group.
                Arc arcOriginesVersContenuFils = new Arc { MvtId = inventaireDepart.Id, PereId = contenuStock.Id, FilsId = contenuDestinationId.Id, Quantite = mvtDetailDestination.Quantite, UniteId = unite.Id };
                if (!GuidHelper.IsNullOrEmpty(mvtDetailDestination.GroupeContenantsId))
                {
                    arcOriginesVersContenuFils.GroupeContenuFilsId = mvtDetailDestination.GroupeContenantsId;
                }
                listeArcs.Add(arcOriginesVersContenuFils);
            }
        }

        /// <summary>
        /// Convertit une mise en BT en une suite de contenus fils, d'arcs et d'écarts pour alimenter la traçalibilité.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="heureIntervention">L'heure de l'intervention.</param>
        /// <param name="miseBt">La mise en BT à convertir.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        private static void ConvertirMiseBtEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, MiseBt miseBt, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            // Liqueur outputs are treated as ordinary origins, so they take part in the prorata
            // distribution like any other origin.
            List<MvtDetail> origines = new List<MvtDetail>();
            origines.AddRange(miseBt.Origines);
            origines.AddRange(miseBt.SortiesLiqueur);

            // The additional product lots of the bottling are passed on and become sugar contenus
            // feeding every destination.
            ConvertirMouvementOrigineDestinationEnTraçabilite(dtIntervention, heureIntervention, miseBt.Id, origines, miseBt.Destinations, miseBt.LotsPdtAdditionnel, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
        }

        /// <summary>
        /// Convertit une perte en une suite de contenus fils, d'arcs et d'écarts pour alimenter la traçalibilité.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="heureIntervention">L'heure de l'intervention.</param>
        /// <param name="perte">La perte à convertir.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        private static void ConvertirPerteEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, Perte perte, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            br = new BusinessResult();
            listeContenus = new List<Contenu>();
            listeArcs = new List<Arc>();
            listeEcarts = new List<Ecart>();
            liensEcartIdMvtDetailId = new Dictionary<Guid, Guid>();

            // On charge l'unité par son identifiant système (pour éviter de charger le libellé).
            BusinessResult brUnite;
            Unite unite = traçabiliteRulesDataProvider.DonnerUniteParDonneeSystemeId(CuverieCst.Unite.LITRE, out brUnite);
            br.Merge(brUnite);
            if (!br.IsSuccess || unite == null)
            {
                // chargement unité impossible
                return;
            }

            Dictionary<Guid, MvtDetail> mvtDetailsParMvtDetailAvecGroupeEclateId = new Dictionary<Guid, MvtDetail>();

            BusinessResult brOrigine;
            // Only the origins are exploded, since a perte has no destination container.
            List<MvtDetail> originesAvecGroupesEclates = DupliquerListeDetailsMouvementEtEclaterGroupesContenants(dtIntervention, perte.Origines, traçabiliteRulesDataProvider, mvtDetailsParMvtDetailAvecGroupeEclateId, dictionnaireInfosMvtDetailParMvtDetailId, out brOrigine);
            br.Merge(brOrigine);
            if (!br.IsSuccess)
            {
                // convertir origines impossible
                return;
            }

            foreach (MvtDetail mvtDetailOrigine in originesAvecGroupesEclates)
            {

                BusinessResult brContenu;
                ContenuListe contenuOrigine = traçabiliteRulesDataProvider.DonnerContenuListe(mvtDetailOrigine.ContenuAvantMvtId, dtIntervention, out brContenu);
                br.Merge(brContenu);
                if (!br.IsSuccess || contenuOrigine == null)
                {
                    return;
                }

                Contenu contenuFils = new Contenu();
                // The résultant is created in the origin's container with no TempsPassages yet.
                ContenuRules.InitialiserContenuDansUnContenant(contenuFils, dtIntervention, heureIntervention, contenuOrigine.ContenantId.Value, unite.Id, new List<TempsPassage>());

                if (GuidHelper.IsNullOrEmpty(mvtDetailOrigine.GroupeContenantsId))
                {
                    mvtDetailsParMvtDetailAvecGroupeEclateId[mvtDetailOrigine.Id].ContenuApresMvtId = contenuFils.Id;
                }
                else
                {
                    mvtDetailsParMvtDetailAvecGroupeEclateId[mvtDetailOrigine.Id].ContenusDuGroupeApresMvt.Add(contenuFils.Id);
                }

                // Example: 1000 available and a perte of 50 leaves 950 in the container.
                contenuFils.QuantiteInitiale = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuOrigine, dtIntervention, traçabiliteRulesDataProvider) - mvtDetailOrigine.Quantite;
                if (contenuFils.QuantiteInitiale > 0)
                {
                    contenuFils.TempsPassages.AddRange(contenuOrigine.TempsPassages);
                }

                
                // Infos are copied only when something remains, so an emptied container's
                // résultant stays without product infos.
                if (contenuFils.QuantiteInitiale > 0)
                {
                    // Récupérer les infos du contenu correspondant à l'origine du mvtdetail
                    IContenuRules.RecopierInfosContenu(contenuOrigine, contenuFils);

                    if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetailOrigine.Id))
                    {
                        RemplirProprietesContenu(dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, mvtDetailOrigine, contenuFils);

                        if (contenuOrigine.StadeId != null)
                        {
                            listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenuOrigine.Id, contenuFils.DtCreation, null));
                        }
                    }
                }

                listeContenus.Add(contenuFils);

                // Both group ids are set because the origin and its résultant are the same group
                // member.
                Arc arcOriginesVersContenuFils = new Arc { MvtId = perte.Id, PereId = contenuOrigine.Id, FilsId = contenuFils.Id, Quantite = contenuFils.QuantiteInitiale, UniteId = unite.Id };
                if (!GuidHelper.IsNullOrEmpty(mvtDetailOrigine.GroupeContenantsId))
                {
                    arcOriginesVersContenuFils.GroupeContenuPereId = mvtDetailOrigine.GroupeContenantsId;
                    arcOriginesVersContenuFils.GroupeContenuFilsId = mvtDetailOrigine.GroupeContenantsId;
                }

                listeArcs.Add(arcOriginesVersContenuFils);

                // The lost volume becomes its own Perte contenu carrying the origin's infos, so
                // the loss stays traceable. Example: with 50 lost, the Perte contenu holds 50 and
                // gets an arc of 50 from the origin.
                Contenu contenuFilsPerte = new Contenu();
                ContenuRules.InitialiserContenuPerte(contenuFilsPerte, dtIntervention, heureIntervention, unite.Id);
                contenuFilsPerte.QuantiteInitiale = mvtDetailOrigine.Quantite;
                //Récupérer les infos du contenu correspondant à l'origine du mvtdetail
                IContenuRules.RecopierInfosContenu(contenuOrigine, contenuFilsPerte);

                listeContenus.Add(contenuFilsPerte);

                Arc arcContenuVersPerte = new Arc { MvtId = perte.Id, PereId = contenuOrigine.Id, FilsId = contenuFilsPerte.Id, Quantite = mvtDetailOrigine.Quantite, UniteId = unite.Id };
                // For the loss arc only the parent side belongs to a group; the Perte contenu
                // belongs to none.
                if (!GuidHelper.IsNullOrEmpty(mvtDetailOrigine.GroupeContenantsId))
                {
                    arcContenuVersPerte.GroupeContenuPereId = mvtDetailOrigine.GroupeContenantsId;
                }
                listeArcs.Add(arcContenuVersPerte);
            }
        }

        /// <summary>
        /// Convertit un remplissage en une suite de contenus fils, d'arcs et d'écarts pour alimenter la traçalibilité.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="heureIntervention">L'heure de l'intervention.</param>
        /// <param name="remplissage">Le remplissage à convertir.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        private static void ConvertirRemplissageEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, Remplissage remplissage, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            ConvertirMouvementDestinationEnTraçabilite(dtIntervention, heureIntervention, remplissage.Id, remplissage.Destinations, TypeContenuEnum.Remplissage, traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
        }

        /// <summary>
        /// Convertit une sortie en une suite de contenus fils, d'arcs et d'écarts pour alimenter la traçalibilité.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="heureIntervention">L'heure de l'intervention.</param>
        /// <param name="sortie">La sortie à convertir.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        private static void ConvertirSortieEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, Sortie sortie, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            br = new BusinessResult();
            listeContenus = new List<Contenu>();
            listeArcs = new List<Arc>();
            listeEcarts = new List<Ecart>();
            liensEcartIdMvtDetailId = new Dictionary<Guid, Guid>();

            // On charge l'unité par son identifiant système (pour éviter de charger le libellé).
            BusinessResult brUnite;
            Unite unite = traçabiliteRulesDataProvider.DonnerUniteParDonneeSystemeId(CuverieCst.Unite.LITRE, out brUnite);
            br.Merge(brUnite);
            if (!br.IsSuccess || unite == null)
            {
                // chargement unité impossible
                return;
            }

            Dictionary<Guid, MvtDetail> mvtDetailsParMvtDetailAvecGroupeEclateId = new Dictionary<Guid, MvtDetail>();

            BusinessResult brOrigine;
            // Only the origins are exploded; the outgoing volume goes to one Sortie contenu per
            // exploded origin.
            List<MvtDetail> originesAvecGroupesEclates = DupliquerListeDetailsMouvementEtEclaterGroupesContenants(dtIntervention, sortie.Origines, traçabiliteRulesDataProvider, mvtDetailsParMvtDetailAvecGroupeEclateId, dictionnaireInfosMvtDetailParMvtDetailId, out brOrigine);
            br.Merge(brOrigine);
            if (!br.IsSuccess)
            {
                // convertir origines impossible
                return;
            }

            foreach (MvtDetail mvtDetailOrigine in originesAvecGroupesEclates)
            {

                BusinessResult brContenu;
                ContenuListe contenuOrigine = traçabiliteRulesDataProvider.DonnerContenuListe(mvtDetailOrigine.ContenuAvantMvtId, dtIntervention, out brContenu);
                br.Merge(brContenu);
                if (!br.IsSuccess || contenuOrigine == null)
                {
                    return;
                }

                Contenu contenuFils = new Contenu();
                ContenuRules.InitialiserContenuDansUnContenant(contenuFils, dtIntervention, heureIntervention, contenuOrigine.ContenantId.Value, unite.Id, new List<TempsPassage>());

                if (GuidHelper.IsNullOrEmpty(mvtDetailOrigine.GroupeContenantsId))
                {
                    mvtDetailsParMvtDetailAvecGroupeEclateId[mvtDetailOrigine.Id].ContenuApresMvtId = contenuFils.Id;
                }
                else
                {
                    mvtDetailsParMvtDetailAvecGroupeEclateId[mvtDetailOrigine.Id].ContenusDuGroupeApresMvt.Add(contenuFils.Id);
                }

                // Example: 1000 available and 300 going out leaves 700 before any écart.
                contenuFils.QuantiteInitiale = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuOrigine, dtIntervention, traçabiliteRulesDataProvider) - mvtDetailOrigine.Quantite;
                // The TempsPassages test happens before the écart is applied.
                if (contenuFils.QuantiteInitiale > 0)
                {
                    contenuFils.TempsPassages.AddRange(contenuOrigine.TempsPassages);
                }

                // For a sortie the écart is attached to the origin contenu, not the résultant, and
                // is added to the résultant's quantity. Example: 1000 available, 300 out and an
                // écart of −2 give 698, while the Sortie contenu still gets 300.
                if (EcartRules.EstEcartNonVide(mvtDetailOrigine.Ecart))
                {
                    mvtDetailOrigine.Ecart.ContenuId = contenuOrigine.Id;
                    mvtDetailOrigine.Ecart.Dt = dtIntervention;
                    mvtDetailOrigine.Ecart.Heure = heureIntervention;
                    listeEcarts.Add(mvtDetailOrigine.Ecart);
                    liensEcartIdMvtDetailId.Add(mvtDetailOrigine.Ecart.Id, mvtDetailOrigine.Id);

                    contenuFils.QuantiteInitiale += mvtDetailOrigine.Ecart.Quantite;
                }

                if (contenuFils.QuantiteInitiale > 0)
                {
                    // Récupérer les infos du contenu correspondant à l'origine du mvtdetail
                    IContenuRules.RecopierInfosContenu(contenuOrigine, contenuFils);

                    //Récupérer les infos issues l'écran du mvt détail dans le contenu fils
                    if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetailOrigine.Id))
                    {
                        RemplirProprietesContenu(dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, mvtDetailOrigine, contenuFils);

                        if (contenuOrigine.StadeId != null)
                        {
                            listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenuOrigine.Id, contenuFils.DtCreation, null));
                        }
                    }
                }

                listeContenus.Add(contenuFils);

                Arc arcOriginesVersContenuFils = new Arc { MvtId = sortie.Id, PereId = contenuOrigine.Id, FilsId = contenuFils.Id, Quantite = contenuFils.QuantiteInitiale, UniteId = unite.Id };
                if (!GuidHelper.IsNullOrEmpty(mvtDetailOrigine.GroupeContenantsId))
                {
                    arcOriginesVersContenuFils.GroupeContenuPereId = mvtDetailOrigine.GroupeContenantsId;
                    arcOriginesVersContenuFils.GroupeContenuFilsId = mvtDetailOrigine.GroupeContenantsId;
                }

                listeArcs.Add(arcOriginesVersContenuFils);

                // The outgoing volume becomes a Sortie contenu with the movement quantity and the
                // origin's infos, linked from the origin with the same quantity.
                Contenu contenuFilsSortie = new Contenu();
                ContenuRules.InitialiserContenuSortie(contenuFilsSortie, dtIntervention, heureIntervention, unite.Id);
                contenuFilsSortie.QuantiteInitiale = mvtDetailOrigine.Quantite;
                IContenuRules.RecopierInfosContenu(contenuOrigine, contenuFilsSortie);

                listeContenus.Add(contenuFilsSortie);

                Arc arcContenuVersSortie = new Arc { MvtId = sortie.Id, PereId = contenuOrigine.Id, FilsId = contenuFilsSortie.Id, Quantite = mvtDetailOrigine.Quantite, UniteId = unite.Id };
                if (!GuidHelper.IsNullOrEmpty(mvtDetailOrigine.GroupeContenantsId))
                {
                    arcContenuVersSortie.GroupeContenuPereId = mvtDetailOrigine.GroupeContenantsId;
                }
                listeArcs.Add(arcContenuVersSortie);
            }
        }

        /// <summary>
        /// Convertit un transfert en une suite de contenus fils, d'arcs et d'écarts pour alimenter la traçalibilité.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="heureIntervention">L'heure de l'intervention.</param>
        /// <param name="transfert">Le transfert à convertir.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        private static void ConvertirTransfertEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, Transfert transfert, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            // Transfert uses the same origin/destination conversion as Assemblage, with no
            // additional product lots.
            ConvertirMouvementOrigineDestinationEnTraçabilite(dtIntervention, heureIntervention, transfert.Id, transfert.Origines, transfert.Destinations, new List<LotPdtAdditionnel>(), traçabiliteRulesDataProvider, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out listeContenus, out listeArcs, out listeEcarts, out liensEcartIdMvtDetailId, out br);
        }

        /// <summary>
        /// Shared conversion for movements without an origin container (apport, entrée de stock,
        /// remplissage). One source contenu of the given type feeds the résultant of every
        /// destination.
        /// </summary>
        private static void ConvertirMouvementDestinationEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, Guid mvtId, List<MvtDetail> destinations, TypeContenuEnum typeContenuMouvement, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            br = new BusinessResult();
            listeContenus = new List<Contenu>();
            listeArcs = new List<Arc>();
            listeEcarts = new List<Ecart>();
            liensEcartIdMvtDetailId = new Dictionary<Guid, Guid>();

            // On charge l'unité par son identifiant système (pour éviter de charger le libellé).
            BusinessResult brUnite;
            Unite unite = traçabiliteRulesDataProvider.DonnerUniteParDonneeSystemeId(CuverieCst.Unite.LITRE, out brUnite);
            br.Merge(brUnite);
            if (!br.IsSuccess || unite == null)
            {
                // chargement unité impossible
                return;
            }

            Dictionary<Guid, MvtDetail> mvtDetailsParMvtDetailAvecGroupeEclateId = new Dictionary<Guid, MvtDetail>();

            BusinessResult brDestination;
            List<MvtDetail> destinationsAvecGroupesEclates = DupliquerListeDetailsMouvementEtEclaterGroupesContenants(dtIntervention, destinations, traçabiliteRulesDataProvider, mvtDetailsParMvtDetailAvecGroupeEclateId, dictionnaireInfosMvtDetailParMvtDetailId, out brDestination);
            br.Merge(brDestination);
            if (!br.IsSuccess)
            {
                // convertir destinations impossible
                return;
            }

            // Initialisation des contenus selon le type du contenu de son contenant.
            Contenu contenuMvt = new Contenu();
            // Only the three listed types get an initialiser; any other TypeContenuEnum leaves
            // contenuMvt as a freshly constructed Contenu.
            switch (typeContenuMouvement)
            {
                case TypeContenuEnum.Apport:
                    ContenuRules.InitialiserContenuApport(contenuMvt, dtIntervention, heureIntervention, unite.Id);
                    break;
                case TypeContenuEnum.EntreeStock:
                    ContenuRules.InitialiserContenuEntreeStock(contenuMvt, dtIntervention, heureIntervention, unite.Id);
                    break;
                case TypeContenuEnum.Remplissage:
                    ContenuRules.InitialiserContenuRemplissage(contenuMvt, dtIntervention, heureIntervention, unite.Id);
                    break;
            }

            // The source quantity is summed over the original destinations, before group
            // explosion. Example: destinations of 300 and 200 give a source of 500, split into
            // arcs of 300 and 200.
            contenuMvt.QuantiteInitiale = destinations.Select(destination => destination.Quantite).Sum();

            listeContenus.Add(contenuMvt);

            foreach (MvtDetail mvtDetailDestination in destinationsAvecGroupesEclates)
            {

                BusinessResult brContenu;
                ContenuListe contenuDestination = traçabiliteRulesDataProvider.DonnerContenuListe(mvtDetailDestination.ContenuAvantMvtId, dtIntervention, out brContenu);
                br.Merge(brContenu);
                if (!br.IsSuccess || contenuDestination == null)
                {
                    return;
                }

                Contenu contenuFils = new Contenu();
                // Unlike the other destination conversions, the TempsPassages are not inherited at
                // creation; they are set below.
                ContenuRules.InitialiserContenuDansUnContenant(contenuFils, dtIntervention, heureIntervention, contenuDestination.ContenantId.Value, unite.Id, new List<TempsPassage>());

                if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetailDestination.Id))
                {
                    RemplirProprietesContenu(dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, mvtDetailDestination, contenuFils);

                    if (contenuDestination.StadeId != null)
                    {
                        listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenuDestination.Id, contenuFils.DtCreation, null));
                    }
                }

                if (GuidHelper.IsNullOrEmpty(mvtDetailDestination.GroupeContenantsId))
                {
                    mvtDetailsParMvtDetailAvecGroupeEclateId[mvtDetailDestination.Id].ContenuApresMvtId = contenuFils.Id;
                }
                else
                {
                    mvtDetailsParMvtDetailAvecGroupeEclateId[mvtDetailDestination.Id].ContenusDuGroupeApresMvt.Add(contenuFils.Id);
                }

                // Example: 400 already in the tank and 300 delivered gives 700.
                contenuFils.QuantiteInitiale = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuDestination, dtIntervention, traçabiliteRulesDataProvider) + mvtDetailDestination.Quantite;

                // After CalculerTempsPassageResultants runs, the fils list is cleared and refilled
                // from the destination contenu. The fils therefore ends up with the destination's
                // TempsPassages entries, and whatever RemplirProprietesContenu appended above does
                // not survive.
                IContenuRules.CalculerTempsPassageResultants(contenuFils.TempsPassages, contenuDestination, mvtDetailDestination.Quantite, 0, 0);
                contenuFils.TempsPassages.Clear();
                contenuFils.TempsPassages.AddRange(contenuDestination.TempsPassages);

                listeContenus.Add(contenuFils);

                // Destination écarts are attached to the new résultant, dated with the
                // intervention.
                if (EcartRules.EstEcartNonVide(mvtDetailDestination.Ecart))
                {
                    mvtDetailDestination.Ecart.ContenuId = contenuFils.Id;
                    mvtDetailDestination.Ecart.Dt = dtIntervention;
                    mvtDetailDestination.Ecart.Heure = heureIntervention;
                    listeEcarts.Add(mvtDetailDestination.Ecart);
                    liensEcartIdMvtDetailId.Add(mvtDetailDestination.Ecart.Id, mvtDetailDestination.Id);
                }

                // Lien entre le contenu parent & les contenus en aval du mvt
                Arc arcContenu = new Arc { MvtId = mvtId, PereId = contenuMvt.Id, FilsId = contenuFils.Id, Quantite = mvtDetailDestination.Quantite, UniteId = unite.Id };
                // For the source arc only the child side records the group.
                if (!GuidHelper.IsNullOrEmpty(mvtDetailDestination.GroupeContenantsId))
                {
                    arcContenu.GroupeContenuFilsId = mvtDetailDestination.GroupeContenantsId;
                }
                listeArcs.Add(arcContenu);

                // The destination's previous content gets an arc only when it is positive. The
                // provider is queried each time this quantity is needed.
                if (CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuDestination, dtIntervention, traçabiliteRulesDataProvider) > 0)
                {
                    // Lien entre le dt mvtDetail de la nouvelle destination & les contenus en aval du mvt
                    Arc arcDestinationsVersContenuFils = new Arc { MvtId = mvtId, PereId = contenuDestination.Id, FilsId = contenuFils.Id, Quantite = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuDestination, dtIntervention, traçabiliteRulesDataProvider), UniteId = unite.Id };
                    if (!GuidHelper.IsNullOrEmpty(mvtDetailDestination.GroupeContenantsId))
                    {
                        arcDestinationsVersContenuFils.GroupeContenuPereId = mvtDetailDestination.GroupeContenantsId;
                        arcDestinationsVersContenuFils.GroupeContenuFilsId = mvtDetailDestination.GroupeContenantsId;
                    }

                    listeArcs.Add(arcDestinationsVersContenuFils);
                }
            }
        }

        /// <summary>
        /// Remplit les propriétés du contenu à partir des informations saisies pour le mouvementDétail.
        /// </summary>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes.</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="mvtDetail">Le mouvementDetail de référence.</param>
        /// <param name="contenu">Le Contenu cible.</param>
        private static void RemplirProprietesContenu(Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, MvtDetail mvtDetail, Contenu contenu)
        {
            // Precondition: the dictionary contains mvtDetail.Id, otherwise the indexer throws;
            // every caller checks ContainsKey first. All product and free-zone fields are
            // overwritten, null values included, so they replace anything RecopierInfosContenu set
            // earlier.
            contenu.ProduitId = dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].ProduitId;
            contenu.MillesimeId = dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].MillesimeId;
            contenu.ModeleBarriqueId = dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].ModeleBarriqueId;
            contenu.ZoneLibre1Id = dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].ZoneLibre1Id;
            contenu.ZoneLibre2Id = dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].ZoneLibre2Id;
            contenu.ZoneLibre3Id = dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].ZoneLibre3Id;
            contenu.ZoneLibre4Id = dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].ZoneLibre4Id;
            contenu.ZoneLibre5Id = dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].ZoneLibre5Id;

            // Entered TempsPassages are appended to those the contenu already has, not substituted
            // for them.
            if (dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].TempsPassagesSaisis.Count > 0)
            {
                contenu.TempsPassages.AddRange(dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].TempsPassagesSaisis);
            }

            // A stade row with the entered stade is recorded for the new contenu at its creation
            // date.
            if (dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].StadeId != null)
            {
                listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenu.Id, contenu.DtCreation, dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id].StadeId));
            }
        }

        /// <summary>
        /// Convertit un mouvement en une suite de contenus fils, d'arcs et d'écarts pour alimenter la traçalibilité.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="heureIntervention">L'heure de l'intervention.</param>
        /// <param name="mvtId">L'Id du mouvement.</param>
        /// <param name="origines">La liste des origines du mouvement.</param>
        /// <param name="destinations">La liste des destinations du mouvement.</param>
        /// <param name="lotsPdtAdditionnels">La liste des lots produits additionnels du mouvement.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        private static void ConvertirMouvementOrigineDestinationEnTraçabilite(DateTime dtIntervention, DateTime? heureIntervention, Guid mvtId, List<MvtDetail> origines
            , List<MvtDetail> destinations, List<LotPdtAdditionnel> lotsPdtAdditionnels, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out List<Contenu> listeContenus, out List<Arc> listeArcs, out List<Ecart> listeEcarts, out Dictionary<Guid, Guid> liensEcartIdMvtDetailId, out BusinessResult br)
        {
            br = new BusinessResult();
            listeContenus = new List<Contenu>();
            listeArcs = new List<Arc>();
            listeEcarts = new List<Ecart>();
            liensEcartIdMvtDetailId = new Dictionary<Guid, Guid>();

            // On charge l'unité par son identifiant système (pour éviter de charger le libellé).
            BusinessResult brUnite;
            Unite unite = traçabiliteRulesDataProvider.DonnerUniteParDonneeSystemeId(CuverieCst.Unite.LITRE, out brUnite);
            br.Merge(brUnite);
            if (!br.IsSuccess || unite == null)
            {
                // chargement unité impossible
                return;
            }

            // Ce dictionnaire permet de savoir quelle est la quantité finale des contenus origines au terme de l'opération (soustraction à la 
            // quantité d'origine de la quantité d'écart et éventuellement de quantité associés à la construction des groupes).
            Dictionary<Guid, decimal> quantitesFinalesContenantsEnOrigineEtEnDestination = new Dictionary<Guid, decimal>();

            // Pour traçabilité des mvtDetail ayant éclaté un groupe lors de la duplication
            Dictionary<Guid, MvtDetail> mvtDetailsOriginesParMvtDetailAvecGroupeEclateId = new Dictionary<Guid, MvtDetail>();
            Dictionary<Guid, MvtDetail> mvtDetailsDestinationsParMvtDetailAvecGroupeEclateId = new Dictionary<Guid, MvtDetail>();

            BusinessResult brOrigine;
            // Origins and destinations are exploded into two separate maps, because the steps
            // below write back to different original details.
            List<MvtDetail> originesAvecGroupesEclates = DupliquerListeDetailsMouvementEtEclaterGroupesContenants(dtIntervention, origines, traçabiliteRulesDataProvider, mvtDetailsOriginesParMvtDetailAvecGroupeEclateId, dictionnaireInfosMvtDetailParMvtDetailId, out brOrigine);
            br.Merge(brOrigine);
            if (!br.IsSuccess)
            {
                // convertir origines impossible
                return;
            }

            BusinessResult brDestination;
            List<MvtDetail> destinationsAvecGroupesEclates = DupliquerListeDetailsMouvementEtEclaterGroupesContenants(dtIntervention, destinations, traçabiliteRulesDataProvider, mvtDetailsDestinationsParMvtDetailAvecGroupeEclateId, dictionnaireInfosMvtDetailParMvtDetailId, out brDestination);
            br.Merge(brDestination);
            if (!br.IsSuccess)
            {
                // convertir destinations impossible
                return;
            }

            BusinessResult brOrigines;
            // Must run before CreerContenusIssusDesDestinations. It fills
            // quantitesFinalesContenantsEnOrigineEtEnDestination for containers that are both
            // origin and destination, and the destination step reads that dictionary.
            CreerResultantesContenusOrigines(dtIntervention, heureIntervention, mvtId, originesAvecGroupesEclates, destinationsAvecGroupesEclates, unite, traçabiliteRulesDataProvider, listeContenus, listeArcs, listeEcarts, liensEcartIdMvtDetailId, quantitesFinalesContenantsEnOrigineEtEnDestination, mvtDetailsOriginesParMvtDetailAvecGroupeEclateId, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out brOrigines);
            br.Merge(brOrigines);
            if (!br.IsSuccess)
            {
                return;
            }

            BusinessResult brDestionations;
            // Reached only when the origin step succeeded. Its result is merged last, since no
            // step follows.
            CreerContenusIssusDesDestinations(dtIntervention, heureIntervention, mvtId, originesAvecGroupesEclates, destinationsAvecGroupesEclates, lotsPdtAdditionnels, unite, traçabiliteRulesDataProvider, listeContenus, listeArcs, listeEcarts, liensEcartIdMvtDetailId, quantitesFinalesContenantsEnOrigineEtEnDestination, mvtDetailsOriginesParMvtDetailAvecGroupeEclateId, mvtDetailsDestinationsParMvtDetailAvecGroupeEclateId, dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, out brDestionations);
            br.Merge(brDestionations);
        }

        /// <summary>
        /// Convertit les origines d'un mouvement en une suite de contenus fils, d'arcs et d'écarts pour alimenter la traçalibilité.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="heureIntervention">L'heure de l'intervention.</param>
        /// <param name="mvtId">L'Id du mouvement.</param>
        /// <param name="originesAvecGroupesEclates">La liste des origines du mouvement où les groupes ont étés éclatés.</param>
        /// <param name="destinationsAvecGroupesEclates">La liste des destinations du mouvement où les groupes ont étés éclatés.</param>
        /// <param name="uniteLitre">L'unité des volumes du mouvement.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="quantitesFinalesContenantsEnOrigineEtEnDestination">Le dictionnaire contenant le lien entre Ids de contenus et leur quantité au terme de l'intervention.</param>
        /// <param name="mvtDetailsOriginesParMvtDetailAvecGroupeEclateId">Le dictionnaire contenant le lien entre Ids des mvtDetails d'origine et Ids des mvtDetails d'origine dont le groupe de contenants a été éclaté.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        private static void CreerResultantesContenusOrigines(DateTime dtIntervention, DateTime? heureIntervention, Guid mvtId, List<MvtDetail> originesAvecGroupesEclates
            , List<MvtDetail> destinationsAvecGroupesEclates, Unite uniteLitre, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, List<Contenu> listeContenus, List<Arc> listeArcs, List<Ecart> listeEcarts, Dictionary<Guid, Guid> liensEcartIdMvtDetailId, Dictionary<Guid, decimal> quantitesFinalesContenantsEnOrigineEtEnDestination
            , Dictionary<Guid, MvtDetail> mvtDetailsOriginesParMvtDetailAvecGroupeEclateId, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out BusinessResult br)
        {
            br = new BusinessResult();
            foreach (MvtDetail mvtDetailOrigine in originesAvecGroupesEclates)
            {
                // An origin whose contenu is not among the destinations gets its own résultant
                // here. An origin that is also a destination only records its remaining quantity,
                // and its single résultant is created by the destination step.
                if (!destinationsAvecGroupesEclates.Exists(mvtDetail => GuidHelper.IsEqual(mvtDetail.ContenuAvantMvtId, mvtDetailOrigine.ContenuAvantMvtId)))
                {
                    BusinessResult brOrigine;
                    ContenuListe contenuOrigine = traçabiliteRulesDataProvider.DonnerContenuListe(mvtDetailOrigine.ContenuAvantMvtId, dtIntervention, out brOrigine);

                    br.Merge(brOrigine);
                    if (!br.IsSuccess || contenuOrigine == null)
                    {
                        return;
                    }

                    Contenu contenuFils = new Contenu();
                    ContenuRules.InitialiserContenuDansUnContenant(contenuFils, dtIntervention, heureIntervention, contenuOrigine.ContenantId.Value, uniteLitre.Id, new List<TempsPassage>());

                    if (GuidHelper.IsNullOrEmpty(mvtDetailOrigine.GroupeContenantsId))
                    {
                        // The original detail is found through the copy's Id, so the link lands on
                        // the intervention's own detail.
                        mvtDetailsOriginesParMvtDetailAvecGroupeEclateId[mvtDetailOrigine.Id].ContenuApresMvtId = contenuFils.Id;
                    }
                    else
                    {
                        mvtDetailsOriginesParMvtDetailAvecGroupeEclateId[mvtDetailOrigine.Id].ContenusDuGroupeApresMvt.Add(contenuFils.Id);
                    }

                    // Example: 1000 available, 300 moved and an écart of −5 give a résultant of
                    // 695 with an arc of 695.
                    contenuFils.QuantiteInitiale = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuOrigine, dtIntervention, traçabiliteRulesDataProvider) - mvtDetailOrigine.Quantite;
                    if (contenuFils.QuantiteInitiale > 0)
                    {
                        contenuFils.TempsPassages.AddRange(contenuOrigine.TempsPassages);
                    }

                    // An origin écart is attached to the origin contenu itself and changes the
                    // résultant's quantity.
                    if (EcartRules.EstEcartNonVide(mvtDetailOrigine.Ecart))
                    {
                        mvtDetailOrigine.Ecart.ContenuId = contenuOrigine.Id;
                        mvtDetailOrigine.Ecart.Dt = dtIntervention;
                        mvtDetailOrigine.Ecart.Heure = heureIntervention;
                        listeEcarts.Add(mvtDetailOrigine.Ecart);
                        liensEcartIdMvtDetailId.Add(mvtDetailOrigine.Ecart.Id, mvtDetailOrigine.Id);

                        contenuFils.QuantiteInitiale += mvtDetailOrigine.Ecart.Quantite;
                    }

                    if (contenuFils.QuantiteInitiale > 0)
                    {
                        // Récupérer les infos du contenu correspondant à l'origine du mvtdetail
                        IContenuRules.RecopierInfosContenu(contenuOrigine, contenuFils);

                        //Récupérer les infos issues l'écran du mvt détail dans le contenu fils
                        if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetailOrigine.Id))
                        {
                            RemplirProprietesContenu(dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, mvtDetailOrigine, contenuFils);

                            if (contenuOrigine.StadeId != null)
                            {
                                listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenuOrigine.Id, contenuFils.DtCreation, null));
                            }
                        }
                    }

                    listeContenus.Add(contenuFils);

                    // Lien entre les dt mvtDetail d'origine & les contenus en aval du mvt
                    Arc arcOriginesVersContenuFils = new Arc { MvtId = mvtId, PereId = contenuOrigine.Id, FilsId = contenuFils.Id, Quantite = contenuFils.QuantiteInitiale, UniteId = uniteLitre.Id };
                    // The origin and its résultant are the same group member, so both group ids
                    // are recorded.
                    if (!GuidHelper.IsNullOrEmpty(mvtDetailOrigine.GroupeContenantsId))
                    {
                        arcOriginesVersContenuFils.GroupeContenuPereId = mvtDetailOrigine.GroupeContenantsId;
                        arcOriginesVersContenuFils.GroupeContenuFilsId = mvtDetailOrigine.GroupeContenantsId;
                    }

                    listeArcs.Add(arcOriginesVersContenuFils);
                }
                else // Cas où l'origine sera vidée en destination
                {
                    BusinessResult brOrigine;
                    ContenuListe contenuOrigine = traçabiliteRulesDataProvider.DonnerContenuListe(mvtDetailOrigine.ContenuAvantMvtId, dtIntervention, out brOrigine);
                    br.Merge(brOrigine);

                    if (!br.IsSuccess || contenuOrigine == null)
                    {
                        return;
                    }

                    // Example: 1000 available, 300 moved and an écart of −5 record 695 for the
                    // container. That 695 is later added to what the container receives as a
                    // destination.
                    decimal quantiteOrigine = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuOrigine, dtIntervention, traçabiliteRulesDataProvider) - mvtDetailOrigine.Quantite;

                    if (EcartRules.EstEcartNonVide(mvtDetailOrigine.Ecart))
                    {
                        mvtDetailOrigine.Ecart.ContenuId = contenuOrigine.Id;
                        mvtDetailOrigine.Ecart.Dt = dtIntervention;
                        mvtDetailOrigine.Ecart.Heure = heureIntervention;
                        listeEcarts.Add(mvtDetailOrigine.Ecart);
                        liensEcartIdMvtDetailId.Add(mvtDetailOrigine.Ecart.Id, mvtDetailOrigine.Id);

                        quantiteOrigine += mvtDetailOrigine.Ecart.Quantite;
                    }

                    // Keyed by the contenu Id. Add throws if the same contenu appears twice among
                    // origins that are also destinations.
                    quantitesFinalesContenantsEnOrigineEtEnDestination.Add(mvtDetailOrigine.ContenuAvantMvtId.Value, quantiteOrigine);
                }
            }
        }

        /// <summary>
        /// Convertit les destinations d'un mouvement en une suite de contenus fils, d'arcs et d'écarts pour alimenter la traçalibilité.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="heureIntervention">L'heure de l'intervention.</param>
        /// <param name="mvtId">L'Id du mouvement.</param>
        /// <param name="originesAvecGroupesEclates">La liste des origines du mouvement où les groupes ont étés éclatés.</param>
        /// <param name="destinationsAvecGroupesEclates">La liste des destinations du mouvement où les groupes ont étés éclatés.</param>
        /// <param name="lotsPdtAdditionnels">La liste des lots produits additionnels du mouvement.</param>
        /// <param name="uniteLitre">L'unité des volumes du mouvement.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="listeContenus">La liste contenant les contenus fils générés par la conversion de l'intervention.</param>
        /// <param name="listeArcs">La liste contenant les arcs générés par la conversion de l'intervention.</param>
        /// <param name="listeEcarts">La liste contenant les ecarts générés par la conversion de l'intervention.</param>
        /// <param name="liensEcartIdMvtDetailId">Le dictionnaire contenant le lien entre Ids d'écarts générés par la conversion de l'intervention et Ids de mvtDetails qui ont générés les écarts.</param>
        /// <param name="quantitesFinalesContenantsEnOrigineEtEnDestination">Le dictionnaire contenant le lien entre Ids de contenus et leur quantité au terme de l'intervention.</param>
        /// <param name="mvtDetailsOriginesParMvtDetailAvecGroupeEclateId">Le dictionnaire contenant le lien entre Ids des mvtDetails d'origine et Ids des mvtDetails d'origine dont le groupe de contenants a été éclaté.</param>
        /// <param name="mvtDetailsDestinationsParMvtDetailAvecGroupeEclateId">Le dictionnaire contenant le lien entre Ids des mvtDetails de destination et Ids des mvtDetails de destination dont le groupe de contenants a été éclaté.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="listeStadesContenus">La liste des stades contenu associés à l'intervention au moment de sa validation.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        private static void CreerContenusIssusDesDestinations(DateTime dtIntervention, DateTime? heureIntervention, Guid mvtId
            , List<MvtDetail> originesAvecGroupesEclates, List<MvtDetail> destinationsAvecGroupesEclates, List<LotPdtAdditionnel> lotsPdtAdditionnels, Unite uniteLitre, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider
            , List<Contenu> listeContenus, List<Arc> listeArcs, List<Ecart> listeEcarts, Dictionary<Guid, Guid> liensEcartIdMvtDetailId, Dictionary<Guid, decimal> quantitesFinalesContenantsEnOrigineEtEnDestination, Dictionary<Guid, MvtDetail> mvtDetailsOriginesParMvtDetailAvecGroupeEclateId, Dictionary<Guid, MvtDetail> mvtDetailsDestinationsParMvtDetailAvecGroupeEclateId
            , Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, out BusinessResult br)
        {
            br = new BusinessResult();

            // Utilisé pour la ventilation des reliquats
            List<Contenu> listeContenusTemporaire = new List<Contenu>();
            // Kept per origin contenu and per destination résultant: the expected total and the
            // arcs created. They are used at the end to push rounding leftovers back into the
            // arcs.
            Dictionary<Guid, DetailVentilationReliquats> listeDetailVentilationReliquatsOrigineParContenuId = new Dictionary<Guid, DetailVentilationReliquats>();
            Dictionary<Guid, DetailVentilationReliquats> listeDetailVentilationReliquatsDestinationParContenuId = new Dictionary<Guid, DetailVentilationReliquats>();

            // Calcul de la quantité pour la ventilation des contenus destinations au prorata des quantités origines
            decimal quantiteTotaleMvtDetail = originesAvecGroupesEclates.Select(mvtDetail => mvtDetail.Quantite).Sum() + lotsPdtAdditionnels.Select(lotPdtAdditionnel => lotPdtAdditionnel.Quantite).Sum();

            // The prorata base is the sum of exploded origin quantities plus additional lot
            // quantities. Example: origins A 300 and B 100 with no lots give 400. A zero total
            // makes the decimal divisions below throw.
            foreach (MvtDetail mvtDetailDestination in destinationsAvecGroupesEclates)
            {
                decimal tempsPassageContenu = 0;

                BusinessResult brDestination;
                ContenuListe contenuDestination = traçabiliteRulesDataProvider.DonnerContenuListe(mvtDetailDestination.ContenuAvantMvtId, dtIntervention, out brDestination);

                br.Merge(brDestination);
                if (!br.IsSuccess || contenuDestination == null)

                {
                    return;
                }

                Contenu contenuFils = new Contenu();
                // Destination résultants inherit the container's TempsPassages, and
                // CalculerTempsPassage then updates them for each origin.
                ContenuRules.InitialiserContenuDansUnContenant(contenuFils, dtIntervention, heureIntervention, contenuDestination.ContenantId.Value, uniteLitre.Id, contenuDestination.TempsPassages);

                #region Récupérer les infos du contenu correspondant à la destination du mvtdetail
                if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetailDestination.Id))
                {
                    RemplirProprietesContenu(dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, mvtDetailDestination, contenuFils);

                    if (contenuDestination.StadeId != null)
                    {
                        listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenuDestination.Id, contenuFils.DtCreation, null));
                    }
                }
                #endregion

                if (GuidHelper.IsNullOrEmpty(mvtDetailDestination.GroupeContenantsId))
                {
                    // As for origins, non-grouped details get one link and group members append to
                    // the original detail's list.
                    mvtDetailsDestinationsParMvtDetailAvecGroupeEclateId[mvtDetailDestination.Id].ContenuApresMvtId = contenuFils.Id;
                }
                else
                {
                    mvtDetailsDestinationsParMvtDetailAvecGroupeEclateId[mvtDetailDestination.Id].ContenusDuGroupeApresMvt.Add(contenuFils.Id);
                }

                // on calcule la quantite pour chaque destination
                // car ce n'est plus mouvement.quantite qui est transvase dans chaque origine
                if (quantitesFinalesContenantsEnOrigineEtEnDestination.ContainsKey(mvtDetailDestination.ContenuAvantMvtId.Value))
                {
                    // For a container that is also an origin, the base is the remaining quantity
                    // recorded by the origin step, écart included. Example: A held 1000, sent 300
                    // with no écart and receives 200: 700 + 200 = 900.
                    contenuFils.QuantiteInitiale = quantitesFinalesContenantsEnOrigineEtEnDestination[mvtDetailDestination.ContenuAvantMvtId.Value] + mvtDetailDestination.Quantite;
                }
                else
                {
                    // Otherwise the base is the day-adjusted existing quantity. Example: an empty
                    // container C receiving 200 gives 200.
                    contenuFils.QuantiteInitiale = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuDestination, dtIntervention, traçabiliteRulesDataProvider) + mvtDetailDestination.Quantite;
                }

                if (EcartRules.EstEcartNonVide(mvtDetailDestination.Ecart))
                {
                    mvtDetailDestination.Ecart.ContenuId = contenuFils.Id;
                    mvtDetailDestination.Ecart.Dt = dtIntervention;
                    mvtDetailDestination.Ecart.Heure = heureIntervention;
                    listeEcarts.Add(mvtDetailDestination.Ecart);
                    liensEcartIdMvtDetailId.Add(mvtDetailDestination.Ecart.Id, mvtDetailDestination.Id);
                }

                // Kept in a temporary list in destination order. The sugar arcs below rely on
                // index i of this list matching index i of destinationsAvecGroupesEclates.
                listeContenusTemporaire.Add(contenuFils);

                // Si le contenu en destination a déjà été ajouté aux origines, pas besoin de créer un arc spécifique sur les destinations
                if (!originesAvecGroupesEclates.Exists(mvtDetail => GuidHelper.IsEqual(mvtDetail.ContenuAvantMvtId, mvtDetailDestination.ContenuAvantMvtId)))
                {
                    // A container that is both origin and destination gets no arc from its own
                    // previous content here; its remaining quantity is added to its prorata arc
                    // below instead.
                    if (CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuDestination, dtIntervention, traçabiliteRulesDataProvider) > 0)
                    {
                        // Lien entre le dt mvtDetail de la nouvelle destination & les contenus en aval du mvt
                        Arc arcDestinationsVersContenuFils = new Arc { MvtId = mvtId, PereId = contenuDestination.Id, FilsId = contenuFils.Id, Quantite = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuDestination, dtIntervention, traçabiliteRulesDataProvider), UniteId = uniteLitre.Id };
                        if (!GuidHelper.IsNullOrEmpty(mvtDetailDestination.GroupeContenantsId))
                        {
                            arcDestinationsVersContenuFils.GroupeContenuPereId = mvtDetailDestination.GroupeContenantsId;
                            arcDestinationsVersContenuFils.GroupeContenuFilsId = mvtDetailDestination.GroupeContenantsId;
                        }

                        listeArcs.Add(arcDestinationsVersContenuFils);
                    }
                }

                // The entered product's type is used to detect a product change for TempsPassages.
                // It stays null when no product was entered or none is returned.
                string typeProduitContenuActuel = null;
                if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetailDestination.Id))
                {
                    if (dictionnaireInfosMvtDetailParMvtDetailId[mvtDetailDestination.Id].ProduitId != null)
                    {
                        BusinessResult<Produit> brProduitContenuActuel = traçabiliteRulesDataProvider.ChargerProduitParId(dictionnaireInfosMvtDetailParMvtDetailId[mvtDetailDestination.Id].ProduitId.Value);
                        if (brProduitContenuActuel.Value != null)
                        {
                            typeProduitContenuActuel = brProduitContenuActuel.Value.TypeProduitId;
                        }
                    }
                }

                // One arc for every origin/destination pair, with a quantity proportional to the
                // origin's share of the total.
                foreach (MvtDetail mvtDetailOrigine in originesAvecGroupesEclates)
                {
                    BusinessResult brOrigine;
                    ContenuListe contenuOrigine = traçabiliteRulesDataProvider.DonnerContenuListe(mvtDetailOrigine.ContenuAvantMvtId, dtIntervention, out brOrigine);
                    br.Merge(brOrigine);
                    if (!br.IsSuccess)
                    {
                        return;
                    }

                    Arc arcOriginesVersContenuFils = new Arc { MvtId = mvtId, PereId = contenuOrigine.Id, FilsId = contenuFils.Id, UniteId = uniteLitre.Id };

                    // MAJ temps passage resultanteAvecLeContenuOrigine en vérifiant la transition du produit issu de l'origine & du produit issu de la destination
                    tempsPassageContenu = CalculerTempsPassage(mvtDetailDestination, tempsPassageContenu, contenuFils, typeProduitContenuActuel, mvtDetailOrigine, contenuOrigine);

                    // On raisonne au prorata de la quantité pour définir l'apport pour le mvt en cours
                    arcOriginesVersContenuFils.Quantite = Math.Round(Math.RoundKind.MidpointAwayFromZero, mvtDetailOrigine.Quantite / quantiteTotaleMvtDetail * mvtDetailDestination.Quantite, CuverieCst.NbDecimales.QUATRE_DECIMALES);
                    // Prorata: origin quantity / total × destination quantity, rounded half away
                    // from zero to QUATRE_DECIMALES. Example with origins A 300 and B 100 (total
                    // 400) and destinations A 200 and C 200: A→A 150, A→C 150, B→A 50, B→C 50. The
                    // A→A pair then gets A's remaining 700 added, giving 850, so A's résultant of
                    // 900 equals 850 + 50.
                    if (quantitesFinalesContenantsEnOrigineEtEnDestination.ContainsKey(mvtDetailDestination.ContenuAvantMvtId.Value)
                        && GuidHelper.IsEqual(mvtDetailDestination.ContenuAvantMvtId, mvtDetailOrigine.ContenuAvantMvtId))
                    {
                        arcOriginesVersContenuFils.Quantite += quantitesFinalesContenantsEnOrigineEtEnDestination[mvtDetailDestination.ContenuAvantMvtId.Value];
                    }

                    if (!GuidHelper.IsNullOrEmpty(mvtDetailOrigine.GroupeContenantsId))
                    {
                        arcOriginesVersContenuFils.GroupeContenuPereId = mvtDetailOrigine.GroupeContenantsId;
                    }

                    if (!GuidHelper.IsNullOrEmpty(mvtDetailDestination.GroupeContenantsId))
                    {
                        arcOriginesVersContenuFils.GroupeContenuFilsId = mvtDetailDestination.GroupeContenantsId;
                    }


                    listeArcs.Add(arcOriginesVersContenuFils);

                    if (contenuOrigine != null && contenuFils != null)
                    {
                        // Registers the arc for the leftover balancing done by VentilerReliquats.
                        AjouterDetailAuxListesDetailReliquatsPourVentilation(arcOriginesVersContenuFils, mvtDetailOrigine.Quantite, mvtDetailDestination.Quantite, contenuOrigine.Id, contenuFils.Id, listeDetailVentilationReliquatsOrigineParContenuId, listeDetailVentilationReliquatsDestinationParContenuId);
                    }

                    // When origin and destination are the same container, the origin detail's link
                    // is pointed at this destination résultant, since no separate origin résultant
                    // was made.
                    MettreAJourContenuOrigine(mvtDetailsOriginesParMvtDetailAvecGroupeEclateId, mvtDetailDestination, contenuFils, mvtDetailOrigine);
                }
            }

            // Contenus pour chaque lot produit adittionnel de sucre
            List<Contenu> lotsPdtAdditionnelsContenu = new List<Contenu>();
            foreach (LotPdtAdditionnel lotPdtAdditionnel in lotsPdtAdditionnels)
            {
                // Each additional lot becomes a Sucre contenu holding its own quantity.
                Contenu contenuSucre = new Contenu();

                // DM 9888 - On utilise maintenant ContenuRules.InitialiserContenuSucreMCR pour initialiser le sucre ou la fonte de sucre (initialiserContenuSucreMCR a été introduit par la DM 9614 mise en 12.92)
                ContenuRules.InitialiserContenuSucreMCR(contenuSucre, dtIntervention, heureIntervention, uniteLitre.Id, lotPdtAdditionnel, TypeContenuEnum.Sucre);
                contenuSucre.QuantiteInitiale = lotPdtAdditionnel.Quantite;
                lotsPdtAdditionnelsContenu.Add(contenuSucre);
            }

            // Récupérer les arcs en destionation des contenus sucrés (contenus créés pour les produits additionnels)
            foreach (Contenu contenuSucre in lotsPdtAdditionnelsContenu)
            {
                // Each sugar contenu feeds every destination résultant in proportion to that
                // destination's share. Example: destinations 210 and 210, a total of 420 and 20 of
                // sugar give each arc 210 / 420 × 20 = 10.
                foreach (Contenu contenu in listeContenusTemporaire)
                {
                    // On raisonne au prorata de la quantité pour définir l'apport pour le mvt en cours
                    Arc arcOriginesVersContenuFils = new Arc { MvtId = mvtId, PereId = contenuSucre.Id, FilsId = contenu.Id, Quantite = Math.Round(Math.RoundKind.MidpointAwayFromZero, destinationsAvecGroupesEclates[listeContenusTemporaire.IndexOf(contenu)].Quantite / quantiteTotaleMvtDetail * contenuSucre.QuantiteInitiale, CuverieCst.NbDecimales.QUATRE_DECIMALES), UniteId = uniteLitre.Id };
                    listeArcs.Add(arcOriginesVersContenuFils);

                    if (contenuSucre != null && contenu != null)
                    {
                        // The sugar contenu is registered as an origin with its full quantity. The
                        // destination key normally exists already from the origin arcs, so only
                        // the arc is appended there.
                        AjouterDetailAuxListesDetailReliquatsPourVentilation(arcOriginesVersContenuFils, contenuSucre.QuantiteInitiale, arcOriginesVersContenuFils.Quantite, contenuSucre.Id, contenu.Id, listeDetailVentilationReliquatsOrigineParContenuId, listeDetailVentilationReliquatsDestinationParContenuId);
                    }
                }
            }

            // Destination résultants are added before the sugar contenus, once all arcs are built.
            listeContenus.AddRange(listeContenusTemporaire);
            listeContenus.AddRange(lotsPdtAdditionnelsContenu);

            // Runs last, once every prorata arc exists, so the leftover corrections see the
            // complete set of arcs.
            VentilerReliquats(listeDetailVentilationReliquatsOrigineParContenuId, listeDetailVentilationReliquatsDestinationParContenuId);
        }

        /// <summary>
        /// Records an arc under both its parent key and its child key. Each key's expected Quantite
        /// is taken from the first call only; later calls for the same key just append arcs.
        /// </summary>
        private static void AjouterDetailAuxListesDetailReliquatsPourVentilation(Arc arc, decimal quantiteMvtDetailOrigine, decimal quantiteMvtDetailDestination, Guid contenuOrigineId, Guid contenuDestinationId
            , Dictionary<Guid, DetailVentilationReliquats> listeDetailVentilationReliquatsOrigineParContenuId
            , Dictionary<Guid, DetailVentilationReliquats> listeDetailVentilationReliquatsDestinationParContenuId)
        {
            if (!listeDetailVentilationReliquatsOrigineParContenuId.ContainsKey(contenuOrigineId))
            {
                listeDetailVentilationReliquatsOrigineParContenuId.Add(contenuOrigineId, new DetailVentilationReliquats { Quantite = quantiteMvtDetailOrigine, Arcs = new List<Arc>() });
            }

            if (!listeDetailVentilationReliquatsDestinationParContenuId.ContainsKey(contenuDestinationId))
            {
                listeDetailVentilationReliquatsDestinationParContenuId.Add(contenuDestinationId, new DetailVentilationReliquats { Quantite = quantiteMvtDetailDestination, Arcs = new List<Arc>() });
            }

            // Indexing by arc.PereId and arc.FilsId works because both callers pass the arc's own
            // ends as contenuOrigineId and contenuDestinationId.
            listeDetailVentilationReliquatsOrigineParContenuId[arc.PereId].Arcs.Add(arc);
            listeDetailVentilationReliquatsDestinationParContenuId[arc.FilsId].Arcs.Add(arc);
        }

        /// <summary>
        /// Balances rounding leftovers. For each origin whose arcs do not add up to its expected
        /// quantity, 0.0001 is added to its arc toward each destination that is still short of its
        /// own expected quantity, until the leftover is used up.
        /// </summary>
        private static void VentilerReliquats(Dictionary<Guid, DetailVentilationReliquats> listeDetailVentilationReliquatsOrigineParContenuId, Dictionary<Guid, DetailVentilationReliquats> listeDetailVentilationReliquatsDestinationParContenuId)
        {
            foreach (KeyValuePair<Guid, DetailVentilationReliquats> detailOrigine in listeDetailVentilationReliquatsOrigineParContenuId)
            {
                // Example: origins A, B and C of 1 each and destinations D1, D2 and D3 of 1 each
                // give arcs of 0.3333, so every origin sums to 0.9999 with a leftover of 0.0001.
                // For A, D1 is short: A→D1 becomes 0.3334 and the leftover reaches zero. For B, D1
                // is complete, so B→D2 is raised; C then raises C→D3.
                decimal quantiteOrigine = detailOrigine.Value.Arcs.Sum(arc => arc.Quantite);
                if (quantiteOrigine != detailOrigine.Value.Quantite)
                {
                    decimal reliquat = detailOrigine.Value.Quantite - quantiteOrigine;

                    foreach (KeyValuePair<Guid, DetailVentilationReliquats> detailDestination in listeDetailVentilationReliquatsDestinationParContenuId)
                    {
                        decimal quantiteDestination = detailDestination.Value.Arcs.Sum(arc => arc.Quantite);
                        if (quantiteDestination < detailDestination.Value.Quantite)
                        {
                            // Finds the arc joining this origin to this destination. Each
                            // destination's sum is recomputed on every pass, so a destination
                            // completed by an earlier origin is skipped.
                            Arc arc = detailDestination.Value.Arcs.Find(a => GuidHelper.IsEqual(detailDestination.Key, a.FilsId) && GuidHelper.IsEqual(detailOrigine.Key, a.PereId));
                            // decimal(1, 0, 0, false, 4) is 0.0001, one unit at the fourth decimal
                            // place, matching the four-decimal rounding of the prorata arcs.
                            decimal valeur = new decimal(1, 0, 0, false, 4);
                            arc.Quantite = arc.Quantite + valeur;
                            reliquat = reliquat - valeur;

                            // The loop stops early only when the leftover is exactly zero;
                            // otherwise it moves on to the remaining destinations.
                            if (reliquat == 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the résultant's TempsPassages for one origin and returns the accumulated origin
        /// volume mixed in so far.
        /// </summary>
        private static decimal CalculerTempsPassage(MvtDetail mvtDetailDestination, decimal tempsPassageContenu, Contenu contenuFils, string typeProduitContenuActuel, MvtDetail mvtDetailOrigine, ContenuListe contenuOrigine)
        {
            // On ne doit pas traiter les temps de passages du même contenant puisqu'il n'y a pas eu de mvt réel d'un contenu à l'autre (exemple : Contenus sucrés)
            if (!GuidHelper.IsEqual(contenuFils.ContenantId, contenuOrigine.ContenantId) && mvtDetailOrigine.Quantite != 0)
            {
                // Reinitialisation de la dégradation quand on passe d'un produit à un autre
                if (StringHelperGc.CompareNullable(contenuOrigine.TypeProduitId, typeProduitContenuActuel) != 0)
                {
                    // The reset writes NbreJours = 0 into the TempsPassage entries of the
                    // ContenuListe passed in. Any later reader of those same objects sees zero
                    // days.
                    foreach (TempsPassage tempsPassageOrigine in contenuOrigine.TempsPassages)
                    {
                        tempsPassageOrigine.NbreJours = 0;
                    }
                }

                // Receives the volume already mixed in, tempsPassageContenu. Example: origins of
                // 300 and then 100 are passed accumulators of 0 and then 300, and the method
                // returns 400. An origin in the résultant's own container, or with a zero
                // quantity, leaves the accumulator unchanged.
                IContenuRules.CalculerTempsPassageResultants(contenuOrigine.TempsPassages, contenuFils, mvtDetailOrigine.Quantite, mvtDetailDestination.Quantite, tempsPassageContenu);
                tempsPassageContenu = tempsPassageContenu + mvtDetailOrigine.Quantite;
            }
            return tempsPassageContenu;
        }

        private static void MettreAJourContenuOrigine(Dictionary<Guid, MvtDetail> mvtDetailsOriginesParMvtDetailAvecGroupeEclateId, MvtDetail mvtDetailDestination, Contenu contenuFils, MvtDetail mvtDetailOrigine)
        {
            // Nothing happens when origin and destination are different containers. The original
            // detail's group id decides between the single link and the group list.
            if (GuidHelper.IsEqual(mvtDetailOrigine.ContenuAvantMvtId, mvtDetailDestination.ContenuAvantMvtId))
            {
                if (GuidHelper.IsNullOrEmpty(mvtDetailsOriginesParMvtDetailAvecGroupeEclateId[mvtDetailOrigine.Id].GroupeContenantsId))
                {
                    mvtDetailsOriginesParMvtDetailAvecGroupeEclateId[mvtDetailOrigine.Id].ContenuApresMvtId = contenuFils.Id;
                }
                else
                {
                    mvtDetailsOriginesParMvtDetailAvecGroupeEclateId[mvtDetailOrigine.Id].ContenusDuGroupeApresMvt.Add(contenuFils.Id);
                }
            }
        }

        /// <summary>
        /// Available quantity of a parent contenu for this intervention: its current quantity minus
        /// the stock movements of the intervention day. The current quantity is returned unchanged
        /// for TireVin containers or when the parent cannot be reloaded.
        /// </summary>
        private static decimal CalculerQuantiteIssueDuContenuPereDansLeContenuFils(IContenu contenuPere, DateTime dtIntervention, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider)
        {
            decimal quantite = contenuPere.CalculerQuantiteCourante();

            BusinessResult br;
            ContenuListe contenuPereListe = traçabiliteRulesDataProvider.DonnerContenuListe(contenuPere.Id, dtIntervention, out br);
            if (br.IsSuccess && contenuPereListe != null && contenuPereListe.ContenantListe != null && contenuPereListe.ContenantListe.TypeContenant != TypeContenantEnum.TireVin)
            {
                // A contenu whose DtCreation IsEqualTo the intervention date carries its
                // stock-movement total itself; an older one needs the provider's per-day total.
                // Example: 1000 current with 40 moved to stock that day gives 960. A failed
                // per-day query leaves 1000.
                if (contenuPere.DtCreation.IsEqualTo(dtIntervention))
                {
                    quantite -= contenuPere.QuantiteMvtStockTotale;
                }
                else
                {
                    BusinessResult<decimal> brQuantiteMvtStockContenuPere = traçabiliteRulesDataProvider.DonnerQuantiteMvtStockParContenuIdAuJourJ(contenuPere.Id, dtIntervention);
                    if (brQuantiteMvtStockContenuPere.IsSuccess)
                    {
                        quantite -= brQuantiteMvtStockContenuPere.Value;
                    }
                }
            }

            return quantite;
        }

        /// <summary>
        /// Builds a résultant in the parent's container that inherits the parent's TempsPassages
        /// and holds the parent's day-adjusted quantity. Callers adjust that quantity afterwards.
        /// </summary>
        private static Contenu InitialiserContenuFils(MvtDetail mvtDetail, ContenuListe contenuPere, DateTime dtIntervention, DateTime? heureIntervention, Guid uniteId, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, List<StadeContenu> listeStadesContenus, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider)
        {
            Contenu contenuFils = new Contenu();
            ContenuRules.InitialiserContenuDansUnContenant(contenuFils, dtIntervention, heureIntervention, contenuPere.ContenantId.Value, uniteId, contenuPere.TempsPassages);
            contenuFils.QuantiteInitiale = CalculerQuantiteIssueDuContenuPereDansLeContenuFils(contenuPere, dtIntervention, traçabiliteRulesDataProvider);

            if (dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetail.Id))
            {
                RemplirProprietesContenu(dictionnaireInfosMvtDetailParMvtDetailId, listeStadesContenus, mvtDetail, contenuFils);

                if (contenuPere.StadeId != null)
                {
                    listeStadesContenus.Add(StadeRules.RemplirEntiteStadeContenu(contenuPere.Id, contenuFils.DtCreation, null));
                }
            }

            return contenuFils;
        }

        /// <summary>
        /// Donne la liste des arcs entre un lot de vendanges et un remplissage (entre le contenu pour les vendanges et le résultat du remplissage).
        /// </summary>
        /// <param name="remplissage">Le remplissage dont on souhaite avoir les arcs.</param>
        /// <param name="contenuRemplissage">Le contenu résultant du remplissage (partie vendanges du remplissage).</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        /// <returns>Retourne la liste des arcs entre un lot de vendanges et un remplissage (entre le contenu pour les vendanges et le résultat du remplissage).</returns>
        public static List<Arc> DonnerArcsRemplissageLotsVendanges(Remplissage remplissage, Contenu contenuRemplissage, out BusinessResult br)
        {
            Requires.NotNull(contenuRemplissage, "contenuRemplissage");
            Requires.NotNull(remplissage, "remplissage");
            // br is always a fresh, successful result. Each lot gives one arc from its contenu to
            // contenuRemplissage, carrying the lot's own quantity and unit, with no conversion to
            // litres. An empty LotsVendanges returns an empty list.
            br = new BusinessResult();

            List<Arc> listeArcs = new List<Arc>();

            foreach (LotVendange lotVendange in remplissage.LotsVendanges)
            {
                Arc arcLotVendange = new Arc { MvtId = remplissage.Id, PereId = lotVendange.ContenuId, FilsId = contenuRemplissage.Id, Quantite = lotVendange.Quantite, UniteId = lotVendange.UniteId };
                listeArcs.Add(arcLotVendange);
            }

            return listeArcs;
        }

        /// <summary>
        /// Donne la liste des arcs entre un lot de vendanges et un apport (entre le contenu pour les vendanges et le résultat de l'apport).
        /// </summary>
        /// <param name="apport">L'apport dont on souhaite avoir les arcs.</param>
        /// <param name="contenuApport">Le contenu résultant de l'apport (partie vendanges de l'apport).</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        /// <returns>Retourne la liste des arcs entre un lot de vendanges et un apport (entre le contenu pour les vendanges et le résultat de l'apport).</returns>
        public static List<Arc> DonnerArcsApportLotsVendanges(Apport apport, Contenu contenuApport, out BusinessResult br)
        {
            Requires.NotNull(contenuApport, "contenuApport");
            Requires.NotNull(apport, "apport");
            // Same construction as for a remplissage: br stays successful, and each lot gives one
            // arc in its own unit toward contenuApport.
            br = new BusinessResult();

            List<Arc> listeArcs = new List<Arc>();

            foreach (LotVendange lotVendange in apport.LotsVendanges)
            {
                Arc arcLotVendange = new Arc { MvtId = apport.Id, PereId = lotVendange.ContenuId, FilsId = contenuApport.Id, Quantite = lotVendange.Quantite, UniteId = lotVendange.UniteId };
                listeArcs.Add(arcLotVendange);
            }

            return listeArcs;
        }

        /// <summary>
        /// Donne la liste des mvtDetails d'un mouvement où ceux qui sont un groupe sont éclatés.
        /// </summary>
        /// <param name="dtIntervention">La date de l'intervention.</param>
        /// <param name="listeADupliquer">La liste que l'on désire dupliquer et éclatée les groupes.</param>
        /// <param name="traçabiliteRulesDataProvider">Un data provider fournissant l'accès aux données qui seront nécessaires à la génération de la traçabilité.</param>
        /// <param name="dictionnaireInfosMvtDetailParMvtDetailId">Dictionnaire faisant le lien entre l'Id d'un mouvementDétail et ses informations connexes (typiquement, colonnes vitis relatives au mouvementDetail).</param>
        /// <param name="mvtDetailsParMvtDetailAvecGroupeEclateId">Le dictionnaire contenant le lien entre Ids des mvtDetails éclatés et Ids des mvtDetails où le groupe de contenants a été éclaté.</param>
        /// <param name="br">Le résultat de l'appel de la méthode.</param>
        /// <returns>Retourne la liste des mvtDetails d'un mouvement où ceux qui sont un groupe sont éclatés.</returns>
        public static List<MvtDetail> DupliquerListeDetailsMouvementEtEclaterGroupesContenants(DateTime dtIntervention, List<MvtDetail> listeADupliquer, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, Dictionary<Guid, MvtDetail> mvtDetailsParMvtDetailAvecGroupeEclateId, Dictionary<Guid, InfosIntervDetail> dictionnaireInfosMvtDetailParMvtDetailId, out BusinessResult br)
        {
            Requires.NotNull(dictionnaireInfosMvtDetailParMvtDetailId, "dictionnaireInfosMvtDetailParMvtDetailId");
            Requires.NotNull(traçabiliteRulesDataProvider, "traçabiliteRulesDataProvider");
            Requires.NotNull(listeADupliquer, "listeADupliquer");

            // The result is always a new list. Non-grouped details are deep copies and group
            // members are new details, so the originals are not modified here; results reach them
            // through mvtDetailsParMvtDetailAvecGroupeEclateId.
            List<MvtDetail> listeADuplique = new List<MvtDetail>();
            br = new BusinessResult();

            foreach (MvtDetail mvtDetail in listeADupliquer)
            {
                // A detail with a group Id is replaced by one detail for each member contenu
                // listed in ContenusDuGroupeAvantMvt.
                if (!GuidHelper.IsNullOrEmpty(mvtDetail.GroupeContenantsId))
                {
                    // On doit regrouper les contenants dans le mouvementDétail 
                    Dictionary<Guid, ContenuListe> listeContenusDansGroupe = new Dictionary<Guid, ContenuListe>();
                    decimal quantiteTotaleGroupe = 0;
                    decimal capaciteRestanteGroupe = 0;

                    // On parcourt les contenants du groupe (membres)
                    foreach (Guid contenuId in mvtDetail.ContenusDuGroupeAvantMvt)
                    {
                        BusinessResult br1;
                        ContenuListe groupeContenant = traçabiliteRulesDataProvider.DonnerContenuListe(contenuId, dtIntervention, out br1);
                        br.Merge(br1);
                        if (!br.IsSuccess || groupeContenant == null)
                        {
                            // A failed or null load returns the details built so far together with
                            // the failed result; callers check br before using the list.
                            return listeADuplique;
                        }

                        // Add throws if a member contenu appears twice in the same group.
                        listeContenusDansGroupe.Add(groupeContenant.Id, groupeContenant);
                        // The group totals of current quantity and remaining capacity are the
                        // denominators used to split the detail among the members.
                        quantiteTotaleGroupe = quantiteTotaleGroupe + IContenuRules.CalculerQuantiteCourante(groupeContenant);
                        capaciteRestanteGroupe = capaciteRestanteGroupe + groupeContenant.CalculerCapaciteRestante();
                    }

                    decimal quantiteMdDejaRepartie = 0;
                    decimal quantiteEcartDejaRepartie = 0;
                    List<MvtDetail> mdDuplique = ConstruireListeDetailsMouvementParContenantDuGroupe(mvtDetail, listeContenusDansGroupe, quantiteTotaleGroupe, capaciteRestanteGroupe, mvtDetailsParMvtDetailAvecGroupeEclateId, out quantiteMdDejaRepartie, out quantiteEcartDejaRepartie);

                    // Each new member detail gets the original's screen infos under its own Id, so
                    // later ContainsKey checks on exploded details succeed. This mutates the
                    // caller's dictionary, and Add throws if a new Id is already present.
                    if(dictionnaireInfosMvtDetailParMvtDetailId.ContainsKey(mvtDetail.Id))
                    {
                        foreach (MvtDetail mdGroupeCree in mdDuplique)
                        {
                            dictionnaireInfosMvtDetailParMvtDetailId.Add(mdGroupeCree.Id, dictionnaireInfosMvtDetailParMvtDetailId[mvtDetail.Id]);
                        }
                    }

                    // The part that floor rounding and clamping left unallocated. Example: 100
                    // over three equal members gives 33.3333, 33.3333 and 33.3334, leaving 0.
                    // Clamping a member to its content would instead leave a positive leftover to
                    // place elsewhere.
                    decimal reliquatQuantite = mvtDetail.Quantite - quantiteMdDejaRepartie;
                    // With no écart the leftover is 0, because
                    // ConstruireListeDetailsMouvementParContenantDuGroupe splits nothing when
                    // Ecart.Quantite is 0.
                    decimal reliquatEcart = mvtDetail.Ecart.Quantite - quantiteEcartDejaRepartie;

                    // Leftovers are pushed onto members that still have room. The member details
                    // are modified in place before they are added to the result.
                    VentilerReliquatsQuantiteEtEcartSurListeDetailsMouvement(mdDuplique, listeContenusDansGroupe, reliquatQuantite, reliquatEcart);

                    listeADuplique.AddRange(mdDuplique);
                    continue;
                }

                MvtDetail mvtDetailAvecContenuNonGroupe = new MvtDetail();
                // Non-grouped details are deep-copied so that changes made on the copies stay off
                // the intervention's details. The map keys the copy's Id to the original.
                CloneableManager.DeepCopy(mvtDetail, mvtDetailAvecContenuNonGroupe);

                listeADuplique.Add(mvtDetailAvecContenuNonGroupe);

                mvtDetailsParMvtDetailAvecGroupeEclateId.Add(mvtDetailAvecContenuNonGroupe.Id, mvtDetail);
            }

            return listeADuplique;
        }

        /// <summary>
        /// Construit une liste de mvtDetails de même type que le mvtDetail concerné pour chaque contenant que contient le groupe.
        /// </summary>
        /// <param name="mvtDetail">Le mvtDetail concerné.</param>
        /// <param name="listeContenusDuGroupe">La liste des contenus du groupe.</param>
        /// <param name="quantiteInitialeGroupe">La quantité initiale totale du groupe.</param>
        /// <param name="mvtDetailsParMvtDetailAvecGroupeEclateId">Le dictionnaire contenant le lien entre Ids des mvtDetails d'origine et Ids des mvtDetails d'origine dont le groupe de contenants est éclaté.</param>
        /// <param name="quantiteMvtDetailDejaRepartie">Le quantité de mvtDetail déjà pris en compte.</param>
        /// <param name="quantiteEcartDejaRepartie">Le quantité d'écart déjà pris en compte.</param>
        /// <returns>Retourne une liste de mvtDetails de même type.</returns>
        private static List<MvtDetail> ConstruireListeDetailsMouvementParContenantDuGroupe(MvtDetail mvtDetail, Dictionary<Guid, ContenuListe> listeContenusDuGroupe, decimal quantiteInitialeGroupe
            , decimal capaciteRestanteGroupe, Dictionary<Guid, MvtDetail> mvtDetailsParMvtDetailAvecGroupeEclateId, out decimal quantiteMvtDetailDejaRepartie, out decimal quantiteEcartDejaRepartie)
        {
            List<MvtDetail> listeMvtDetail = new List<MvtDetail>();

            quantiteMvtDetailDejaRepartie = 0;
            quantiteEcartDejaRepartie = 0;

            // Values.ElementAt(i) is used so the index shows when the last member is reached. The
            // last member absorbs the rounding rest.
            for (int i = 0; i < listeContenusDuGroupe.Count; i++)
            {
                ContenuListe contenu = listeContenusDuGroupe.Values.ElementAt(i);
                MvtDetail md = new MvtDetail();

                // Each member gets a freshly initialised detail and écart, then inherits the
                // contenu, group and type of the original.
                MvtDetailRules.Initialiser(md);
                EcartRules.Initialiser(md.Ecart);

                // Maps the member back to the original detail, so converters can append each
                // member's résultant to its ContenusDuGroupeApresMvt.
                mvtDetailsParMvtDetailAvecGroupeEclateId.Add(md.Id, mvtDetail);

                md.ContenuAvantMvtId = contenu.Id;
                md.GroupeContenantsId = mvtDetail.GroupeContenantsId;
                md.TypeMvtDetail = mvtDetail.TypeMvtDetail;

                // On calcul la part que représente le contenu / initialContenu au global pour avoir la part que représente l'origine
                // Car la quantité actuelle du contenu ne tient pas compte des ecart antérieurs (car les ecarts fonctionnent par groupe et non par contenu Id)
                decimal quantiteInitialement = IContenuRules.CalculerQuantiteCourante(contenu);
                decimal capaciteInitialement = contenu.CalculerCapaciteRestante();
                decimal creux = 0;

                // Member share of the group; when the group total is zero, every member's share is
                // 1. Example: members holding 600 and 400 give shares of 0.6 and 0.4; remaining
                // capacities of 300 and 700 give capacity shares of 0.3 and 0.7.
                decimal partQuantiteContenuSurQuantiteGroupe = quantiteInitialeGroupe > 0 ? quantiteInitialement / quantiteInitialeGroupe : 1;
                decimal partCapaciteContenuSurCapaciteGroupe = capaciteRestanteGroupe > 0 ? capaciteInitialement / capaciteRestanteGroupe : 1;

                // A TypeMvtDetail other than Origine or Destination gets no share here and keeps
                // the quantity MvtDetailRules.Initialiser gave it.
                switch (mvtDetail.TypeMvtDetail)
                {
                    // Origins are split by content share. A detail of 250 over members holding 600
                    // and 400 gives 150 to the first and 250 − 150 = 100 to the last.
                    case TypeMvtDetailEnum.Origine:

                        decimal partQuantiteMvtDetail;
                        if (i == listeContenusDuGroupe.Count - 1)
                        {
                            // Permettre de rajouter la quantité restant en arrondi inférieur de la précédente répartition des mvtDetail
                            partQuantiteMvtDetail = mvtDetail.Quantite - quantiteMvtDetailDejaRepartie;
                        }
                        else
                        {
                            // RoundFloor keeps the members before the last from overshooting.
                            // Example: 100 over three equal members gives 33.3333 to each of the
                            // first two.
                            partQuantiteMvtDetail = Math.Round(Math.RoundKind.RoundFloor, mvtDetail.Quantite * partQuantiteContenuSurQuantiteGroupe, CuverieCst.NbDecimales.QUATRE_DECIMALES);
                        }

                        // il est possible qu'en étant en arrondi par défaut , la part se retrouve supérieur à la quantité disponible,
                        // il faut donc empêcher la quantité d'être supérieur à ce qui est contenue dans le contenu racine.
                        md.Quantite = Math.Min(partQuantiteMvtDetail, quantiteInitialement);
                        // The clamp above caps the share at what the member holds. Whatever it
                        // cuts goes to the leftover handled by
                        // VentilerReliquatsQuantiteEtEcartSurListeDetailsMouvement.
                        quantiteMvtDetailDejaRepartie = quantiteMvtDetailDejaRepartie + md.Quantite;
                        // For origins, creux is the member's content after the withdrawal. It
                        // bounds the écart and feeds the barrel computation.
                        creux = quantiteInitialement - md.Quantite;

                        break;
                    // Destinations are split by remaining-capacity share, and each share is capped
                    // at the member's remaining capacity. Example: 250 over remaining capacities
                    // of 300 and 700 gives 75 and then 175.
                    case TypeMvtDetailEnum.Destination:
                
                        decimal partCapaciteMvtDetail;
                        if (i == listeContenusDuGroupe.Count - 1)
                        {
                            // Permettre de rajouter la capacité restant en arrondi inférieur de la précédente répartition des mvtDetail
                            partCapaciteMvtDetail = mvtDetail.Quantite - quantiteMvtDetailDejaRepartie;
                        }
                        else
                        {
                            partCapaciteMvtDetail = Math.Round(Math.RoundKind.RoundFloor, mvtDetail.Quantite * partCapaciteContenuSurCapaciteGroupe, CuverieCst.NbDecimales.QUATRE_DECIMALES);
                        }

                        md.Quantite = Math.Min(partCapaciteMvtDetail, capaciteInitialement);
                        // For destinations, creux becomes the member's content after filling.
                        quantiteMvtDetailDejaRepartie = quantiteMvtDetailDejaRepartie + md.Quantite;

                        //Pour calculer la hauteur du contenant
                        creux = quantiteInitialement + md.Quantite;

                        break;
                }

                // Écarts are split only when they are non-zero. Otherwise the member écarts keep
                // the values EcartRules.Initialiser gave them, and no TypeEcartId is copied.
                if (mvtDetail.Ecart.Quantite != 0)
                {
                    switch (mvtDetail.TypeMvtDetail)
                    {
                        // Origin écarts follow the content share, and the last member takes the
                        // rest.
                        case TypeMvtDetailEnum.Origine:

                            decimal partQuantiteEcart;
                            if (i == listeContenusDuGroupe.Count - 1)
                            {
                                // Permettre de rajouter la quantité restant en arrondi inférieur de la précédente répartition des mvtDetail
                                partQuantiteEcart = mvtDetail.Ecart.Quantite - quantiteEcartDejaRepartie;
                            }
                            else
                            {
                                partQuantiteEcart = Math.Round(Math.RoundKind.RoundFloor, mvtDetail.Ecart.Quantite * partQuantiteContenuSurQuantiteGroupe, CuverieCst.NbDecimales.QUATRE_DECIMALES);
                            }

                            // Il faut éviter de créer un écart qui soit négatif par rapport à la quantité disponible 
                            // sinon, il sera impossible de calculer le creux du contenant.
                            // il n'est pas possible de passer en quantité négative via un écart
                            if (creux + partQuantiteEcart < 0)
                            {
                                // Example: a member holding 100 that gives 98 has 2 left. An écart
                                // share of −5 would take it below zero, so the share is set to −2.
                                partQuantiteEcart = -1 * (quantiteInitialement - md.Quantite);
                            }

                            md.Ecart.Quantite = partQuantiteEcart;
                            quantiteEcartDejaRepartie = quantiteEcartDejaRepartie + md.Ecart.Quantite;

                            creux = creux + md.Ecart.Quantite;

                            break;
                        // Destination écarts follow the capacity share, and the last member takes
                        // the rest.
                        case TypeMvtDetailEnum.Destination:

                            decimal partCapaciteEcart;
                            if (i == listeContenusDuGroupe.Count - 1)
                            {
                                // Permettre de rajouter la capacité restant en arrondi inférieur de la précédente répartition des mvtDetail
                                partCapaciteEcart = mvtDetail.Ecart.Quantite - quantiteEcartDejaRepartie;
                            }
                            else
                            {
                                partCapaciteEcart = Math.Round(Math.RoundKind.RoundFloor, mvtDetail.Ecart.Quantite * partCapaciteContenuSurCapaciteGroupe, CuverieCst.NbDecimales.QUATRE_DECIMALES);
                            }

                            // Il faut éviter de créer un écart qui soit plus grand que sa capacité 
                            // (c'est valable pour la première répartition des ecarts, mais si cela recommence, il y a un autre souci…)
                            if (creux + partCapaciteEcart > contenu.ContenantListe.Capacite)
                            {
                                // Example: capacity 500, holding 300 and receiving 150. An écart
                                // share of 80 would reach 530, so it is set to 500 − 450 = 50.
                                partCapaciteEcart = contenu.ContenantListe.Capacite - (quantiteInitialement + md.Quantite);
                            }

                            md.Ecart.Quantite = partCapaciteEcart;
                            quantiteEcartDejaRepartie = quantiteEcartDejaRepartie + md.Ecart.Quantite;

                            creux = creux + md.Ecart.Quantite;

                            break;
                    }

                    // Il faut impérativement un creux si le contenant est un fût
                    if (contenu.ContenantListe.TypeContenant == TypeContenantEnum.Barrique)
                    {
                        // Barrels get a creux computed by MvtDetailRules.CalculerCreux from
                        // height, capacity and the content after movement and écart.
                        md.Ecart.Creux = MvtDetailRules.CalculerCreux(contenu.ContenantListe.Hauteur, contenu.ContenantListe.Capacite, creux);
                    }

                    md.Ecart.TypeEcartId = mvtDetail.Ecart.TypeEcartId;
                }

                listeMvtDetail.Add(md);
            }

            return listeMvtDetail;
        }

        /// <summary>
        /// Ventile les reliquats quantite et écart sur une liste de mvtDetails resultant du groupe éclaté.
        /// </summary>
        /// <param name="listeMvtDetailsDuGroupe">La liste de mvtDetails résultant de l'opération d'éclatement de groupe.</param>
        /// <param name="listeContenusDuGroupe">La liste des contenus du groupe.</param>
        /// <param name="reliquatQuantite">Le reliquat en terme de quantité à répartir.</param>
        /// <param name="reliquatEcart">Le reliquat en terme d'écart à répartir.</param>
        private static void VentilerReliquatsQuantiteEtEcartSurListeDetailsMouvement(List<MvtDetail> listeMvtDetailsDuGroupe, Dictionary<Guid, ContenuListe> listeContenusDuGroupe, decimal reliquatQuantite, decimal reliquatEcart)
        {
            // Skipped entirely when nothing is left over. Otherwise members are visited in list
            // order until both leftovers reach zero, and whatever no member can absorb stays
            // unallocated.
            if (reliquatQuantite != 0 || reliquatEcart != 0)
            {
                foreach (MvtDetail mvtDetail in listeMvtDetailsDuGroupe)
                {
                    // The member contenu comes from the group dictionary built by the caller,
                    // keyed by ContenuAvantMvtId.
                    ContenuListe contenu = listeContenusDuGroupe[mvtDetail.ContenuAvantMvtId.Value];
                    decimal quantiteInitiale = IContenuRules.CalculerQuantiteCourante(contenu);
                    decimal capaciteInitiale = contenu.CalculerCapaciteRestante();

                    switch (mvtDetail.TypeMvtDetail)
                    {
                        case TypeMvtDetailEnum.Origine:

                            // Le creux initial auquel ont soustrait la quantité du mvtdetail (MaJ par la méthode CalculerQuantiteSortiePourCreationArcBaseSurMvtDetail) ainsi que l'ecart du mvt
                            decimal creux = quantiteInitiale - mvtDetail.Quantite + mvtDetail.Ecart.Quantite;

                            // Le creux ne doit pas être < 0 pour être ajouté le reliquat
                            if (creux > 0 && reliquatQuantite != 0)
                            {
                                // reliquatQuantite peut être négatif => recalcul du creux à chaque opération
                                decimal reliquatTemporaireRetrait = creux >= reliquatQuantite ? reliquatQuantite : creux;

                                // On ajoute la division restante à la quantité impactée dans les arcs
                                mvtDetail.Quantite += reliquatTemporaireRetrait;

                                // Example: a member with 5 left after its withdrawal takes the
                                // whole 0.0002 of a leftover of 0.0002. With a leftover of 8 it
                                // takes 5, and 3 moves on to the next member.
                                reliquatQuantite = reliquatQuantite - reliquatTemporaireRetrait;
                                creux -= reliquatTemporaireRetrait;
                            }

                            // Création d'un écart supplémentaire de type égalisation pour compenser les arrondis

                            if (reliquatEcart != 0)
                            {
                                decimal reliquatTemporaireEcart = 0;
                                decimal creuxDisponiblePourEcart = 0;

                                // Ecart positif = creux dispo < ecart issu de l'arrondi par défaut
                                // Ecart négatif => utilisation du creux disponible <= écart du à l'arrondi
                                if (reliquatEcart > 0)
                                {
                                    // A positive écart leftover is limited by the space between
                                    // capacity and what is left. Example: capacity 500 with 480
                                    // left allows at most 20.
                                    creuxDisponiblePourEcart = contenu.ContenantListe.Capacite - creux;
                                    reliquatTemporaireEcart = creuxDisponiblePourEcart > reliquatEcart ? reliquatEcart : creuxDisponiblePourEcart;
                                }
                                else
                                {
                                    // A negative leftover is limited by what is left in the
                                    // member. Example: 3 left and a leftover of −5 give −3,
                                    // leaving −2 for the following members.
                                    creuxDisponiblePourEcart = creux;
                                    reliquatTemporaireEcart = creuxDisponiblePourEcart > (-1 * reliquatEcart) ? reliquatEcart : (-1 * creuxDisponiblePourEcart);
                                }

                                mvtDetail.Ecart.Quantite += reliquatTemporaireEcart;
                                reliquatEcart -= reliquatTemporaireEcart;
                            }

                            break;
                        case TypeMvtDetailEnum.Destination:
                            // Room left in the destination member after its share and écart.
                            // Example: a remaining capacity of 300 with a share of 75 and no écart
                            // leaves 225.
                            decimal disponibleContenant = capaciteInitiale - mvtDetail.Quantite - mvtDetail.Ecart.Quantite;

                            if (disponibleContenant > 0 && reliquatQuantite != 0)
                            {
                                // reliquatQuantite peut être négatif => recalcul du creux à chaque opération
                                decimal reliquatTemporaireRemplissage = disponibleContenant >= reliquatQuantite ? reliquatQuantite : disponibleContenant;

                                // On ajoute la division restante à la quantité impactée dans les arcs
                                mvtDetail.Quantite += reliquatTemporaireRemplissage;

                                // Same capping rule as for origins, using the free room instead of
                                // the remaining content.
                                reliquatQuantite = reliquatQuantite - reliquatTemporaireRemplissage;
                                disponibleContenant -= reliquatTemporaireRemplissage;
                            }

                            // Création d'un écart supplémentaire de type égalisation pour compenser les arrondis

                            if (reliquatEcart != 0)
                            {
                                decimal reliquatTemporaireEcart = 0;
                                decimal creuxDisponiblePourEcart = 0;

                                // Ecart positif => ajout à la capacité du contenant  >= écart du à l'arrondi
                                // Ecart négatif => contenu existant - mvt dans le contenant destination - ecart déjà effectué <= écart dû à l'arrondi
                                if (reliquatEcart > 0)
                                {
                                    // A positive écart leftover uses the room that is still free.
                                    creuxDisponiblePourEcart = disponibleContenant;
                                    reliquatTemporaireEcart = creuxDisponiblePourEcart > reliquatEcart ? reliquatEcart : creuxDisponiblePourEcart;
                                }
                                else
                                {
                                    // A negative leftover is bounded by the capacity minus the
                                    // free room.
                                    creuxDisponiblePourEcart = contenu.ContenantListe.Capacite - disponibleContenant;
                                    reliquatTemporaireEcart = creuxDisponiblePourEcart > (-1 * reliquatEcart) ? reliquatEcart : (-1 * creuxDisponiblePourEcart);
                                }

                                mvtDetail.Ecart.Quantite += reliquatTemporaireEcart;
                                reliquatEcart -= reliquatTemporaireEcart;
                            }

                            break;
                    }

                    // Stops as soon as both leftovers are fully placed.
                    if (reliquatQuantite == 0 && reliquatEcart == 0)
                    {
                        break;
                    }
                }
            }
        }

        #endregion
    }
}
