using System;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.MaintenanceService
{
    /// <summary>
    /// Marks a field of a CommandLineOptionsBase as the option "/Short". "/Short:value" sets the
    /// field to value; "/Short" alone sets it to Value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CommandLineOptionAttribute : Attribute
    {
        public string Short { get; set; }

        public string Description { get; set; }

        public object Value { get; set; }
    }
}
