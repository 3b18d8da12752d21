/*
 * Prepares the export of an oenological-practices register into an Excel template. The constructor
 * sets the template path and registers a named handler for each field to export. RegBindings
 * handlers read header values through Source.EnTete, while ItBindings handlers read fields
 * straight from a line object. Each handler copies one field into eventargs.Value unchanged and
 * tags it with a DataTypeEnum so the value is written as text, a whole number or a date. Every
 * binding is unconditional, so every key gets its field's value for every source.
 */
using System;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.Reporting.Windows.OpenXml;

namespace Lanlavik.GC.ComptaMat.Registres
{
    public class RegAgriPratiqueOenologiqueExportManager : RegistreExportManager<RegAgriPratOenologiqueXML, RegLigneAgriPratOenologiqueXML>
    {
        /// <summary>
        /// Only the file name is stored here; the constructor adds the folder-like prefix. The
        /// .xltx extension is the Excel template format.
        /// </summary>
        private const string templateFile = "Agriculture_Livre_des_pratiques_oenologiques.xltx";

        /// <summary>
        /// All configuration happens in this constructor and the class declares no other members,
        /// so everything it adds to the base exporter is what is registered below.
        /// </summary>
        public RegAgriPratiqueOenologiqueExportManager()
        {
            // Joins the prefix and file name with a single dot, giving
            // "ModelesRegistres.Agriculture_Livre_des_pratiques_oenologiques.xltx"; no other
            // separator or path handling is applied.
            TemplatePath = string.Concat( "ModelesRegistres.", templateFile );

            //Gestion des entetes
            RegBindings.Add( "Reg.EnTete.Entreprise",
                eventargs =>
                {
                    // Header handlers dereference Source.EnTete, so the register object passed as
                    // Source must have its EnTete set before these run. Each header field is
                    // passed through as a String.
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
            //Gestion des items
            ItBindings.Add( "It.PO.Ordre",
                eventargs =>
                {
                    // Line handlers read properties directly on Source rather than through EnTete.
                    // Ordre is tagged Int so it is written as a number, not text.
                    eventargs.Value = eventargs.Source.Ordre;
                    eventargs.ValueType = DataTypeEnum.Int;
                } );
            ItBindings.Add( "It.PO.DateDeclaration",
                eventargs =>
                {
                    // Tagged Date rather than String so the declaration date keeps its date type
                    // in the output.
                    eventargs.Value = eventargs.Source.DateDeclaration;
                    eventargs.ValueType = DataTypeEnum.Date;
                } );
            ItBindings.Add( "It.PO.TypeMouvement",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.TypeMouvement;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.PO.Produit",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.Produit;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.PO.FourDestRaisonSociale",
                eventargs =>
                {
                    // The three Four* keys each copy the same-named property one-to-one as a
                    // String, with no combining or formatting.
                    eventargs.Value = eventargs.Source.FourDestRaisonSociale;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.PO.FourNifTvaAutre",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.FourNifTvaAutre;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.PO.FourDocument",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.FourDocument;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.PO.Lot",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.Lot;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.PO.QteEntree",
                eventargs =>
                {
                    // Entry and exit quantities are separate keys and both are copied
                    // unconditionally, so a line fills both columns with whatever its properties
                    // hold. Quantities are tagged Int, while the unit travels separately as text
                    // under QteUnite.
                    eventargs.Value = eventargs.Source.QteEntree;
                    eventargs.ValueType = DataTypeEnum.Int;
                } );
            ItBindings.Add( "It.PO.QteSortie",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.QteSortie;
                    eventargs.ValueType = DataTypeEnum.Int;
                } );
            ItBindings.Add( "It.PO.QteUnite",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.QteUnite;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.PO.TypeFamille",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.TypeFamille;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.PO.VinMoutDesignation",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.VinMoutDesignation;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.PO.VinMoutCuve",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.VinMoutCuve;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
            ItBindings.Add( "It.PO.VinMoutLitre",
                eventargs =>
                {
                    // The litre volume and the dose are both tagged Int, like the quantities
                    // above.
                    eventargs.Value = eventargs.Source.VinMoutLitre;
                    eventargs.ValueType = DataTypeEnum.Int;
                } );
            ItBindings.Add( "It.PO.Dose",
                eventargs =>
                {
                    eventargs.Value = eventargs.Source.Dose;
                    eventargs.ValueType = DataTypeEnum.Int;
                } );
            ItBindings.Add( "It.PO.Observation",
                eventargs =>
                {
                    // Observation is the last line binding and is passed through as free text.
                    eventargs.Value = eventargs.Source.Observation;
                    eventargs.ValueType = DataTypeEnum.String;
                } );
        }
    }
}
