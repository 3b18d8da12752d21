/*
 * Declares a single member that returns a schema identifier as a string.
 */
using System;

using System.Xml.Serialization;

using Lanlavik.GC.Gamma.Entities;
using Lanlavik.GC.Gamma.Commun;

namespace Lanlavik.GC.Gamma.Mareva
{
    // Interface IEnveloppeMessage

    public interface IEnveloppeMessage
    {
        string GetSchemaId();
    }
}
