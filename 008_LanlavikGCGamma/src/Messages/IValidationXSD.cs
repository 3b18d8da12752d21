/*
 * Pairs a method that receives an XmlSchemaSet with one that returns an XmlReader for an XSD
 * schema.
 */
using System;

using System.Xml;
using System.Xml.Schema;

using Lanlavik.GC.Gamma.Commun;

namespace Lanlavik.GC.Gamma.Messages
{
    // Interface IValidationXSD
    public interface IValidationXSD
    {
        void ValoriserSchemaXSD(XmlSchemaSet sc);
        XmlReader GetSchemaXSD();
    }
}
