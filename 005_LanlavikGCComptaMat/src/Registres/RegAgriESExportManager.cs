/*
 * Configures an Excel template (.xltx) export of a wine entries-and-exits register by giving the
 * generic RegistreExportManager base a template name and two tables of value bindings. All setup
 * happens in the constructor, so the template path and every binding exist before any inherited
 * method can run on the instance. Header bindings read from the register as a whole, meaning its
 * EnTete block and its opening figures. Item bindings read one register line at a time. Each
 * binding is a lambda that copies one property into the event arguments' Value and tags it with a
 * DataTypeEnum type.
 */
#region

using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.Reporting.Windows.OpenXml;

#endregion

namespace Lanlavik.GC.ComptaMat.Registres
{
    /// <summary>
    /// The generic arguments fix the two source types. The header lambdas below reach into
    /// RegAgriESXML members such as EnTete, and the item lambdas reach into RegLigneAgriESXML
    /// members.
    /// </summary>
    public class RegAgriESExportManager : RegistreExportManager<RegAgriESXML, RegLigneAgriESXML>
    {
        #region Constantes

        private const string templateFile = "Agriculture_Livre_des_entrees_sorties_de_vin.xltx";

        #endregion

        public RegAgriESExportManager()
        {
            // The dotted name ends with the same file name held in templateFile. Renaming the
            // template means changing both so they keep matching.
            TemplatePath = "ModelesRegistres.Agriculture_Livre_des_entrees_sorties_de_vin.xltx";

            #region Elements
            // Each header binding copies one EnTete property unchanged and tags it String, so
            // identifiers such as NIF and CAE are handed over as text rather than numbers.
            RegBindings.Add("Reg.EnTete.Entreprise", eventargs => { eventargs.Value = eventargs.Source.EnTete.Entreprise; eventargs.ValueType = DataTypeEnum.String; });
            RegBindings.Add("Reg.EnTete.NIF", eventargs => { eventargs.Value = eventargs.Source.EnTete.NIF; eventargs.ValueType = DataTypeEnum.String; });
            RegBindings.Add("Reg.EnTete.CAE", eventargs => { eventargs.Value = eventargs.Source.EnTete.CAE; eventargs.ValueType = DataTypeEnum.String; });
            RegBindings.Add("Reg.EnTete.Titre", eventargs => { eventargs.Value = eventargs.Source.EnTete.Titre; eventargs.ValueType = DataTypeEnum.String; });
            RegBindings.Add("Reg.EnTete.Declaration", eventargs => { eventargs.Value = eventargs.Source.EnTete.Declaration; eventargs.ValueType = DataTypeEnum.String; });

            // The declaration period bounds also come from EnTete, but they use Reg.ES keys rather
            // than Reg.EnTete keys. They are tagged DateTime, not String.
            RegBindings.Add("Reg.ES.Declaration.Debut", eventargs => { eventargs.Value = eventargs.Source.EnTete.DateDebutDeclaration; eventargs.ValueType = DataTypeEnum.DateTime; });
            RegBindings.Add("Reg.ES.Declaration.Fin", eventargs => { eventargs.Value = eventargs.Source.EnTete.DateFinDeclaration; eventargs.ValueType = DataTypeEnum.DateTime; });


            // These are the opening figures: one per product and colour, plus AutreProduitIni,
            // each tagged Decimal. Each key ends with the name of the property it reads, for
            // example Reg.ES.MouRougeIni reads MouRougeIni.
            RegBindings.Add("Reg.ES.RaisinBlancIni", eventargs => { eventargs.Value = eventargs.Source.RaisinBlancIni; eventargs.ValueType = DataTypeEnum.Decimal; });
            RegBindings.Add("Reg.ES.RaisinRougeIni", eventargs => { eventargs.Value = eventargs.Source.RaisinRougeIni; eventargs.ValueType = DataTypeEnum.Decimal; });
            RegBindings.Add("Reg.ES.MoutBlancIni", eventargs => { eventargs.Value = eventargs.Source.MoutBlancIni; eventargs.ValueType = DataTypeEnum.Decimal; });
            RegBindings.Add("Reg.ES.MouRougeIni", eventargs => { eventargs.Value = eventargs.Source.MouRougeIni; eventargs.ValueType = DataTypeEnum.Decimal; });
            RegBindings.Add("Reg.ES.VinBlancIni", eventargs => { eventargs.Value = eventargs.Source.VinBlancIni; eventargs.ValueType = DataTypeEnum.Decimal; });
            RegBindings.Add("Reg.ES.VinRougeIni", eventargs => { eventargs.Value = eventargs.Source.VinRougeIni; eventargs.ValueType = DataTypeEnum.Decimal; });
            RegBindings.Add("Reg.ES.AutreProduitIni", eventargs => { eventargs.Value = eventargs.Source.AutreProduitIni; eventargs.ValueType = DataTypeEnum.Decimal; });
            #endregion

            #region Items

            // Item bindings take each register line as Source. Ordre is tagged Decimal, so it
            // travels as a number rather than as text.
            ItBindings.Add("It.ES.Ordre", eventargs => { eventargs.Value = eventargs.Source.Ordre; eventargs.ValueType = DataTypeEnum.Decimal; });
            ItBindings.Add("It.ES.DateDeclaration", eventargs => { eventargs.Value = eventargs.Source.DateDeclaration; eventargs.ValueType = DataTypeEnum.DateTime; });
            // The document, movement, origin and classification fields are plain strings copied
            // unchanged from the line.
            ItBindings.Add("It.ES.DocType", eventargs => { eventargs.Value = eventargs.Source.DocType; eventargs.ValueType = DataTypeEnum.String; });
            ItBindings.Add("It.ES.DocNumero", eventargs => { eventargs.Value = eventargs.Source.DocNumero; eventargs.ValueType = DataTypeEnum.String; });
            ItBindings.Add("It.ES.TypeMouvement", eventargs => { eventargs.Value = eventargs.Source.TypeMouvement; eventargs.ValueType = DataTypeEnum.String; });
            ItBindings.Add("It.ES.OrigineDestination", eventargs => { eventargs.Value = eventargs.Source.OrigineDestination; eventargs.ValueType = DataTypeEnum.String; });
            ItBindings.Add("It.ES.TypeFamille", eventargs => { eventargs.Value = eventargs.Source.TypeFamille; eventargs.ValueType = DataTypeEnum.String; });
            ItBindings.Add("It.ES.Zone", eventargs => { eventargs.Value = eventargs.Source.Zone; eventargs.ValueType = DataTypeEnum.String; });
            ItBindings.Add("It.ES.Produit", eventargs => { eventargs.Value = eventargs.Source.Produit; eventargs.ValueType = DataTypeEnum.String; });
            ItBindings.Add("It.ES.Cepage", eventargs => { eventargs.Value = eventargs.Source.Cepage; eventargs.ValueType = DataTypeEnum.String; });
            // Millesime is tagged String, not Decimal, so it is passed as text like the
            // descriptive fields above it.
            ItBindings.Add("It.ES.Millesime", eventargs => { eventargs.Value = eventargs.Source.Millesime; eventargs.ValueType = DataTypeEnum.String; });
            // These six quantity columns, one per product and colour, mirror the six
            // colour-specific opening figures in the header table. All of them are tagged Decimal.
            ItBindings.Add("It.ES.RaisinsBlanc", eventargs => { eventargs.Value = eventargs.Source.RaisinsBlanc; eventargs.ValueType = DataTypeEnum.Decimal; });
            ItBindings.Add("It.ES.RaisinsRouge", eventargs => { eventargs.Value = eventargs.Source.RaisinsRouge; eventargs.ValueType = DataTypeEnum.Decimal; });
            ItBindings.Add("It.ES.MoutsBlanc", eventargs => { eventargs.Value = eventargs.Source.MoutsBlanc; eventargs.ValueType = DataTypeEnum.Decimal; });
            ItBindings.Add("It.ES.MoutsRouge", eventargs => { eventargs.Value = eventargs.Source.MoutsRouge; eventargs.ValueType = DataTypeEnum.Decimal; });
            ItBindings.Add("It.ES.VinBlanc", eventargs => { eventargs.Value = eventargs.Source.VinBlanc; eventargs.ValueType = DataTypeEnum.Decimal; });
            ItBindings.Add("It.ES.VinRouge", eventargs => { eventargs.Value = eventargs.Source.VinRouge; eventargs.ValueType = DataTypeEnum.Decimal; });
            // The other-product entry is split into a String designation and a Decimal quantity.
            // Only the quantity has a matching opening figure, AutreProduitIni.
            ItBindings.Add("It.ES.AutreProduitDesignation", eventargs => { eventargs.Value = eventargs.Source.AutreProduitDesignation; eventargs.ValueType = DataTypeEnum.String; });
            ItBindings.Add("It.ES.AutreProduitQuantite", eventargs => { eventargs.Value = eventargs.Source.AutreProduitQuantite; eventargs.ValueType = DataTypeEnum.Decimal; });
            // Both degree values are tagged Decimal, like the quantities.
            ItBindings.Add("It.ES.DegreAcquis", eventargs => { eventargs.Value = eventargs.Source.DegreAcquis; eventargs.ValueType = DataTypeEnum.Decimal; });
            ItBindings.Add("It.ES.DegreTotal", eventargs => { eventargs.Value = eventargs.Source.DegreTotal; eventargs.ValueType = DataTypeEnum.Decimal; });
            // Lot, Cuve and Observation end the line table as String values copied unchanged.
            ItBindings.Add("It.ES.Lot", eventargs => { eventargs.Value = eventargs.Source.Lot; eventargs.ValueType = DataTypeEnum.String; });
            ItBindings.Add("It.ES.Cuve", eventargs => { eventargs.Value = eventargs.Source.Cuve; eventargs.ValueType = DataTypeEnum.String; });
            ItBindings.Add("It.ES.Observation", eventargs => { eventargs.Value = eventargs.Source.Observation; eventargs.ValueType = DataTypeEnum.String; });

            #endregion

        }
    }
}
