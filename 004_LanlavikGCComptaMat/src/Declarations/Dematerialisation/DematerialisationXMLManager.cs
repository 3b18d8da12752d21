using System;
using System.IO;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Base class for all the managers in charge of de-materialisation in XML
    /// </summary>
    public abstract class DematerialisationXMLManager : DematerialisationManager
    {
        #region -- Internal RO -

        /// <summary>
        /// Gets the name of the XSD file used to validate XML document before sending to administration
        /// </summary>
        /// <value>The XSD file name</value>
        internal abstract string NomFichierXsd { get; }

        #endregion

        #region -- Internal Methods -

        /// <summary>
        /// Static entry for derived managers: forwards all four arguments unchanged to
        /// DematerialisationXMLRules.CreerXml, which returns the XML bytes wrapped in a business
        /// result; fluxXsd is the schema stream the document is checked against.
        /// </summary>
        internal static BusinessResult<byte[]> CreerXml(Type type, object documentSerialisable, Stream fluxXsd, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            return DematerialisationXMLRules.CreerXml(type, documentSerialisable, fluxXsd, fournisseurDonnees);
        }

        #endregion
    }
}
