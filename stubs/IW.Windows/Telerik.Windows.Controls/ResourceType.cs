// Stands in for Telerik's ScheduleView resources (Telerik.Windows.Controls): a resource (a collaborator...) by type,
// name and shown name, the resource types that group a schedule, and the collections holding them.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Telerik.Windows.Controls
{
    /// <summary>A resource of a schedule.</summary>
    public class Resource : IResource
    {
        public string ResourceType { get; set; }
        public string ResourceName { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>The resources of a slot, an appointment or a resource type.</summary>
    public class ResourceCollection : ObservableCollection<IResource>
    {
        /// <summary>Adds each resource in turn.</summary>
        public void AddRange(IEnumerable<IResource> resources)
        {
            foreach (var resource in resources)
            {
                Add(resource);
            }
        }
    }

    /// <summary>A kind of resource (by its name) and its resources.</summary>
    public class ResourceType
    {
        private readonly ResourceCollection _resources = new ResourceCollection();

        public ResourceType() { }

        public ResourceType(string name) { Name = name; }

        public string Name { get; set; }

        public ResourceCollection Resources { get { return _resources; } }
    }

    /// <summary>The resource types a schedule knows.</summary>
    public class ResourceTypeCollection : ObservableCollection<ResourceType>
    {
    }
}
