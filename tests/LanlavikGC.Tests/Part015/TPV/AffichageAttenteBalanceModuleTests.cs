using System;
using System.ComponentModel;
using System.Reflection;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    // The till's waiting-for-weight dialog (AffichageAttenteBalanceModule) asks the scale on a worker; its completion runs
    // on the screen's thread.
    public class AffichageAttenteBalanceModuleTests
    {
        [Fact]
        public void A_weighing_request_that_fails_in_the_worker_leaves_the_dialog_waiting_for_a_retry()
        {
            var balance = new ManagerBalance(new ParametresBalance { TareMaximale = TPVCst.TareMaximale });
            var module = new AffichageAttenteBalanceModule();
            module.InitialiserAttenteBalance(new ParamAttenteBalanceUI
            {
                ManagerLienBalance = balance,
                DonneesBalance = new AttenteBalanceUI { LibelleArticle = "Fromage", Tare = 0.1 },
            });
            const BindingFlags prive = BindingFlags.Instance | BindingFlags.NonPublic;

            // The article has no unit price: the request fails in the worker.
            var travail = new DoWorkEventArgs(balance);
            var echec = Assert.Throws<TargetInvocationException>(() => typeof(AffichageAttenteBalanceModule).GetMethod("AsyncAttentePesee_DoWork", prive).Invoke(module, new object[] { module.AsyncAttentePesee, travail }));

            var fin = new RunWorkerCompletedEventArgs(null, echec.InnerException, false);
            typeof(AffichageAttenteBalanceModule).GetMethod("AsyncAttentePesee_RunWorkerCompleted", prive).Invoke(module, new object[] { module.AsyncAttentePesee, fin });

            Assert.Null(module.CurrentItem.Poids);
        }
    }
}
