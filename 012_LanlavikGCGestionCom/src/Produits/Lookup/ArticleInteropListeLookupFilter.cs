/*
 * Holds the criteria for an article list lookup. The list kind and family kind are serialized
 * through their private backing fields, which start at ArtListKind.alkArticles and
 * FamArtKind.aTous.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    [DataContract]
    public class ArticleInteropListeLookupFilter
    {
        /// <summary>
        /// The attribute sits on the field, not the property, so the serializer reads and writes
        /// the field directly.
        /// </summary>
        [DataMember]
        private ArtListKind _typeListe = ArtListKind.alkArticles;
        public ArtListKind TypeListe
        {
            get { return _typeListe; }
            set { _typeListe = value; }
        }

        [DataMember]
        private FamArtKind _typeFamArt = FamArtKind.aTous;
        public FamArtKind TypeFamArt
        {
            get { return _typeFamArt; }
            set { _typeFamArt = value; }
        }

        /// <summary>
        /// Without [DataMember], this flag is left out of the serialized contract and reads false
        /// on the receiving side.
        /// </summary>
        public bool ArticleDisponnibleTPV { get;set; }
    }
}
