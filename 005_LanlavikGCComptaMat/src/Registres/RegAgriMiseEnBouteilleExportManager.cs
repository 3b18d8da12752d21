/*
 * Builds the bindings for exporting a bottling register into an .xltx spreadsheet template. The
 * constructor sets the template path and then fills two maps keyed by strings. RegBindings holds
 * entries prefixed "Reg." that read the register-level source: its EnTete header and its opening
 * quantities. ItBindings holds entries prefixed "It." that read fields of a line source. Each
 * binding is a lambda that puts the field into eventargs.Value and tags it with a DataTypeEnum.
 * How the maps are consumed is left to RegistreExportManager.
 */
namespace Lanlavik.GC.ComptaMat.Registres
{
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.Reporting.Windows.OpenXml;

    public class RegAgriMiseEnBouteilleExportManager : RegistreExportManager<RegAgriMiseEnBouteilleXML, RegLigneAgriMiseEnBouteilleXML>
    {
        /// <summary>
        /// The bare file name is kept apart so the constructor can prefix it with the folder
        /// segment.
        /// </summary>
        private const string templateFile = "Agriculture_Livre_des_mises_en_bouteilles.xltx";

        public RegAgriMiseEnBouteilleExportManager()
        {
            // The folder and file are joined with a dot, not a path separator, giving
            // "ModelesRegistres.Agriculture_Livre_des_mises_en_bouteilles.xltx".
            TemplatePath = "ModelesRegistres." + templateFile;

            // Keys are plain strings, so the compiler checks them against nothing. Editing a key
            // changes the name the binding answers to, while the field it reads stays the same.
            RegBindings.Add("Reg.EnTete.Entreprise", eventargs => //0
            {
                eventargs.Value = eventargs.Source.EnTete.Entreprise;
                eventargs.ValueType = DataTypeEnum.String;
            });
            RegBindings.Add("Reg.EnTete.NIF", eventargs => //1
            {
                eventargs.Value = eventargs.Source.EnTete.NIF;
                eventargs.ValueType = DataTypeEnum.String;
            });
            RegBindings.Add("Reg.EnTete.CAE", eventargs => //2
            {
                eventargs.Value = eventargs.Source.EnTete.CAE;
                eventargs.ValueType = DataTypeEnum.String;
            });
            RegBindings.Add("Reg.EnTete.Titre", eventargs => //3
            {
                eventargs.Value = eventargs.Source.EnTete.Titre;
                eventargs.ValueType = DataTypeEnum.String;
            });
            RegBindings.Add("Reg.EnTete.Declaration", eventargs => //4
            {
                eventargs.Value = eventargs.Source.EnTete.Declaration;
                eventargs.ValueType = DataTypeEnum.String;
            });
            // The key names and the fields read differ here: "Debut"/"Fin" read
            // DateDebutDeclaration/DateFinDeclaration. The declaration period therefore comes from
            // the header, not from the register object itself.
            RegBindings.Add("Reg.MEB.Declaration.Debut", eventargs => //5
            {
                eventargs.Value = eventargs.Source.EnTete.DateDebutDeclaration;
                eventargs.ValueType = DataTypeEnum.Date;
            });
            RegBindings.Add("Reg.MEB.Declaration.Fin", eventargs => //6
            {
                eventargs.Value = eventargs.Source.EnTete.DateFinDeclaration;
                eventargs.ValueType = DataTypeEnum.Date;
            });
            // "QuantiteIni" reads QteVolumeIni, the opening volume, which sits directly on the
            // source object rather than under EnTete.
            RegBindings.Add("Reg.MEB.QuantiteIni", eventargs => //7
            {
                eventargs.Value = eventargs.Source.QteVolumeIni;
                eventargs.ValueType = DataTypeEnum.Decimal;
            });
            // The opening bottle/packaging count is tagged Decimal, the same type as the volume,
            // not as a separate integer type.
            RegBindings.Add("Reg.MEB.NbBouteilleEmballageIni", eventargs => //8
            {
                eventargs.Value = eventargs.Source.NbBouteilleEmballageIni;
                eventargs.ValueType = DataTypeEnum.Decimal;
            });
            // Line bindings start their own numbering at 0, independent of the register bindings
            // above. Each lambda reads only its own eventargs.Source.
            ItBindings.Add("It.MEB.Ordre", eventargs => //0
            {
                // The line's order value is tagged Decimal, so it is typed as a number rather than
                // as text.
                eventargs.Value = eventargs.Source.Ordre;
                eventargs.ValueType = DataTypeEnum.Decimal;
            });
            ItBindings.Add("It.MEB.DateDeclaration", eventargs => //1
            {
                eventargs.Value = eventargs.Source.DateDeclaration;
                eventargs.ValueType = DataTypeEnum.Date;
            });
            ItBindings.Add("It.MEB.DocType", eventargs => //2
            {
                eventargs.Value = eventargs.Source.DocType;
                eventargs.ValueType = DataTypeEnum.String;
            });
            ItBindings.Add("It.MEB.DocNumero", eventargs => //3
            {
                eventargs.Value = eventargs.Source.DocNumero;
                eventargs.ValueType = DataTypeEnum.String;
            });
            ItBindings.Add("It.MEB.DocDAA", eventargs => //4
            {
                eventargs.Value = eventargs.Source.DocDAA;
                eventargs.ValueType = DataTypeEnum.String;
            });
            ItBindings.Add("It.MEB.TypeMouvement", eventargs => //5
            {
                eventargs.Value = eventargs.Source.TypeMouvement;
                eventargs.ValueType = DataTypeEnum.String;
            });
            ItBindings.Add("It.MEB.OrigineDestination", eventargs => //6
            {
                eventargs.Value = eventargs.Source.OrigineDestination;
                eventargs.ValueType = DataTypeEnum.String;
            });
            ItBindings.Add("It.MEB.Produit", eventargs => //7
            {
                eventargs.Value = eventargs.Source.Produit;
                eventargs.ValueType = DataTypeEnum.String;
            });
            ItBindings.Add("It.MEB.Cepage", eventargs => //8
            {
                eventargs.Value = eventargs.Source.Cepage;
                eventargs.ValueType = DataTypeEnum.String;
            });
            ItBindings.Add("It.MEB.TypeFamille", eventargs => //9
            {
                eventargs.Value = eventargs.Source.TypeFamille;
                eventargs.ValueType = DataTypeEnum.String;
            });
            ItBindings.Add("It.MEB.Zone", eventargs => //10
            {
                eventargs.Value = eventargs.Source.Zone;
                eventargs.ValueType = DataTypeEnum.String;
            });
            ItBindings.Add("It.MEB.Couleur", eventargs => //11
            {
                eventargs.Value = eventargs.Source.Couleur;
                eventargs.ValueType = DataTypeEnum.String;
            });
            // The vintage is tagged String, so it stays as text even when it looks like a year.
            ItBindings.Add("It.MEB.Millesime", eventargs => //12
            {
                eventargs.Value = eventargs.Source.Millesime;
                eventargs.ValueType = DataTypeEnum.String;
            });
            // DegreAcquis and DegreTotal, the next binding, are both tagged Decimal, so fractional
            // values are typed as numbers.
            ItBindings.Add("It.MEB.DegreAcquis", eventargs => //13
            {
                eventargs.Value = eventargs.Source.DegreAcquis;
                eventargs.ValueType = DataTypeEnum.Decimal;
            });
            ItBindings.Add("It.MEB.DegreTotal", eventargs => //14
            {
                eventargs.Value = eventargs.Source.DegreTotal;
                eventargs.ValueType = DataTypeEnum.Decimal;
            });
            ItBindings.Add("It.MEB.Cuve", eventargs => //15
            {
                eventargs.Value = eventargs.Source.Cuve;
                eventargs.ValueType = DataTypeEnum.String;
            });
            // The key says "Quantite" but the field read is QteEnVolume, so this column holds the
            // line's volume, not its bottle count.
            ItBindings.Add("It.MEB.Quantite", eventargs => //16
            {
                eventargs.Value = eventargs.Source.QteEnVolume;
                eventargs.ValueType = DataTypeEnum.Decimal;
            });
            // The bottle/packaging count for the line is paired with CapaciteUnitaire in the next
            // binding; both are tagged Decimal.
            ItBindings.Add("It.MEB.NombreBoutEmb", eventargs => //17
            {
                eventargs.Value = eventargs.Source.NombreBoutEmb;
                eventargs.ValueType = DataTypeEnum.Decimal;
            });
            ItBindings.Add("It.MEB.CapaciteUnitaire", eventargs => //18
            {
                eventargs.Value = eventargs.Source.CapaciteUnitaire;
                eventargs.ValueType = DataTypeEnum.Decimal;
            });
            ItBindings.Add("It.MEB.Cuvee", eventargs => //19
            {
                eventargs.Value = eventargs.Source.Cuvee;
                eventargs.ValueType = DataTypeEnum.String;
            });
            ItBindings.Add("It.MEB.Lot", eventargs => //20
            {
                eventargs.Value = eventargs.Source.Lot;
                eventargs.ValueType = DataTypeEnum.String;
            });
            // This is the last line binding (index 21). A column added to the line export needs a
            // new ItBindings entry with a key not used before.
            ItBindings.Add("It.MEB.Observation", eventargs => //21
            {
                eventargs.Value = eventargs.Source.Observation;
                eventargs.ValueType = DataTypeEnum.String;
            });
        }
    }
}
