/*
 * Runs the whole app in memory on a SQLite file of its own and drives it as a browser would:
 * signing in through the login form, posting the pages' forms with their antiforgery token, then
 * checking JSON endpoints, rendered pages and the database. The class fixture shares one factory,
 * and so one database, across all tests, which is why each test names its people and devices with
 * fresh GUIDs.
 */
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.UI.Navigation;
using Xunit;
using Zalvotia.Ics.Face.Xzteco.EntityFrameworkCore;

namespace Zalvotia.Ics.Face.Xzteco.Web.Tests
{
    public class XztecoWebFactory : WebApplicationFactory<Program>
    {
        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            // The temp file starts empty, with no tables, so EnsureCreated at startup still builds
            // the schema in it.
            builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.GetTempFileName()}");
        }
    }

    public class XztecoWebTests(XztecoWebFactory factory) : IClassFixture<XztecoWebFactory>
    {
        private const string Custs = "/Xzteco/Custs/XztecoCust";

        [Fact]
        public async Task MainMenuShowsTheGrantedEntriesToSignedInUsers()
        {
            var signedOut = await factory.CreateClient().GetStringAsync("/");
            Assert.DoesNotContain(Custs, signedOut);
            var signedIn = await (await SignInAsync(factory.CreateClient())).GetStringAsync("/");
            // The Chinese labels are matched as raw text because Program lets the encoder write
            // every Unicode range unescaped.
            Assert.Contains("href=\"/Xzteco/Devs/XztecoDev\">设备", signedIn);
            Assert.Contains($"href=\"{Custs}\">人员", signedIn);
            // XztecoRecord has no policy in Program, so no entry for it may show.
            Assert.DoesNotContain("XztecoRecord", signedIn);

            using var scope = factory.Services.CreateScope();
            // Built outside any request for a menu other than the main one, this must come back
            // with no items.
            Assert.Empty((await scope.ServiceProvider.GetRequiredService<MenuManager>().GetAsync("Other")).Items);
        }

        [Fact]
        public async Task SignInReturnsToThePageThatAskedForIt()
        {
            var client = factory.CreateClient();
            // The client follows the redirect, so the final request address is the login page,
            // with the people page kept in its query.
            var login = (await client.GetAsync(Custs)).RequestMessage.RequestUri;
            Assert.Equal("/Account/Login", login.AbsolutePath);
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/api/app/xzteco-cust")).StatusCode);

            // Posting to the full path and query keeps that return address, and signing in sends
            // the client back to it.
            var back = await PostAsync(client, login.PathAndQuery, null, ("UserName", "tester"));
            Assert.Equal(Custs, back.RequestMessage.RequestUri.AbsolutePath);
        }

        [Fact]
        public async Task CreateWithPhotoStoresTheFileAndListsThePerson()
        {
            var client = await SignInAsync(factory.CreateClient());
            var name = await CreatePersonAsync(client, [1, 2, 3]);

            using var scope = factory.Services.CreateScope();
            var db = scope.ServiceProvider.GetRequiredService<XztecoDbContext>();
            Assert.Equal([1, 2, 3], db.XztecoFiles.Find(FindPerson(name).FaceId).FileData);
            Assert.Contains($"\"custName\":\"{name}\",\"custSex\":1,\"cardNo\":\"C-{name}\"", await client.GetStringAsync("/api/app/xzteco-cust"));
        }

        [Fact]
        public async Task EditKeepsOrReplacesThePhoto()
        {
            var client = await SignInAsync(factory.CreateClient());
            var name = await CreatePersonAsync(client, null);
            var edit = $"{Custs}/EditModal?id={FindPerson(name).Id}";
            // With no photo posted, the FaceId of 5 sent in the form is stored as it is.
            Assert.Equal(5, FindPerson(name).FaceId);
            Assert.Contains($"value=\"{name}\"", await client.GetStringAsync(edit));

            // An edit without a photo keeps FaceId 5; one with a photo points it at a newly stored
            // file.
            await PostAsync(client, edit, null, Person(name + "-2"));
            Assert.Equal(5, FindPerson(name + "-2").FaceId);
            await PostAsync(client, edit, [9], Person(name + "-3"));
            Assert.NotEqual(5, FindPerson(name + "-3").FaceId);
        }

        [Fact]
        public async Task ChosenPeopleAreAssignedToTheDevice()
        {
            var client = await SignInAsync(factory.CreateClient());
            var first = FindPerson(await CreatePersonAsync(client, null));
            var second = FindPerson(await CreatePersonAsync(client, null));
            var sn = Guid.NewGuid().ToString("N");
            var select = $"/Xzteco/Devs/XztecoDevCust/SelectModal?sn={sn}";

            await PostAsync(client, select, null, ("selectIds", first.Id.ToString()), ("selectIds", second.Id.ToString()));
            // An empty selection still answers 204, and the count below shows that it added
            // nothing.
            Assert.Equal(HttpStatusCode.NoContent, (await PostAsync(client, select, null)).StatusCode);

            var list = await factory.CreateClient().GetStringAsync($"/api/app/xzteco-dev-cust?sn={sn}");
            Assert.Equal(2, Regex.Matches(list, "\"status\":\"Normal\"").Count);
            Assert.Contains($"\"custName\":\"{second.CustName}\",\"custSex\":1,\"cardNo\":\"C-{second.CustName}\"", list);
            Assert.Contains($"?sn={sn}\">{sn}</a>", await client.GetStringAsync("/Xzteco/Devs/XztecoDev"));
        }

        /// <summary>
        /// The client keeps the sign-in cookie from this post, so later requests on it are signed
        /// in.
        /// </summary>
        private static async Task<HttpClient> SignInAsync(HttpClient client)
        {
            await PostAsync(client, "/Account/Login", null, ("UserName", "tester"));
            return client;
        }

        private static (string, string)[] Person(string name)
        {
            // Field names carry the ViewModel prefix the pages bind under; the JSON checks look
            // for the C- card number.
            return [("ViewModel.CustName", name), ("ViewModel.CustSex", "1"), ("ViewModel.CardNo", "C-" + name), ("ViewModel.FaceId", "5")];
        }

        private static async Task<string> CreatePersonAsync(HttpClient client, byte[] photo)
        {
            var name = Guid.NewGuid().ToString("N");
            Assert.Equal(HttpStatusCode.NoContent, (await PostAsync(client, $"{Custs}/CreateModal", photo, Person(name))).StatusCode);
            return name;
        }

        private Custs.XztecoCust FindPerson(string name)
        {
            // A new scope gives a fresh context that reads the current row; Single throws unless
            // exactly one person has the name.
            using var scope = factory.Services.CreateScope();
            return scope.ServiceProvider.GetRequiredService<XztecoDbContext>().XztecoCusts.Single(c => c.CustName == name);
        }

        // Posts as the form at that address does, with its antiforgery token.
        private static async Task<HttpResponseMessage> PostAsync(HttpClient client, string url, byte[] photo, params (string Name, string Value)[] fields)
        {
            // The GET takes the token from the form's hidden field and leaves the matching
            // antiforgery cookie on the client; the post fails without both.
            var token = Regex.Match(await client.GetStringAsync(url), "Token\" type=\"hidden\" value=\"([^\"]+)").Groups[1].Value;
            var content = new MultipartFormDataContent { { new StringContent(token), "__RequestVerificationToken" } };
            foreach (var (name, value) in fields)
            {
                content.Add(new StringContent(value), name);
            }
            if (photo != null)
            {
                content.Add(new ByteArrayContent(photo), "Face", "face.jpg");
            }
            return await client.PostAsync(url, content);
        }
    }
}
