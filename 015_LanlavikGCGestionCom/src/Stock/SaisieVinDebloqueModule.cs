/*
 * Builds and submits releases of blocked wine whose due date has been reached. Initialiser must
 * run first, as the form's ShowModal does. It reads the stock provider's VinBloquePdt list, keeps
 * entries due on or before the given date that still have a nonzero blocked balance, and puts one
 * line per entry into a new VinDebloqueUI. Debloquer then turns each ticked line into an Entree
 * VinBloque for its remaining volume and sends them all in one AjouterPlusieurs call. Command
 * bindings enable the release command only while at least one line is ticked.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Stock.SaisieVinDebloque;
    using Lanlavik.Globalization;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Représente le module du formulaire de déblocage d'un vin non débloqué sur un autre formulaire.
    /// </summary>
    public class SaisieVinDebloqueModule : UIItemModule<VinDebloqueUI, VinDebloqueUIView>
    {
        #region Champs

        /// <summary>
        /// Prefix of this form's resource keys; Debloquer appends .MsgBlocageDRM to it.
        /// </summary>
        private const string SAISIEVINDEBLOQUEFORMRESX = "GestionCom.Stock.SaisieVinDebloqueForm";

        public static RoutedCommand DebloquerCommand = new RoutedCommand("DebloquerCommand", typeof(SaisieVinDebloqueModule));
        public static RoutedCommand NeRienDebloquerCommand = new RoutedCommand("NeRienDebloquerCommand", typeof(SaisieVinDebloqueModule));

        #endregion

        public StockDataProvider StockDataProvider
        {
            get
            {
                // Resolves the same stock provider whose VinBloquePdt list SaisieVinBloqueModule
                // invalidates after saving or deleting.
                return InstanceFor<StockDataProvider>(DataProviderGCBase<StockDataProvider,StockRequetesCache>.DefaultDescription);
            }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la SaisieVinDebloqueModule.
        /// </summary>
        public SaisieVinDebloqueModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // The manager requests command bindings through this event.
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
        }

        public bool Debloquer()
        {
            List<VinBloque> vinBloques = new List<VinBloque>();
            foreach (VinDebloqueUILigneView ligne in CurrentItem.Lignes)
            {
                // Unticked lines produce nothing. Each ticked line becomes a new movement with a
                // fresh id, linked back to its source through VinBloqueGestComId.
                if (ligne.ADebloquer.Value)
                {
                    // The movement is dated on the first day of the due date's month, so a due
                    // date on the 17th gives the 1st of the same month and year; the comment
                    // embeds the full due date.
                    VinBloque vinBloque =
                        new VinBloque
                        {
                            Id = Guid.NewGuid(),
                            TypeActionId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeActionEnum.Entree,
                            Commentaire = ApplicationResources.Instance.GetString(SAISIEVINDEBLOQUEFORMRESX + ".MsgBlocageDRM", CurrentItem.DtEcheance.Value.ToShortDateString()),
                            Dt = new DateTime(CurrentItem.DtEcheance.Value.Year, CurrentItem.DtEcheance.Value.Month, 1),
                            Volume = ligne.VolumeBloqueRestant.Value,
                            VinBloqueGestComId = ligne.VinBloque.Id,
                            MillesimeId = ligne.VinBloque.MillesimeId,
                            ProduitId = ligne.VinBloquePdt.ProduitId,
                            SocieteId = ligne.VinBloque.SocieteId,
                            DepotId = ligne.VinBloque.DepotId,
                            DomaineId = ligne.VinBloque.DomaineId,
                            TypeDeBlocageId = ligne.VinBloque.TypeDeBlocageId,
                            DtEcheance = ligne.VinBloquePdt.DtEcheance,
                            EstAccessible = ligne.VinBloque.EstAccessible,
                            EstAccessibleVolume = ligne.VinBloque.EstAccessibleVolume
                        };

                    vinBloques.Add(vinBloque);
                }
            }
            // With nothing ticked no service call is made and true is returned, so the form still
            // closes.
            if (vinBloques.Count > 0)
            {
                BusinessResult businessResAjout;
                ServiceProviderHelper<ISaisieVinBloqueService>.Instance.AjouterPlusieurs(vinBloques, out businessResAjout);
                ThrowBusinessResult(businessResAjout);

                // The form closes only when this is true.
                return businessResAjout.IsSuccess;
            }
            else
            {
                return true;
            }
        }

        private void Debloquer(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void DebloquerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is disabled by default, including when there is no current item; the
            // first ticked line found enables it.
            e.CanExecute = false;
            if (CurrentItem != null)
            {
                foreach (VinDebloqueUILigneView ligne in CurrentItem.Lignes)
                {
                    if (ligne.ADebloquer.Value)
                    {
                        e.CanExecute = true;
                        break;
                    }
                }
            }
        }

        private void NeRienDebloquer(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void NeRienDebloquerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Each binding pairs a command with its CanExecute rule; the do-nothing command is
            // always available.
            e.CommandBindings.Add(new CommandBinding(DebloquerCommand, Debloquer, DebloquerCanExecute));
            e.CommandBindings.Add(new CommandBinding(NeRienDebloquerCommand, NeRienDebloquer, NeRienDebloquerCanExecute));
        }

        /// <summary>
        /// Initialise le module.
        /// </summary>
        /// <param name="entrFiscId">Identifiant d'entête.</param>
        /// <param name="dtEcheance">Date d'échéance.</param>
        public void Initialiser(System.Guid entrFiscId, DateTime dtEcheance)
        {
            VinDebloqueUI vinDebloqueUI = new VinDebloqueUI
                                              {
                                                  EntrFiscId = entrFiscId,
                                                  DtEcheance = dtEcheance
                                              };

            BusinessResult businessResConsultation;
            // Entries due on or before dtEcheance are kept; the service result is passed to
            // ThrowBusinessResult once the filtered list is built.
            List<VinBloquePdt> listeVinBloquePdtParDtEcheance = StockDataProvider.VinBloquePdtUIService.DonnerListe(out businessResConsultation).ToList().FindAll(b => DateHelper.IsLessThanOrEqualTo(b.DtEcheance,dtEcheance));
            ThrowBusinessResult(businessResConsultation);

            foreach (VinBloquePdt vinBloquePdtParDtEcheance in listeVinBloquePdtParDtEcheance)
            {
                // Zero balances are skipped: an entry with SoldeBloque 0 yields no line, while one
                // with 12.5 yields a line with VolumeBloqueRestant 12.5.
                if (vinBloquePdtParDtEcheance.SoldeBloque != decimal.Zero)
                {
                    VinDebloqueUILigne vinDebloqueUILigne = new VinDebloqueUILigne();
                    vinDebloqueUI.Lignes.Add(vinDebloqueUILigne);

                    vinDebloqueUILigne.VinBloqueId = vinBloquePdtParDtEcheance.Id;
                    vinDebloqueUILigne.VolumeBloqueRestant = vinBloquePdtParDtEcheance.SoldeBloque;
                }
            }

            // Manager.Add is called before the built entity becomes CurrentEntity, the same call
            // the blocked-wine module makes to start a new item.
            Manager.Add();
            CurrentEntity = vinDebloqueUI;
        }
    }
}
