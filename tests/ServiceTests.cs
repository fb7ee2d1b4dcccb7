using System.Net.Http;
using System.Web.Http;
using calrilio;
using calrilio.dtos;
using Xunit;

public class ServiceTests
{
    static string Get(string path)
    {
        var config = new HttpConfiguration();
        WebApiConfig.Register(config);
        var client = new HttpClient(new HttpServer(config));
        return client.GetAsync("http://localhost/calrilio/" + path).Result.Content.ReadAsStringAsync().Result;
    }

    [Fact]
    public void ServiceDocumentAndMetadataNameTheThreeSets()
    {
        var service = Get("");
        foreach (var set in new[] { "Notices", "Tenders", "Departements" })
            Assert.Contains("\"name\":\"" + set + "\"", service);
        var metadata = Get("$metadata");
        Assert.Contains("<EntitySet Name=\"Tenders\" EntityType=\"calrilio.dtos.TenderDto\" />", metadata);
        Assert.Contains("<EntitySet Name=\"Notices\" EntityType=\"calrilio.dtos.TenderDto\" />", metadata);
        Assert.Contains("<EntitySet Name=\"Departements\" EntityType=\"calrilio.dtos.DepartementDto\" />", metadata);
    }

    [Fact]
    public void DepartementKeepsEachMaitreOuvrageOnce()
    {
        var departement = new DepartementDto();
        departement.MaitresOuvrages.Add("earlier");
        departement.AddMo("Mairie");
        departement.AddMo("Mairie");
        departement.AddMo("Region");
        departement.convertMosToList();
        Assert.Equal(new[] { "Mairie", "Region" }, departement.MaitresOuvrages);
    }
}
