/*
 * Supplies the dashboard message provider for the GC application, identified by the plug-in id
 * "GCC". Its V1 application info is a bare XML fragment with a single versioned root element and
 * no data. Processing an attached file never reads the file: it always returns a business result
 * that holds an "unknown action type" error.
 */
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.General.DashBoardMessages;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using System.IO;
using System.Text;
using System.Xml;

namespace Lanlavik.GC.Common.Dashboard
{
    /// <summary>
    /// GCDashBoardMessageDataProvider
    /// </summary>
    public class GCDashBoardMessageDataProvider : CFGIPDashBoardMessageDataProviderBase
    {
        /// <summary>
        /// Application CFGIP concernée
        /// </summary>
        public override Lanlavik.CFGIP.Common.Application Application
        {
            get { return Lanlavik.CFGIP.Common.Application.GC; }
        }

        /// <summary>
        /// Id du plug-in de ma CFGIP
        /// </summary>
        protected override string PlugInProductId
        {
            get { return "GCC"; }
        }

        /// <summary>
        /// Data builder XML, V1
        /// </summary>
        protected override string ApplicationInfoV1
        {
            get
            {
                StringBuilder stringBuilder = new StringBuilder();
                // Omitting the declaration leaves only the element, so the property returns
                // exactly <Datas Version="1.0" />.
                XmlWriter xmlWriter = XmlWriter.Create(stringBuilder, new XmlWriterSettings() { OmitXmlDeclaration = true });

                try
                {
                    xmlWriter.WriteStartElement("Datas");
                    xmlWriter.WriteAttributeString("Version", "1.0");
                    xmlWriter.WriteEndElement();
                }
                finally
                {
                    // Close flushes buffered output into the builder, so ToString must run after
                    // it or the string may be incomplete.
                    xmlWriter.Close();
                }

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Permet de traiter le message
        /// </summary>
        public override BusinessResult DoProcessAttachedFile(string localFilePath, string fileType)
        {
            // Both arguments are ignored, so every file, whatever its path or type, gets the same
            // error result.
            return (ActionGereeParUpdater());
        }

        /// <summary>
        /// Génération des actions gérées par l'updater
        /// </summary>
        static BusinessResult ActionGereeParUpdater()
        {
            BusinessResult br = new BusinessResult();
            br.AddError(BusinessErrorKinds.DashBoard.UnknowActionTypeError, "Common.Dashboard.ActionGereeParUpdater");
            return br;
        }
    }
}
