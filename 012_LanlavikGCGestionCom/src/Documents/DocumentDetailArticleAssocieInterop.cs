/*
 * XML form of DocumentDetailArticleAssocie. The nullable LotId is wrapped in a
 * GuidNullableContainer, TypeSortie is carried as a string, and nested associations go in a
 * collection container, so the tree stays recursive in XML.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.GC.Common;
namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentDetailArticleAssocieInterop
    {
        [XmlElement]
        public Guid DocumentId { get; set; }

        [XmlElement]
        public Guid DocumentDetailId { get; set; }

        [XmlElement]
        public Guid ProduitId { get; set; }

        [XmlElement]
        public double Quantite { get; set; }

        [XmlElement]
        public GuidNullableContainer LotId { get; set; }

        [XmlElement]
        public String TypeSortie { get; set; }

        [XmlElement]
        public DocumentDetailArticleAssocieInteropCollectionContainer ArticlesAssocies { get; set; }
    }
}
