/*
 * Drives the form that edits the single set of parameters. On construction it loads the stored
 * record through IParamConcertoService, or starts a new one if none is stored. When the manager's
 * save runs, it saves the edited entity through the same service. It also offers a command that
 * copies a chosen certificate's subject into the Certificat field.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Lanlavik.Data;
using Lanlavik.Security.Certificat;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Concerto
{
    public class SaisieParamConcertoModule : UIItemModule<ParamConcerto, SaisieParamConcerto.ParamConcertoView>
    {
        public SaisieParamConcertoModule()
        {
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_SaveExecuted);
            this.Initialiser();
        }

        private void Initialiser()
        {
            BusinessResult messageErreur;
            var paramConcerto = ServiceProviderHelper<IParamConcertoService>.Instance.Charger(out messageErreur);
            // Success with a null result means nothing is stored yet, so a new entity is added
            // instead. Any failure is raised through ThrowBusinessResult.
            if (messageErreur.IsSuccess)
            {
                if (paramConcerto != null)
                {
                    this.CurrentEntity = paramConcerto;
                }
                else
                {
                    this.Manager.Add();
                }
            }
            else
            {
                this.ThrowBusinessResult(messageErreur);
            }
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult messageErreur;
            // e.Success takes the service's answer. A failed BusinessResult is raised only after
            // e.Success has been set.
            e.Success = ServiceProviderHelper<IParamConcertoService>.Instance.Sauver(this.CurrentItem.UpdatingEntity, out messageErreur);
            if (!messageErreur.IsSuccess)
            {
                this.ThrowBusinessResult(messageErreur);
            }
        }

        public ViewCommand SelectionCertificatCommand
        {
            get { return GetValue<ViewCommand>(SelectionCertificatCommandProperty); }
        }

        private static void SelectionCertificatCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamConcertoModule> e)
        {
            // Opens a picker over the current user's personal store. A null return leaves the
            // entity untouched.
            X509Certificate2 certificat = CertificatLib.PickCertificate(StoreLocation.CurrentUser, StoreName.My);
            if (certificat != null)
            {
                // IMPORTANT : On obtient le nom du certificat qui permettra la recherche dans les magasins de certificats !!!
                e.EntityView.CurrentItem.BeginEdit();
                // The subject string is what gets stored, not the certificate itself.
                e.EntityView.CurrentItem.Certificat = certificat.Subject;
            }
        }

        /// <summary>
        /// The command is registered with an empty gesture array, so it is bound to no input
        /// gesture.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<ParamConcerto>>.ViewCommandProperty<SaisieParamConcertoModule> SelectionCertificatCommandProperty = new ViewBase<ItemOfEntity<ParamConcerto>>.ViewCommandProperty<SaisieParamConcertoModule>("SelectionCertificatCommand", new EventHandler<ViewCommandExecutedEventArgs<SaisieParamConcertoModule>>(SelectionCertificatCommandProperty_Execute), new IExtendedInputGesture[0]);
    }
}
