/*
 * Checks that the service document and $metadata both expose the Notices, Tenders and Departements
 * sets with their DTO entity types, and that DepartementDto keeps each name passed to AddMo only
 * once.
 */
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using calrilio;
using calrilio.dtos;
using Xunit;

public class ServiceTests
{
    /// <summary>
    /// Builds a new configuration and in-memory server per call and returns the body whatever the
    /// status code, so a failed request surfaces as a missed Contains rather than an exception.
    /// </summary>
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
        var metadata = Get("$metadata");
        // Each string splits into set name and entity type, e.g. "Notices TenderDto" expects
        // calrilio.dtos.TenderDto.
        foreach (var set in new[] { "Notices TenderDto", "Tenders TenderDto", "Departements DepartementDto" }.Select(s => s.Split(' ')))
        {
            Assert.Contains("\"name\":\"" + set[0] + "\"", service);
            Assert.Contains("<EntitySet Name=\"" + set[0] + "\" EntityType=\"calrilio.dtos." + set[1] + "\" />", metadata);
        }
    }

    [Fact]
    public void DepartementKeepsEachMaitreOuvrageOnce()
    {
        var departement = new DepartementDto();
        departement.MaitresOuvrages.Add("earlier");
        departement.AddMo("Mairie");
        departement.AddMo("Mairie");
        departement.AddMo("Region");
        // The assertion expects the list rebuilt from AddMo calls alone: "earlier" is gone and the
        // duplicate Mairie appears once, in first-added order.
        departement.convertMosToList();
        Assert.Equal(new[] { "Mairie", "Region" }, departement.MaitresOuvrages);
    }
}
