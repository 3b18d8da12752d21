/*
 * Exposes one shared ISituationTVAInteropService through a proxy whose static field builds the
 * service when the type initializes, and implements that service over the native interop bridge.
 * Loading sends a fixed command with no arguments, deserializes the reply text into a container
 * and converts each item into a SituationTVA. When the native side calls back with the
 * invalidation command, the list held by the default SituationTVAUIService is invalidated.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.Runtime.InteropServices.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class SituationTVAInteropServiceProxy
    {
        /// <summary>
        /// The private constructor leaves the static Instance property as the only way to reach the
        /// service.
        /// </summary>
        private SituationTVAInteropServiceProxy() { }

        private static ISituationTVAInteropService _instance = new SituationTVAInteropService();
        public static ISituationTVAInteropService Instance
        {
            get
            {
                return _instance;
            }
        }
    }

    public class SituationTVAInteropService : InteropServiceBase, ISituationTVAInteropService
    {
        private const string ClassNameInterop = "TSTvaInteropManager";
        private const string CommandChargerListeSTVA = "ChargerListeSituationTVA";
        private const string CommandInvaliderCache = "InvaliderCacheSituationTVA";

        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // The command name is matched ignoring case; any other callback command is ignored by
            // this override.
            if (string.Compare(e.Command, CommandInvaliderCache, StringComparison.OrdinalIgnoreCase) == 0)
            {
                InstanceFor(SituationTVAUIService.DefaultDescription).InvaliderListe();
            }
        }
        #region "Méthodes de chargements des listes depuis .NET"
        public Data.BusinessResult<IEnumerable<GestionCom.Divers.SituationTVA>> ChargerListeSituationsTVA()
        {
            Data.BusinessResult<IEnumerable<GestionCom.Divers.SituationTVA>> br = new Data.BusinessResult<System.Collections.Generic.IEnumerable<global::Lanlavik.GC.GestionCom.Divers.SituationTVA>>();
            List<GestionCom.Divers.SituationTVA> listestva = new List<GestionCom.Divers.SituationTVA>();

            // The command is sent with an empty argument string, and the reply is the serialized
            // item container.
            string Result = ExecuteToNativeWorld(CommandChargerListeSTVA, "");
            SituationTVAInteropCollectionContainer containeragences = SerializeHelper.Deserialize<SituationTVAInteropCollectionContainer>(Result);

            foreach (SituationTVAInterop item in containeragences.Items)
            {
                listestva.Add(SituationTVATransformation.SituationTVAInteropVersSituationTVA(item));
            }

            // The result carries only the converted list; an empty container gives an empty list
            // rather than a null Value.
            br.Value = listestva;
            return br;
        }
        #endregion
    }
}
