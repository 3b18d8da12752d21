    /*
     * Builds the comparative chart for a commercial action's statistics. The constructor sets the
     * localized title and the labels for picking the primary and secondary curves. The DonnerAxe
     * override starts from the axis the base class builds, picks a top value and decides whether
     * labels show decimals. For integer data it rounds that top up so nine equal ticks land on
     * whole numbers. It reads DescriptionAxeSecondaire.ValeurMin from the base class, which must
     * hold a value whenever DonnerAxe runs.
     */
    using System;
    using System.Linq;
    using Lanlavik.Windows.Data;
    using System.Collections.Generic;
    using Lanlavik.Windows;
    using Lanlavik.Data;
    using Lanlavik.GC.Common.Graphique;
    
    namespace Lanlavik.GC.GestionCom.GRC.Statistiques {
        /// <summary>
        /// Graphe comparatif des statistiques d'une action commerciale
        /// </summary>
        public class GraphesComparatifActionCommercialeModule : Graphique2AxesYAvecChoixCourbesModule<ChoixGraphiqueStatistiqueActionCommercialeEnum>
        {
            /// <summary>
            /// initialisation de la classe
            /// </summary>
            /// <param name="owner">controleur graphique</param>
            public GraphesComparatifActionCommercialeModule(IGraphique<ChoixGraphiqueStatistiqueActionCommercialeEnum> owner)
                : base(owner)
            {
                base.FixerTitreGraphique(ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.TitreGrapheComparatif"));
                base.FixerLibelleChoixCourbe(ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.LibelleChoixCourbePrincipale"),ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.LibelleChoixCourbeSecondaire"));
            }

            protected override DescriptionAxeGraphique DonnerAxe(ChoixGraphiqueStatistiqueActionCommercialeEnum valeurEnumere, List<DescriptionPointXY> lesValeurs)
            {
                int nbMaximumGraduation = 10;
                DescriptionAxeGraphique axeResultat = base.DonnerAxe(valeurEnumere, lesValeurs);
                double valeurMaximum;
                double ecartValeurminimale;
                // Falls back to the largest point value only when the base left the maximum unset
                // and there are points; with no points and no base maximum the top is 0.
                valeurMaximum = (!axeResultat.ValeurMax.HasValue && lesValeurs.Count != 0) ? (double)lesValeurs.Max(delegate(DescriptionPointXY item) { return item.Valeur; }) : axeResultat.ValeurMax.GetValueOrDefault();
                axeResultat.FormatLabels = "#0";
                // The span is measured from the secondary axis minimum, read with .Value, so that
                // minimum must already be set.
                ecartValeurminimale = valeurMaximum - DescriptionAxeSecondaire.ValeurMin.Value;
                string afficheDecimaleSeulementExistante = string.Empty;

                foreach (DescriptionPointXY point in lesValeurs)
                {
                    // A point is fractional when its remainder modulo 1 is positive, e.g. 12.5 % 1
                    // = 0.5; one such point makes every label show up to two decimals.
                    if ((point.Valeur % 1M) > 0)
                    {
                        afficheDecimaleSeulementExistante = ".##";
                        break;
                    }
                }
                // Only spans under 100 (10 graduations times 10) get the decimal suffix; wider
                // spans keep whole-number labels even for fractional data.
                if (ecartValeurminimale < (nbMaximumGraduation * 10))
                {
                    axeResultat.FormatLabels += afficheDecimaleSeulementExistante;
                    if (afficheDecimaleSeulementExistante.IsEmpty())
                    {
                        axeResultat.ValeurMax = nbMaximumGraduation;
                    }
                }
                if (afficheDecimaleSeulementExistante.IsEmpty())
                {
                    // Integer data is spread over nine intervals. A maximum not divisible by 9 is
                    // rounded up to a multiple of coef. For example, 250 with minimum 0 gives 252
                    // and ticks of 28, and 1500 gives 1530 and ticks of 170.
                    int nbGraduation = nbMaximumGraduation - 1;
                    int coef = 1;
                    if (Math.Abs(valeurMaximum % (nbGraduation)) > 0)
                    {
                        if (valeurMaximum < nbMaximumGraduation)
                        {
                            coef = nbGraduation;
                        }
                        else if (valeurMaximum > 1000)
                        {
                            // Maxima above 1000 round to multiples of 90 instead of 9, giving
                            // coarser ticks.
                            coef = nbGraduation * 10;
                        }
                        else
                        {
                            coef = nbGraduation;
                        }
                        // The cast truncates, and a nonzero remainder bumps the quotient, giving a
                        // ceiling: a maximum of 5 gives 0, then 1, so the top becomes 9.
                        int valeurDivison = (int)valeurMaximum / coef;
                        if (Math.Abs(valeurMaximum % coef) > 0)
                        {
                            valeurDivison++;
                        }
                        valeurMaximum = valeurDivison * coef;
                    }
                    else if (valeurMaximum < nbGraduation)
                    {
                        // Reached for multiples of 9 below 9, such as 0, so an empty chart still
                        // spans 9 units, with ticks of 1 from a minimum of 0.
                        valeurMaximum = nbGraduation;
                    }
                    axeResultat.ValeurMax = valeurMaximum;
                    // The spacing splits the range above the axis minimum, not above 0, into nine
                    // parts.
                    axeResultat.Intervalle = (valeurMaximum - axeResultat.ValeurMin) / nbGraduation;
                }
                // For fractional data only the label format differs from the base axis; its
                // maximum and interval stay as the base set them.
                return axeResultat;
            }
        }
    }
