using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    // The GRC dashboard's events list, reached over the hosted server with an advanced search: the search crosses the wire
    // with the filter and the events' query reports the unreachable database.
    [Collection("GCServer")]
    public class GRCStreamingServiceTests
    {
        public GRCStreamingServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_GRC_ChargeLaListeDesEvenementsAvecUneRechercheAvancee()
        {
            var filtre = new FiltreTableauBordGRC();
            filtre.ListeChampsFiltrage.Add(new FilterField { Name = "Objet", BindingPath = "Objet", Type = FieldType.STRING });
            filtre.ListeElementsFiltrage.Add(new FilterElement
            {
                Group = new FilterGroup
                {
                    Operator = LogicalOperator.Or,
                    Filters = new List<FilterElement> { new FilterElement { Filter = new Filter { FilterFieldId = "Objet", Operator = FilterOperator.Contains, Value = "salon" } } },
                },
            });

            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IGRCStreamingService>.Instance
                .ChargerListeEvenements(new EvenementGRCParameters { Filtre = filtre }));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
