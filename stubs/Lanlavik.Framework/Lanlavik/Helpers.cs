// Stand-in for the maker's framework (namespaces Lanlavik, Lanlavik.Data, Lanlavik.Diagnostics,
// Lanlavik.IO, Lanlavik.Net, Lanlavik.Security): small helpers on Guids, dates, sequences, enums,
// streams, INI files, traces, the network and secure strings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;

namespace Lanlavik
{
    public static partial class GuidHelper
    {
        public static bool IsNullOrEmpty(this Guid? value)
        {
            return !value.HasValue || value.Value == Guid.Empty;
        }

        public static bool IsEqual(this Guid value, Guid other)
        {
            return value == other;
        }

        public static bool IsEqual(this Guid? value, Guid? other)
        {
            return value == other;
        }
    }

    public static partial class EnumerableHelper
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }
    }

    public static partial class DateHelper
    {
        /// <summary>Compares the days of two dates, their times left aside.</summary>
        public static int ComparesDates(DateTime first, DateTime second)
        {
            return first.Date.CompareTo(second.Date);
        }
    }
}

namespace Lanlavik.Data
{
    public static partial class EnumHelper
    {
        /// <summary>The value of T whose data value is dataValue; T's default when none has it.</summary>
        public static T GetValueOfEnum<T>(string dataValue)
        {
            T value;
            Parse(dataValue, out value);
            return value;
        }

        /// <summary>The resource name of a value: Type_Name for an enum value, else its text.</summary>
        public static string GetResourceId(object value)
        {
            if (value == null)
            {
                return null;
            }
            return value is Enum ? value.GetType().Name + "_" + value : value.ToString();
        }
    }
}

namespace Lanlavik.Diagnostics
{
    public enum TraceLevel
    {
        Off,
        Error,
        Warning,
        Info,
        Verbose,
        // The name some callers give Info.
        Information = Info,
        // The name the till ticket gives Verbose (its site trace).
        Debug = Verbose,
    }

    public static partial class Trace
    {
        public static void Write(string message, TraceLevel level)
        {
            System.Diagnostics.Trace.WriteLine(message, level.ToString());
        }

        public static void WriteLine(string message, TraceLevel level)
        {
            System.Diagnostics.Trace.WriteLine(message, level.ToString());
        }

        public static void Write(Exception exception)
        {
            System.Diagnostics.Trace.WriteLine(exception, TraceLevel.Error.ToString());
        }
    }
}

namespace Lanlavik.IO
{
    public static partial class StreamHelper
    {
        public static void CopyStream(Stream source, Stream destination)
        {
            source.CopyTo(destination);
        }
    }

    public static partial class PathUtilsGC
    {
        /// <summary>The name of the folder levels above path (1: the folder holding path).</summary>
        public static string GetParentDirectory(string path, int levels)
        {
            var directory = new DirectoryInfo(path);
            for (var i = 0; i < levels && directory != null; i++)
            {
                directory = directory.Parent;
            }
            return directory == null ? null : directory.Name;
        }
    }

    /// <summary>A key=value line of an INI file section.</summary>
    public partial class IniSection
    {
        private readonly List<KeyValuePair<string, string>> _values = new List<KeyValuePair<string, string>>();

        public IniSection(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        internal IEnumerable<KeyValuePair<string, string>> Values
        {
            get { return _values; }
        }

        /// <summary>The value of key (any case), or null.</summary>
        public string GetValue(string key)
        {
            return _values.Where(v => string.Equals(v.Key, key, StringComparison.OrdinalIgnoreCase)).Select(v => v.Value).FirstOrDefault();
        }

        /// <summary>The keys of the section, in the file's order.</summary>
        public string[] GetKeys()
        {
            return _values.Select(v => v.Key).ToArray();
        }

        public void Set(string key, string value)
        {
            var index = _values.FindIndex(v => string.Equals(v.Key, key, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                _values.Add(new KeyValuePair<string, string>(key, value));
            }
            else
            {
                _values[index] = new KeyValuePair<string, string>(_values[index].Key, value);
            }
        }
    }

    public partial class IniSectionCollection : List<IniSection>
    {
        /// <summary>The section of this name (any case), or null.</summary>
        public IniSection this[string name]
        {
            get { return this.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    /// <summary>An INI file: [section] lines, each followed by its key=value lines.</summary>
    public partial class IniDocument
    {
        public IniDocument(string path)
        {
            Sections = new IniSectionCollection();
            if (!File.Exists(path))
            {
                return;
            }
            IniSection section = null;
            foreach (var rawLine in File.ReadAllLines(path))
            {
                var line = rawLine.Trim();
                if (line.StartsWith("[", StringComparison.Ordinal) && line.EndsWith("]", StringComparison.Ordinal))
                {
                    section = new IniSection(line.Substring(1, line.Length - 2).Trim());
                    Sections.Add(section);
                }
                else if (section != null && line.Length > 0 && !line.StartsWith(";", StringComparison.Ordinal) && line.Contains("="))
                {
                    var equal = line.IndexOf('=');
                    section.Set(line.Substring(0, equal).Trim(), line.Substring(equal + 1).Trim());
                }
            }
        }

        public IniSectionCollection Sections { get; private set; }

        public void Save(string path)
        {
            var lines = new List<string>();
            foreach (var section in Sections)
            {
                lines.Add("[" + section.Name + "]");
                lines.AddRange(section.Values.Select(v => v.Key + "=" + v.Value));
            }
            File.WriteAllLines(path, lines);
        }
    }
}

namespace Lanlavik.Net
{
    public static partial class InternetConnection
    {
        /// <summary>Whether a network connection is up.</summary>
        public static bool CheckInternetConnection(bool quiet = false)
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}

namespace Lanlavik.Security
{
    public static partial class SecureStringHelper
    {
        public static string ConvertToString(SecureString value)
        {
            if (value == null)
            {
                return null;
            }
            var pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }
    }
}

// The callers reach PasswordHelper through Lanlavik.Security (014 CollaborateurGCService, 015's screens).
namespace Lanlavik.Security
{
    /// <summary>The maker's password encoding, which is not part of these sources: it refuses.</summary>
    public static partial class PasswordHelper
    {
        public static string CryptPassword(string password)
        {
            throw new NotSupportedException("The maker's password encoding is not available.");
        }

        public static string EncodePassword(string cryptedPassword)
        {
            throw new NotSupportedException("The maker's password encoding is not available.");
        }
    }
}

namespace Lanlavik.Security.Cryptography
{
    /// <summary>The maker's symmetric encryption, which is not part of these sources: it refuses.</summary>
    public static partial class SymetricCryptography
    {
        public static string EncryptString(string value)
        {
            throw new NotSupportedException("The maker's symmetric encryption is not available.");
        }
    }
}
