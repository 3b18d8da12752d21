using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.MaintenanceService
{
    /// <summary>
    /// Reads the command line into the fields marked with CommandLineOptionAttribute. Option names
    /// ignore case. An argument that names no option is kept, in order, in Parameters.
    /// </summary>
    public abstract class CommandLineOptionsBase
    {
        private readonly List<string> _parameters = new List<string>();

        protected CommandLineOptionsBase(string[] args)
        {
            var options = GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Select(field => new
                {
                    Field = field,
                    Attribute = (CommandLineOptionAttribute) Attribute.GetCustomAttribute(field,
                        typeof(CommandLineOptionAttribute))
                })
                .Where(option => option.Attribute != null)
                .ToList();

            foreach (var arg in args)
            {
                var separator = arg.IndexOf(':');
                var name = !arg.StartsWith("/", StringComparison.Ordinal) ? null
                    : separator < 0 ? arg.Substring(1) : arg.Substring(1, separator - 1);
                var option = options.FirstOrDefault(o =>
                    string.Equals(o.Attribute.Short, name, StringComparison.OrdinalIgnoreCase));
                if (option == null)
                {
                    _parameters.Add(arg);
                    continue;
                }

                var value = separator < 0 ? option.Attribute.Value : arg.Substring(separator + 1);
                option.Field.SetValue(this, Convert.ChangeType(value, option.Field.FieldType, CultureInfo.InvariantCulture));
            }
        }

        public IList<string> Parameters
        {
            get { return _parameters; }
        }
    }
}
