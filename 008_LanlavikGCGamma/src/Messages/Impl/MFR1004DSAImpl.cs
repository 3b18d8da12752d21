/*
 * Rewrites the XML of an MFR1004DSA message, already serialized and pruned by
 * MFRBaseImpl.Transformer, into the shape its DSA XSD expects, and supplies that XSD with its
 * target namespace. The single TransformerPourSerialisation pass makes two helper moves and wraps
 * each wine operation code. It then strips trader, seal and body fields and moves the Circulation
 * subtree into the GAMMA_SCHEMAXSD_V2_FR namespace. Last, it nests the old root's children under
 * CD1004DSAA/Body/SubmittedDraftOfEDSA. Every step matches unqualified names, so the namespace
 * change and the root swap must come last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Gamma.Commun;
using System.Xml.Linq;
using System.Xml;
using System.IO;

namespace Lanlavik.GC.Gamma.Messages.Impl
{
  internal class MFR1004DSAImpl : MFRBaseImpl
  {
    public override XNamespace GetNamespace()
    {
      return "http://gamma.douane.finances.gouv.fr/dfrdsa/dfr1004DSA";
    }

    protected override void TransformerPourSerialisation(XDocument xDoc)
    {
      // Both helper calls run first, while every element still has an empty namespace and sits
      // under the original root.
      Serialization.LinqToXmlHelper.DeplacerElement(xDoc, "TransportModeCode", "TransportMode");

      Serialization.LinqToXmlHelper.DeplacerElement(xDoc, "IdDSA", "ExciseMovementDSA");

      var oldElementInDoc = xDoc.Descendants("WineOperationCode");
      if (oldElementInDoc.Any())
      {
        // ToList snapshots the matches because ReplaceWith edits the tree the lazy query walks.
        // The original becomes the child of the new element, so
        // <WineOperationCode>3</WineOperationCode> ends as
        // <WineOperation><WineOperationCode>3</WineOperationCode></WineOperation>.
        foreach (var elToReplace in oldElementInDoc.ToList())
        {
          if (elToReplace != null)
            elToReplace.ReplaceWith(new XElement("WineOperation", elToReplace));
        }
      }

      #region ConsigneeTrader
      if (xDoc.Descendants("ConsigneeTrader").Any())
      {
        xDoc.Descendants("ConsigneeTrader").Descendants().Where(el => el.Name == "EoriNumber").Remove();
      }
      #endregion ConsigneeTrader
      #region ConsignorTrader
      if (xDoc.Descendants("ConsignorTrader").Any())
      {
        // Every descendant of a ConsignorTrader not named TraderExciseNumber is dropped at any
        // depth, so only the excise number survives.
        xDoc.Descendants("ConsignorTrader").Descendants().Where(el => el.Name != "TraderExciseNumber").Remove();
      }
      #endregion ConsignorTrader

      #region TransportDetails
      foreach (var transportDetails in xDoc.Descendants("TransportDetails"))
      {
        transportDetails.Descendants().Where(el => el.Name == "CommercialSealIdentification" || el.Name == "SealInformation").Remove();
      }
      #endregion TransportDetails

      #region BodyEDSA
      foreach (var bodyEDSA in xDoc.Descendants("BodyEDSA"))
      {
        bodyEDSA.Descendants().Where(el =>
          el.Name == "BodyRecordUniqueReference" ||
          el.Name == "CodeCompl" ||
          el.Name == "QuantityUnit" ||
          el.Name == "ThirdCountryOfDestination" ||
          el.Name == "DesignationOfOrigin"
        ).Remove();
      }
      #endregion BodyEDSA

      #region Schema 320

      XNamespace schema320 = GammaConst.GAMMA_SCHEMAXSD_V2_FR;

      if (xDoc.Root.Element("Circulation") != null)
      {
        foreach (var elem in xDoc.Root.Element("Circulation").Descendants())
        {
          // Only the descendants are requalified; Circulation itself keeps its empty namespace.
          elem.Name = schema320.GetName(elem.Name.LocalName);
        }
      }

      #endregion

      #region MAJ du tag racine

      // The root must still be named exactly GetSchemaId() with no namespace; otherwise Element
      // returns null and the Elements call throws.
      xDoc.Root.ReplaceWith(new XElement("CD1004DSAA", new XElement("Body", new XElement("SubmittedDraftOfEDSA", xDoc.Element(GetSchemaId()).Elements().Select(el => el)))));

      #endregion
    }

    public override string GetSchemaId() => "MFR1004DSA";

    public override XmlReader GetSchemaXSD() => XmlReader.Create(AppDomain.CurrentDomain.BaseDirectory + @"\XSD\DSA\dfr\DFR1004DSA.xsd");


  }
}
