/*
 * Static handlers subscribed by the static constructor of ConsultStockParamView: a 0 to 4 range
 * check on NbrChiffres, a required-value check on UniteStockId at change time and again at
 * whole-entity validation, and a filter preset for the stock-unit lookup.
 */
using System;
using Lanlavik.Common;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Stock.Lookup;

namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
	public partial class ConsultStockParamView
	{
		private static void NbrChiffresProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ConsultStockParam, ConsultStockParamView, Int32?> e)
		{
			Int32? min = 0;
			// Lifted comparisons with null yield false, so null passes both checks; for example -1
			// or 5 is cancelled while 0 or 4 is kept.
			if(e.ProposedValue < min)
			{
				e.CancelValue = true;
				return;
			}
			Int32? max = 4;
			if(e.ProposedValue > max)
			{
				e.CancelValue = true;
				return;
			}
		}

		private static void UniteStockIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ConsultStockParam, ConsultStockParamView, string> e)
		{
			// A violation is recorded but the value is not cancelled, so the empty id is still
			// taken.
			if(String.IsNullOrEmpty(e.ProposedValue))
				e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["UniteStockId"].Violations.Add(BusinessErrorKindsGestionCom.ConsultStockParam.UniteStockObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.ConsultStockParam.UniteStockObligatoire);
		}

		private static void ConsultStockParamView_Initialize(object sender, InitializeLookupModuleEventArgs<UniteStockFiltre> e)
		{
			e.Params.UnitesRepresentativesStock = true;
		}

		private static void ConsultStockParamViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<ConsultStockParam, ConsultStockParamView> e)
		{
			// Reads the pending UpdatingEntity, yet files the violation under Entity, matching the
			// Changing handler.
			if (String.IsNullOrEmpty(e.EntityView.UpdatingEntity.UniteStockId))
				e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["UniteStockId"].Violations.Add(BusinessErrorKindsGestionCom.ConsultStockParam.UniteStockObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.ConsultStockParam.UniteStockObligatoire);
		}
	}
}
