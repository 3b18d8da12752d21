/*
 * Exposes native currency data to managed code. DeviseInteropServiceProxy holds one
 * DeviseInteropService, created by a static field initializer, whose constructor loads a native
 * interop manager and subscribes to its callbacks. ChargerListeDevise asks the native side for the
 * currency list and copies the deserialized items into a new list. A native InvaliderListe
 * callback triggers InvaliderListe on the DeviseUIService instance.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop.Delegates;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    public class DeviseInteropServiceProxy
    {
        #region fields

        /// <summary>
        /// The static initializer builds the service, and so loads its native connector, once for
        /// the whole process.
        /// </summary>
        private static IDeviseInteropService _instance = new DeviseInteropService();

        #endregion

        #region Constructors & Finalizers

        /// <summary>
        /// The constructor is private so that the shared service is reached only through Instance.
        /// </summary>
        private DeviseInteropServiceProxy()
        {

        }

        #endregion

        #region Properties

        public static IDeviseInteropService Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion
    }

    public class DeviseInteropService : InteropServiceBase, IDeviseInteropService
    {
        #region Constants

        private const string CommandChargerListeDevise = "ChargerListeDevise";
        private const string CommandInvaliderListe = "InvaliderListe";
        private const string ClassNameInterop = "TDeviseInteropManager";

        #endregion


        #region Constructors & Finalizers

        public DeviseInteropService()
        {
            using (var connector = new InteropObject())
            {
                connector.TypeName = ClassNameInterop;
                connector.DllName = NativeFormManagers.DllName;
                connector.CallFromNativeWorld += CallFromNativeWorld;
                connector.Load();
                SetNativeWorldConnector(connector);
            }
        }

        #endregion


        #region Methods

        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            // Base handling runs first. The invalidation command is then matched ignoring case.
            base.CallFromNativeWorld(sender, e);

            if (e.Command.Equals(CommandInvaliderListe, System.StringComparison.OrdinalIgnoreCase))
            {
                InstanceFor<DeviseUIService>(DeviseUIService.DefaultDescription).InvaliderListe();
            }
        }

        public List<Devise> ChargerListeDevise(out BusinessResult br)
        {
            // The command is sent with empty arguments, br receives the outcome of the native
            // call, and the returned string is deserialized as a DeviseCollectionContainer.
            var result = SerializeHelper.Deserialize<DeviseCollectionContainer>
                            (this.ExecuteToNativeWorld(CommandChargerListeDevise, "", out br));

            var collectionDevise = new List<Devise>();
            // Each item is copied into a fresh list, so callers get a List<Devise> instead of the
            // container's collection.
            foreach (Devise device in result.Items)
            {
                collectionDevise.Add(device);
            }
            return collectionDevise;
        }

        #endregion
    }
}
