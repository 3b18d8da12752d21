namespace Lanlavik.GC.Cuverie.Moulinette
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Regles de gestion des IContenu.
    /// </summary>
    public static class IContenuRules1270
    {
        /// <summary>
        /// Calcule la quantité courante d'un contenu (initiale + écarts + mouvements de stock).
        /// </summary>
        /// <remarks>
        /// Ne prend pas en compte les mouvements des détails de mouvements des écarts
        /// </remarks>
        /// <param name="contenu">Le contenu.</param>
        /// <returns>La quantité courante du contenu.</returns>
        public static decimal CalculerQuantiteCourante(IContenu1270 contenu)
        {
            // Adjustments and stock movements can be negative, so the result can fall below zero.
            return contenu.QuantiteInitiale + contenu.QuantiteEcartTotale + contenu.QuantiteMvtStockTotale;
        }

        /// <summary>
        /// Mise à jour des temps de passages d'un contenu en fonction de sa quantité courante, du temps de passage du contenu résultant et
        /// de la quantité mouvementait.
        /// </summary>
        /// <param name="listeTempsPassageOrigine">Liste des temps de passages des contenus origines du mouvement.</param>
        /// <param name="contenuResultant">Contenu résultant du mouvement</param>
        /// <param name="quantiteMouvementee">Quantité à mouvementer.</param>
        /// <param name="quantiteMouvementeeDestination">
        /// Quantité mouvementée sur lequel sera transvasé le contenu.
        /// </param>
        /// <param name="quantiteDejaAjouteeAuContenuResultant">
        /// Quantité des contenus ayant déjà généré un transvasement au contenu résultant. Cet élément
        /// doit rester à 0 si le tableau listeTempsPassageOrigine est de taille 1.
        /// </param>
        public static void CalculerTempsPassageResultants(List<TempsPassage1270> listeTempsPassageOrigine, IContenu1270 contenuResultant, decimal quantiteMouvementee, decimal quantiteMouvementeeDestination, decimal quantiteDejaAjouteeAuContenuResultant)
        {
            // With no quantity moved there is nothing to weight, and this early return also avoids
            // a zero divisor below.
            if (quantiteMouvementee == 0)
            {
                return;
            }

            bool tempsCuveExiste = false;
            bool tempsBarrExiste = false;
            bool tempsFutExiste = false;
            bool tempsCTExiste = false;

            // This is the quantity that was already in the destination before the move, and it is
            // clamped at zero.
            decimal quantiteContenuOrigine = System.Math.Max(IContenuRules1270.CalculerQuantiteCourante(contenuResultant) - quantiteMouvementeeDestination, 0);
            // If the destination was empty and had no times, the origin times are taken over as
            // they are in the else branch.
            if ((contenuResultant.TempsPassages.Count > 0) || (quantiteContenuOrigine != 0))
            {
                foreach (TempsPassage1270 tempsPassageOrigine in listeTempsPassageOrigine)
                {
                    TempsPassage1270 tempsPassageDestination = contenuResultant.TempsPassages.Find(delegate(TempsPassage1270 t) { return t.TypeContenant == tempsPassageOrigine.TypeContenant; });

                    if (tempsPassageDestination == null)
                    {
                        // A vessel type the destination did not have is weighted only by the moved
                        // share: for 100 litres moved at 30 days into 200 already present,
                        // 100*30/300 gives 10 days.
                        var nouveauTemps = decimal.ToInt32(Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Normal, quantiteMouvementee * tempsPassageOrigine.NbreJours / (quantiteContenuOrigine + quantiteDejaAjouteeAuContenuResultant + quantiteMouvementee), 0));
                        contenuResultant.TempsPassages.Add(new TempsPassage1270 { TypeContenant = tempsPassageOrigine.TypeContenant, NbreJours = nouveauTemps });
                    }
                    else
                    {
                        // This is a volume-weighted mean: 100 litres at 30 days added to 200
                        // litres at 60 days gives (3000+12000)/300, which is 50 days.
                        var nouveauTemps = decimal.ToInt32(Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Normal, (quantiteMouvementee * tempsPassageOrigine.NbreJours + (quantiteContenuOrigine + quantiteDejaAjouteeAuContenuResultant) * tempsPassageDestination.NbreJours) / (quantiteContenuOrigine + quantiteDejaAjouteeAuContenuResultant + quantiteMouvementee), 0));
                        tempsPassageDestination.NbreJours = nouveauTemps;
                    }

                    tempsCuveExiste = tempsPassageOrigine.TypeContenant == TypeContenantEnum1270.Cuve ? true : tempsCuveExiste;
                    tempsBarrExiste = tempsPassageOrigine.TypeContenant == TypeContenantEnum1270.Barrique ? true : tempsBarrExiste;
                    tempsFutExiste = tempsPassageOrigine.TypeContenant == TypeContenantEnum1270.Fut ? true : tempsFutExiste;
                    tempsCTExiste = tempsPassageOrigine.TypeContenant == TypeContenantEnum1270.Casier ? true : tempsCTExiste;
                }

                // Vessel types found only in the destination are diluted by the incoming volume,
                // because the moved wine never spent time in them.
                foreach (TempsPassage1270 tempsPassage in contenuResultant.TempsPassages)
                {
                    if (tempsPassage.NbreJours > 0)
                    {
                        if ((tempsPassage.TypeContenant == TypeContenantEnum1270.Barrique && !tempsBarrExiste)
                         || (tempsPassage.TypeContenant == TypeContenantEnum1270.Cuve && !tempsCuveExiste)
                         || (tempsPassage.TypeContenant == TypeContenantEnum1270.Casier && !tempsCTExiste)
                         || (tempsPassage.TypeContenant == TypeContenantEnum1270.Fut && !tempsFutExiste))
                        {
                            // This guard keeps the formula from running when nothing was present
                            // before the move.
                            if (quantiteContenuOrigine + quantiteDejaAjouteeAuContenuResultant > 0)
                            {
                                // For 200 litres present at 60 days with 100 litres moved in,
                                // 200*60/300 gives 40 days.
                                var nouveauTemps = decimal.ToInt32(Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Normal, (quantiteContenuOrigine + quantiteDejaAjouteeAuContenuResultant) * tempsPassage.NbreJours / (quantiteContenuOrigine + quantiteDejaAjouteeAuContenuResultant + quantiteMouvementee), 0));
                                tempsPassage.NbreJours = nouveauTemps;                                
                            }
                        }
                    }
                }
            }
            else
            {
                // Cas du contenu résultant vide sans temps de passage, on reprend les temps de passage du contenu origine.
                contenuResultant.TempsPassages.AddRange(listeTempsPassageOrigine);
            }
        }

        /// <summary>
        /// Met à jour le temps de passage d'un contenu en fonction de la date de création ou de modification du contenu.
        /// </summary>
        /// <param name="dateModifiOuCreation">La date de modification ou de creation.</param>
        /// <param name="dateReference">La date de reference.</param>
        /// <param name="listeTemps">La liste des temps de passage.</param>
        /// <param name="typeContenant">Le type du contenant du contenu.</param>
        public static void MettreAJourTempsPassage(DateTime dateModifiOuCreation, DateTime dateReference, List<TempsPassage1270> listeTemps, TypeContenantEnum1270 typeContenant)
        {
            // TimeSpan.Days truncates toward zero, so a gap of less than a day adds nothing, and a
            // reference date later than the modification date gives a negative count.
            var ecart = dateModifiOuCreation - dateReference;
            var nbJours = ecart.Days;

            if (nbJours != 0)
            {
                TempsPassage1270 temps;
                // Time in a Saignee container is counted as Barrique time.
                if (typeContenant == TypeContenantEnum1270.Saignee)
                {
                    temps = listeTemps.Find(t => t.TypeContenant == TypeContenantEnum1270.Barrique);
                }
                else
                {
                    temps = listeTemps.Find(t => t.TypeContenant == typeContenant);
                }

                if (temps == null)
                {
                    var tempsPassage = new TempsPassage1270
                        {
                            TypeContenant = typeContenant,
                            NbreJours = nbJours
                        };

                    if (typeContenant == TypeContenantEnum1270.Saignee)
                    {
                        // A new entry for Saignee is stored under Barrique so that it merges with
                        // the existing Barrique entry later.
                        tempsPassage.TypeContenant = TypeContenantEnum1270.Barrique;
                    }

                    listeTemps.Add(tempsPassage);
                }
                else
                {
                    temps.NbreJours += nbJours;
                }
            }
        }
    }
}
