/*
 * Prints the shipping notice by specialising the expedition slip print: it supplies the form type,
 * the form code, the printer, the copy count, the component iteration name and the data loader.
 * Form and printer come from the print forms registered for the notice form type, with the code in
 * ParamExped taking precedence, and service errors are merged into GlobalBr.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class ImpressionAvisExpedition : ImpressionBordereauExpedition
    {
        protected override string TypFormExpedition
        {
            get
            {
                return CommonCst.TypForm.TypFormEXPAvis;
            }
        }

        protected override string CodeFormExpedition(ParamExped paramExped)
        {
            // An explicit form code from the parameters is used as is, without querying the form
            // service.
            if (paramExped != null && !string.IsNullOrEmpty(paramExped.ImpAvisExpFormCode))
            {
                return paramExped.ImpAvisExpFormCode;
            }
            BusinessResult brFormulaire;
            IEnumerable<FormImpression> listeFormImp = this.InstanceFor<FormImpressionUIService>(FormImpressionUIService.DefaultDescription).DonnerListeSuivantTypForm(CommonCst.TypForm.TypFormEXPAvis, out brFormulaire);
            this.GlobalBr.Merge(brFormulaire);
            // GlobalBr is tested after the merge, so an earlier failure already recorded there
            // also makes this return null, as does an empty form list.
            if (GlobalBr.IsSuccess && listeFormImp.ToList().Count > 0)
            {
                return listeFormImp.ToList()[0].FormImpressionId;
            }
            return null;
        }

        protected override string NomImprimanteFormExpedition(ParamExped paramExped)
        {
            BusinessResult brFormulaire;
            IEnumerable<FormImpression> listeFormImp = this.InstanceFor<FormImpressionUIService>(FormImpressionUIService.DefaultDescription).DonnerListeSuivantTypForm(CommonCst.TypForm.TypFormEXPAvis, out brFormulaire);
            this.GlobalBr.Merge(brFormulaire);
            if (GlobalBr.IsSuccess && listeFormImp.ToList().Count > 0)
            {
                if (paramExped != null)
                {
                    // The printer of the form whose id matches the requested code, ignoring case,
                    // is used; when none matches, the first form's printer is used instead.
                    FormImpression formImp = listeFormImp.FirstOrDefault(f => string.Compare(f.FormImpressionId, paramExped.ImpAvisExpFormCode, StringComparison.OrdinalIgnoreCase) == 0);
                    if (formImp != null)
                    {
                        return formImp.Imprimante;
                    }
                    else
                    {
                        return listeFormImp.ToList()[0].Imprimante;
                    }
                }
                else
                {
                    return listeFormImp.ToList()[0].Imprimante;
                }
            }
            return null;
        }

        protected override int NbExemplaires(ParamExped paramExped)
        {
            // Unlike the code and printer overrides, this one reads paramExped without a null
            // check, so it must be given parameters.
            return paramExped.ImpAvisExpNb;
        }

        protected override string NomIterationArtAss
        {
            get
            {
                return "COMPOSANTS_COLIS";
            }
        }

        protected override BordereauExpeditionBaseRGIteration CreerIterationExpeditionBaseRGIteration()
        {
            return new AvisExpeditionRGIteration();
        }


        protected override DataTable RenvoyerDtResultatService(List<string> champsImpression, out BusinessResult brTemp)
        {
            // Loads the notice data for the current expedition, in the document order it gives,
            // and returns the service's result through brTemp.
            return ServiceProviderHelper<IImpressionExpeditionService>.Instance.ChargerAvisExpedition(this.DonnerExpeditionId(), this.DonnerOrdreTriDocumentId(), champsImpression, out brTemp);
        }
    }
}
