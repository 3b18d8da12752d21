using Lanlavik.GC.Cuverie.Parametres;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public static class IContenuRules
    {
        /// <summary>
        /// Calcule la quantité d'un contenu
        /// </summary>
        /// <param name="contenu"></param>
        public static decimal CalculerQuantiteCourante(this IContenu contenu)
        {
            // Current quantity is the initial quantity plus the total of discrepancies and stock
            // moves, so negative discrepancies or moves reduce it.
            return contenu.QuantiteInitiale + contenu.QuantiteEcartTotale + contenu.QuantiteMvtStockTotale;
        }

        /// <summary>
        /// Recopie les infos communes entre un contenu origine et une contenu destination
        /// </summary>
        /// <param name="contenuOrigine">Contenu origine des infos à recopier</param>
        /// <param name="contenuDestination">Contenu à mettre à jour avec les infos à recopier</param>
        public static void RecopierInfosContenu(IContenu contenuOrigine, IContenu contenuDestination)
        {
            // Only the five free zone ids and the price are copied; quantities and ageing stay as
            // they are on the destination.
            contenuDestination.ZoneLibre1Id = contenuOrigine.ZoneLibre1Id;

            contenuDestination.ZoneLibre2Id = contenuOrigine.ZoneLibre2Id;

            contenuDestination.ZoneLibre3Id = contenuOrigine.ZoneLibre3Id;

            contenuDestination.ZoneLibre4Id = contenuOrigine.ZoneLibre4Id;

            contenuDestination.ZoneLibre5Id = contenuOrigine.ZoneLibre5Id;

            contenuDestination.Prix = contenuOrigine.Prix;
        }

        /// <summary>
        /// Donner un libellé qui exprime le remplissage par rapport à sa capacité avec prise en compte des unités de conversion et du format
        /// </summary>
        /// <param name="remplissage"></param>
        /// <param name="capacite"></param>
        /// <param name="paramUniteContenu"></param>
        /// <param name="cultureInfo"></param>
        public static string DonnerLibelleRemplissage(decimal remplissage, decimal capacite, ParamUniteContenu paramUniteContenu, IFormatProvider cultureInfo)
        {
            //Appel générique en donnant une valeure par défaut
            return IContenuRules.DonnerLibelleRemplissage(remplissage, capacite, paramUniteContenu, cultureInfo, false);
        }

        /// <summary>
        /// Donner un libellé qui exprime le remplissage par rapport à sa capacité avec prise en compte des unités de conversion et du format
        /// </summary>
        /// <param name="remplissage"></param>
        /// <param name="capacite"></param>
        /// <param name="paramUniteContenu"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="uniteAAfficher"></param>
        public static string DonnerLibelleRemplissage(decimal remplissage, decimal capacite, ParamUniteContenu paramUniteContenu, IFormatProvider cultureInfo, bool uniteAAfficher)
        {
            // Without unit parameters no conversion or format is known, so an empty label is
            // returned.
            if (paramUniteContenu != null)
            {
                decimal quantiteContenu = ConversionQuantiteUnite.ConvertirQuantite(remplissage, paramUniteContenu);
                decimal capaciteConvertie = ConversionQuantiteUnite.ConvertirQuantite(capacite, paramUniteContenu);
                //Avec l'unité
                if (uniteAAfficher)
                {
                    // Both values use the same format and culture, so they read alike. Example:
                    // "300 / 500 hl".
                    return quantiteContenu.ToString(paramUniteContenu.FormatQuantiteContenu, cultureInfo) + " / " + capaciteConvertie.ToString(paramUniteContenu.FormatQuantiteContenu, cultureInfo) + " " + paramUniteContenu.LibelleUniteContenu;
                }
                return quantiteContenu.ToString(paramUniteContenu.FormatQuantiteContenu, cultureInfo) + " / " + capaciteConvertie.ToString(paramUniteContenu.FormatQuantiteContenu, cultureInfo);
            }
            return "";
        }

        /// <summary>
        /// Donner un libellé qui exprime le remplissage de manière indépendante avec prise en compte des unités de conversion et du format
        /// </summary>
        /// <param name="remplissage"></param>
        /// <param name="paramUniteContenu"></param>
        /// <param name="cultureInfo"></param>
        public static string DonnerLibelleRemplissage(decimal remplissage, ParamUniteContenu paramUniteContenu, IFormatProvider cultureInfo)
        {
            if (paramUniteContenu != null)
            {
                decimal quantiteContenu = ConversionQuantiteUnite.ConvertirQuantite(remplissage, paramUniteContenu);
                return quantiteContenu.ToString(paramUniteContenu.FormatQuantiteContenu, cultureInfo);
            }
            return "";
        }

        /// <summary>
        /// Renseigne si un type contenu est de type remplissage
        /// </summary>
        /// <param name="typeContenu"></param>
        public static bool EstTypeContenuRemplissage(TypeContenuEnum typeContenu)
        {
            // Short and long transfers count as fills alongside the two fill types.
            return (typeContenu == TypeContenuEnum.Remplissage || typeContenu == TypeContenuEnum.RemplissageInitial || typeContenu == TypeContenuEnum.BasculeCourte || typeContenu == TypeContenuEnum.BasculeLongue);
        }

        /// <summary>
        /// Algorythme permettant le calcul du temps de passage résultant d'un mouvement de stock d'un contenu vers un autre, on a deux
        /// cas de figure, ou le contenu destination est neuf (il hérite directement du temps de passage du contenu d'origine) ou il n'est pas neuf
        /// et dans ce cas il faut recalculer le temps de passage:
        /// 1 - Une moyenne pondérée est calculée à partir des quantités mouvements: temps de passage d'origine * quantité mouvementée + (quantité du contenu destination existant * temps passage existant) /
        /// (quantité contenu destination + quantité mouvementée)
        /// 2 - Les temps de passage ajoutés au contenu destination ont perdu du temps de passage, pour tous les temps de passage non ajoutés depuis le contenu d'origine il faut les recalculer
        /// en les pondèrants par la foi leur quantité contenu destination ancienne / quantité contenu destination ancienne + quantité mouvementée
        /// </summary>
        /// <param name="listeTempsPassageOrigine"></param>
        /// <param name="contenuResultant"></param>
        /// <param name="quantiteMouvementee"></param>
        /// <param name="quantiteMouvementeeDestination"></param>
        public static void CalculerTempsPassageResultants(List<TempsPassage> listeTempsPassageOrigine, IContenu contenuResultant, decimal quantiteMouvementee, decimal quantiteMouvementeeDestination, decimal quantiteDejaAjouteeAuContenuResultant)
        {
            //Pas de changement de quantité pas de changement de temps de passage
            if (quantiteMouvementee == 0)
            {
                // A zero move would leave every weighted average unchanged, so nothing is
                // recalculated.
                return;
            }
            //Présence de certains temps
            bool citerneLiePresente = false;
            bool barriquePresente = false;
            bool cuvePresente = false;
            bool bassinPresent = false;
            //Ancienne quantité du contenu destination
            decimal quantiteContenuDestinationAncienne = Math.Max(0, IContenuRules.CalculerQuantiteCourante(contenuResultant) - quantiteMouvementeeDestination);
            //Le contenu destination a déjà un temps de passage
            if ((contenuResultant.TempsPassages.Count > 0) || (quantiteContenuDestinationAncienne != 0))
            {
                //1 - Traiter les temps passages de l'origine présent déjà dans le contenu destination, les recalculer avec une moyenne pondérée
                foreach (TempsPassage tempsPassageOrigine in listeTempsPassageOrigine)
                {
                    //On check si le temps de passage existe déjà dans le contenu destination
                    TempsPassage tempsJoursDestination = contenuResultant.TempsPassages.Find(delegate(TempsPassage t) { return t.TypeContenant == tempsPassageOrigine.TypeContenant; });
                    //Si il existe pas calcul simple du nombre de jours à la bonne pondération
                    if (tempsJoursDestination == null)
                    {
                        // Origin type not yet in the destination: its days are diluted by the
                        // moved share. Example: 20 moved at 100 days into 80 already present gives
                        // round(20*100/100) = 20 days.
                        int nbJoursCalcule = Convert.ToInt32(Math.Round(Math.RoundKind.RoundNearest, ((quantiteMouvementee * (decimal)tempsPassageOrigine.NbreJours) / ((quantiteContenuDestinationAncienne + quantiteDejaAjouteeAuContenuResultant) + quantiteMouvementee)), 0));
                        contenuResultant.TempsPassages.Add(new TempsPassage { TypeContenant = tempsPassageOrigine.TypeContenant, NbreJours = nbJoursCalcule });
                    }
                    else
                    {
                        //Si il existe déjà calcul TJour En origine + TJourEnResultat / QuantiteOrigine + QuantiteResultat 
                        int nbJoursCalcule = Convert.ToInt32(Math.Round(Math.RoundKind.RoundNearest, (quantiteMouvementee * (decimal)tempsPassageOrigine.NbreJours + ((quantiteContenuDestinationAncienne + quantiteDejaAjouteeAuContenuResultant) * (decimal)tempsJoursDestination.NbreJours)) / ((quantiteContenuDestinationAncienne + quantiteDejaAjouteeAuContenuResultant) + quantiteMouvementee), 0));
                        tempsJoursDestination.NbreJours = nbJoursCalcule;
                    }
                    //Initialisation du flag d'existence
                    if (tempsPassageOrigine.TypeContenant == TypeContenantEnum.CiterneLie)
                    {
                        citerneLiePresente = true;
                    }
                    if (tempsPassageOrigine.TypeContenant == TypeContenantEnum.Barrique)
                    {
                        barriquePresente = true;
                    }
                    if (tempsPassageOrigine.TypeContenant == TypeContenantEnum.Cuve)
                    {
                        cuvePresente = true;
                    }
                    if (tempsPassageOrigine.TypeContenant == TypeContenantEnum.Bassin)
                    {
                        bassinPresent = true;
                    }
                }
                //2 - Calculer le vieillissement par pondération des temps passages n'appartenant pas au contenu d'origine
                foreach (TempsPassage tempsPassageDestination in contenuResultant.TempsPassages)
                {
                    //Pas de compta zéro dans ce cas
                    if (tempsPassageDestination.NbreJours > 0)
                    {
                        //Cas spécial des temps passages 0 = null du même type que le contenant origine, on ne traite que les temps passages d'avant
                        //Qu'on ne retrouve pas dans le contenu d'origine (cf.Algo vieillissement bassin)
                        //Gestion de l'existence des flags
                        if ((tempsPassageDestination.TypeContenant == TypeContenantEnum.Barrique && !barriquePresente)
                            || (tempsPassageDestination.TypeContenant == TypeContenantEnum.CiterneLie && !citerneLiePresente)
                            || (tempsPassageDestination.TypeContenant == TypeContenantEnum.Cuve && !cuvePresente)
                            || (tempsPassageDestination.TypeContenant == TypeContenantEnum.Bassin && !bassinPresent))
                        {
                            // With no prior or already added quantity the ratio would be 0, so the
                            // entry is left unchanged instead of being zeroed.
                            if ((quantiteDejaAjouteeAuContenuResultant + quantiteContenuDestinationAncienne) > 0)
                            {
                                // Existing-only ageing is diluted by the incoming quantity.
                                // Example: 80 present at 50 days plus 20 moved gives
                                // round(80*50/100) = 40 days.
                                int nbJoursCalcule = Convert.ToInt32(Math.Round(Math.RoundKind.RoundNearest, (((quantiteDejaAjouteeAuContenuResultant + quantiteContenuDestinationAncienne)) * (decimal)tempsPassageDestination.NbreJours) / ((quantiteDejaAjouteeAuContenuResultant + quantiteContenuDestinationAncienne) + quantiteMouvementee), 0));
                                tempsPassageDestination.NbreJours = nbJoursCalcule;
                            }
                        }
                    }
                }
            }
            //Contenu destination vierge de mouvements = héritage direct du temps de passage origine
            else
            {
                // Adds the origin's own TempsPassage objects, not copies, so later changes to them
                // are shared with the origin list.
                contenuResultant.TempsPassages.AddRange(listeTempsPassageOrigine);
            }
        }


        /// <summary>
        /// Méthode de mise à jour des temps de passage
        /// </summary>
        /// <param name="dateModifiOuCreation"></param>
        /// <param name="dateReference"></param>
        /// <param name="listeTemps"></param>
        /// <param name="typeContenant"></param>
        public static void MettreAJourTempsPassage(DateTime dateModifiOuCreation, DateTime dateReference, List<TempsPassage> listeTemps, TypeContenantEnum typeContenant)
        {
            // Only whole days count; a difference under 24 hours gives 0 and adds nothing.
            TimeSpan timeSpan = dateModifiOuCreation - dateReference;
            int nbJours = timeSpan.Days;
            //Pas de compta 0 sauf cas création date de début
            if (nbJours != 0)
            {
                // A stack of barrels never gets its own entry: its days are always stored under
                // the barrel type, both when searching and when adding.
                TempsPassage tempsPassage;
                //Le type pile n'apporte pas de temps même s'il est générateur (attention à synchro avec client)
                //J'oblige à faire du barrique dans ce cas
                if (typeContenant == TypeContenantEnum.PileBarriques)
                {
                    tempsPassage = listeTemps.Find(delegate(TempsPassage t) { return t.TypeContenant == TypeContenantEnum.Barrique; });
                }
                else
                {
                    tempsPassage = listeTemps.Find(delegate(TempsPassage t) { return t.TypeContenant == typeContenant; });
                }
                //Si c'est None on ajoute pas de nouveau temps de passage on ajoute ou on incrémente le temps de passage unique
                if (tempsPassage == null)
                {
                    var tempsPassageAAjouter = new TempsPassage { TypeContenant = typeContenant, NbreJours = nbJours };
                    //Le type pile n'apporte pas de temps même s'il est générateur (attention à synchro avec client)
                    //J'oblige à faire du barrique
                    if (typeContenant == TypeContenantEnum.PileBarriques)
                    {
                        tempsPassageAAjouter.TypeContenant = TypeContenantEnum.Barrique;
                    }
                    listeTemps.Add(tempsPassageAAjouter);
                }
                else
                {
                    // Days accumulate; a negative span from a reference after the change date
                    // reduces the total.
                    tempsPassage.NbreJours = tempsPassage.NbreJours + nbJours;
                }
            }
        }

        /// <summary>
        /// Donner la quantité d'une pile barriques
        /// </summary>
        /// <param name="nbBarriques"></param>
        /// <param name="modeleBarrique"></param>
        public static decimal DonnerCapaciteContenuPileBarriques(int nbBarriques, ModeleBarrique modeleBarrique)
        {
            return Convert.ToDecimal(nbBarriques) * modeleBarrique.Capacite;
        }

        /// <summary>
        /// Donner le nombre de barriques d'un contenu en arrondissant
        /// </summary>
        /// <param name="contenu"></param>
        /// <param name="modeleBarrique"></param>
        public static int DonnerNbBarriques(IContenu contenu, ModeleBarrique modeleBarrique)
        {
            // Rounds to the nearest whole barrel. Example: 1100 at a capacity of 500 gives 2.2, so
            // 2 barrels. A zero capacity makes the division throw.
            return Convert.ToInt32(Math.Round(Math.RoundKind.RoundNearest, IContenuRules.CalculerQuantiteCourante(contenu) / modeleBarrique.Capacite, CuverieCst.NbDecimales.ZERO_DECIMALE));
        }


        /// <summary>
        /// Donner le nombre de barriques d'un quantité en arrondissant toujours à l'inférieur (1er algo de police si on suit)
        /// </summary>
        /// <param name="quantite"></param>
        /// <param name="modeleBarrique"></param>
        public static int DonnerNbBarriquesInferieur(decimal quantite, ModeleBarrique modeleBarrique)
        {
            // Rounds the absolute value so a negative quantity rounds toward zero and the sign is
            // put back afterwards. Example: -700 at 500 gives -1.
            int nbBarriques = Convert.ToInt32(Math.Round(Math.RoundKind.RoundDown, System.Math.Abs(quantite) / modeleBarrique.Capacite, CuverieCst.NbDecimales.ZERO_DECIMALE));
            if (quantite >= 0)
            {
                return nbBarriques;
            }
            else
            {
                return 0 - nbBarriques;
            }
        }

        /// <summary>
        /// Donner le nombre de barriques d'un quantité en arrondissant toujours au supérieur (1er algo de police si on suit)
        /// </summary>
        /// <param name="quantite"></param>
        /// <param name="modeleBarrique"></param>
        public static int DonnerNbBarriquesSuperieur(decimal quantite, ModeleBarrique modeleBarrique)
        {
            // Also rounds the absolute value, so -700 at 500 gives -2, away from zero like the
            // positive case.
            int nbBarriques = Convert.ToInt32(Math.Round(Math.RoundKind.RoundUp, System.Math.Abs(quantite) / modeleBarrique.Capacite, CuverieCst.NbDecimales.ZERO_DECIMALE));
            if (quantite >= 0)
            {
                return nbBarriques;
            }
            else
            {
                return 0 - nbBarriques;
            }
        }

        /// <summary>
        /// Formater le libellé du nombre de barriques
        /// </summary>
        /// <param name="nbBarriques"></param>
        /// <param name="nbTotalBarriquesPile"></param>
        public static string DonnerLibelleNbBarriques(decimal nbBarriques, decimal nbTotalBarriquesPile)
        {
            // Uses the current culture's default decimal formatting, unlike the fill labels, which
            // take an explicit format provider.
            return nbBarriques.ToString() + " / " + nbTotalBarriquesPile.ToString();
        }

        /// <summary>
        /// Renvoyer vrai si la quantité correspond a une quantité entière c'est à dire: 0;500;1000 mais pas 700 ou 250
        /// </summary>
        /// <param name="quantite"></param>
        /// <param name="modeleBarrique"></param>
        /// <returns></returns>
        public static bool CorrespondQuantiteNbBarriquesEntier(decimal quantite, ModeleBarrique modeleBarrique)
        {
            // Uses decimal remainder, so fractional capacities work too. Example: 1000 at 500 is
            // true, 750 is false.
            return (quantite % modeleBarrique.Capacite) == 0;
        }

        /// <summary>
        /// Donner la quantité en barriques d'un nombre de barrique
        /// </summary>
        /// <param name="nbBarriques"></param>
        /// <param name="modeleBarrique"></param>
        public static decimal DonnerQuantitePourNbBarriques(int nbBarriques, ModeleBarrique modeleBarrique)
        {
            return Convert.ToDecimal(nbBarriques) * modeleBarrique.Capacite;
        }
    }
}
