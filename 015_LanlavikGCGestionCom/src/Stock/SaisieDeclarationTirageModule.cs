/*
 * Drives the entry screen for a fin-de-tirage declaration: the module works on a
 * DeclarationTirageUI item shown through DeclarationTirageUIView and adds an item as soon as it is
 * built. Its one command, ImprimerDeclarationTirageCommand, reads the current item's TypeEdition.
 * In Generation mode it checks the fiscal entity id and both dates, then prints through
 * ImpressionDeclarationTirage. In any other mode it copies a PDF found under the application's
 * interop folder into an export folder and opens the copy. Four overrides give the right codes for
 * creating, changing, deleting and viewing the declaration.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System;
using System.CodeDom.Compiler;
using System.IO;
using Lanlavik.Progiciel;

namespace Lanlavik.GC.GestionCom.Stock
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    /// <include file='SaisieDeclarationTirageModule.xml' path='doc/class[@name="SaisieDeclarationTirageModule"]/member[@name="M"]/*' />

    public class SaisieDeclarationTirageModule : UIItemModuleGC<DeclarationTirageUI, Lanlavik.GC.GestionCom.Stock.SaisieDeclarationTirage.DeclarationTirageUIView>
    {
        #region Constructeur
        /// <include file='SaisieDeclarationTirageModule.xml' path='doc/class[@name="SaisieDeclarationTirageModule"]/member[@name=".ctor"]/*' />
        public SaisieDeclarationTirageModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // Runs after the base constructor, which receives NotNotifyEditing, so the module
            // starts with an item added through its manager.
            this.Manager.Add();
        }
        #endregion

        #region Propriétés

        /// <include file='SaisieDeclarationTirageModule.xml' path='doc/class[@name="SaisieDeclarationTirageModule"]/member[@name="M"]/*' />
        public ViewCommand ImprimerDeclarationTirageCommand
        {
            // Reads the command registered by the static ImprimerDeclarationTirageCommandProperty,
            // whose handler is ImprimerDeclarationTirageCommandProperty_Execute.
            get { return this.GetValue(ImprimerDeclarationTirageCommandProperty); }
        }
        #endregion

        #region Gestions - ViewCommand
        /// <summary>
        /// Impression de la déclaration de fin de tirage.
        /// </summary>        
        public static readonly ViewCommandProperty<SaisieDeclarationTirageModule> ImprimerDeclarationTirageCommandProperty =
            new ViewCommandProperty<SaisieDeclarationTirageModule>("ImprimerDeclarationTirageCommand", ImprimerDeclarationTirageCommandProperty_Execute);

        private static void ImprimerDeclarationTirageCommandProperty_Execute(Object sender, ViewCommandExecutedEventArgs<SaisieDeclarationTirageModule> e)
        {
            // Any TypeEdition other than Generation takes the PDF copy branch.
            if (e.EntityView.CurrentItem.TypeEdition == StockCst.TypeEditionDeclarationFinTirageEnum.Generation)
            {
                // Unlike the date check below, no return follows this report, so the date check
                // and the print call still run afterwards unless reporting itself stops the
                // method.
                if (GuidHelper.IsNullOrEmpty(e.EntityView.CurrentItem.EntrFiscId))
                {
                    e.EntityView.CheckBusinessError(
                        Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.ImpressionDeclarationFinDeTirage.ErreurEntrFisc,
                        Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.ImpressionDeclarationFinDeTirage.ErreurEntrFisc);
                }
                // An empty start or end date is reported as a business error and nothing is printed.
                if (!e.EntityView.CurrentItem.DateDebut.HasValue || !e.EntityView.CurrentItem.DateFin.HasValue)
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire, BusinessErrorResCommon.ErreursCommunes.DateObligatoire);
                    return;
                }
                // The using block disposes the printer object once Imprimer returns or throws.
                using (ImpressionDeclarationTirage impression = new ImpressionDeclarationTirage())
                {
                    // Both Value reads are reached only after the HasValue check above; the print
                    // result is handed to CheckBusinessResult.
                    e.EntityView.CheckBusinessResult(impression.Imprimer(e.EntityView.CurrentItem.EntrFiscId, e.EntityView.CurrentItem.DateDebut.Value, e.EntityView.CurrentItem.DateFin.Value));
                }
            }
            else
            {
                // The current application must be a GCApplication: otherwise the as cast gives
                // null and reading InteropPath throws NullReferenceException.
                string dirInterop = ((Lanlavik.Progiciel.Windows.Application.Current as GCApplication).InteropPath);
                string dirExport = ImpressionDeclarationTirageRules.DonnerCheminExport(dirInterop);
                // Though named as a folder, this path is tested with File.Exists and used as the
                // copy source.
                string dirPDF =ImpressionDeclarationTirageRules.DonnerCheminPdf(dirInterop);
                // Destination file: the export folder joined with the generated PDF name.
                string pathPDF = Path.Combine(dirExport, ImpressionDeclarationTirageRules.GenererNomPdf());

                if (File.Exists(dirPDF) && Directory.Exists(dirExport))
                {
                    try
                    {
                        // Overwrite is true, so a file already at pathPDF is replaced.
                        File.Copy(dirPDF, pathPDF, true);
                    }
                    catch (IOException)
                    {
                        // Only IOException is caught here; after it is reported, the shell open
                        // below still runs on pathPDF.
                        e.EntityView.CheckBusinessError(
                            Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.ImpressionDeclarationFinDeTirage.ErreurCopieDuPdf,
                            Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.ImpressionDeclarationFinDeTirage.ErreurCopieDuPdf);
                    }
                    FileHelper.OpenFileWithShell(pathPDF);
                }
                else
                {
                    // Reached when the source PDF file or the export folder does not exist;
                    // nothing is copied or opened.
                    e.EntityView.CheckBusinessError(
                            Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.ImpressionDeclarationFinDeTirage.CheminDeFichierIncorrecte,
                            Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.ImpressionDeclarationFinDeTirage.CheminDeFichierIncorrecte);
                }
            }
        }
        #endregion

        #region Méthodes - Identifiants des fonctionnalités

        /// <inheritdoc />
        public override string CodeFonctionnaliteCreation
        {
            // Each of the four overrides returns a fixed identifier from
            // IdentifiantsFonctionnalites.Stocks for one action on this declaration.
            get { return Common.Droits.IdentifiantsFonctionnalites.Stocks.MvtStockDeclarationFinTirageCreation; }
        }

        /// <inheritdoc />
        public override string CodeFonctionnaliteModification
        {
            get { return Common.Droits.IdentifiantsFonctionnalites.Stocks.MvtStockDeclarationFinTirageModification; }
        }

        /// <inheritdoc />
        public override string CodeFonctionnaliteSuppression
        {
            get { return Common.Droits.IdentifiantsFonctionnalites.Stocks.MvtStockDeclarationFinTirageSuppression; }
        }

        /// <inheritdoc />
        public override string CodeFonctionnaliteConsultation
        {
            get { return Common.Droits.IdentifiantsFonctionnalites.Stocks.MvtStockDeclarationFinTirageConsultation; }
        }
        #endregion
    }
}
