using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Règles de gestion applicables à la classe <see cref="MvtDetail"/>
    /// </summary>
    public static class MvtDetailRules
    {
        #region Methodes publiques
        /// <summary>
        /// Procède au contrôle de validité d'une instance de <see cref="MvtDetail"/>, en provoquant les erreurs dans le cas contraire
        /// </summary>
        /// <param name="mvtDetailAControler">Instance de <see cref="MvtDetail"/> à contrôler</param>
        /// <param name="controlerValiditeComplete">Indique si les controles de validité doivent être complets ou non</param>
        /// <param name="br">Retour de la validation</param>
        public static void Controler(MvtDetail mvtDetailAControler, bool controlerValiditeComplete, BusinessResult br)
        {
            // Si le retour de la validation n'est pas renseigné
            if (br == null)
            {
                // On sort de la méthode
                return;
            }
            // Si il n'y a pas d'identifiant sur le contenu avant le mouvement
            if (mvtDetailAControler.ContenuAvantMvtId.IsNullOrEmpty()) // Erreurs relatives aux données obligatoires
            {
                // On ajoute l'erreur sur la valeur
                br.AddError(() => mvtDetailAControler.ContenuAvantMvtId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.ErreursCommunesCV.ContenantObligatoire);
            }
            // Sinon, si la validité complète du modèle doit être effectuée
            else if (controlerValiditeComplete)
            {
                // Si la quantité n'est pas renseignée
                if (mvtDetailAControler.Quantite == decimal.Zero)
                {
                    // Message d'erreur selon que l'on a affaire à une origine de transfert
                    string messageErreur = (mvtDetailAControler.TypeMvtDetail == TypeMvtDetailEnum.Transfert_Origine) ? BusinessErrorResCuverie.MvtDetails.VolumeSortiObligatoire : BusinessErrorResCuverie.MvtDetails.VolumeEntreObligatoire;
                    // On ajoute l'erreur sur la valeur
                    br.AddError(() => mvtDetailAControler.Quantite, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, messageErreur);
                }
                // Sinon, si la quantité est négative
                if (mvtDetailAControler.Quantite < decimal.Zero)
                {
                    // Message d'erreur selon que l'on a affaire à une origine de transfert
                    string messageErreur = (mvtDetailAControler.TypeMvtDetail == TypeMvtDetailEnum.Transfert_Origine) ? BusinessErrorResCuverie.MvtDetails.VolumeSortiDoitEtrePositif : BusinessErrorResCuverie.MvtDetails.VolumeEntreDoitEtrePositif;
                    // On ajoute l'erreur sur la valeur
                    br.AddError(() => mvtDetailAControler.Quantite, BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif, messageErreur);
                }
            }
        }

        /// <summary>
        /// Initialise une instance de <see cref="MvtDetail"/>
        /// </summary>
        /// <param name="mvtDetailAInitialier">Instance de <see cref="MvtDetail"/> à initialiser</param>
        public static void Initialiser(MvtDetail mvtDetailAInitialier)
        {
            // On génère une guid
            mvtDetailAInitialier.Id = Guid.NewGuid();

            // On crée une instance d'ecart
            mvtDetailAInitialier.Ecart = new Ecart();

            // On crée une instance de détail de remplissage
            mvtDetailAInitialier.DetailRemplissage = new MvtDetailRemplissage();
        }

        /// <summary>
        /// Méthode chargée de donner la description d'une liste de déplacements.
        /// </summary>
        /// <param name="listeMvtDetails">Liste des déplacements qui doivent être décrits</param>
        /// <param name="interventionsRulesDataProvider">Provider des données intervention avec lequel accéder aux données en base</param>
        /// <param name="cultureInfo">Culture courante</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Description de la liste des déplacements.</returns>
        public static string DonnerDescription(List<MvtDetail> listeMvtDetails, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            // On initialise le résultat
            br = new BusinessResult();

            // On déclare une variable de retour
            String retour = "";

            // On récupère les paramètres unités contenu
            ParamUniteContenu paramUniteContenu = interventionsRulesDataProvider.DonnerParamUniteContenu(out BusinessResult brParamUniteContenu);

            // On ajoute les erreurs rencontré
            br.Merge(brParamUniteContenu);

            // S'il y a une erreur ou pas de paramètres
            if (!br.IsSuccess || paramUniteContenu == null)
            {
                // On failure an empty string is returned, and br holds the merged errors.
                return "";
            }

            // Pour chaque déplacement à décrire
            foreach (MvtDetail mvtDetail in listeMvtDetails)
            {
                // On récupère le contenu avant le mouvement
                ContenuListe contenu = interventionsRulesDataProvider.DonnerContenuListe(mvtDetail.ContenuAvantMvtId, out BusinessResult brContenu);

                // On ajoute les erreurs rencontré
                br.Merge(brContenu);

                // S'il y a une erreur ou pas de contenu
                if (!br.IsSuccess || contenu == null)
                {
                    // Stops at the first contenu that fails or is missing. The descriptions of
                    // earlier lines are still returned, alongside the errors in br.
                    break;
                }

                // On construit la description du mouvement
                String descriptionMouvementContenu = String.Format(cultureInfo, CuverieCst.ChainesDeFormat.DESCRIPTION_INTERVENTION_CONTENANT,
                    contenu.ContenantListe.Code,
                    ConversionQuantiteUnite.ConvertirQuantite(mvtDetail.Quantite, paramUniteContenu).ToString(paramUniteContenu.FormatQuantiteContenu, cultureInfo),
                    paramUniteContenu.LibelleUniteContenu);

                // On complete la description du transfert
                retour += (retour.IsNullOrEmpty()) ? descriptionMouvementContenu : CuverieCst.Separateurs.SEPARATEUR_LISTE + descriptionMouvementContenu;
            }

            // Items are joined with SEPARATEUR_LISTE and no leading separator. An empty list
            // returns an empty string.
            return retour;
        }

        /// <summary>
        /// Méthode chargée de calculer la quantité finale en fonction de la quantité déplacée.
        /// </summary>
        /// <param name="typeMvtDetail">Le type de mouvement.</param>
        /// <param name="quantiteInitiale">Quantité initiale du contenu.</param>
        /// <param name="quantiteDeplacee">Quantité déplacée.</param>
        /// <param name="quantiteEcart">Quantité d'écart (-contenu):</param>
        /// <returns>Quantité finale</returns>
        public static decimal CalculerQuantiteFinaleParQuantiteDeplacee(TypeMvtDetailEnum typeMvtDetail, decimal quantiteInitiale, decimal? quantiteDeplacee, out decimal? quantiteEcart)
        {
            // Only these five types subtract the moved quantity; every other type, Sortie_Externe
            // included, is treated as adding. The list differs from the one in
            // CalculerQuantiteFinaleParQuantiteDeplaceeEtEcart and from EstMvtDetailOrigine, so
            // changing one of them does not change the others. A null moved quantity leaves the
            // initial quantity unchanged.
            if (typeMvtDetail == TypeMvtDetailEnum.Transfert_Origine || typeMvtDetail == TypeMvtDetailEnum.Prelevement_Origine || typeMvtDetail == TypeMvtDetailEnum.Melange_Origine || typeMvtDetail == TypeMvtDetailEnum.Sortie_Materiel || typeMvtDetail == TypeMvtDetailEnum.Perte)
            {
                // Mouvement qui retire du contenu
                decimal quantiteFinale = quantiteDeplacee.HasValue ? quantiteInitiale - quantiteDeplacee.Value : quantiteInitiale;
                // A final quantity of exactly zero is accepted with no gap.
                if (quantiteFinale >= decimal.Zero)
                {
                    quantiteEcart = decimal.Zero;
                }
                else
                {
                    // A final quantity below zero is clamped to zero, and the shortfall is
                    // returned as a positive gap. For example, initial 100 and moved 130 give a
                    // final of -30, so the gap is 30 and the final is 0.
                    quantiteEcart = decimal.MinusOne * quantiteFinale;
                    quantiteFinale = decimal.Zero;
                }
                return quantiteFinale;
            }
            else
            {
                // Mouvement qui ajoute du contenu
                decimal quantiteFinale = quantiteDeplacee.HasValue ? quantiteInitiale + quantiteDeplacee.Value : quantiteInitiale;
                // On the adding side the result can only go negative if the moved or initial
                // quantity is itself negative. It is then clamped the same way: initial 10 and
                // moved -25 give a gap of 15 and a final of 0.
                if (quantiteFinale >= decimal.Zero)
                {
                    quantiteEcart = decimal.Zero;
                }
                else
                {
                    quantiteEcart = decimal.MinusOne * quantiteFinale;
                    quantiteFinale = decimal.Zero;
                }
                return quantiteFinale;
            }
        }

        /// <summary>
        /// Méthode chargée de calculer la quantité finale en fonction de la quantité déplacée et de l'écart.
        /// </summary>
        /// <param name="typeMvtDetail">Le type de mouvement.</param>
        /// <param name="quantiteInitiale">Quantité initiale du contenu.</param>
        /// <param name="quantiteDeplacee">Quantité déplacée.</param>
        /// <param name="quantiteEcart">Quantité d'écart.</param>
        /// <returns>Quantité finale</returns>
        public static decimal CalculerQuantiteFinaleParQuantiteDeplaceeEtEcart(TypeMvtDetailEnum typeMvtDetail, decimal quantiteInitiale, decimal? quantiteDeplacee, decimal? quantiteEcart)
        {
            // This default is always overwritten by one of the two branches below.
            decimal quantiteFinale = default(decimal);

            // Only Transfert_Origine and Sortie_Materiel subtract here. Prelevement_Origine,
            // Melange_Origine and Perte are added, unlike in
            // CalculerQuantiteFinaleParQuantiteDeplacee.
            if ((typeMvtDetail == TypeMvtDetailEnum.Transfert_Origine) || (typeMvtDetail == TypeMvtDetailEnum.Sortie_Materiel))
            {
                // Mouvement qui retire du contenu
                quantiteFinale = quantiteDeplacee.HasValue ? quantiteInitiale - quantiteDeplacee.Value : quantiteInitiale;
            }
            else
            {
                // Mouvement qui ajoute du contenu
                quantiteFinale = quantiteDeplacee.HasValue ? quantiteInitiale + quantiteDeplacee.Value : quantiteInitiale;
            }

            // On ajoute l'écart
            quantiteFinale = quantiteEcart.HasValue ? quantiteFinale + quantiteEcart.Value : quantiteFinale;

            // The gap is signed and added as is, with no clamping, so the result can be negative.
            // For example, initial 100, moved 30 out and gap -5 give 65.
            return quantiteFinale;
        }

        /// <summary>
        /// Méthode chargée de calculer la quantité finale en fonction du creux.
        /// </summary>
        /// <param name="hauteur">Hauteur du contenant.</param>
        /// <param name="capacite">Capacité du contenant.</param>
        /// <param name="creux">Creux saisie.</param>
        /// <returns>Quantité finale</returns>
        public static decimal CalculerQuantiteFinaleParCreux(int? hauteur, decimal? capacite, decimal? creux)
        {
            if (hauteur != null && hauteur > 0 && capacite != null && creux != null)
            {
                // The volume is proportional to the filled height, so the tank is treated as
                // having a uniform section. For example, height 200, ullage 50 and capacity 1000
                // give (200-50)*1000/200 = 750. The hauteur > 0 test prevents division by zero,
                // and an unusable input returns 0 rather than null.
                return ((Int32)hauteur.Value - creux.Value) * capacite.Value / (Decimal)hauteur.Value;
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Méthode chargée de calculer le creux en fonction de la quantité finale.
        /// </summary>
        /// <param name="hauteur">Hauteur du contenant.</param>
        /// <param name="capacite">Capacité du contenant.</param>
        /// <param name="quantiteFinale">Quantité.</param>
        /// <returns>Creux calculé</returns>
        public static int? CalculerCreux(int? hauteur, decimal? capacite, decimal? quantiteFinale)
        {
            if (hauteur != null && capacite != null && capacite > 0 && quantiteFinale != null)
            {
                // This is the inverse of CalculerQuantiteFinaleParCreux: height 200, capacity 1000
                // and quantity 750 give 200 - 750*200/1000 = 50. decimal.Round rounds midpoints to
                // even, so 12.5 becomes 12. A quantity above capacity gives a negative ullage, and
                // a result outside the Int32 range throws OverflowException. The capacite > 0 test
                // prevents division by zero.
                return decimal.ToInt32(decimal.Round(((decimal)hauteur - (quantiteFinale.Value * hauteur) / capacite).Value));
            }
            return null;
        }

        /// <summary>
        /// Méthode chargée de calculer la quantité d'écart en fonction de la quantité déplacée et finale.
        /// </summary>
        /// <param name="typeMvtDetail">Le type de mouvement.</param>
        /// <param name="quantiteInitiale">Quantité du contenant.</param>
        /// <param name="quantiteDeplacee">Quantité déplacée saisie.</param>
        /// <param name="quantiteFinale">Quantité finale saisie.</param>
        /// <returns>Quantité d'écart</returns>
        public static decimal CalculerQuantiteEcart(TypeMvtDetailEnum typeMvtDetail, decimal quantiteInitiale, decimal? quantiteDeplacee, decimal? quantiteFinale)
        {
            if ((typeMvtDetail == TypeMvtDetailEnum.Transfert_Origine) || (typeMvtDetail == TypeMvtDetailEnum.Sortie_Materiel))
            {
                // The gap is the entered final quantity minus the expected one. For example,
                // initial 100, moved 30 and entered final 72 give 72 - 70 = 2. Only
                // Transfert_Origine and Sortie_Materiel subtract here.
                return (quantiteDeplacee != null && quantiteFinale != null) ? (decimal)(quantiteFinale - (quantiteInitiale - quantiteDeplacee.Value)) : decimal.Zero;
            }
            else
            {
                // Every other type expects initial plus moved; initial 100, moved 30 and entered
                // final 125 give -5. If either entered value is null, the result is 0.
                return (quantiteDeplacee != null && quantiteFinale != null) ? (decimal)(quantiteFinale - (quantiteInitiale + quantiteDeplacee.Value)) : decimal.Zero;
            }
        }

        /// <summary>
        /// Méthode chargée de tester si le type de mouvement intervention est d'origine
        /// </summary>
        /// <param name="typeMvtDetail">Le type de mouvement.</param>
        /// <returns>True si le mouvenement est d'origine, false sinon</returns>
        public static bool EstMvtDetailOrigine(TypeMvtDetailEnum typeMvtDetail)
        {
            // Sortie_Externe counts as an origin here but is treated as adding by both quantity
            // calculations. Perte is not an origin here.
            return typeMvtDetail == TypeMvtDetailEnum.Prelevement_Origine || typeMvtDetail == TypeMvtDetailEnum.Transfert_Origine
                || typeMvtDetail == TypeMvtDetailEnum.Melange_Origine || typeMvtDetail == TypeMvtDetailEnum.Sortie_Materiel
                || typeMvtDetail == TypeMvtDetailEnum.Sortie_Externe;
        }

        /// <summary>
        /// Méthode chargée de tester si le type de mouvement intervention est de destination
        /// </summary>
        /// <param name="typeMvtDetail">Le type de mouvement.</param>
        /// <returns>True si le mouvenement est de destination, false sinon</returns>
        public static bool EstMvtDetailDestination(TypeMvtDetailEnum typeMvtDetail)
        {
            // A type in neither list, such as Perte, is neither origin nor destination.
            return typeMvtDetail == TypeMvtDetailEnum.Prelevement || typeMvtDetail == TypeMvtDetailEnum.Melange_Destination
                || typeMvtDetail == TypeMvtDetailEnum.Destination || typeMvtDetail == TypeMvtDetailEnum.Destination_Materiel
                || typeMvtDetail == TypeMvtDetailEnum.Entree_Externe;
        }
        #endregion
    }
}
