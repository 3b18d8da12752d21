// GC's own UI entity (Lanlavik GC client): the week's days that the planning settings screen lists, in the order of the
// user's culture (SaisieParamPlanningModule fills them; ParamPlanningUIView marks the working days among them).
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Agenda.Planning
{
    public partial class ParamPlanningUI
    {
        private readonly List<EnumEntity<DayOfWeek>> _joursSemaine = new List<EnumEntity<DayOfWeek>>();

        public List<EnumEntity<DayOfWeek>> JoursSemaine { get { return _joursSemaine; } }
    }
}
