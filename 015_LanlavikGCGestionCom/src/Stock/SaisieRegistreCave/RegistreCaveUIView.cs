// Missing from the first commit, written from its module (SaisieRegistreCaveModule, the cellar register): the view of the
// register screen. It holds the choices of the export and print (fiscal warehouse, link date, kind of exits, kind of
// edition) and loads the register (ChargerRegCaveUI) through the hosted services: the mapping tables and the export
// history (IRegistreCaveService), the export folder (IRegCaveParamDomaineService) and the warehouse's last DRM (IDRMService),
// whose following month is the current month of the register.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Stock.SaisieRegCaveDemarque;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRegistreCave
{
    public class RegistreCaveUIView : EntityViewBase<RegistreCaveUI>
    {
        public static readonly EntityInstanceProperty<RegistreCaveUI, RegistreCaveUIView> RegistreCaveUIViewInstance = new EntityInstanceProperty<RegistreCaveUI, RegistreCaveUIView>();

        public static readonly EntityValueProperty<RegistreCaveUI, RegistreCaveUIView, string> CheminExportProperty = new EntityValueProperty<RegistreCaveUI, RegistreCaveUIView, string>("CheminExport");

        public static readonly EntityListProperty<RegistreCaveUI, RegistreCaveUIView, RegCaveHisto, RegCaveHistoView> HistoriqueProperty = new EntityListProperty<RegistreCaveUI, RegistreCaveUIView, RegCaveHisto, RegCaveHistoView>("Historique");

        public static readonly ViewValueProperty<RegistreCaveUI, RegistreCaveUIView, DateTime> DtLiaisonProperty = new ViewValueProperty<RegistreCaveUI, RegistreCaveUIView, DateTime>("DtLiaison");

        public static readonly ViewValueProperty<RegistreCaveUI, RegistreCaveUIView, StockCst.ChoixMvtComptaMatEnum> ChoixMvtComptaMatProperty = new ViewValueProperty<RegistreCaveUI, RegistreCaveUIView, StockCst.ChoixMvtComptaMatEnum>("ChoixMvtComptaMat");

        public static readonly ViewValueProperty<RegistreCaveUI, RegistreCaveUIView, StockCst.TypeEditionEnum> TypeEditionProperty = new ViewValueProperty<RegistreCaveUI, RegistreCaveUIView, StockCst.TypeEditionEnum>("TypeEdition");

        public static readonly ViewValueProperty<RegistreCaveUI, RegistreCaveUIView, bool> SelectionOngletProperty = new ViewValueProperty<RegistreCaveUI, RegistreCaveUIView, bool>("SelectionOnglet");

        /// <summary>Export folder of the register files.</summary>
        public string CheminExport
        {
            get { return GetValue(CheminExportProperty); }
            set { SetValue(CheminExportProperty, value); }
        }

        /// <summary>Exports already made.</summary>
        public ListView<RegCaveHistoView> Historique
        {
            get { return GetValue(HistoriqueProperty); }
        }

        /// <summary>Last day of the movements exported or printed (within the current month).</summary>
        public DateTime DtLiaison
        {
            get { return GetValue(DtLiaisonProperty); }
            set { SetValue(DtLiaisonProperty, value); }
        }

        /// <summary>Exits taken: all, CRD exits only, or none of them.</summary>
        public StockCst.ChoixMvtComptaMatEnum ChoixMvtComptaMat
        {
            get { return GetValue(ChoixMvtComptaMatProperty); }
            set { SetValue(ChoixMvtComptaMatProperty, value); }
        }

        /// <summary>Kind of print.</summary>
        public StockCst.TypeEditionEnum TypeEdition
        {
            get { return GetValue(TypeEditionProperty); }
            set { SetValue(TypeEditionProperty, value); }
        }

        /// <summary>Set after a link operation so that the screen shows the history tab.</summary>
        public bool SelectionOnglet
        {
            get { return GetValue(SelectionOngletProperty); }
            set { SetValue(SelectionOngletProperty, value); }
        }

        /// <summary>Month of the register not yet declared (first day), from the loaded register.</summary>
        public DateTime? MoisCourant
        {
            get { return Entity == null ? (DateTime?)null : Entity.MoisCourant; }
        }

        /// <summary>Fiscal warehouse of the register: the module's.</summary>
        public Guid EntrFiscId
        {
            get
            {
                var module = Module as SaisieRegistreCaveModule;
                return module == null ? Guid.Empty : module.EntrFiscDefautId;
            }
        }

        /// <summary>Company of the fiscal warehouse: the module's.</summary>
        public EntrepriseFacturante Societe
        {
            get
            {
                var module = Module as SaisieRegistreCaveModule;
                return module == null ? null : module.Societe;
            }
        }

        /// <summary>
        /// Loads the register of the module's fiscal warehouse into <paramref name="registreCave"/> and gives the link date to
        /// take: today within the current month, otherwise the last day of that month. At the screen's opening
        /// (<paramref name="rechargement"/> false) an error is shown and the screen stays open; on a reload after an action
        /// it is thrown.
        /// </summary>
        public DateTime ChargerRegCaveUI(RegistreCaveUI registreCave, bool rechargement)
        {
            var resultat = new BusinessResult();
            BusinessResult retour;
            Guid entrFiscId = EntrFiscId;

            List<CorresDetail> tables = ServiceProviderHelper<IRegistreCaveService>.Instance.ChargerListeCorresDetail(IdentifiantsFonctionnalites.General.ComptaMatLiaisonRegistreCave, out retour);
            resultat.Merge(retour);
            if (resultat.IsSuccess && tables != null)
            {
                registreCave.Tables.AddRange(tables);
            }

            if (resultat.IsSuccess)
            {
                List<RegCaveHisto> historique = ServiceProviderHelper<IRegistreCaveService>.Instance.ChargerListeRegCaveHisto(out retour);
                resultat.Merge(retour);
                if (resultat.IsSuccess && historique != null)
                {
                    registreCave.Historique.AddRange(historique
                        .Where(h => entrFiscId == Guid.Empty || h.EntrFiscId == entrFiscId)
                        .OrderByDescending(h => h.Dt));
                }
            }

            if (resultat.IsSuccess)
            {
                RegCaveParamDomaine paramDomaine = ServiceProviderHelper<IRegCaveParamDomaineService>.Instance.ChargerRegCaveParamDomaine(out retour);
                resultat.Merge(retour);
                if (resultat.IsSuccess && paramDomaine != null)
                {
                    registreCave.CheminExport = paramDomaine.CheminExport;
                }
            }

            DateTime aujourdhui = DateTime.Today;
            DateTime moisCourant = new DateTime(aujourdhui.Year, aujourdhui.Month, 1);
            if (resultat.IsSuccess && entrFiscId != Guid.Empty)
            {
                DRM derniereDRM = ServiceProviderHelper<IDRMService>.Instance.ChargerDernier(entrFiscId, out retour);
                resultat.Merge(retour);
                if (resultat.IsSuccess && derniereDRM != null)
                {
                    moisCourant = new DateTime(derniereDRM.MoisDeclaration.Year, derniereDRM.MoisDeclaration.Month, 1).AddMonths(1);
                }
            }
            registreCave.MoisCourant = moisCourant;

            if (resultat.HasViolations())
            {
                if (rechargement)
                {
                    ThrowBusinessResult(resultat);
                }
                else
                {
                    CheckBusinessResult(resultat);
                }
            }

            DateTime finMois = moisCourant.AddMonths(1).AddDays(-1);
            if (aujourdhui < moisCourant)
            {
                return moisCourant;
            }
            return aujourdhui > finMois ? finMois : aujourdhui;
        }
    }
}
