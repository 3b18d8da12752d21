// Stands in for the maker's framework (Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase.Activities): the activities
// that the installed licence grants. No licence is ever installed here: it grants none.
using System.Collections.Generic;

namespace Lanlavik.Progiciel.Data.Licence
{
    public partial class InstalledLicenceBase
    {
        private readonly List<Activity> _activities = new List<Activity>();

        public IList<Activity> Activities { get { return _activities; } }
    }
}
