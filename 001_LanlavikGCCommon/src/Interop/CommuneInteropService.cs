/*
 * Links a native component to the managed city lookup. The constructor loads a native interop
 * manager and subscribes to its callbacks. CallFromNativeWorld maps each of two native commands to
 * a lookup by postal code or by city name. OuvrirLookupCommune can preselect the city that matches
 * the native text, shows the lookup dialog, then reloads the chosen city and its level-2 region.
 * It writes a serialized CommuneInteropGC and the business outcome back into the callback
 * arguments.
 */
using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common.Interop.Delegates;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.Common.Interop
{
    public class CommuneInteropService : InteropServiceBase
    {
        #region Const

        private const string ClassNameInterop = "TCommuneInteropManager";

        #endregion Const

        #region Enumeration

        public enum TypeFiltreListeCommunes
        {
            FiltreSurCP,
            FiltreSurCommune
        }

        #endregion Enumeration

        #region CommuneInteropService()

        /// <summary>
        /// The handler is subscribed before Load, and the loaded connector is then passed to the
        /// base class through SetNativeWorldConnector for later exchanges.
        /// </summary>
        public CommuneInteropService()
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

        #endregion CommuneInteropService()

        #region void CallFromNativeWorld (object sender, CallBackEventArgs e)

        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            // Command names are matched case-sensitively, and this override ignores any other
            // command and leaves e unchanged.
            if (e.Command.Equals("OuvrirLookupCommuneParCP", StringComparison.Ordinal))
                OuvrirLookupCommune(TypeFiltreListeCommunes.FiltreSurCP, e);
            else
                if (e.Command.Equals("OuvrirLookupCommuneParCommune", StringComparison.Ordinal))
                OuvrirLookupCommune(TypeFiltreListeCommunes.FiltreSurCommune, e);
        }

        #endregion void CallFromNativeWorld (object sender, CallBackEventArgs e)

        #region static void OuvrirLookupCommune (TypeFiltreListeCommunes typeFiltreListeCommunes, CallBackEventArgs e)

        private static void OuvrirLookupCommune(TypeFiltreListeCommunes typeFiltreListeCommunes, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            // This stays null when the native side sends no text, which is why the check before
            // the dialog accepts null as success. If that dialog is then cancelled,
            // e.BusinessResult is set to null.
            BusinessResult br = null;
            var helper = LookupHelper.CreateHelper();
            var resultat = new City();
            var service = helper.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription);
            if (typeFiltreListeCommunes == TypeFiltreListeCommunes.FiltreSurCP)
            {
                helper.KindId = "PostalCodeKind";
                helper.IsMultiSelection = false;
            }
            else
            {
                helper.KindId = "CityKind";
                helper.IsMultiSelection = false;
            }
            //si les informations sont déjà renseignées dans le composant natif on récupère celles ci pour l'ajouter dans la LookupHelper à ce moment là la liste est présélectionnées
            if (!String.IsNullOrEmpty(e.Arguments))
            {
                // The native text is read according to the filter, as a postal code for
                // FiltreSurCP and otherwise as a city name. A match becomes the single preselected
                // key of the lookup.
                if (typeFiltreListeCommunes == TypeFiltreListeCommunes.FiltreSurCP)
                {
                    resultat = service.GetCity(new LocationFilter { PostalCode = e.Arguments }, out br);
                }
                else
                {
                    resultat = service.GetCity(new LocationFilter { City = e.Arguments }, out br);
                }
                if (br.IsSuccess && resultat != null)
                {
                    helper.SelectedKeys = new List<string>();
                    helper.SelectedKeys.Add(resultat.Id);
                }
            }
            // If the preselection search fails, the dialog is skipped and that failure is returned
            // through e.BusinessResult.
            if (br == null || br.IsSuccess)
            {
                var result = helper.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Multi-selection is off in both modes, so the first selected key is the
                    // chosen city's identifier. The city is reloaded by that id to get its region
                    // code and other data.
                    var descArgs = new LocationFilter { CityId = helper.SelectedKeys[0].ToString() };
                    resultat = service.GetCity(descArgs, out br);
                    if (br.IsSuccess)
                    {
                        descArgs.RegionLevel2Code = resultat.RegionLevel2Code;
                        var region = service.GetRegionLevel2(descArgs);
                        // Merging the region result into br means a failed region read makes the
                        // whole call fail, so nothing is serialized into e.Result.
                        br.Merge(region);
                        if (br.IsSuccess && region.Value != null)
                        {
                            var informationsCommuneDelete = new CommuneInteropGC();
                            informationsCommuneDelete.CodeInsee = resultat.Code;
                            informationsCommuneDelete.CP = resultat.PostalCode;
                            informationsCommuneDelete.Nom = resultat.Name;
                            informationsCommuneDelete.Pays = region.Value.CountryCodeIso;
                            // resultat.Id must be in a Guid format, because the Guid constructor
                            // throws on any other string.
                            informationsCommuneDelete.Id = new Guid(resultat.Id);

                            e.Result = InteropHelper.SerializerObjet(informationsCommuneDelete);
                        }
                    }
                }
            }
            e.BusinessResult = br;
        }

        #endregion static void OuvrirLookupCommune (TypeFiltreListeCommunes typeFiltreListeCommunes, CallBackEventArgs e)
    }
}
