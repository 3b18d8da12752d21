/*
 * Wraps a single double, Valeur, marked [Key], for either serializer in the empty XML namespace.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common
{
    [DataContract(Namespace = "")]
    public class DoubleContainer
    {
		[Key]
		[DataMember(Order = 0)]
		[XmlElement]
		public double Valeur { get; set; }
    }
}
