/*
 * Data contract bundling, under one Id, a RepertoireDestination and eight lists of ParamDocItalie
 * entries: Document, Client, Article, TVA, Societe, Reglement, Taxe and Mandataire. Each list
 * starts empty through the private fields declared at the end of the class. Each list also has a
 * private setter, so callers add entries to the existing lists instead of replacing them.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
	[DataContract]
	public class ParamsDocItalie
	{
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// A plain string; nothing here checks that it names an existing directory.
        /// </summary>
        [DataMember]
        public string RepertoireDestination { get; set; }
        
        /// <summary>
        /// Without Name, each DataMember is serialized under its property name, so renaming a
        /// property changes the wire format; this includes ListParamDocItalieTVA, whose prefix
        /// differs from the others.
        /// </summary>
        [DataMember]
        public List<ParamDocItalieDocument> ListeParamDocItalieDocument
	    {
	        get { return _listeParamDocItalieDocument; }
	        private set { _listeParamDocItalieDocument = value; }
	    }
        [DataMember]
        public List<ParamDocItalieClient> ListeParamDocItalieClient
        {
            get { return _listeParamDocItalieClient; }
            private set { _listeParamDocItalieClient = value; }
        }
        [DataMember]
        public List<ParamDocItalieArticle> ListeParamDocItalieArticle
        {
            get { return _listeParamDocItalieArticle; }
            private set { _listeParamDocItalieArticle = value; }
        }
        [DataMember]
        public List<ParamDocItalieTVA> ListParamDocItalieTVA
	    {
	        get { return _listParamDocItalieTVA; }
	        private set { _listParamDocItalieTVA = value; }
	    }
        [DataMember]
        public List<ParamDocItalieSociete> ListeParamDocItalieSociete
        {
            get { return _listeParamDocItalieSociete; }
            private set { _listeParamDocItalieSociete = value; }
        }
        [DataMember]
        public List<ParamDocItalieReglement> ListeParamDocItalieReglement
        {
            get { return _listeParamDocItalieReglement; }
            private set { _listeParamDocItalieReglement = value; }
        }
        [DataMember]
        public List<ParamDocItalieTaxe> ListeParamDocItalieTaxe
        {
            get { return _listeParamDocItalieTaxe; }
            private set { _listeParamDocItalieTaxe = value; }
        }
        [DataMember]
        public List<ParamDocItalieMandataire> ListeParamDocItalieMandataire
        {
            get { return _listeParamDocItalieMandataire; }
            private set { _listeParamDocItalieMandataire = value; }
        }
        
        /// <summary>
        /// Field initializers run before any constructor body wherever the fields sit in the class,
        /// so on an instance made with new the properties above never see these fields unset.
        /// </summary>
        private List<ParamDocItalieDocument> _listeParamDocItalieDocument = new List<ParamDocItalieDocument>();
        private List<ParamDocItalieClient> _listeParamDocItalieClient = new List<ParamDocItalieClient>();
        private List<ParamDocItalieArticle> _listeParamDocItalieArticle = new List<ParamDocItalieArticle>();
        private List<ParamDocItalieTVA> _listParamDocItalieTVA = new List<ParamDocItalieTVA>();
        private List<ParamDocItalieSociete> _listeParamDocItalieSociete = new List<ParamDocItalieSociete>();
        private List<ParamDocItalieReglement> _listeParamDocItalieReglement = new List<ParamDocItalieReglement>();
        private List<ParamDocItalieTaxe> _listeParamDocItalieTaxe = new List<ParamDocItalieTaxe>();
        private List<ParamDocItalieMandataire> _listeParamDocItalieMandataire = new List<ParamDocItalieMandataire>();
	}

}
