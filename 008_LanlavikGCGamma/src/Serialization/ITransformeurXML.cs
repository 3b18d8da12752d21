/*
 * Contract for turning a MessageXmlGammaBody into an XDocument and for exposing an XNamespace.
 */
using System;

using System.Xml.Linq;

using Lanlavik.GC.Gamma.Entities;
using Lanlavik.GC.Gamma.Commun;

namespace Lanlavik.GC.Gamma.Serialization
{
    // Interface ITransformeurXML
    public interface ITransformeurXML
    {
        XDocument Transformer(MessageXmlGammaBody message);

        XNamespace GetNamespace();
    }
}
