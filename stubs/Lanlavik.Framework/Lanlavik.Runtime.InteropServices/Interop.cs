// Stand-in for the maker's framework (Lanlavik.Runtime.InteropServices): the bridge between the
// .NET services and the native (Delphi) managers of the NativeFormManagers library. That library is
// not part of these sources: a call towards the native world is refused, while the native side's
// calls into .NET (CallFromNative) reach the loaded connector's handlers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>A call from the native world whose answer carries a business result.</summary>
    public partial class BusinessResultCallBackEventArgs : CallBackEventArgs
    {
    }

    public static partial class NativeFormManagers
    {
        public const string DllName = "NativeFormManagers.dll";

        /// <summary>Whether the native managers are running in this process; never here.</summary>
        public static bool Active
        {
            get { return false; }
        }
    }

    /// <summary>The connector to one native manager class (TypeName) of a native library.</summary>
    public partial class InteropObject : IDisposable
    {
        private static readonly Dictionary<string, InteropObject> Loaded = new Dictionary<string, InteropObject>(StringComparer.OrdinalIgnoreCase);

        public string TypeName { get; set; }
        public string DllName { get; set; }

        public event EventHandler<CallBackEventArgs> CallFromNativeWorld;

        /// <summary>Binds the connector to its manager class, so the native side can call it.</summary>
        public void Load()
        {
            Requires.NotNull(TypeName, "TypeName");
            lock (Loaded)
            {
                Loaded[TypeName] = this;
            }
        }

        /// <summary>Sends a command to the native manager and gives its answer.</summary>
        public string Execute(string command, string arguments, out BusinessResult br)
        {
            throw new NotSupportedException("The native manager " + TypeName + " (" + DllName + ") is not available.");
        }

        /// <summary>A call of the native manager typeName into .NET; gives back what the handler answered.</summary>
        public static BusinessResultCallBackEventArgs CallFromNative(string typeName, string command, string arguments)
        {
            InteropObject target;
            lock (Loaded)
            {
                if (!Loaded.TryGetValue(typeName, out target))
                {
                    throw new InvalidOperationException("No connector is loaded for " + typeName + ".");
                }
            }
            var e = new BusinessResultCallBackEventArgs { Command = command, Arguments = arguments };
            var handler = target.CallFromNativeWorld;
            if (handler != null)
            {
                handler(target, e);
            }
            return e;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Base of the .NET objects that talk with a native manager through a connector.</summary>
    public abstract partial class NativeObjectBase
    {
        private InteropObject _connector;

        protected void SetNativeWorldConnector(InteropObject connector)
        {
            _connector = connector;
        }

        protected string ExecuteToNativeWorld(string command, string arguments)
        {
            BusinessResult br;
            return ExecuteToNativeWorld(command, arguments, out br);
        }

        protected string ExecuteToNativeWorld(string command, string arguments, out BusinessResult br)
        {
            if (_connector == null)
            {
                throw new InvalidOperationException(GetType().Name + " has no native connector.");
            }
            return _connector.Execute(command, arguments, out br);
        }

        /// <summary>A call from the native side; by default handed to the BusinessResult handler.</summary>
        protected virtual void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            var withResult = e as BusinessResultCallBackEventArgs;
            if (withResult != null)
            {
                CallFromNativeWorld(sender, withResult);
            }
        }

        protected virtual void CallFromNativeWorld(object sender, BusinessResultCallBackEventArgs e)
        {
        }
    }
}

namespace Lanlavik.Runtime.InteropServices.Serialization
{
    /// <summary>The XML form of the objects exchanged with the native world (also as extension methods, as callers write them).</summary>
    public static partial class SerializeHelper
    {
        public static string Serialize(this object value)
        {
            Requires.NotNull(value, "value");
            using (var writer = new StringWriter())
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static T Deserialize<T>(this string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
