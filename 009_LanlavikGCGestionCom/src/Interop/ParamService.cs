/*
 * Answers four callbacks from the native side about general settings. It can report whether bottle
 * stock is managed, clear the cuvée-notion cache, or change one boolean setting. The boolean
 * setting is named in a SOAP-serialized ParamGC. It can also force stock valuation. Boolean
 * changes go through ModifierParametreBooleen, which routes a table and column pair to the service
 * setter for it. ExistenceBib is the one call from this side to the native side.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class ParamService : InteropServiceBase, IParamService
    {
        private const string ClassNameInterop = "TParamInteropManager";
        private const string CommandObtenirGestionStockBout = "ObtenirGestionStockBout";
        private const string CommandInvaliderCacheNotionCuvee = "InvaliderCacheNotionCuvee";
        private const string CommandModifierParametreBooleen = "ModifierParametreBooleen";
        private const string CommandForcerValorisationStock = "ForcerValorisationStock";

        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // e must not be null because its Command is read right after.
            Requires.NotNull(e, "e");

            if (e.Command.Equals(CommandObtenirGestionStockBout, StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult bc;
                ParamStock o = ServiceProviderHelper<IParamStockService>.Instance.ChargerParamStock(out bc);
                // On any violation, Result carries the first violation's message text instead of a
                // yes/no code, so the native side must tell the two apart.
                if (bc.HasViolations())
                {
                    e.Result = bc.Violations[0].Message;
                    return;
                }
                // A null settings object or an off flag both give CODE_NON.
                if (o != null && o.GestStockBtCom)
                {
                    e.Result = CommonCst.CODE_OUI;
                    return;
                }
                e.Result = CommonCst.CODE_NON;
            }
            else if (e.Command.Equals(CommandInvaliderCacheNotionCuvee, StringComparison.OrdinalIgnoreCase))
            {
                InstanceFor<StockDataProvider>().NotionCuveeUIService.InvaliderListe();

            }
            else if (e.Command.Equals(CommandModifierParametreBooleen, StringComparison.OrdinalIgnoreCase))
            {
                ParamGC paramGC;
                // Arguments hold SOAP text; its UTF-8 bytes feed the stream that SoapFormater
                // reads into paramGC.
                using (var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(e.Arguments)))
                {
                    SoapFormater.Deserialize(memoryStream, out paramGC);
                }
                // CODE_NON covers both a failed update and a table or column that is not
                // recognized, since both return false.
                e.Result = (ModifierParametreBooleen(paramGC) ? CommonCst.CODE_OUI : CommonCst.CODE_NON);

            }
            else if (e.Command.Equals(CommandForcerValorisationStock, StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult result;
                // Passing true forces valuation; violations are passed on through
                // e.BusinessResult, while Result gives the yes/no outcome.
                ServiceProviderHelper<IParamStockService>.Instance.SauverValorisationStock(true, out result);
                if ( result != null && result.HasViolations() )
                {
                    e.BusinessResult = result;
                }
                e.Result = result.IsSuccess ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
            }
        }

        /// <summary>
        /// Table and column names are upper-cased with the invariant culture, so
        /// "gccomptamat.entrfisc" matches. Each known pair returns the success of its setter. A
        /// known table with an unknown column breaks out to return false, as does an unknown table.
        /// </summary>
        private static bool ModifierParametreBooleen(ParamGC paramGC)
        {
            BusinessResult bc;
            switch (paramGC.TableSqlServer.ToUpper(CultureInfo.InvariantCulture))
            {
                case "GCCOMPTAMAT.ENTRFISC":
                    switch (paramGC.ChampSqlServer.ToUpper(CultureInfo.InvariantCulture))
                    {
                        case "CAPSBANALUTILISEE":
                            ServiceProviderHelper<IEntrFiscService>.Instance.ModifierCapsBanalUtilisee(paramGC.ValeurBooleen, out bc);
                            return bc.IsSuccess;
                        case "CAPSBANACUTILISEE":
                            ServiceProviderHelper<IEntrFiscService>.Instance.ModifierCapsBanacUtilisee(paramGC.ValeurBooleen, out bc);
                            return bc.IsSuccess;
                        case "CAPSPERSOUTILISEE":
                            ServiceProviderHelper<IEntrFiscService>.Instance.ModifierCapsPersoUtilisee(paramGC.ValeurBooleen, out bc);
                            return bc.IsSuccess;
                    }
                    break;

                case "GCGESTCOM.PARAMSTOCK":
                    switch (paramGC.ChampSqlServer.ToUpper(CultureInfo.InvariantCulture))
                    {
                        case "EMBALSTOCKSAISIEDOC":
                            ServiceProviderHelper<IParamStockService>.Instance.ModifierEmbalStockSaisieDoc(paramGC.ValeurBooleen, out bc);
                            return bc.IsSuccess;
                        case "CONDISTOCKSAISIEDOC":
                            ServiceProviderHelper<IParamStockService>.Instance.ModifierCondiStockSaisieDoc(paramGC.ValeurBooleen, out bc);
                            return bc.IsSuccess;
                        case "PALSTOCKSAISIEDOC":
                            ServiceProviderHelper<IParamStockService>.Instance.ModifierPalStockSaisieDoc(paramGC.ValeurBooleen, out bc);
                            return bc.IsSuccess;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Sends ChargerExistenceBib with empty arguments; the answer is true only when the native
        /// reply equals CODE_OUI, ignoring case.
        /// </summary>
        public bool ExistenceBib(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ExecuteToNativeWorld("ChargerExistenceBib", string.Empty).Equals(CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase);
        }
    }
}
