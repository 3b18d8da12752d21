/*
 * Builds the view model for the unmarking dialog and carries out the unmarking. Initialiser loads
 * the history records and the domain parameters from services, sorts each record by whether its
 * file is still in the export folder, and sets the result as the current entity. Demarquer gathers
 * the rows selected in both lists and sends their link numbers to the service; on success it
 * deletes the matching files from the export or archive folder. A static field keeps one instance
 * subscribed to the shared Selection property descriptor.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Stock.SaisieRegCaveDemarque;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de la fenetre SaisieRegCaveDemarqueForm.xaml
    /// </summary>
    public class SaisieRegCaveDemarqueModule : UIItemModule<RegCaveDemarqueUI, RegCaveDemarqueUIView>
    {
        /// <summary>
        /// The most recently built module that is subscribed to the static descriptor's Changed
        /// event; the previous subscriber is detached when a new module is constructed.
        /// </summary>
        private static SaisieRegCaveDemarqueModule _abonne;

        static SaisieRegCaveDemarqueModule()
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieRegCaveDemarqueModule()
        {
            // SelectionProperty is static, so without the unsubscription below, handlers from
            // earlier dialogs would accumulate.
            var descripteur = (Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<RegCaveHisto, RegCaveHistoView, bool>)RegCaveHistoView.SelectionProperty;
            if (_abonne != null)
            {
                descripteur.Changed -= _abonne.SelectionProperty_Changed;
            }
            _abonne = this;
            descripteur.Changed += SelectionProperty_Changed;
        }

        /// <summary>
        /// Runs when the Selection flag of any record view changes, and calls BeginEdit on the
        /// current item.
        /// </summary>
        void SelectionProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<RegCaveHisto, RegCaveHistoView, bool> e)
        {
            ((OwnedEditableObjectBase)CurrentItem).BeginEdit();
        }

        /// <summary>
        /// Initializer
        /// </summary>
        public void Initialiser()
        {
            RegCaveDemarqueUI regCaveUI = new RegCaveDemarqueUI();
            BusinessResult businessResult = new BusinessResult();
            BusinessResult localResult;
            // If loading the history fails, the parameters are not loaded and both lists stay
            // empty.
            List<RegCaveHisto> regCavesHistos = ServiceProviderHelper<IRegistreCaveService>.Instance.ChargerListeRegCaveHisto(out localResult);
            businessResult.Merge(localResult);
            if (businessResult.IsSuccess)
            {
                RegCaveParamDomaine regCaveParamDomaine = ServiceProviderHelper<IRegCaveParamDomaineService>.Instance.ChargerRegCaveParamDomaine(out localResult);
                businessResult.Merge(localResult);
                // When the export folder does not exist, no record is placed in either list.
                if (businessResult.IsSuccess && Directory.Exists(regCaveParamDomaine.CheminExport))
                {
                    var files = Directory.GetFiles(regCaveParamDomaine.CheminExport);
                    foreach (RegCaveHisto validateFile in regCavesHistos)
                    {
                        bool find = false;
                        foreach (string file in files)
                        {
                            // A match requires CheminExport plus NomFichier to equal the exact
                            // path that GetFiles returns, so CheminExport must end with a
                            // separator: with CheminExport D:\exp\ and NomFichier a.txt, the file
                            // D:\exp\a.txt matches.
                            if (string.Equals(file, regCaveParamDomaine.CheminExport + validateFile.NomFichier))
                            {
                                find = true;
                                break;
                            }
                        }
                        // A file still present in the export folder is listed as not integrated,
                        // and a missing one is listed as integrated.
                        if (find)
                        {
                            regCaveUI.FicNonIntegres.Add(validateFile);
                        }
                        else
                        {
                            regCaveUI.FicIntegres.Add(validateFile);
                        }
                    }
                }
            }

            // The entity is set before any violations are thrown, so the dialog still receives the
            // lists that were built.
            CurrentEntity = regCaveUI;

            if (businessResult.HasViolations())
            {
                ThrowBusinessResult(businessResult);
            }
        }

        /// <summary>
        /// Démarque les fichiers sélectionnés
        /// </summary>
        public void Demarquer()
        {
            List<int> listFilesASupp = new List<int>();
            List<RegCaveHistoView> listFilesSelectionnes = new List<RegCaveHistoView>();
            // Selected rows are read from both lists; NrLiaison.Value throws if a selected row has
            // no link number.
            listFilesSelectionnes.AddRange(CurrentItem.FicNonIntegres.ToList().FindAll(l => { return l.Selection; }));
            listFilesSelectionnes.AddRange(CurrentItem.FicIntegres.ToList().FindAll(l => { return l.Selection; }));
            foreach (RegCaveHistoView item in listFilesSelectionnes)
            {
                listFilesASupp.Add(item.NrLiaison.Value);
            }
            // With nothing selected, no service call is made and no message is shown.
            if (listFilesASupp.Count > 0)
            {
                BusinessResult businessResult;
                List<RegCaveHisto> filesASupp;

                bool isError = ServiceProviderHelper<IRegistreCaveService>.Instance.DemarquerFichier(listFilesASupp, UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail, JournalUIRules.DonnerContexteJournal(UIContextBase<InfosDossierUIContext>.DefaultContext, Progiciel.ServiceModel.ClientContext.Current), out filesASupp, out businessResult);


                if (businessResult.IsSuccess)
                {
                    // A successful result with isError set shows the abandon message and deletes
                    // nothing.
                    if (isError)
                    {
                        DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.MsgDemarqueAbandon"), MessageBoxButton.OK);
                    }
                    else
                    {
                        BusinessResult localResult;
                        RegCaveParamDomaine regCaveParamDomaine = ServiceProviderHelper<IRegCaveParamDomaineService>.Instance.ChargerRegCaveParamDomaine(out localResult);
                        businessResult.Merge(localResult);
                        foreach (RegCaveHisto fichierASupp in filesASupp)
                        {
                            // Returned records are matched by Id against the non-integrated list.
                            // Those files are deleted from the export folder, and every other file
                            // is deleted under the archive path read from the application
                            // resources.
                            if (CurrentEntity.FicNonIntegres.Find(l => GuidHelper.IsEqual(l.Id, fichierASupp.Id)) != null)
                            {
                                File.Delete(regCaveParamDomaine.CheminExport + fichierASupp.NomFichier);
                            }
                            else
                            {
                                File.Delete(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.CheminArchive") + fichierASupp.NomFichier);
                            }
                        }
                        DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.MsgDemarque"), MessageBoxButton.OK);
                    }
                }

                // Violations from the service call or from the parameter reload are thrown only
                // after any deletions and messages.
                if (businessResult.HasViolations())
                {
                    ThrowBusinessResult(businessResult);
                }
            }
        }
    }
}
