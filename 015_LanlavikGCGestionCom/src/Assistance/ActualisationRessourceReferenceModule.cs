#region using
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
#endregion

namespace Lanlavik.GC.GestionCom.Assistance
{
    public class ActualisationRessourceReferenceModule : UICustomModule<ActualisationRessourceReference>
    {
        #region Constructeur statique
        /// <summary>
        ///   Initialise les membres statiques de la classe <see cref="ActualisationRessourceReferenceModule" />.
        /// </summary>
        static ActualisationRessourceReferenceModule()
        {
        }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ActualisationRessourceReferenceModule" />.
        /// </summary>
        /// <param name="options">The modules options.</param>
        public ActualisationRessourceReferenceModule(params UIModuleOption[] options)
            : base(options)
        {
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Lance l'actualisation des donnees de reference.
        /// </summary>
        public bool LancerActualisation()
        {
            BusinessResult result;
            Wait waitDial = new Wait();
            // The wait dialog is shown for the whole server call and stopped in finally, so it
            // never stays open after an exception.
            waitDial.Start(WaitDialogMode.Countdown);
            try
            {
                ServiceProviderHelper<IInitialisationService>.Instance.ActualiserDonneesDeReference(out result);
            }
            finally
            {
                waitDial.Stop();
            }
            // A failed result is thrown rather than shown, so the return value is only reached on
            // success or when nothing is thrown.
            this.ThrowBusinessResult(result);
            return result.IsSuccess;
        }
        #endregion


    }
}
