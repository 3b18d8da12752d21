using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.GRC
{
    // The saved filters of the planning dashboards (and of the other screens that keep a window state): the screen gives
    // its entries, the manager stores them through the hosted IEtatFenetreService, which reads the window's states first.
    [Collection("GCServer")]
    public class EtatFenetreManagerTests
    {
        public EtatFenetreManagerTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_AScreensFilterIsSavedBesideTheWindowsStoredStates()
        {
            var module = new EtatFenetreManagerModule();
            module.InitialiserModule(null, CommonCst.Fenetre.StockProduit, EtatFenetreModeSauvegarde.ApplicationInstance, EtatFenetreContenuSauvegarde.CategorieGenerieUtilisateur, EtatFenetreCritere.Defaut);
            bool saisiesDonnees = false;
            module.RenseignerDictionnaireSaisies += (s, e) => { e.DictionnaireSaisie.Add(CommonCst.EtatFenetreZoneDeSaisieFiltreKey, EtatFenetreHelper.Serialiser(true)); saisiesDonnees = true; };
            module.BeginEdit();

            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => module.SauverFiltreCommand.Execute(null));

            Assert.True(saisiesDonnees);
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
            Assert.Null(module.EtatFenetreId);
        }

        [Fact]
        public void A_filter_is_saved_only_once_edited_unless_the_screen_keeps_the_edit_mode_itself_and_clearing_forgets_it()
        {
            var module = new EtatFenetreManagerModule();
            module.InitialiserModule(null, CommonCst.Fenetre.StockProduit, EtatFenetreModeSauvegarde.Filtre, EtatFenetreContenuSauvegarde.EtatFenetre, EtatFenetreCritere.UtilisateurPoste);
            Assert.False(module.SauverFiltreCommand.CanExecute(null));
            module.GereModeEdition = false;
            Assert.True(module.SauverFiltreCommand.CanExecute(null));

            bool efface = false;
            module.ApresEffacementFiltre += (s, e) => efface = true;
            module.EtatFenetreManager.EtatFenetreId = Guid.NewGuid();
            module.EstEditeFiltre = true;
            module.EtatFenetreManager.EffacerFiltre();

            Assert.True(efface);
            Assert.Null(module.EtatFenetreId);
            Assert.False(module.EstEditeFiltre);
        }
    }
}
