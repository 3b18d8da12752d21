/*
 * Exposes reconditionnement loading and saving through a streaming contract. Each method builds a
 * StreamResponse holding a BusinessResult and a MemoryStream, calls ReconditionnementService,
 * writes the resulting Reconditionnement into the stream with ReconditionnementStreamingHelper and
 * rewinds it. The response is returned undisposed; when a WCF OperationContext exists, its
 * OperationCompleted event disposes the response after the reply has been sent.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service streaming du Reconditionnement.
    /// </summary>
    public class ReconditionnementStreamingService : IReconditionnementStreamingService
    {
        #region Services

        /// <summary>
        /// Charger un reconditionnement par son Id.
        /// </summary>
        /// <param name="parameter">Les parametres d'entrée.</param>
        /// <returns>Retourne le BusinessResult du service.</returns>
        public StreamResponse Charger(ReconditionnementChargerParameters parameter)
        {
            Requires.NotNull(parameter, nameof(parameter));

            // The completion handler captures response, while tempResponse owns the object until
            // it is handed over, so the finally block can dispose it if an exception occurs.
            StreamResponse response = null;
            StreamResponse tempResponse = null;

            try
            {
                tempResponse = new StreamResponse
                {
                    Br = new BusinessResult(),
                    Stream = new System.IO.MemoryStream()
                };

                OperationContext context = OperationContext.Current;

                if (context != null)
                {
                    // Disposal waits for OperationCompleted because the stream must stay open
                    // while WCF sends the reply; without a context, nothing here disposes it.
                    context.OperationCompleted += (sender, args) =>
                    {
                        if (response != null)
                            response.Dispose();
                    };
                }

                BusinessResult<Reconditionnement> brCharge = new ReconditionnementService().ChargerParId(parameter.Id);
                tempResponse.Br.Merge(brCharge);
                // On failure or a missing record the stream stays empty, and the caller reads the
                // errors from Br.
                if (brCharge.IsSuccess && brCharge.Value != null)
                {
                    ReconditionnementStreamingHelper.Ecrire(brCharge.Value, tempResponse.Stream);

                    tempResponse.Stream.Flush();
                    // Rewinding to 0 lets the reader start at the serialized data instead of at
                    // its end.
                    tempResponse.Stream.Position = 0;
                }

                response = tempResponse;
                // Clearing tempResponse stops the finally block from disposing the returned
                // object.
                tempResponse = null;
            }
            finally
            {
                // tempResponse is still set here only when an exception occurred before the
                // handover.
                if (tempResponse != null)
                {
                    tempResponse.Dispose();
                }
            }

            return response;
        }

        /// <summary>
        /// Sauver un Reconditionnement.
        /// </summary>
        /// <param name="parameter">Les parametres d'entrée.</param>
        /// <returns>Retourne le Reconditionnement au format Stream et son BusinessResultat.</returns>
        public StreamResponse Sauver(ReconditionnementSauverParameters parameter)
        {
            Requires.NotNull(parameter, nameof(parameter));

            StreamResponse response = null;
            StreamResponse tempResponse = null;

            try
            {
                tempResponse = new StreamResponse();
                tempResponse.Br = new BusinessResult();
                tempResponse.Stream = new System.IO.MemoryStream();

                OperationContext context = OperationContext.Current;

                if (context != null)
                {
                    context.OperationCompleted += (sender, args) =>
                    {
                        if (response != null)
                            response.Dispose();
                    };
                }

                Reconditionnement reconditionnementServiceModel = ReconditionnementStreamingHelper.Lire(parameter.InStream);

                // A null reconditionnement from Lire makes Sauver return a result with no errors
                // and save nothing.
                BusinessResult brSauver = new ReconditionnementService().Sauver(reconditionnementServiceModel, parameter.EstLogicielCuverie, parameter.QuantiteSeuil, parameter.QuantiteDisponible, parameter.EstContexteChampagne);
                tempResponse.Br.Merge(brSauver);
                if (brSauver.IsSuccess)
                {
                    // Sauver completes this same instance in place, so the written data includes
                    // the Id, NrPiece and movement ids assigned while saving.
                    ReconditionnementStreamingHelper.Ecrire(reconditionnementServiceModel, tempResponse.Stream);

                    tempResponse.Stream.Flush();
                    tempResponse.Stream.Position = 0;
                }

                response = tempResponse;
                tempResponse = null;
            }
            finally
            {
                if (tempResponse != null)
                {
                    tempResponse.Dispose();
                }
            }

            return response;
        }
        #endregion
    }
}
