/*
 * Exposes the CO connection manager as the public ManagerDescription, backed by an internal
 * remoting description built from a friendly name, an assembly file and a type name. The first
 * access to either field runs the field initializers in textual order and then the static
 * constructor, so callers never receive ManagerDescription before it is tied to the remoting
 * description.
 */
using Lanlavik.Runtime.Remoting;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.CO.Remoting
{
    /// <summary>
    /// Classe description du gestionnaire de connexions CO.
    /// C'est la seule façon d'avoir accès au Manager.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Ordre imposé respectant une logique")]
    public static class COManagerDescription
    {
        /// <summary>
        /// Le gestionnaire de connexions.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1311:StaticReadonlyFieldsMustBeginWithUpperCaseLetter", Justification = "Lecture seule")]
        public static readonly Lanlavik.ComponentModel.RefObjectDescription<IRemotingManager> ManagerDescription = new Lanlavik.ComponentModel.RefObjectDescription<IRemotingManager>();
        /// <summary>
        /// Internal so that the CO service descriptions in this assembly can bind their services to
        /// this same manager; it reads the constants declared below.
        /// </summary>
        internal static readonly RemotingManagerDescription<RemotingManager> RemotingManagerDescription = new RemotingManagerDescription<RemotingManager>(FriendlyName, AssemblyName, TypeName);

        /// <summary>
        /// Runs after both field initializers, so neither description is null when TranslateFor
        /// links them.
        /// </summary>
        static COManagerDescription()
        {
            ManagerDescription.TranslateFor(RemotingManagerDescription);
        }

        /// <summary>
        /// These values are constants inlined at compile time, so declaring them after the field
        /// that uses them is harmless.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1134:AttributesMustNotShareLine", Justification = "Dans das constantes dans une seule ligne")]
        private const string AssemblyName = "CO.Application.RemotingServices.dll";
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1134:AttributesMustNotShareLine", Justification = "Dans das constantes dans une seule ligne")]
        private const string FriendlyName = "RemotingCO";
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1134:AttributesMustNotShareLine", Justification = "Dans das constantes dans une seule ligne")]
        private const string TypeName = "Lanlavik.CO.Application.Remoting.CORemotingApplication";
    }
}
