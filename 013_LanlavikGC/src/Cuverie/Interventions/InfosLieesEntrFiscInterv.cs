/*
 * Groups the fiscal entity, region parameters, current campaign and fiscal-entity parameters for
 * one company and depot pair, both of which are marked [Key].
 */
namespace Lanlavik.GC.Cuverie.Interventions
{
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Parametre;
    using System;

    public class InfosLieesEntrFiscInterv
    {
        [Key]
        public Guid SocieteId { get; set; }

        [Key]
        public Guid DepotId { get; set; }

        public EntrFisc EntrFisc { get; set; }

        public ParamRegion ParamRegion { get; set; }

        public Campagne CampagneCourante { get; set; }

        public ParamEntrFisc ParamEntrFic { get; set; }
    }
}
