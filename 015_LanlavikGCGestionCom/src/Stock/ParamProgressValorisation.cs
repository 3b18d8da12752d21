using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// What the stock valuation's background work receives: the controller that runs it (for its
    /// progress and cancel) and the last date valued so far, from which the work starts.
    /// </summary>
    public class ParamProgressValorisation
    {
        public ParamProgressValorisation(WaitControllerAsync<ParamProgressValorisation> controller)
        {
            Controller = controller;
        }

        /// <summary>The controller running the valuation.</summary>
        public WaitControllerAsync<ParamProgressValorisation> Controller { get; private set; }

        /// <summary>The last date valued (the valuation's start date when it begins).</summary>
        public DateTime? DerniereDateTraitee { get; set; }
    }
}
