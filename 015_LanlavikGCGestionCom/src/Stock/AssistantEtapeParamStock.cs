/*
 * Runs the wizard for the initial stock setup: each call to Suivant or Precedent first lets the
 * base class move the step, then reads EtapeCourante and sets the next step and the visibility of
 * the Next, Previous and Finish buttons. Steps are 1 depot, 2 stock tracking, 3 summary, 4 product
 * options and 5 the end. Which steps are skipped depends on the ParamStock being edited
 * (GestStockBtCom, GestStockVrac), on whether the application is the French one and on whether the
 * stand-alone cellar register module is active. For example, in the French application with both
 * flags set and no register module, Next goes 1→2→3→4→5, and Finish shows only at step 5.
 */
using System;
using System.Windows;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Gère les étapes pour le paramétrage initial du stock.
    /// </summary>
    public class AssistantEtapeParamStock : AssistantEtapeBase<ParamStock>
    {
        /// <summary>
        /// Gère le cas SUIVANT.
        /// </summary>
        /// <param name="entite">Le paramStock</param>
        public override void Suivant(ParamStock entite)
        {
            // The base class runs first, so the switch below reads the step the base class has
            // left, not the step shown before the call.
            base.Suivant(entite);
            switch (EtapeCourante)
            {
                // Step 5 and any other value fall here and leave both the step and the buttons
                // unchanged.
                default:
                    break;
                case 1://Depot
                    // Step 2 is always next. Only the buttons differ: Next is offered in the
                    // French application or when both bulk and bottled stock are tracked,
                    // otherwise the wizard may finish at step 2.
                    if (InfosAppliUIContext.DefaultContext.EstAppliFrance || (entite.GestStockBtCom && entite.GestStockVrac))
                    {
                        EtapeCourante = 2;
                        SuivantPossible = Visibility.Visible;
                        PrecedentPossible = Visibility.Visible;
                        TerminerPossible = Visibility.Hidden;
                    }
                    else
                    {
                        EtapeCourante = 2;
                        SuivantPossible = Visibility.Hidden;
                        PrecedentPossible = Visibility.Visible;
                        TerminerPossible = Visibility.Visible;
                    }
                    break;
                case 2://Suivi Stock
                    // With the stand-alone cellar register module active, step 3 is skipped and
                    // the wizard jumps straight to product options.
                    if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                    {
                        EtapeCourante = 4;
                        SuivantPossible = Visibility.Visible;
                        PrecedentPossible = Visibility.Visible;
                        TerminerPossible = Visibility.Hidden;
                    }
                    else
                    {
                        //Pas de module cuve
                        if (!entite.GestStockBtCom)
                        {
                            // Without bottled stock tracking, steps 3 and 4 are skipped and the
                            // wizard goes to the end with Finish shown.
                            EtapeCourante = 5;
                            SuivantPossible = Visibility.Hidden;
                            PrecedentPossible = Visibility.Visible;
                            TerminerPossible = Visibility.Visible;
                        }
                        else
                        {
                            //Module logistique
                            if (entite.GestStockVrac)
                            {
                                //Page 3 que ds la france
                                if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                                {
                                    // Bulk and bottled tracking both lead to the summary step.
                                    // Only the French application lets the user go past it, the
                                    // others finish there.
                                    EtapeCourante = 3;
                                    SuivantPossible = Visibility.Visible;
                                    PrecedentPossible = Visibility.Visible;
                                    TerminerPossible = Visibility.Hidden;
                                }
                                else
                                {
                                    EtapeCourante = 3;
                                    SuivantPossible = Visibility.Hidden;
                                    PrecedentPossible = Visibility.Visible;
                                    TerminerPossible = Visibility.Visible;
                                }
                            }
                            else
                            {
                                // Bottled stock without bulk skips the summary and goes to product
                                // options.
                                EtapeCourante = 4;
                                SuivantPossible = Visibility.Visible;
                                PrecedentPossible = Visibility.Visible;
                                TerminerPossible = Visibility.Hidden;
                            }
                        }
                    }
                    break;
                case 3://Synthèse
                    // From the summary, product options follow only when bottled stock is tracked.
                    if (entite.GestStockBtCom)
                    {
                        //Page 3, 4
                        EtapeCourante = 4;
                        PrecedentPossible = Visibility.Visible;
                        SuivantPossible = Visibility.Visible;
                        TerminerPossible = Visibility.Hidden;
                    }
                    else
                    {
                        //page 4
                        EtapeCourante = 5;
                        PrecedentPossible = Visibility.Visible;
                        SuivantPossible = Visibility.Hidden;
                        TerminerPossible = Visibility.Hidden;
                    }
                    break;
                case 4://Options produits
                    // Product options are always followed by the last step, where only Finish and
                    // Previous are offered.
                    EtapeCourante = 5;
                    PrecedentPossible = Visibility.Visible;
                    SuivantPossible = Visibility.Hidden;
                    TerminerPossible = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Gère le cas PRECEDENT.
        /// </summary>
        public override void Precedent()
        {
            // Unlike Suivant, this only sets the buttons; the step reached is whatever the base
            // class chose.
            base.Precedent();
            switch (EtapeCourante)
            {
                // On the first step there is nowhere to go back to, so Previous is hidden.
                case 1: //Depot
                    PrecedentPossible = Visibility.Hidden;
                    SuivantPossible = Visibility.Visible;
                    TerminerPossible = Visibility.Hidden;
                    break;
                // On steps 2 to 4, going back always reopens Next and hides Finish, whatever
                // Suivant had shown on those steps. Step 5 and other values keep their current
                // buttons.
                case 2: //Suivi Stock
                case 3: //Synthèse
                case 4: //Options produits
                    SuivantPossible = Visibility.Visible;
                    PrecedentPossible = Visibility.Visible;
                    TerminerPossible = Visibility.Hidden;
                    break;
            }
        }
    }
}
