/*
 * Rewrites the serialized, pruned XML of an MFR815DSA message into the shape of the DFR815DSA XSD
 * and supplies that schema with its namespace. TransformerPourSerialisation makes two helper moves
 * and wraps each WineOperationCode. It trims consignee, consignor and place-of-dispatch traders,
 * seals and body fields, and drops every ShippingMarks under a Package. It then moves the
 * descendants of Circulation and CompetentAuthority into the GAMMA_SCHEMAXSD_V2_FR namespace.
 * Finally it nests the old root's children under CD815DSAA/Body/SubmittedDraftOfEDSA, which must
 * follow all the name-based lookups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Lanlavik.GC.Gamma.Commun;

namespace Lanlavik.GC.Gamma.Messages.Impl
{
  internal class MFR815DSAImpl : MFRBaseImpl
  {
    public override XNamespace GetNamespace()
    {
      return "http://gamma.douane.finances.gouv.fr/dfrdsa/dfr815DSA";
    }

    protected override void TransformerPourSerialisation(XDocument xDoc)
    {
      // The helper calls come before any pruning or renaming, so they match plain unqualified
      // names under the original root.
      Serialization.LinqToXmlHelper.DeplacerElement(xDoc, "TransportModeCode", "TransportMode");

      Serialization.LinqToXmlHelper.DeplacerElement(xDoc, "IdDSA", "ExciseMovementDSA");

      var oldElementInDoc = xDoc.Descendants("WineOperationCode");
      if (oldElementInDoc.Any())
      {
        foreach (var elToReplace in oldElementInDoc.ToList())
        {
          // ToList has already fixed the set of matches, so replacing one cannot disturb the loop;
          // each code is nested inside a new WineOperation.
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
        xDoc.Descendants("ConsignorTrader").Descendants().Where(el => el.Name != "TraderExciseNumber").Remove();
      }
      #endregion ConsignorTrader
      #region PlaceOfDispatchTrader
      if (xDoc.Descendants("PlaceOfDispatchTrader").Any())
      {
        // Only ReferenceOfTaxWarehouse is kept below each PlaceOfDispatchTrader; any other
        // descendant is removed.
        xDoc.Descendants("PlaceOfDispatchTrader").Descendants().Where(el => el.Name != "ReferenceOfTaxWarehouse").Remove();
      }
      #endregion PlaceOfDispatchTrader

      #region TransportDetails
      foreach (var transportDetails in xDoc.Descendants("TransportDetails"))
      {
        // Seal data is removed at any depth inside each TransportDetails; other transport fields
        // stay.
        transportDetails.Descendants().Where(el => el.Name == "CommercialSealIdentification" || el.Name == "SealInformation").Remove();
      }
      #endregion TransportDetails

      #region BodyEDSA
      foreach (var bodyEDSA in xDoc.Descendants("BodyEDSA"))
      {
        bodyEDSA.Descendants().Where(el =>
          el.Name == "CodeCompl" ||
          el.Name == "QuantityUnit" ||
          el.Name == "ThirdCountryOfDestination" ||
          el.Name == "DesignationOfOrigin"
        ).Remove();

        // Inside each Package under this body, every ShippingMarks is removed whatever its value.
        foreach (var el in bodyEDSA.Descendants("Package"))
        {
          el.Descendants().Where(p =>
            p.Name == "ShippingMarks"
          ).Remove();
        }
      }
      #endregion BodyEDSA

      #region Schema 320

      XNamespace schema320 = GammaConst.GAMMA_SCHEMAXSD_V2_FR;

      if (xDoc.Root.Element("Circulation") != null)
      {
        // Descendants excludes the element itself, so Circulation keeps its empty namespace while
        // everything below it is requalified.
        foreach (var elem in xDoc.Root.Element("Circulation").Descendants())
        {
          elem.Name = schema320.GetName(elem.Name.LocalName);
        }
      }

      if (xDoc.Root.Element("CompetentAuthority") != null)
      {
        // CompetentAuthority is handled the same way: only its descendants move into the schema320
        // namespace.
        foreach (var elem in xDoc.Root.Element("CompetentAuthority").Descendants())
        {
          elem.Name = schema320.GetName(elem.Name.LocalName);
        }
      }

      #endregion

      #region MAJ du tag racine

      // The root must still be named GetSchemaId() with no namespace, or Element returns null and
      // the Elements call throws.
      xDoc.Root.ReplaceWith(new XElement("CD815DSAA", new XElement("Body", new XElement("SubmittedDraftOfEDSA", xDoc.Element(GetSchemaId()).Elements().Select(el => el)))));

      #endregion
    }

    public override string GetSchemaId() => "MFR815DSA";

    public override XmlReader GetSchemaXSD() => XmlReader.Create(AppDomain.CurrentDomain.BaseDirectory + @"\XSD\DSA\dfr\DFR815DSA.xsd");
  }
}
