// GC's own UI entity (Lanlavik GC client): the data that the capsule-type update screen edits, written from what its module
// (part 015 SaisieMiseAJourTypeCapsuleModule) reads and writes: the ids of the capsules chosen (the origin and destination
// types are kept on the module).
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Assistance
{
    public partial class MiseAJourTypeCapsuleUI
    {
        private IList<Guid> _capsules = new List<Guid>();

        /// <summary>The ids of the capsules whose type changes.</summary>
        public IList<Guid> Capsules
        {
            get { return _capsules; }
            set { _capsules = value ?? new List<Guid>(); }
        }
    }
}
