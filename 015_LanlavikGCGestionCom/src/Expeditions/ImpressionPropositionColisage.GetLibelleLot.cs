using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ImpressionPropositionColisage
    {
        /// <summary>
        /// Donne le libellé d'un lot (IDocliBaseRGTransformationLibelle, absent of the first commit's class): its lot number,
        /// as the shipment note gives it (ImpressionBordereauExpedition.GetLibelleLot).
        /// </summary>
        public String GetLibelleLot(Guid? lotId)
        {
            if (!GuidHelper.IsNullOrEmpty(lotId))
            {
                BusinessResult br;
                Lot lot = InstanceFor<LotUIService>().DonnerElement(lotId.Value, out br);
                GlobalBr.Merge(br);

                if (GlobalBr.IsSuccess && lot != null)
                {
                    return lot.NrLot;
                }
            }
            return null;
        }
    }
}
