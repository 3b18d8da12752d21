/*
 * Sets up the export of the finished products register to an Excel workbook built from an embedded
 * template. The constructor picks the template resource name and fills two lookup tables that the
 * base class's Print consults while the workbook writer runs. The header table reads from the
 * register object, and the line table reads from each entry of its LigneDeclaration list. The base
 * handlers reset the value to null before calling a binding, so a binding that assigns nothing
 * leaves its cell blank.
 */
using System;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.Reporting.Windows.OpenXml;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.Data;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Registres
{
    /// <summary>
    /// Classe d'export du livre des produits finis
    /// </summary>
    public class RegDouProduitFiniExportManager : RegistreExportManager<RegDouProduitFiniXML, RegLigneDouProdFiniXML>
    {
        #region Private Constantes

        //Le fichier utilisé en tant que template pour l'export
        private const string templateFile = "Douanes_Livre_de_produits_finis.xltx";

        #endregion Private Constantes

        #region Constructeur

        /// <summary>
        /// Constructeur de la classe d'export du livre des produits finis
        /// </summary>
        public RegDouProduitFiniExportManager() : base()
        {
            //On definit le chemin vers le template
            TemplatePath = "ModelesRegistres." + templateFile;

            #region Colonnes de données en entête

            // Header bindings start here. Each key must match a tag in the template, because the
            // base handler ignores keys it does not find. Each lambda sets both the value and its
            // data type. A duplicate key would make Dictionary.Add throw when the manager is
            // constructed.
            RegBindings.Add("Reg.EnTete.Entreprise", (eventargs) => { eventargs.Value = eventargs.Source.EnTete.Entreprise; eventargs.ValueType = DataTypeEnum.String; });

            RegBindings.Add("Reg.EnTete.NIF", (eventargs) => { eventargs.Value = eventargs.Source.EnTete.NIF; eventargs.ValueType = DataTypeEnum.String; });

            RegBindings.Add("Reg.EnTete.CAE", (eventargs) => { eventargs.Value = eventargs.Source.EnTete.CAE; eventargs.ValueType = DataTypeEnum.String; });

            RegBindings.Add("Reg.EnTete.Titre", (eventargs) => { eventargs.Value = eventargs.Source.EnTete.Titre; eventargs.ValueType = DataTypeEnum.String; });

            RegBindings.Add("Reg.EnTete.Declaration", (eventargs) => { eventargs.Value = eventargs.Source.EnTete.Declaration; eventargs.ValueType = DataTypeEnum.String; });

            // The declaration period bounds are typed Date rather than String, so the writer can
            // treat them as dates instead of text.
            RegBindings.Add("Reg.PF.Declaration.Debut", (eventargs) => { eventargs.Value = eventargs.Source.EnTete.DateDebutDeclaration; eventargs.ValueType = DataTypeEnum.Date; });

            RegBindings.Add("Reg.PF.Declaration.Fin", (eventargs) => { eventargs.Value = eventargs.Source.EnTete.DateFinDeclaration; eventargs.ValueType = DataTypeEnum.Date; });

            // The opening stock in litres and in alcohol volume are typed Decimal, like the
            // per-line quantities below.
            RegBindings.Add("Reg.PF.StockIni.Litres", (eventargs) => { eventargs.Value = eventargs.Source.StockLitreIni; eventargs.ValueType = DataTypeEnum.Decimal; });

            RegBindings.Add("Reg.PF.StockIni.VolumeAlcool", (eventargs) => { eventargs.Value = eventargs.Source.StockVolAlcoolIni; eventargs.ValueType = DataTypeEnum.Decimal; });

            #endregion Colonnes de données en entête

            #region Colonnes de données des lignes

            // Line bindings start here. The writer calls each one once per entry of
            // LigneDeclaration. Ordre is typed Decimal rather than String.
            ItBindings.Add("It.PF.Ordre", (eventargs) => { eventargs.Value = eventargs.Source.Ordre; eventargs.ValueType = DataTypeEnum.Decimal; });

            ItBindings.Add("It.PF.DateDeclaration", (eventargs) => { eventargs.Value = eventargs.Source.DateDeclaration; eventargs.ValueType = DataTypeEnum.Date; });

            ItBindings.Add("It.PF.TypeMvt", (eventargs) => { eventargs.Value = eventargs.Source.TypeMouvement; eventargs.ValueType = DataTypeEnum.String; });

            // The four Tiers keys and the Tiers.Id key map to the FourDest properties of the line;
            // Tiers.Id reads FourDestNifTvaAutre.
            ItBindings.Add("It.PF.Tiers.RaisonSociale", (eventargs) => { eventargs.Value = eventargs.Source.FourDestRaisonSociale; eventargs.ValueType = DataTypeEnum.String; });

            ItBindings.Add("It.PF.Tiers.Type", (eventargs) => { eventargs.Value = eventargs.Source.FourDestType; eventargs.ValueType = DataTypeEnum.String; });

            ItBindings.Add("It.PF.Tiers.Regime", (eventargs) => { eventargs.Value = eventargs.Source.FourDestRegime; eventargs.ValueType = DataTypeEnum.String; });

            ItBindings.Add("It.PF.Tiers.Id", (eventargs) => { eventargs.Value = eventargs.Source.FourDestNifTvaAutre; eventargs.ValueType = DataTypeEnum.String; });

            ItBindings.Add("It.PF.Tiers.CAE", (eventargs) => { eventargs.Value = eventargs.Source.FourDestCAE; eventargs.ValueType = DataTypeEnum.String; });

            ItBindings.Add("It.PF.Document.Commercial", (eventargs) => { eventargs.Value = eventargs.Source.DocCommercial; eventargs.ValueType = DataTypeEnum.String; });

            ItBindings.Add("It.PF.Document.Reference",
                           (eventargs) => { eventargs.Value = eventargs.Source.DocReference; eventargs.ValueType = DataTypeEnum.String; });

            ItBindings.Add("It.PF.Document.CRA", (eventargs) => { eventargs.Value = eventargs.Source.DocCRA; eventargs.ValueType = DataTypeEnum.String; });

            ItBindings.Add("It.PF.TypeFamilleProduit", (eventargs) => { eventargs.Value = eventargs.Source.FamilleProduit; eventargs.ValueType = DataTypeEnum.String; });

            ItBindings.Add("It.PF.Produit", (eventargs) => { eventargs.Value = eventargs.Source.Produit; eventargs.ValueType = DataTypeEnum.String; });

            ItBindings.Add("It.PF.Couleur", (eventargs) => { eventargs.Value = eventargs.Source.Couleur; eventargs.ValueType = DataTypeEnum.String; });

            // The entry columns are filled only when Sens is Entree. Otherwise Value stays at the
            // null set by the base handler, while ValueType is still Decimal. For example, a line
            // whose Sens is Sortie gets blank entry litres and degree cells.
            ItBindings.Add("It.PF.Entree.Litres", (eventargs) => { if (eventargs.Source.Sens == ParametreCst.MvtComptaMatSens.Entree) eventargs.Value = eventargs.Source.EntreeLitre; eventargs.ValueType = DataTypeEnum.Decimal; });

            // The degree uses the same Sens test as the litres, so both entry cells of a line are
            // either filled or blank together.
            ItBindings.Add("It.PF.Entree.Degre", (eventargs) => { if (eventargs.Source.Sens == ParametreCst.MvtComptaMatSens.Entree) eventargs.Value = eventargs.Source.EntreeDegre; eventargs.ValueType = DataTypeEnum.Decimal; });

            // This mirrors the entry columns: the exit quantities appear only when Sens is Sortie.
            // A line therefore shows either entry or exit figures, never both.
            ItBindings.Add("It.PF.Sortie.Litres", (eventargs) => { if (eventargs.Source.Sens == ParametreCst.MvtComptaMatSens.Sortie) eventargs.Value = eventargs.Source.SortieLitre; eventargs.ValueType = DataTypeEnum.Decimal; });

            // A line whose Sens is neither Entree nor Sortie leaves all four quantity cells blank.
            ItBindings.Add("It.PF.Sortie.Degre", (eventargs) => { if (eventargs.Source.Sens == ParametreCst.MvtComptaMatSens.Sortie) eventargs.Value = eventargs.Source.SortieDegre; eventargs.ValueType = DataTypeEnum.Decimal; });

            ItBindings.Add("It.PF.Lot", (eventargs) => { eventargs.Value = eventargs.Source.Lot; eventargs.ValueType = DataTypeEnum.String; });

            // Observations is the last line binding and is mapped as plain text, like the lot
            // number above.
            ItBindings.Add("It.PF.Observations", (eventargs) => { eventargs.Value = eventargs.Source.Observation; eventargs.ValueType = DataTypeEnum.String; });

            #endregion Colonnes de données des lignes
        }

        #endregion Constructeur
    }
}
