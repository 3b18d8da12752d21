/*
 * Exposes GRC events (appointments, tasks, other events and event lists) as streamed service
 * operations. Each loading method reads through GRCEvenementDAL, writes the value with a
 * DataContractSerializer into a MemoryStream inside an EvenementGRCStreamResponse, and rewinds the
 * stream before returning it. A handler on the current OperationContext's OperationCompleted event
 * then disposes that response. Each adding method works the other way: it deserializes InStream
 * into the event type, passes it to the data layer and copies the returned ids into an
 * EvenementGRCResponse. Every public method rejects a null parameter object through
 * Requires.NotNull.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.GRC.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using System.Runtime.Serialization;
using System.IO;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
	/// <summary>
	/// Service de Streaming pour le GRC
	/// </summary>
	public class GRCStreamingService : ServiceBase, IGRCStreamingService
	{
		public EvenementGRCStreamResponse ChargerRendezVous(EvenementGRCParameters evenementGRCParameters)
		{
			Requires.NotNull(evenementGRCParameters, "evenementGRCParameters");

			// response stays null until the build succeeds; the completion handler reads this
			// captured variable when the operation finishes, not when it is attached, so it
			// disposes the final response.
			EvenementGRCStreamResponse response = null;

			// rr owns the response while it is being built; if anything throws before ownership
			// passes to response, the finally block disposes it.
			EvenementGRCStreamResponse rr = null;

			try
			{
				rr = new EvenementGRCStreamResponse();
				rr.Br = new BusinessResult();
				rr.Stream = new MemoryStream();

				// Outside a service operation Current is null, no handler is attached, and nothing
				// in this method disposes the returned response.
				OperationContext context = OperationContext.Current;
				if (context != null)
				{
					context.OperationCompleted += delegate(object sender, EventArgs args)
					{
						if (response != null)
							response.Dispose();
					};
				}

				BusinessResult<RendezVousGRC> rv = GRCEvenementDAL.ChargerRendezVous(evenementGRCParameters.EvenementId);

				rr.Br = new BusinessResult();
				rr.Br.Merge(rv);

				// On failure the stream stays empty and only Br carries the errors.
				if (rv.IsSuccess)
				{
					DataContractSerializer serializer = new DataContractSerializer(typeof(RendezVousGRC));
					serializer.WriteObject(rr.Stream, rv.Value);
					// Rewinding lets the reader start at the first serialized byte instead of at
					// the end of what was just written.
					rr.Stream.Position = 0;
				}

				// Clearing rr makes the finally block skip disposal, so the response stays open
				// for the transport to read.
				response = rr;
				rr = null;
			}
			finally
			{
				if (rr != null)
					rr.Dispose();
			}
			return response;
		}

		public EvenementGRCResponse AjouterRendezVous(EvenementGRCStreamParameters evenementGRCStreamParameters)
		{
			Requires.NotNull(evenementGRCStreamParameters, "evenementGRCStreamParameters");

			// Every member is created up front, so the response never carries null lists or a null
			// result, even when InStream is null or deserializes to nothing.
			EvenementGRCResponse response = new EvenementGRCResponse();
			response.ListeCollaId = new List<Guid>();
			response.ListeEvenementId = new List<Guid>();
			response.Br = new BusinessResult();

			if (evenementGRCStreamParameters.InStream != null)
			{
				DataContractSerializer contractSerializer = new DataContractSerializer(typeof(RendezVousGRC));//type de l'objet serialisé
				// The cast expects the stream to hold a RendezVousGRC written with the same data
				// contract.
				RendezVousGRC rendezVous = (RendezVousGRC)contractSerializer.ReadObject(evenementGRCStreamParameters.InStream);
				if (rendezVous != null)
				{
					//Appel à la méthode metier
					BusinessResult<Dictionary<int, List<Guid>>> listeCollaEvId = GRCEvenementDAL.AjouterRendezVous(rendezVous);

					response.Br.Merge(listeCollaEvId);
					List<Guid> listeCollaId;
					if (listeCollaEvId.Value != null)
					{
						// The data layer returns both id lists in one dictionary: key 0 holds
						// collaborator ids and key 1 event ids. A missing key leaves that output
						// list empty.
						listeCollaEvId.Value.TryGetValue(0, out listeCollaId);
						List<Guid> listeEvenementId;
						listeCollaEvId.Value.TryGetValue(1, out listeEvenementId);
						if (listeCollaId != null)
							response.ListeCollaId.AddRange(listeCollaId);
						if (listeEvenementId != null)
							response.ListeEvenementId.AddRange(listeEvenementId);
					}
				}
			}
			return response;
		}

		public EvenementGRCStreamResponse ChargerTache(EvenementGRCParameters evenementGRCParameters)
		{
			Requires.NotNull(evenementGRCParameters, "evenementGRCParameters");
			
			EvenementGRCStreamResponse response = null;

			EvenementGRCStreamResponse rr = null;

			try
			{
				rr = new EvenementGRCStreamResponse();
				rr.Br = new BusinessResult();
				rr.Stream = new MemoryStream();

				OperationContext context = OperationContext.Current;
				if (context != null)
				{
					context.OperationCompleted += delegate(object sender, EventArgs args)
					{
						if (response != null)
							response.Dispose();
					};
				}

				// Same build-and-hand-over pattern as ChargerRendezVous, here serializing a
				// TacheGRC.
				BusinessResult<TacheGRC> tve = GRCEvenementDAL.ChargerTache(evenementGRCParameters.EvenementId);

				rr.Br = new BusinessResult();
				rr.Br.Merge(tve);

				if (tve.IsSuccess)
				{
					DataContractSerializer serializer = new DataContractSerializer(typeof(TacheGRC));

					serializer.WriteObject(rr.Stream, tve.Value);
					rr.Stream.Flush();
					rr.Stream.Position = 0;
				}

				response = rr;
				rr = null;
			}
			finally
			{
				if (rr != null)
					rr.Dispose();
			}
			return response;
		}

		public EvenementGRCResponse AjouterTache(EvenementGRCStreamParameters evenementGRCStreamParameters)
		{
			Requires.NotNull(evenementGRCStreamParameters, "evenementGRCStreamParameters");

			// Unlike AjouterRendezVous, Br and both lists are set only once a TacheGRC has been
			// read, so a null InStream or a null object returns a response with these members
			// unset.
			EvenementGRCResponse response = new EvenementGRCResponse();

			if (evenementGRCStreamParameters.InStream != null)
			{
				DataContractSerializer contractSerializer = new DataContractSerializer(typeof(TacheGRC));//type de l'objet serialisé
				TacheGRC tache = (TacheGRC)contractSerializer.ReadObject(evenementGRCStreamParameters.InStream);
				if (tache != null)
				{
					response.Br = new BusinessResult();
					//Appel à la méthode metier
					BusinessResult<List<Guid>> listeEvenementId = GRCEvenementDAL.AjouterTache(tache);
					response.Br.Merge(listeEvenementId);
					response.ListeEvenementId = new List<Guid>();
					// Tasks produce only event ids, so the collaborator list is returned empty.
					response.ListeCollaId = new List<Guid>();
					if (listeEvenementId.Value != null)
						response.ListeEvenementId.AddRange(listeEvenementId.Value);
				}
			}
			return response;
		}

		/// <summary>
		/// Same build-and-hand-over pattern as ChargerRendezVous, here serializing an AutreGRC.
		/// </summary>
		public EvenementGRCStreamResponse ChargerAutre(EvenementGRCParameters evenementGRCParameters)
		{
			Requires.NotNull(evenementGRCParameters, "evenementGRCParameters");

			EvenementGRCStreamResponse response = null;

			EvenementGRCStreamResponse rr = null;

			try
			{
				rr = new EvenementGRCStreamResponse();
				rr.Br = new BusinessResult();
				rr.Stream = new MemoryStream();

				OperationContext context = OperationContext.Current;
				if (context != null)
				{
					context.OperationCompleted += delegate(object sender, EventArgs args)
					{
						if (response != null)
							response.Dispose();
					};
				}

				BusinessResult<AutreGRC> tve = GRCEvenementDAL.ChargerAutre(evenementGRCParameters.EvenementId);

				rr.Br = new BusinessResult();
				rr.Br.Merge(tve);

				if (tve.IsSuccess)
				{
					DataContractSerializer serializer = new DataContractSerializer(typeof(AutreGRC));

					serializer.WriteObject(rr.Stream, tve.Value);
					rr.Stream.Flush();
					rr.Stream.Position = 0;
				}

				response = rr;
				rr = null;
			}
			finally
			{
				if (rr != null)
					rr.Dispose();
			}
			return response;
		}

		public EvenementGRCResponse AjouterAutre(EvenementGRCStreamParameters evenementGRCStreamParameters)
		{
			Requires.NotNull(evenementGRCStreamParameters, "evenementGRCStreamParameters");

			EvenementGRCResponse response = new EvenementGRCResponse();

			if (evenementGRCStreamParameters.InStream != null)
			{
				DataContractSerializer contractSerializer = new DataContractSerializer(typeof(AutreGRC));//type de l'objet serialisé
				AutreGRC autre = (AutreGRC)contractSerializer.ReadObject(evenementGRCStreamParameters.InStream);
				if (autre != null)
				{
					// Only Br and ListeEvenementId are filled; this method never sets
					// ListeCollaId. Both stay unset when no AutreGRC could be read.
					response.Br = new BusinessResult();
					//Appel à la méthode metier
					BusinessResult<List<Guid>> listeEvenementId = GRCEvenementDAL.AjouterAutre(autre);
					response.Br.Merge(listeEvenementId);
					response.ListeEvenementId = new List<Guid>();
					if (listeEvenementId.Value != null)
						response.ListeEvenementId.AddRange(listeEvenementId.Value);
				}
			}
			return response;
		}

		public EvenementGRCStreamResponse ChargerListeEvenements(EvenementGRCParameters evenementGRCParameters)
		{			
			Requires.NotNull(evenementGRCParameters, "evenementGRCParameters");

			EvenementGRCStreamResponse response = null;

			EvenementGRCStreamResponse rr = null;

			try
			{
				rr = new EvenementGRCStreamResponse();
				rr.Br = new BusinessResult();
				rr.Stream = new MemoryStream();

				OperationContext context = OperationContext.Current;
				if (context != null)
				{
					context.OperationCompleted += delegate(object sender, EventArgs args)
					{
						if (response != null)
							response.Dispose();
					};
				}

				// The data layer receives the tiers type and the filter; afterwards the filter's
				// advanced elements are applied in memory before the list is serialized.
				BusinessResult<List<EvenementGRCListe>> evenements = GRCEvenementDAL.ChargerListeEvenement(evenementGRCParameters.TypeTiers, evenementGRCParameters.Filtre);

				rr.Br = new BusinessResult();
				rr.Br.Merge(evenements);

				if (evenements.IsSuccess)
				{
					// The serialized value is the filtered list, not evenements.Value directly.
					List<EvenementGRCListe> result = FiltrerEvenementListes(evenements.Value, evenementGRCParameters.Filtre);
					DataContractSerializer serializer = new DataContractSerializer(typeof(List<EvenementGRCListe>));

					serializer.WriteObject(rr.Stream, result);

					rr.Stream.Flush();
					rr.Stream.Position = 0;
				}

				response = rr;
				rr = null;
			}
			finally
			{
				if (rr != null)
					rr.Dispose();
			}
			return response;
		}

		/// <summary>
		/// When the filter has no advanced elements, this returns the same list instance unchanged.
		/// Otherwise FindAll returns a new list that keeps only the events matching a predicate
		/// built from the filter's elements and fields.
		/// </summary>
		private static List<EvenementGRCListe> FiltrerEvenementListes(List<EvenementGRCListe> listeEvenement, FiltreTableauBordGRC filtre)
		{
			//Appliquer les filtres avancés
			if (!EnumerableHelper.IsNullOrEmpty(filtre.ListeElementsFiltrage))
			{
				Predicate<EvenementGRCListe> matchCondition = FiltreAvanceeRules.ConstruitPredicatFiltresAvances<EvenementGRCListe>(filtre.ListeElementsFiltrage, filtre.ListeChampsFiltrage);

				listeEvenement = listeEvenement.FindAll(matchCondition);
			}
			return listeEvenement;
		}

		public EvenementGRCStreamResponse ChargerListeRendezVousGRC(EvenementGRCParameters evenementGRCParameters)
		{
			Requires.NotNull(evenementGRCParameters, "evenementGRCParameters");
			
			EvenementGRCStreamResponse response = null;

			EvenementGRCStreamResponse rr = null;

			try
			{
				rr = new EvenementGRCStreamResponse();
				rr.Br = new BusinessResult();
				rr.Stream = new MemoryStream();

				OperationContext context = OperationContext.Current;
				if (context != null)
				{
					context.OperationCompleted += delegate(object sender, EventArgs args)
					{
						if (response != null)
							response.Dispose();
					};
				}

				// Only DateDebut and DateFin reach the data layer; EvenementId and Filtre play no
				// part in this call.
				BusinessResult<List<RendezVousGRC>> rendezVous = GRCEvenementDAL.ChargerListeRendezVousGRC(evenementGRCParameters.DateDebut, evenementGRCParameters.DateFin);

				rr.Br = new BusinessResult();
				rr.Br.Merge(rendezVous);

				if (rendezVous.IsSuccess)
				{
					DataContractSerializer serializer = new DataContractSerializer(typeof(List<RendezVousGRC>));

					serializer.WriteObject(rr.Stream, rendezVous.Value);
					rr.Stream.Flush();
					rr.Stream.Position = 0;
				}

				response = rr;
				rr = null;
			}
			finally
			{
				if (rr != null)
					rr.Dispose();
			}
			return response;
		}

		public EvenementGRCStreamResponse ChargerListeTacheGRC(EvenementGRCParameters evenementGRCParameters)
		{			
			Requires.NotNull(evenementGRCParameters, "evenementGRCParameters");
			
			EvenementGRCStreamResponse response = null;

			EvenementGRCStreamResponse rr = null;

			try
			{
				rr = new EvenementGRCStreamResponse();
				rr.Br = new BusinessResult();
				rr.Stream = new MemoryStream();

				OperationContext context = OperationContext.Current;
				if (context != null)
				{
					context.OperationCompleted += delegate(object sender, EventArgs args)
					{
						if (response != null)
							response.Dispose();
					};
				}


				// Same as ChargerListeRendezVousGRC: tasks are selected by the DateDebut and
				// DateFin pair, and the list is serialized as one List<TacheGRC>.
				BusinessResult<List<TacheGRC>> taches = GRCEvenementDAL.ChargerListeTacheGRC(evenementGRCParameters.DateDebut, evenementGRCParameters.DateFin);

				rr.Br = new BusinessResult();
				rr.Br.Merge(taches);

				if (taches.IsSuccess)
				{
					DataContractSerializer serializer = new DataContractSerializer(typeof(List<TacheGRC>));

					serializer.WriteObject(rr.Stream, taches.Value);

					rr.Stream.Flush();
					rr.Stream.Position = 0;
				}

				response = rr;
				rr = null;
			}
			finally
			{
				if (rr != null)
					rr.Dispose();
			}
			return response;
		}
	}
}
