/*
 * Reshapes the serialized, pruned XML of an MFR1004 message for the DFR1004 XSD and supplies that
 * schema and its namespace. TransformerPourSerialisation first calls the helper with
 * AdministrativeReferenceCode and ExciseMovementEadType and wraps each WineOperationCode. It then
 * reorders VatNumber inside each GuarantorTrader and strips consignee, consignor and body fields.
 * Next it deletes three elements wherever they occur, renames ExciseMovementEadType to
 * ExciseMovementEaad, and nests the old root's children under DFRCD1004A/Body/SubmittedDraftOfEad.
 * The rename comes after the helper call, so that call still finds the old name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Lanlavik.GC.Gamma.Messages.Impl
{
    internal class MFR1004Impl : MFRBaseImpl
    {

        protected override void TransformerPourSerialisation(XDocument xDoc)
        {
			Serialization.LinqToXmlHelper.DeplacerElement(xDoc, "AdministrativeReferenceCode", "ExciseMovementEadType");

            var oldElementInDoc = xDoc.Descendants("WineOperationCode");
            if (oldElementInDoc.Any())
            {
                // The matches are snapshotted with ToList before ReplaceWith changes the tree;
                // each code ends up inside a new WineOperation wrapper.
                foreach (var elToReplace in oldElementInDoc.ToList())
                {
                    if (elToReplace != null)
                        elToReplace.ReplaceWith(new XElement("WineOperation", elToReplace));
                }
            }

			#region GuarantorTrader
			foreach (var gt in xDoc.Descendants("GuarantorTrader"))
			{
				// The helper runs once per GuarantorTrader and is given that guarantor's subtree,
				// not the whole document.
				Serialization.LinqToXmlHelper.DeplacerApresElement(gt, "VatNumber","TraderExciseNumber");
			}
			#endregion GuarantorTrader

            #region ConsigneeTrader
            if (xDoc.Descendants("ConsigneeTrader").Any())
            {
                // UtNum and EoriNumber are removed at any depth below any ConsigneeTrader; other
                // consignee fields stay.
                xDoc.Descendants("ConsigneeTrader").Descendants().Where(el => el.Name == "UtNum" ||  el.Name == "EoriNumber").Remove();
            }
            #endregion ConsigneeTrader
            #region ConsignorTrader
            if (xDoc.Descendants("ConsignorTrader").Any())
            {
                // Only TraderExciseNumber survives under a ConsignorTrader; every other
                // descendant, nested or not, is removed.
                xDoc.Descendants("ConsignorTrader").Descendants().Where(el => el.Name != "TraderExciseNumber").Remove();
            }
            #endregion ConsignorTrader

            #region BodyEad
            foreach (var BodyEad in xDoc.Descendants("BodyEad"))
            {
                BodyEad.Descendants().Where(el => 
                    el.Name == "BodyRecordUniqueReference" ||
                    el.Name == "QuantityUnit"
                ).Remove();
            }
            #endregion BodyEad

            #region Old version element
            // Each of these three removals deletes every element with that name anywhere in the
            // document, at any depth.
            if (xDoc.Descendants("DispatchImportOffice") != null)
                xDoc.Descendants("DispatchImportOffice").Remove();

            if (xDoc.Descendants("ComplementConsigneeTrader") != null)
                xDoc.Descendants("ComplementConsigneeTrader").Remove();

            if (xDoc.Descendants("DeliveryPlaceCustomsOffice") != null)
                xDoc.Descendants("DeliveryPlaceCustomsOffice").Remove(); 
            #endregion

            #region Rename tag
            // Descendants matches ExciseMovementEadType wherever it is nested, so every such
            // element is renamed.
            foreach (var emt in xDoc.Descendants("ExciseMovementEadType").ToList())
                emt.Name = "ExciseMovementEaad";

            #endregion Rename tag

            #region MAJ du tag racine

            // This step must stay last: the earlier steps search from the original root, and
            // Element(GetSchemaId()) returns null once that root has another name.
            xDoc.Root.ReplaceWith(new XElement("DFRCD1004A", new XElement("Body", new XElement("SubmittedDraftOfEad", xDoc.Element(GetSchemaId()).Elements().Select(el => el)))));

            #endregion

        }

        public override XNamespace GetNamespace()
        {
			return "http://gamma.douane.finances.gouv.fr/v3/dfr/dfr1004";
        }

        public override string GetSchemaId() => "MFR1004";

        public override XmlReader GetSchemaXSD() => XmlReader.Create(AppDomain.CurrentDomain.BaseDirectory + @"\XSD\DAE\dfr\DFR1004.xsd");

    }
}
