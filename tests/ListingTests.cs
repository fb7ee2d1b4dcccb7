/*
 * Integration tests that seed a throwaway SQLite database with eight entries, host the Web API in
 * process, and check which entry IDs the Notices and Tenders listings return, with and without
 * OData query options. The static constructor must finish seeding before the client exists, since
 * every test reads the same data through it. Add writes each row, and Ids reduces a response to a
 * comparable string.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web.Http;
using calrilio;
using Xunit;

public class ListingTests
{
    static readonly HttpClient client;

    static ListingTests()
    {
        // A fresh folder per run keeps the database file apart from earlier runs.
        var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        AppDomain.CurrentDomain.SetData("DataDirectory", dir);
        using (var db = new SQLiteConnection("data source=" + Path.Combine(dir, "calrilio.db")))
        {
            db.Open();
            // The schema path is relative to the test binaries' folder, so it only resolves while
            // the output sits four levels below the folder that holds src.
            new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/App_Data/schema.sql")), db).ExecuteNonQuery();
            // Hours left decide openness: 120 and 240 lie ahead, while -23 and -25 sit on either
            // side of the cutoff the Theory checks; the last argument drives the history row.
            Add(db, "T1", "T", "Pont neuf", 120, false);
            Add(db, "T2", "T", "École", -23, false);
            Add(db, "T3", "T", "Voirie", -25, false);
            Add(db, "T4", "T", "Gymnase", 120, true);
            Add(db, "T5", "T", "Piscine", 120, null);
            Add(db, "V1", "V", "Pont levant", 240, false);
            Add(db, "V2", "V", "Lycée", 48, false);
            Add(db, "A1", "A", "Mairie", 72, false);
        }
        var config = new HttpConfiguration();
        WebApiConfig.Register(config);
        // With HttpServer as the handler, each request runs through the configured pipeline in
        // memory, with no socket.
        client = new HttpClient(new HttpServer(config));
    }

    // DateFin is hoursLeft from now; a null desactive leaves the entry without a history row.
    static void Add(SQLiteConnection db, string id, string type, string libelle, int hoursLeft, bool? desactive)
    {
        // Both statements run in one command; the INSERT ... SELECT ... WHERE yields zero rows
        // when @desactive is null, which is how the history row is skipped.
        var insert = new SQLiteCommand(
            "INSERT INTO Tender (ID, Type, Libelle, DateDebut, DateFin, EReponse) VALUES (@id, @type, @libelle, @fin, @fin, 0);" +
            "INSERT INTO tFrsHistoriqueIdentifiant (Identifiant, DatePublication, Desactive, TraiteDT) SELECT @id, @fin, @desactive, 0 WHERE @desactive IS NOT NULL", db);
        insert.Parameters.AddWithValue("@id", id);
        insert.Parameters.AddWithValue("@type", type);
        insert.Parameters.AddWithValue("@libelle", libelle);
        // This is local time, so -23 means the entry closed 23 hours before seeding.
        insert.Parameters.AddWithValue("@fin", DateTime.Now.AddHours(hoursLeft));
        insert.Parameters.AddWithValue("@desactive", desactive);
        insert.ExecuteNonQuery();
    }

    // The listed IDs sorted, after "@odata.count: " when counted; the status code on failure.
    static string Ids(string query)
    {
        var response = client.GetAsync("http://localhost/calrilio/" + query).Result;
        // An error status short-circuits to its numeric code, e.g. "400", so a rejected query
        // compares as a plain string.
        if (!response.IsSuccessStatusCode)
            return ((int)response.StatusCode).ToString();
        var body = response.Content.ReadAsStringAsync().Result;
        var count = Regex.Match(body, "\"@odata.count\":(\\d+)");
        // Sorting discards response order, so $orderby cases assert only which entries $top and
        // $skip keep: ordered A1 V1 V2, skip 1 and top 2 leave V1 V2.
        var ids = Regex.Matches(body, "\"ID\":\"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(id => id);
        return (count.Success ? count.Groups[1].Value + ": " : "") + string.Join(" ", ids);
    }

    [Fact]
    public void NoticesListsOpenEntriesOfTypeT() => Assert.Equal("T1 T2", Ids("Notices"));

    [Fact]
    public void TendersListsOpenEntriesOfTypesVAndA() => Assert.Equal("A1 V1 V2", Ids("Tenders"));

    /// <summary>
    /// Each row pairs a query with the expected Ids string: empty means nothing matched, and "400"
    /// means the service rejected a filter on Type. indexof is zero-based, so 'cole' in École
    /// starts at 1.
    /// </summary>
    [Theory]
    // Closed 23 hours ago stays listed, 25 hours ago does not.
    [InlineData("Notices?$filter=ID eq 'T2' or ID eq 'T3'", "T2")]
    // Deactivated history row; no history row.
    [InlineData("Notices?$filter=ID eq 'T4' or ID eq 'T5'", "")]
    [InlineData("Tenders?$filter=contains(Libelle,'Pont')", "V1")]
    [InlineData("Notices?$filter=indexof(Libelle,'cole') eq 1", "T2")]
    [InlineData("Tenders?$filter=endswith(Libelle,'ée')", "V2")]
    [InlineData("Tenders?$orderby=DateFin desc&$top=1", "V1")]
    [InlineData("Tenders?$orderby=ID&$top=2&$skip=1", "V1 V2")]
    [InlineData("Notices?$count=true", "2: T1 T2")]
    [InlineData("Tenders?$filter=Type eq 'V'", "400")]
    public void QueryOptionsApplyToTheListings(string query, string ids) => Assert.Equal(ids, Ids(query));
}
