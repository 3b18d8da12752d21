/*
 * Reshapes the serialized, pruned XML of an MFR815 message for the DFR815 XSD and supplies that
 * schema and its namespace. TransformerPourSerialisation calls the helper with
 * AdministrativeReferenceCode and ExciseMovementEadType and wraps each WineOperationCode. It
 * reorders two field pairs inside each GuarantorTrader and trims consignee, consignor and
 * place-of-dispatch traders. It strips body fields and zero shipping marks, and renames the weight
 * and movement elements. Finally it nests the old root's children under
 * DFRCD815A/Body/SubmittedDraftOfEad; the renames follow the helper call that still looks for
 * ExciseMovementEadType.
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
    internal class MFR815Impl : MFRBaseImpl
    {

        protected override void TransformerPourSerialisation(XDocument xDoc)
        {
			Serialization.LinqToXmlHelper.DeplacerElement(xDoc, "AdministrativeReferenceCode", "ExciseMovementEadType");

            var oldElementInDoc = xDoc.Descendants("WineOperationCode");
            if (oldElementInDoc.Any())
            {
                foreach (var elToReplace in oldElementInDoc.ToList())
                {
                    // Each WineOperationCode from the ToList snapshot is replaced by a
                    // WineOperation element that holds it.
                    if (elToReplace != null)
                        elToReplace.ReplaceWith(new XElement("WineOperation", elToReplace));
                }
            }

			#region GuarantorTrader
			foreach (var gt in xDoc.Descendants("GuarantorTrader"))
			{
				// Both reorderings apply separately inside each GuarantorTrader; the second pairs
				// City with Postcode.
				Serialization.LinqToXmlHelper.DeplacerApresElement(gt, "VatNumber","TraderExciseNumber");
				Serialization.LinqToXmlHelper.DeplacerApresElement(gt, "City", "Postcode");
			}
			#endregion GuarantorTrader

            #region ConsigneeTrader
            if (xDoc.Descendants("ConsigneeTrader").Any())
            {
                // Only UtNum is removed below a ConsigneeTrader; EoriNumber is kept in this
                // message.
                xDoc.Descendants("ConsigneeTrader").Descendants().Where(el => el.Name == "UtNum").Remove();
            }
            #endregion ConsigneeTrader
            #region ConsignorTrader
            if (xDoc.Descendants("ConsignorTrader").Any() )
            {
                xDoc.Descendants("ConsignorTrader").Descendants().Where(el => el.Name != "TraderExciseNumber").Remove();
            }
            #endregion ConsignorTrader
            #region PlaceOfDispatchTrader
            if (xDoc.Descendants("PlaceOfDispatchTrader").Any())
            {
                // Only ReferenceOfTaxWarehouse survives under a PlaceOfDispatchTrader.
                xDoc.Descendants("PlaceOfDispatchTrader").Descendants().Where(el => el.Name != "ReferenceOfTaxWarehouse").Remove();
            }
            #endregion PlaceOfDispatchTrader

            #region BodyEad
            foreach (var BodyEad in xDoc.Descendants("BodyEad"))
            {
                BodyEad.Descendants().Where(el => 
                    el.Name == "BodyRecordUniqueReference" ||
                    el.Name == "QuantityUnit"
                ).Remove();


                foreach (var el in BodyEad.Descendants("Package"))
                {
                    el.Descendants().Where(p => 
                        p.Name == "ShippingMarks" && String.Equals(p.Value, "0", StringComparison.OrdinalIgnoreCase)
                    ).Remove();
                }
            }
            #endregion BodyEad

            #region Rename tag
            // Renaming leaves the tree structure unchanged, so this lazy loop needs no ToList.
            // Weights equal to 0 were already removed by the base class before this rename.
            foreach (var el in  xDoc.Descendants("GrossWeight"))
            {
                el.Name = "GrossMass";
            }

            foreach (var el in xDoc.Descendants("NetWeight"))
            {
                el.Name = "NetMass";
            }

            // Matches ExciseMovementEadType wherever it sits in the document.
            foreach (var el in xDoc.Descendants("ExciseMovementEadType").ToList())
                el.Name = "ExciseMovementEaad";

            #endregion Rename tag

            #region MAJ du tag racine

            // This must be the last step: Element(GetSchemaId()) needs the original unqualified
            // root, and the Elements call throws if it is absent.
            xDoc.Root.ReplaceWith(new XElement("DFRCD815A", new XElement("Body", new XElement("SubmittedDraftOfEad", xDoc.Element(GetSchemaId()).Elements().Select(el => el)))));

            #endregion

        }

        public override XNamespace GetNamespace()
        {
			return "http://gamma.douane.finances.gouv.fr/v3/dfr/dfr815";
        }

        public override string GetSchemaId() => "MFR815";

        public override XmlReader GetSchemaXSD() => XmlReader.Create(AppDomain.CurrentDomain.BaseDirectory + @"\XSD\DAE\dfr\DFR815.xsd");

    }

}
