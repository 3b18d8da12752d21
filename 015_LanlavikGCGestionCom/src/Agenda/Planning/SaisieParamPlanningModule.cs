/*
 * Loads, edits and saves the planning settings. The FirstExecuted handler fetches the stored
 * settings through ParamPlanningUIService, wraps them in a new ParamPlanningUI and fills its
 * weekday list in the order given by the current UI culture. The lookup for the first working day
 * is restricted to the days currently marked as working days. Saving goes to IParamPlanningService
 * only on a central site; otherwise it reports a business error.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Events.Internal;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Entities;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Support.Agenda;
using Lanlavik.Windows.Support.Internal.Agenda;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Agenda.Planning
{
    public class SaisieParamPlanningModule : UIItemModule<ParamPlanningUI, SaisieParamPlanning.ParamPlanningUIView>
    {
        public SaisieParamPlanningModule()
        {
            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;

            DayOfWeekEnumLookupModule.LookupEvents[SaisieParamPlanning.ParamPlanningView.PremierJourTravailProperty].Initialize += SaisieParamPlanningModule_Initialize;
        }

        private void SaisieParamPlanningModule_Initialize(object sender, InitializeLookupModuleEventArgs<DayOfWeekEnumLookupParams> e)
        {
            // Clearing before AddRange makes the lookup offer exactly the current working days
            // rather than adding to those from an earlier opening; with Monday to Friday chosen,
            // it shows those five days.
            e.Params.VisibleDays.Clear();
            e.Params.VisibleDays.AddRange(CurrentEntity.ParamPlanning.JoursTravail);
        }

        public override void OnInitialized()
        {
            base.OnInitialized();
            Manager.MoveCurrentToFirst();
        }

        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // When not on a central site, the service is never called and a business error is
            // raised instead.
            if (UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
            {
                if (CheckBusinessResult(ServiceProviderHelper<IParamPlanningService>.Instance.SauverParamPlanning(CurrentItem.ParamPlanning.UpdatingEntity)))
                {
                    // The service element is invalidated only after the save result passes
                    // CheckBusinessResult.
                    InstanceFor<ParamPlanningUIService>().InvaliderElement();
                }
            }
            else
            {
                CheckBusinessError(
                    BusinessErrorKindsCommon.ErreursGeneriques.OperationImpossibleEnSD,
                    BusinessErrorResGestionCom.ParamPlanning.SauvegardeImpossibleEnSD);
            }
        }

        void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            var result = InstanceFor<ParamPlanningUIService>().DonnerElement();
            if (CheckBusinessResult(result))
            {
                CurrentEntity = new ParamPlanningUI
                    {
                        ParamPlanning = result.Value,
                    };

                CurrentEntity.JoursSemaine.AddRange(ParamPlanningRules.CreerListeJoursSemaineOrdonnee(System.Globalization.CultureInfo.CurrentUICulture)
                    .Select(x => new EnumEntity<DayOfWeek> { Value = x }));
            }

            // Success is set to true whether or not DonnerElement succeeded.
            e.Success = true;
        }
    }
}
