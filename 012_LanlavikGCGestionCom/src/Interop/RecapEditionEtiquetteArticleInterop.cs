using System;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.IW;
using Lanlavik.IW.Information;
using Lanlavik.Tools;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe RecapEditionEtiquetteArticleInterop sérialisable permettant l'échange de données pour l'interop
    /// </summary>
    public class RecapEditionEtiquetteArticleInterop
    {
        /// <summary>
        /// XmlSerializer reads and writes only public members, so this attribute on the private
        /// field has no effect. The element is produced by the public property below, under that
        /// property's name.
        /// </summary>
        [ XmlElement ]
        private GuidNullableCollectionContainer _ListeDocDetailId;
        /// <summary>
        /// ListeDocDetailId propriété de RecapEditionEtiquetteArticleInterop
        /// </summary>
        public GuidNullableCollectionContainer ListeDocDetailId
        {
            get { return _ListeDocDetailId; }
            set { _ListeDocDetailId = value; }
        }

        /// <summary>
        /// NumeroExpedition propriété de RecapEditionEtiquetteArticleInterop
        /// </summary>
        [ XmlElement ]
        public int NumeroExpedition { get; set; }

        /// <summary>
        /// DateExpedition propriété de RecapEditionEtiquetteArticleInterop
        /// </summary>
        [ XmlElement ]
        public DateTime DateExpedition { get; set; }

        /// <summary>
        /// ChampsUnique propriété de RecapEditionEtiquetteArticleInterop
        /// </summary>
        [ XmlElement ]
        public ChampsUniqueExpeditionInterop ChampsUnique { get; set; }

        /// <summary>
        /// EstImpressionGroupee propriété de RecapEditionEtiquetteArticleInterop
        /// </summary>
        [ XmlElement ]
        public bool EstImpressionGroupee { get; set; }
    
        /// <summary>
        /// InfoRetour propriété de RecapEditionEtiquetteArticleInterop
        /// </summary>
        [ XmlElement ]
        public ReportGInfoRetour InfoRetour { get; set; }
    }
}
