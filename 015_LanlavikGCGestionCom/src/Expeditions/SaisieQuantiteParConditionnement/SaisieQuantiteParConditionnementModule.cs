/*
 * Lists each packaging returned by the product service as an editable row and keeps a quantity
 * total for the expedition screen. Initialisation stores the caller's
 * ParamDetailParConditionnement. The manager's load then builds one DetailConditionnementUI per
 * packaging, prefilled from that parameter. Whenever a row view validates, the current total and
 * every row's quantity are written back into that same parameter object, so the caller reads the
 * result from it. The footer is hidden for the UT_SUIVANTE_REF transport unit.
 */
using Lanlavik.Data;
using Lanlavik.Data.Totalization;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement.SaisieQuantiteParConditionnement;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement
{
    public class SaisieQuantiteParConditionnementModule : UIListModule<DetailConditionnementUI, DetailConditionnementUIView>
    {
        public static readonly ViewValueProperty<ListOfEntities<DetailConditionnementUI>, SaisieQuantiteParConditionnementModule, Visibility> VisibiliteFooterProperty = new ViewValueProperty<ListOfEntities<DetailConditionnementUI>, SaisieQuantiteParConditionnementModule, Visibility>("VisibiliteFooter", Visibility.Visible, ViewPropertyOptions.AffectsDisplay);

        /// <summary>
        /// Set only by Initialisation. If the form never received a ParamDetailParConditionnement
        /// it stays null, rows get no prefilled quantity and LibelleTotal is empty.
        /// </summary>
        private ParamDetailParConditionnement paramEchange;

        public SaisieQuantiteParConditionnementModule()
            : base()
        {
            Manager.LoadExecuted += Manager_LoadExecuted;
            // Attached through the static DetailConditionnementUIViewInstance descriptor rather
            // than through one particular row.
            DetailConditionnementUIView.DetailConditionnementUIViewInstance.Validating += DetailConditionnementUIViewInstance_Validating;
        }

        private void DetailConditionnementUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DetailConditionnementUI, DetailConditionnementUIView> e)
        {
            // Requires Initialisation to have run, since paramEchange is dereferenced. The
            // dictionary is rebuilt from scratch on each call, a row with no quantity is stored as
            // 0, and two rows sharing a packaging Id would make Add throw.
            paramEchange.TotalQuantite = TotalQuantite;
            paramEchange.TotalQuantiteParCondi = new Dictionary<Guid, double>();
            foreach (DetailConditionnementUIView item in CurrentItems)
            {
                if (item.Quantite.HasValue)
                {
                    paramEchange.TotalQuantiteParCondi.Add(item.Conditionnement.Id, item.Quantite.Value);
                }
                else
                {
                    paramEchange.TotalQuantiteParCondi.Add(item.Conditionnement.Id, 0);
                }

            }
        }

        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult res;
            // res reports the service outcome, and rows are built only when it succeeds.
            List<Produits.Conditionnement> conditionnements = InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerListe(out res).ToList();
            var detailsCond = new List<DetailConditionnementUI>();
            if (res.IsSuccess)
            {
                DetailConditionnementUI detailCond;
                foreach (Conditionnement cond in conditionnements)
                {
                    detailCond = new DetailConditionnementUI();
                    detailCond.Conditionnement = cond;
                    if (paramEchange != null)
                    {
                        detailCond.UniteTransporteur = paramEchange.UniteTransport;
                        if (paramEchange.TotalQuantiteParCondi != null)
                        {
                            // A packaging loaded now that was absent from the dictionary the caller
                            // passed back starts at 0.
                            double quantite;
                            detailCond.Quantite = paramEchange.TotalQuantiteParCondi.TryGetValue(cond.Id, out quantite) ? quantite : 0;
                        }
                        else
                        {
                            // With no per-packaging map every row starts at 0; with no parameter
                            // at all, Quantite is left unset.
                            detailCond.Quantite = 0;
                        }

                    }

                    detailsCond.Add(detailCond);
                }
            }


            if (!res.IsSuccess)
            {
                // The failure is surfaced through ThrowBusinessResult and the load is marked
                // unsuccessful.
                ThrowBusinessResult(res);
                e.Success = false;
                return;
            }
            else
            {
                // An empty list skips LoadFrom, but the load still reports success.
                if (detailsCond.IsNotNullOrEmpty())
                {
                    CurrentEntities.LoadFrom(detailsCond);
                }
            }

            e.Success = true;
        }

        [DependOn("CurrentItems.DataTotal.TotalQuantite")]
        public decimal TotalQuantite
        {
            get
            {
                // Reads the TotalQuantite sum that the form registers over QuantiteEqui75, and
                // returns 0 until a data total exists. For example, rows with QuantiteEqui75
                // values of 12 and 3 give 15.
                if (CurrentItems.HasDataTotal)
                    return CurrentItems.DataTotal.GetTotal("TotalQuantite").Value;

                return 0;
            }
        }

        public string LibelleTotal
        {
            get
            {
                // The label is shown only when a parameter was supplied; otherwise it is an empty
                // string.
                if (paramEchange != null)
                    return ApplicationResources.Instance.GetStringByLanguage("GestionCom.Expeditions.SaisieQuantiteParConditionnementForm.TotalEquivalent75", CultureInfo.CurrentUICulture);
                else return "";
            }
        }
        public Visibility VisibiliteFooter
        {
            get { return GetValue<Visibility>(VisibiliteFooterProperty); }
            set { SetValue<Visibility>(VisibiliteFooterProperty, value); }
        }
        public void Initialisation(ParamDetailParConditionnement param)
        {
            paramEchange = param;

            // Other units leave the footer at its current value, which is Visible by default.
            if (paramEchange.UniteTransport == ExpeditionCst.UniteTransportEnum.UT_SUIVANTE_REF)
            {
                VisibiliteFooter = Visibility.Collapsed;
            }
        }



    }
}
