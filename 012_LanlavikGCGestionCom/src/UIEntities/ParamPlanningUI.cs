// GC's own UI entity (Lanlavik GC client): the data that the ParamPlanning screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Agenda.Planning
{
    public partial class ParamPlanningUI
    {
        public ParamPlanning ParamPlanning { get; set; }
    }
}
