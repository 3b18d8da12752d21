/*
 * Maps a raw-materials register and its lines onto named placeholders in an Excel template for
 * export. The constructor sets the template path and fills two binding tables inherited from
 * RegistreExportManager. RegBindings read from the register object; ItBindings read from one
 * register line at a time. Each binding is a lambda that copies one field from eventargs.Source
 * into eventargs.Value and sets ValueType to Text, Date or Number. The base type decides when
 * these lambdas are invoked.
 */
using System;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Reporting.Windows.OpenXml;

namespace Lanlavik.GC.ComptaMat.Registres
{
    /// <summary>
    /// Classe permet de lier les blocs XML avec les contrôles du template Excel
    /// </summary>
    public class RegDouMatierePremiereExportManager : RegistreExportManager<RegDouMatierePremiereXML, RegLigneDouMatPremXML>
    {
        /// <summary>
        /// Only the file name. The constructor adds a folder-style prefix to it to build
        /// TemplatePath.
        /// </summary>
        private const string templateFile = "Douanes_Livre_de_matieres_premieres.xltx";

        #region Constructeur

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public RegDouMatierePremiereExportManager()
        {
            // Yields "ModelesRegistres.Douanes_Livre_de_matieres_premieres.xltx", a dotted path
            // rather than a slash-separated one.
            TemplatePath = "ModelesRegistres." + templateFile;

            // Bindings sur entité de référence
            RegBindings.Add("Reg.EnTete.Entreprise", eventargs => { eventargs.Value = eventargs.Source.EnTete.Entreprise; eventargs.ValueType = DataTypeEnum.Text; });
            RegBindings.Add("Reg.EnTete.NIF", eventargs => { eventargs.Value = eventargs.Source.EnTete.NIF; eventargs.ValueType = DataTypeEnum.Text; });
            RegBindings.Add("Reg.EnTete.CAE", eventargs => { eventargs.Value = eventargs.Source.EnTete.CAE; eventargs.ValueType = DataTypeEnum.Text; });

            RegBindings.Add("Reg.EnTete.Titre", eventargs => { eventargs.Value = eventargs.Source.EnTete.Titre; eventargs.ValueType = DataTypeEnum.Text; });
            RegBindings.Add("Reg.EnTete.Declaration", eventargs => { eventargs.Value = eventargs.Source.EnTete.Declaration; eventargs.ValueType = DataTypeEnum.Text; });

            // The declaration period bounds are typed as Date so the cell receives a date rather
            // than text.
            RegBindings.Add("Reg.MP.Declaration.Debut", eventargs => { eventargs.Value = eventargs.Source.EnTete.DateDebutDeclaration; eventargs.ValueType = DataTypeEnum.Date; });
            RegBindings.Add("Reg.MP.Declaration.Fin", eventargs => { eventargs.Value = eventargs.Source.EnTete.DateFinDeclaration; eventargs.ValueType = DataTypeEnum.Date; });
            // Opening stocks are typed as Number, for grapes here and for must litres on the next
            // binding.
            RegBindings.Add("Reg.MP.StockIni.Raisin", eventargs => { eventargs.Value = eventargs.Source.StockRaisinIni; eventargs.ValueType = DataTypeEnum.Number; });
            RegBindings.Add("Reg.MP.StockIni.Mout", eventargs => { eventargs.Value = eventargs.Source.StockLitreMoutIni; eventargs.ValueType = DataTypeEnum.Number; });

            // From here on, Source is a single register line, and each key names a per-line
            // placeholder in the template.
            ItBindings.Add("It.MP.Ordre", eventargs => { eventargs.Value = eventargs.Source.Ordre; eventargs.ValueType = DataTypeEnum.Number; });
            ItBindings.Add("It.MP.DateDeclaration", eventargs => { eventargs.Value = eventargs.Source.DateDeclaration; eventargs.ValueType = DataTypeEnum.Date; });
            ItBindings.Add("It.MP.TypeMvt", eventargs => { eventargs.Value = eventargs.Source.TypeMouvement; eventargs.ValueType = DataTypeEnum.Text; });
            ItBindings.Add("It.MP.Produit", eventargs => { eventargs.Value = eventargs.Source.Produit; eventargs.ValueType = DataTypeEnum.Text; });
            ItBindings.Add("It.MP.Couleur", eventargs => { eventargs.Value = eventargs.Source.Couleur; eventargs.ValueType = DataTypeEnum.Text; });
            ItBindings.Add("It.MP.Cepage", eventargs => { eventargs.Value = eventargs.Source.Cepage; eventargs.ValueType = DataTypeEnum.Text; });
            ItBindings.Add("It.MP.Destination", eventargs => { eventargs.Value = eventargs.Source.Destination; eventargs.ValueType = DataTypeEnum.Text; });
            ItBindings.Add("It.MP.Fournisseur.Nom", eventargs => { eventargs.Value = eventargs.Source.FournisseurNom; eventargs.ValueType = DataTypeEnum.Text; });
            // The key says Id, but the value is the supplier's FourNifTvaAutre field.
            ItBindings.Add("It.MP.Fournisseur.Id", eventargs => { eventargs.Value = eventargs.Source.FourNifTvaAutre; eventargs.ValueType = DataTypeEnum.Text; });
            ItBindings.Add("It.MP.Doc.Type", eventargs => { eventargs.Value = eventargs.Source.DocType; eventargs.ValueType = DataTypeEnum.Text; });
            ItBindings.Add("It.MP.Doc.Num", eventargs => { eventargs.Value = eventargs.Source.DocNumero; eventargs.ValueType = DataTypeEnum.Text; });
            ItBindings.Add("It.MP.Degre", eventargs => { eventargs.Value = eventargs.Source.Degre; eventargs.ValueType = DataTypeEnum.Number; });
            // The four quantity bindings set Value only when the line's Sens and ProduitDerive
            // both match the column. Otherwise Value is left as the args already held it, while
            // ValueType is still set to Number. For example, an Entree line whose ProduitDerive is
            // Mout gets a value only in It.MP.Entree.Mout. The other three quantity columns get
            // nothing from their bindings.
            ItBindings.Add("It.MP.Entree.Raisin", eventargs => { if (eventargs.Source.Sens == ParametreCst.MvtComptaMatSens.Entree && eventargs.Source.ProduitDerive == ParametreCst.ProduitDerive.Raisin) { eventargs.Value = eventargs.Source.EntreeRaisin; } eventargs.ValueType = DataTypeEnum.Number; });
            ItBindings.Add("It.MP.Entree.Mout", eventargs => { if (eventargs.Source.Sens == ParametreCst.MvtComptaMatSens.Entree && eventargs.Source.ProduitDerive == ParametreCst.ProduitDerive.Mout) { eventargs.Value = eventargs.Source.EntreeMout; } eventargs.ValueType = DataTypeEnum.Number; });
            // These mirror the entry bindings: a line whose Sens is Sortie fills only the exit
            // column for its own ProduitDerive.
            ItBindings.Add("It.MP.Sortie.Raisin", eventargs => { if (eventargs.Source.Sens == ParametreCst.MvtComptaMatSens.Sortie && eventargs.Source.ProduitDerive == ParametreCst.ProduitDerive.Raisin) { eventargs.Value = eventargs.Source.SortieRaisin; } eventargs.ValueType = DataTypeEnum.Number; });
            ItBindings.Add("It.MP.Sortie.Mout", eventargs => { if (eventargs.Source.Sens == ParametreCst.MvtComptaMatSens.Sortie && eventargs.Source.ProduitDerive == ParametreCst.ProduitDerive.Mout) { eventargs.Value = eventargs.Source.SortieMout; } eventargs.ValueType = DataTypeEnum.Number; });
            // The tank and remark fields close the line bindings and are passed through as text.
            ItBindings.Add("It.MP.Cuve", eventargs => { eventargs.Value = eventargs.Source.Cuve; eventargs.ValueType = DataTypeEnum.Text; });
            ItBindings.Add("It.MP.Observation", eventargs => { eventargs.Value = eventargs.Source.Observation; eventargs.ValueType = DataTypeEnum.Text; });
        }

        #endregion
    }
}
