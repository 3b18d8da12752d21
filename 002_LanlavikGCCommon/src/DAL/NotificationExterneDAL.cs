// Missing from the first commit, named by its caller (part 014 MvtDiversDAL, whose check on a movement's posted DRM runs in a
// session typed by it): the data access of the external notifications (NotificationExterne). No caller reads or writes through it.
namespace Lanlavik.GC.Common.DAL
{
    public static partial class NotificationExterneDAL
    {
    }
}
