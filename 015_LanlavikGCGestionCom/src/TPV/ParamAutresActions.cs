/*
 * Carries what the other-actions module reads: society, collaborator and site ids, the caller
 * given once to the constructor as context, a tariff update parameter and an optional commercial
 * action period id.
 */
using System;
using Lanlavik.GC.GestionCom.Actions;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common.Reinitialisation;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class ParamAutresActions
    {
        public Guid SocieteId { get; set; }
        public Guid CollaborateurId { get; set; }
        public IObjectProvider Contexte
        {
            get;
            private set;
        }

        public ParamAutresActions(IObjectProvider objectProvider)
        {
            this.Contexte = objectProvider;
        }

        public MiseAjourTarifQtGlobaleParamUI ParamMajTarif
        {
            get;
            set;
        }

        public Guid? ActionCommercialePeriodeId
        {
            get;
            set;
        }

        public Guid SiteId { get; set; }
    }
}
