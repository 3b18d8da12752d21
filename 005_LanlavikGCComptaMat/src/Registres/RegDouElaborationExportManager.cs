/*
 * Prepares the export of a customs register of elaboration processes into an Excel template. The
 * constructor sets the template path and registers one handler per field: RegBindings handlers
 * read the register object, taking identity fields and the declaration period from EnTete and the
 * opening stock from Source itself, while ItBindings handlers read one line. Most handlers copy a
 * field unchanged and set its DataTypeEnum. The four entry and exit quantity handlers copy their
 * field only when the line's Sens and derived-product data match; otherwise they set the type
 * alone and leave Value as they received it.
 */
using System;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Reporting.Windows.OpenXml;

namespace Lanlavik.GC.ComptaMat.Registres
{
    public class RegDouElaborationExportManager : RegistreExportManager<RegDouElaborationXML, RegLigneDouElaXML>
    {
        /// <summary>
        /// Only the file name is stored; the constructor adds the prefix.
        /// </summary>
        private const string templateFile = "Douanes_Livre_de_processus_elaborations.xltx";

        public RegDouElaborationExportManager()
        {
            // Gives "ModelesRegistres.Douanes_Livre_de_processus_elaborations.xltx", joined with a
            // single dot.
            TemplatePath = string.Concat( "ModelesRegistres.", templateFile );

            //Gestion des entetes
            RegBindings.Add( "Reg.EnTete.Entreprise",
                eventargs =>
                {
                    // These five header handlers read through Source.EnTete and pass each value
                    // through as a String, so EnTete must be set on the register object.
                    eventargs.Value = eventargs.Source.EnTete.Entreprise;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            RegBindings.Add( "Reg.EnTete.NIF",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.EnTete.NIF;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            RegBindings.Add( "Reg.EnTete.CAE",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.EnTete.CAE;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            RegBindings.Add( "Reg.EnTete.Titre",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.EnTete.Titre;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            RegBindings.Add( "Reg.EnTete.Declaration",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.EnTete.Declaration;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            RegBindings.Add( "Reg.Elab.Declaration.Debut",
                eventargs =>
                {
                    // The start and end of the declaration period come from EnTete and are tagged
                    // Date so they keep their date type.
                    eventargs.Value = eventargs.Source.EnTete.DateDebutDeclaration;
                    eventargs.ValueType = DataTypeEnum.Date;
                } );
            RegBindings.Add( "Reg.Elab.Declaration.Fin",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.EnTete.DateFinDeclaration;
                    eventargs.ValueType = DataTypeEnum.Date;
                } );
            RegBindings.Add( "Reg.Elab.StockIni.Litres",
                eventargs =>
                {
                    // The opening stock is read from Source directly, not from EnTete: one value
                    // in litres and one in alcohol volume, both tagged Int.
                    eventargs.Value = eventargs.Source.StockLitreIni;
                    eventargs.ValueType = DataTypeEnum.Int;
                } );
            RegBindings.Add( "Reg.Elab.StockIni.VolumeAlcool",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.StockVolAlcoolIni;
                    eventargs.ValueType = DataTypeEnum.Int;
                } );

            //Gestion des items
            ItBindings.Add( "It.Elab.Ordre",
                eventargs =>
                {
                    // From here on, handlers receive a line object as Source.
                    eventargs.Value = eventargs.Source.Ordre;
                    eventargs.ValueType = DataTypeEnum.Int;
                } );
            ItBindings.Add( "It.Elab.DateDeclaration",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.DateDeclaration;
                    eventargs.ValueType = DataTypeEnum.Date;
                } );
            ItBindings.Add( "It.Elab.TypeMvt",
                eventargs =>
                {
                    // The key says TypeMvt while the property is TypeMouvement; it is the key
                    // string, not the property name, that names this binding.
                    eventargs.Value = eventargs.Source.TypeMouvement;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.Elab.Produit",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.Produit;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.Elab.Couleur",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.Couleur;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.Elab.Degre",
                eventargs =>
                {
                    // Degre is tagged Int.
                    eventargs.Value = eventargs.Source.Degre;
                    eventargs.ValueType = DataTypeEnum.Int;
                } );
            ItBindings.Add( "It.Elab.Entree.Raisin",
                eventargs =>
                {
                    // Grape entry is filled only for lines whose Sens is NonStatExpDouane and
                    // whose ProduitDerive is MarcDeRaisin; for any other line this handler sets
                    // only ValueType and does not touch Value.
                    if( eventargs.Source.Sens == ParametreCst.MvtComptaMatSens.NonStatExpDouane
                        && eventargs.Source.ProduitDerive == ParametreCst.ProduitDerive.MarcDeRaisin )
                    {
                        eventargs.Value = eventargs.Source.EntreeRaisin;
                    }
                    eventargs.ValueType = DataTypeEnum.Int;
                } );
            ItBindings.Add( "It.Elab.Entree.Mout",
                eventargs =>
                {
                    // Same Sens test as the grape entry, but it requires ProduitDerive to be
                    // MoutDeRaisin and copies EntreeMout instead.
                    if( eventargs.Source.Sens == ParametreCst.MvtComptaMatSens.NonStatExpDouane
                        && eventargs.Source.ProduitDerive == ParametreCst.ProduitDerive.MoutDeRaisin )
                    {
                        eventargs.Value = eventargs.Source.EntreeMout;
                    }
                    eventargs.ValueType = DataTypeEnum.Int;
                } );
            ItBindings.Add( "It.Elab.Sortie.SousProduit",
                eventargs =>
                {
                    // For StatExp lines, the two exit handlers split on ProduitDeriveId: non-null
                    // fills this by-product column from SortieSousProd, null fills the litres
                    // column below. Because the null tests are complementary, a StatExp line gets
                    // a value in exactly one of them. Note that this test uses ProduitDeriveId,
                    // while the entry handlers test ProduitDerive.
                    if( eventargs.Source.Sens == ParametreCst.MvtComptaMatSens.StatExp
                        && eventargs.Source.ProduitDeriveId != null )
                    {
                        eventargs.Value = eventargs.Source.SortieSousProd;
                    }
                    eventargs.ValueType = DataTypeEnum.Int;
                } );
            ItBindings.Add( "It.Elab.Sortie.Litres",
                eventargs =>
                {
                    // Example: a line with Sens StatExp and ProduitDeriveId null gets SortieLitre
                    // here, and the by-product handler above leaves its Value untouched.
                    if( eventargs.Source.Sens == ParametreCst.MvtComptaMatSens.StatExp
                        && eventargs.Source.ProduitDeriveId == null )
                    {
                        eventargs.Value = eventargs.Source.SortieLitre;
                    }
                    eventargs.ValueType = DataTypeEnum.Int;
                } );
            ItBindings.Add( "It.Elab.Observation",
                eventargs =>
                {
                    // Observation is copied unconditionally as a String.
                    eventargs.Value = eventargs.Source.Observation;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
        }
    }
}
