/*
 * Turns a DcaConcerto into the UTF-8 XML stream that Concerto expects. SerialiserDca first runs
 * XmlSerializer into an in-memory XDocument, then reshapes that tree. The root is renamed DcaBnic
 * and given its schema attributes, ConstruireEntete inserts the header as the first child, and
 * TransformationsLinqToXml wraps repeated elements in the containers the schema needs. The tree is
 * written to the stream only after all of this is done.
 */
using Lanlavik.Data;
using Lanlavik.GC.Gamma.Serialization;
using Lanlavik.GC.GestionCom.Concerto.Metier;
using Lanlavik.GC.GestionCom.Concerto.Rules;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto
{
    /// <summary>
    /// Gestion de la sérialisation du Dca en xml pour Concerto
    /// </summary>
    public static class ConcertoManager
    {
        /// <summary>
        /// Sérialise un DCA destiné à Concerto
        /// </summary>
        /// <param name="dca">Dca à sérialier</param>
        /// <param name="paramConcerto">Paramètres Concerto</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Stream contenant le XML</returns>
        public static Stream SerialiserDca(DcaConcerto dca, ParamConcerto paramConcerto, BusinessResult br)
        {
            // The stream is returned still open and rewound to zero, so the caller owns it and
            // reads from the XML declaration.
            MemoryStream stream = new MemoryStream();
            XDocument xdoc = new XDocument();
            XmlSerializer xmlSerializer = null;
            // Mapping only an empty prefix to an empty namespace stops XmlSerializer from adding
            // its default xsi and xsd declarations on the root. The xsi declaration is added back
            // by hand below.
            XmlSerializerNamespaces xmlSerializerNamepaces = new XmlSerializerNamespaces();
            //Namespace pour les attributs
            xmlSerializerNamepaces.Add("", "");
            xmlSerializer = new XmlSerializer(typeof(DcaConcerto), "");
            // The writer is disposed before xdoc.Root is touched, because the serialised content
            // is only complete in the XDocument once the writer is closed.
            using (var writerSerialisation = xdoc.CreateWriter())
            {
                xmlSerializer.Serialize(writerSerialisation, dca, xmlSerializerNamepaces);
            }
            //Rajout des attributs manquants
            xdoc.Root.Name = "DcaBnic";
            xdoc.Root.Add(new XAttribute("versionSchema", ConcertoConst.CONCERTO_VERSION_SCHEMA));
            var xsi = (XNamespace)"http://www.w3.org/2001/XMLSchema-instance";
            // Declaring the xsi prefix on the root makes the next attribute come out as
            // xsi:noNamespaceSchemaLocation, not with a generated prefix.
            xdoc.Root.Add(new XAttribute(XNamespace.Xmlns + "xsi", xsi));
            xdoc.Root.Add(new XAttribute(xsi + "noNamespaceSchemaLocation", "DcaSchema.xsd"));
            //Construire / Rajout de l'entête manuellement
            xdoc.Root.AddFirst(ConstruireEntete(dca, paramConcerto));
            //Transformations Linq to Xml
            TransformationsLinqToXml(xdoc.Root);
            //Encodage
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings() { Encoding = new UTF8Encoding(false) };
            //Ecrire le document
            using (XmlWriter xmlWriter = XmlWriter.Create(stream, xmlWriterSettings))
            {
                // The UTF8Encoding(false) setting above means no byte order mark is written.
                // XmlWriter.Create leaves CloseOutput false by default, so disposing the writer
                // keeps the MemoryStream open.
                xdoc.Save(xmlWriter);
            }
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Builds the Entete element from three parts: Operateur with the ressortissant number and
        /// the operator, DocumentSource with fixed constants and the DCA scenario id, and an
        /// optional ActionsConcerto block.
        /// </summary>
        private static XElement ConstruireEntete(DcaConcerto dca, ParamConcerto paramConcerto)
        {
            var operateurElt = new XElement("Operateur",
                new XAttribute("codeBnic", paramConcerto.NrRessortissant),
                new XAttribute("utilisateur", paramConcerto.Operateur),
                new XElement("Email", ""),
                new XElement("Site", ""));

            var docSourceElt = new XElement("DocumentSource",
                new XAttribute("nature", ConcertoConst.CONCERTO_EMISSION_NATURE),
                new XAttribute("action", ConcertoConst.CONCERTO_EMISSION_ACTION),
                new XElement("Codification",
                    new XAttribute("scenario", dca.TypeScenario.GetResourceId())
                ),
                new XElement("ApplicationSource",
                    new XAttribute("mode", ConcertoConst.CONCERTO_EMISSION_MODE)
                )
                );

            // Stays null unless the DCA has a NrProcSecours. The XElement constructor ignores null
            // content, so in that case Entete holds only Operateur and DocumentSource.
            XElement actionsConcertoElt = null;
            if (!string.IsNullOrEmpty(dca.NrProcSecours))
            {
                // NrProcSecours goes into Complements/Gamma/GPS/refdae, while the outer refdae
                // stays empty and the control state is fixed to ENCOURS.
                actionsConcertoElt = new XElement("ActionsConcerto",
                    new XElement("Controle",
                        new XAttribute("etat", "ENCOURS")
                    ),
                    new XElement("Complements",
                        new XElement("Gamma",
                            new XAttribute("etat", ""),
                            new XElement("refdae", ""),
                            new XElement("GPS",
                                new XAttribute("modTime", 0),
                                new XAttribute("id", "MANUEL"),
                                new XElement("refdae", dca.NrProcSecours)
                            )
                        )
                    )
                );
            }

            return new XElement("Entete",
                operateurElt,
                docSourceElt,
                actionsConcertoElt
            );
        }

        /// <summary>
        /// Descendants searches the whole tree, so every Article at any depth gets its Manipulation
        /// and certificat children regrouped after the root-level move.
        /// </summary>
        private static void TransformationsLinqToXml(XElement root)
        {
            //SchemaConcerto : le parent 'Articles' de 'Article' doit avoir un nom de base différent
            LinqToXmlHelper.DeplacerListeElement(root, "Article", "Articles");
            //Descendre en dessous des 'Article'
            foreach (var articleElt in root.Descendants("Article"))
            {
                //SchemaConcerto : les Eléments 'Manipulation' et 'certificat' doivent être compris dans 'Manipulations' et 'Certificats'
                LinqToXmlHelper.DeplacerListeElement(articleElt, "Manipulation", "Manipulations");
                LinqToXmlHelper.DeplacerListeElement(articleElt, "certificat", "Certificats");
            }
        }
    }
}
