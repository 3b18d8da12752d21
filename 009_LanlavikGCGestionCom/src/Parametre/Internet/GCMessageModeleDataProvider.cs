/*
 * Deletes a message model only when it passes a usage check against tiers. The tiers service
 * reports where the model is used, grouped by TypeTiersEnum. EnvoiMailRules turns that report into
 * a result and a text, and the text is placed on the clipboard. The base deletion runs only if
 * every merged step succeeded.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Messaging;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.CFGIP.General.Parametres.Internet;
using Lanlavik.GC.GestionCom.Parametre.Mail;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Parametre.Internet
{
    public class GCMessageModeleDataProvider : MessageModelDataProvider, IMessageModelDataProviderBase
    {
        public static BusinessDataProviderDescription<GCMessageModeleDataProvider> Description = new BusinessDataProviderDescription<GCMessageModeleDataProvider>(ObjectScope.Application);

        public override BusinessResult DeleteMessageModel(Guid id)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult<Dictionary<TypeTiersEnum, List<string>>> controleModeleTiers = ServiceProviderHelper<ITiersService>.Instance.FormeModeleMailTiersUtilise(id);
            result.Merge(controleModeleTiers);
            // If the usage lookup failed, the method stops here, so the rule never receives the
            // value of a failed call.
            if (!result.IsSuccess) return result;
            string messageCopie;
            result.Merge(Lanlavik.GC.GestionCom.Parametre.Mail.EnvoiMailRules.ControleModeleMailUtiliseParTiers(controleModeleTiers.Value, out messageCopie));
            // The clipboard is set whether or not the check passed.
            ClipboardCopyHelper.SetText(messageCopie);
            if (result.IsSuccess)
            {
                // Deletion is reached only after both the lookup and the rule merged without
                // error.
                result.Merge(base.DeleteMessageModel(id));
            }
            return result;
        }
    }
}
