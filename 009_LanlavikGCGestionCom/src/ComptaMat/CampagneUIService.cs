// Missing from the first commit, written from its caller (part 005's closing of old months, which drops the campaign it
// closed so that later reads go back to the service).
using System;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class CampagneUIService
    {
        public void InvaliderElement(Guid id)
        {
            _cache.Remove(id);
        }
    }
}
