// Missing from the first commit, written from its callers (part 005's warehouse view, DRM print and Spanish register export,
// which read the start month of the company's accounting year): the last accounting year of an invoicing company, read from the
// accounting product's years (IExerciceServiceV1) as the stock services read them, closed years included.
using System;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Compta.External.Periodes.Exercices;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public partial interface IEntrepriseFacturanteService
    {
        [OperationContract]
        ExoComptaSocie DonnerDernierExercice(Guid societeId, out BusinessResult br);
    }
}

namespace Lanlavik.GC.Common.Tiers
{
    public partial class EntrepriseFacturanteService
    {
        /// <summary>The accounting year of the company that ends last (null when it has none).</summary>
        public ExoComptaSocie DonnerDernierExercice(Guid societeId, out BusinessResult br)
        {
            br = new BusinessResult();
            ExternalContextV1 externalContext = new ExternalContextV1();
            ServiceContext.Current.CopyToExternalContext(externalContext);
            var exercices = ServiceProvider.Instance.GetService<IExerciceServiceV1>().ChargerListeExercice(externalContext, societeId, true);
            br.Merge(BusinessResultHelper.CreateFrom(exercices));
            if (!br.IsSuccess || exercices.Value == null)
            {
                return null;
            }

            ExerciceV1 dernier = exercices.Value.OrderByDescending(exercice => exercice.DtFin).FirstOrDefault();
            if (dernier == null)
            {
                return null;
            }

            return new ExoComptaSocie
            {
                SocieteId = societeId,
                DtDebut = dernier.DtDeb,
                DtFin = dernier.DtFin,
                Cloture = dernier.EstCloture,
                CodeExercice = dernier.Code.ToString(System.Globalization.CultureInfo.InvariantCulture),
                Id = dernier.Id,
            };
        }
    }
}
