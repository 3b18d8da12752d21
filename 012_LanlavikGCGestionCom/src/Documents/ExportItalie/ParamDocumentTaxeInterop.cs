/*
 * Data contract also set up for XmlSerializer, carrying a DocumentId and its tax codes in a
 * StringCollectionContainer2.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
	[DataContract]
	public class ParamDocumentTaxeInterop
	{
        private StringCollectionContainer2 _codesTaxe = new StringCollectionContainer2();

        /// <summary>
        /// The lowercase property name is the serialized element name for both serializers, so
        /// renaming it changes the wire format.
        /// </summary>
        [DataMember]
        [XmlElement]
        public StringCollectionContainer2 codesTaxe
	    {
	        get { return _codesTaxe; }
	        set { _codesTaxe = value; }
	    }
        
        [DataMember]
        [XmlElement]
        public Guid DocumentId { get; set; }
		
	}

}
