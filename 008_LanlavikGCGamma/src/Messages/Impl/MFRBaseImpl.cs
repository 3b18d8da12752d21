/*
 * Shared pipeline for the MFR message types. Transformer serializes a message, prunes zero-valued
 * numeric fields and empty elements, then hands the document to the subclass hook
 * TransformerPourSerialisation. ValoriserSchemaXSD registers the subclass's XSD under its
 * namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using Lanlavik.GC.Gamma.Mareva;
using Lanlavik.GC.Gamma.Serialization;

namespace Lanlavik.GC.Gamma.Messages.Impl
{
  internal abstract class MFRBaseImpl : ITransformeurXML, IValidationXSD, IEnveloppeMessage
  {
    public abstract XNamespace GetNamespace();

    public XDocument Transformer(MessageXmlGammaBody message)
    {
      XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
      // Mapping the empty prefix to the empty namespace keeps XmlSerializer from adding its xsi
      // and xsd declarations.
      xsn.Add("", "");
      XmlSerializer s = new XmlSerializer(message.GetType(), "");
      XDocument xDoc = new XDocument();
      using (XmlWriter writer = xDoc.CreateWriter())
      {
        s.Serialize(writer, message, xsn);
      }

      // Value is the concatenated text, so only elements whose entire content is 0 go; 0.0 or 00
      // stays.
      xDoc.Root.DescendantsAndSelf().Where(i =>
        (i.Name == "Quantity" || i.Name == "GrossWeight" || i.Name == "NetWeight" || i.Name == "AlcoholicStrength" || i.Name == "ObservedShortageOrExcess" || i.Name == "RefusedQuantity" || i.Name == "Density")
        && string.Equals(i.Value, "0", StringComparison.OrdinalIgnoreCase)
      ).Remove();

      // Value includes descendant text, so a parent whose children are all blank goes with them.
      // This runs before the hook, so subclasses never see empty elements.
      xDoc.Root.Descendants().Where(i => i.IsEmpty || string.IsNullOrEmpty(i.Value) || string.IsNullOrEmpty(i.Value.Trim())).Remove();

      TransformerPourSerialisation(xDoc);
      return xDoc;
    }

    protected abstract void TransformerPourSerialisation(XDocument xDoc);
    public abstract string GetSchemaId();

    public void ValoriserSchemaXSD(XmlSchemaSet sc)
    {
      // The reader's schema is added with GetNamespace() as its target namespace.
      sc.Add(GetNamespace().NamespaceName, GetSchemaXSD());
    }
    public abstract XmlReader GetSchemaXSD();
  }
}
