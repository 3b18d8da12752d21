/*
 * One article line of a Concerto document: three identifiers written as XML attributes, then
 * count, content, volumes, alcohol strength, quality and pricing as elements. Numbers are plain
 * ints and doubles, with no unit or consistency checks here.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Concerto.Tech;

namespace Lanlavik.GC.GestionCom.Concerto.Metier
{
    [DataContract]
    public class LigneArticleConcerto
    {
        /// <summary>
        /// XmlAttribute names apply to XML only; DataContract output uses the property names.
        /// </summary>
        [XmlAttribute("numeroLigne")]
        [DataMember]
        public int NumeroLigne { get; set; }
        [XmlAttribute("articleCompose")]
        [DataMember]
        public string ArticleCompose { get; set; }
        [XmlAttribute("idArticle")]
        [DataMember]
        public string IdArticle { get; set; }

        [DataMember]
        public int Nombre { get; set; }

        [DataMember]
        public ContenuLigneConcerto Contenu { get; set; }
        [DataMember]
        public VolumeType Volume { get; set; }
        /// <summary>
        /// TAV sits between Volume and AlcoolPur, but nothing here derives AlcoolPur from them.
        /// </summary>
        [DataMember]
        public double TAV { get; set; }

        [DataMember]
        public VolumeType AlcoolPur { get; set; }
        [DataMember]
        public GenType Qualite { get; set; }

        [DataMember]
        public string CompteAge { get; set; }

        [DataMember]
        public GenType Cru { get; set; }

        [DataMember]
        public string Millesime { get; set; }

        [DataMember]
        public string Agrement { get; set; }

        [DataMember]
        public double PU { get; set; }
        [DataMember]
        public double ValeurBruteDevisesLigne { get; set; }
        [DataMember]
        public double ValeurNetteDevisesLigne { get; set; }
        [DataMember]
        public string QualiteLibelleCommercial { get; set; }
    }
}
