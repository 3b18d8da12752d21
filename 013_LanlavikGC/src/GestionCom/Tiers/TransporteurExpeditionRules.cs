using System;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class TransporteurExpeditionRules
    {
        /// <summary>
        /// Matches the string exactly against each value's data value and is case-sensitive. An
        /// unknown value or null gives nonRenseigne instead of throwing.
        /// </summary>
        public static ExpeditionCst.UniteTransportEnum ConvertUniteTransport(string uniteTransport)
        {
            foreach (ExpeditionCst.UniteTransportEnum code in Enum.GetValues(typeof(ExpeditionCst.UniteTransportEnum)))
            {
                if (uniteTransport == EnumHelper.GetDataValue(code))
                    return code;
            }
            return ExpeditionCst.UniteTransportEnum.nonRenseigne;

        }

        /// <summary>
        /// Permet de controler le transporteur passé lors de la génération d'un document edi
        /// </summary>
        /// <param name="transporteur">Le transporteur sur lequel il peut y avoir des controles renseigne</param>
        /// <returns>true si le code et la forme du BL du transporteur ne sont pas vide</returns>
        public static bool EstTransporteurAvecCodeEtFormeBonTransport(TransporteurExpedition transporteur)
        {
            // Null-safe: a null carrier gives false.
            return transporteur != null &&
                !String.IsNullOrEmpty(transporteur.Code) &&
                !String.IsNullOrEmpty(transporteur.FormeBonTransport);
        }
    }
}
