// Stands in for Telerik's ScheduleView grouping (Telerik.Windows.Controls): the group descriptions a schedule's
// appointments are laid out by, by resource type or by day.
using System.Collections.ObjectModel;

namespace Telerik.Windows.Controls
{
    /// <summary>The base of a schedule's group descriptions.</summary>
    public abstract class GroupDescription
    {
    }

    /// <summary>Groups by the resources of one resource type (named).</summary>
    public class ResourceGroupDescription : GroupDescription
    {
        public string ResourceType { get; set; }
    }

    /// <summary>Groups by day.</summary>
    public class DateGroupDescription : GroupDescription
    {
    }

    /// <summary>The group descriptions of a schedule, in order.</summary>
    public class GroupDescriptionCollection : ObservableCollection<GroupDescription>
    {
    }
}
