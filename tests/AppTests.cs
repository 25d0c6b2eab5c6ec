/*
 * Integration tests run the web app in-process, with its default connection string set to a
 * separate test database, and check the text that HTTP requests return. Each data test first calls
 * Seed, which empties the Country, State and Member tables and inserts only the rows that test
 * needs, so no test depends on another's data. Options pulls the text of plain option elements
 * from a response so that lists can be compared in order. xUnit shares one TestApp instance across
 * all tests in the class.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using AJAXCore.Data;
using AJAXCore.Models;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace AJAXCore.Tests
{
    // The app through its own Startup, on a MariaDB database of the tests' own.
    public class TestApp : WebApplicationFactory<Startup>
    {
        /// <summary>
        /// Gives the host's configuration an in-memory connection string that names the test
        /// database.
        /// </summary>
        protected override void ConfigureWebHost(IWebHostBuilder builder) =>
            builder.ConfigureAppConfiguration((context, config) => config.AddInMemoryCollection(new Dictionary<string, string>
            {
                ["ConnectionStrings:DefaultConnection"] = "Server=/run/mysqld/mysqld.sock;User=root;Database=AJAXCoreTest"
            }));
    }

    public class AppTests : IClassFixture<TestApp>
    {
        private readonly TestApp _app;
        public AppTests(TestApp app) => _app = app;

        /// <summary>
        /// Each call creates a new client and blocks on Result. GetStringAsync throws on a
        /// non-success status, so a failing route fails the test.
        /// </summary>
        private string Get(string url) => _app.CreateClient().GetStringAsync(url).Result;

        private void Seed(params object[] rows)
        {
            // The context is resolved in its own scope, which is disposed when Seed returns.
            using var scope = _app.Services.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<MyDBContext>();
            // ExecuteDelete deletes rows in the database without loading them. Seed() with no rows
            // therefore leaves all three tables empty.
            context.Country.ExecuteDelete();
            context.State.ExecuteDelete();
            context.Member.ExecuteDelete();
            context.AddRange(rows);
            context.SaveChanges();
        }

        [Fact]
        public void StartsAndServesJQuery() =>
            Assert.Contains("jQuery", Get("/node_modules/jquery/dist/jquery.min.js"));

        [Fact]
        public void Countries()
        {
            Seed();
            // An empty Country table must produce an empty body, not an empty list element.
            Assert.Equal("", Get("/Service/Countries"));
            Seed(new Country { Code = "DE", Name = "Germany" }, new Country { Code = "CA", Name = "Canada" });
            var html = Get("/Service/Countries");
            Assert.Contains("<option value=\"Germany\">Germany</option>", html);
            Assert.Contains("<option value=\"Canada\">Canada</option>", html);
        }

        [Fact]
        public void States()
        {
            Seed(new Country { Code = "DE", Name = "Germany" }, new Country { Code = "CA", Name = "Canada" },
                 new State { Country = "DE", Name = "Bavaria", LocalName = "Bayern" },
                 new State { Country = "DE", Name = "Berlin" },
                 new State { Country = "CA", Name = "Ontario" });
            // Germany's states are found by the country code DE, so Ontario is left out. Berlin
            // has no LocalName, and its Name appears even when local names are requested.
            Assert.Equal(new[] { "Bayern", "Berlin" }, Options(Get("/Service/States?countryName=Germany&useLocalName=yes")));
            Assert.Equal(new[] { "Bavaria", "Berlin" }, Options(Get("/Service/States?countryName=Germany")));
            // An unknown country name yields an empty body.
            Assert.Equal("", Get("/Service/States?countryName=Atlantis"));
        }

        [Fact]
        public void CheckUser()
        {
            Seed(new Member { Name = "alice", Password = "secret", EMail = "alice@example.org" });
            Assert.Equal("alice", Get("/Service/CheckUser?userName=alice"));
            Assert.Equal("", Get("/Service/CheckUser?userName=bob"));
        }

        /// <summary>
        /// The cases cover 31- and 30-day months and the leap-year rules. 2000 is divisible by 400
        /// and so is a leap year, 1900 is divisible by 100 and is not, and 2024 is divisible by 4
        /// and is.
        /// </summary>
        [Theory]
        [InlineData(2023, "JAN", 31)]
        [InlineData(2023, "APR", 30)]
        [InlineData(2023, "MAY", 31)]
        [InlineData(2000, "FEB", 29)]
        [InlineData(1900, "FEB", 28)]
        [InlineData(2024, "FEB", 29)]
        [InlineData(2023, "FEB", 28)]
        public void GetDays(int year, string month, int days)
        {
            var options = Options(Get($"/Service/GetDays?year={year}&sMonth={month}"));
            // For 1900 FEB, the response must hold 28 options, and the last one must be "28".
            Assert.Equal(days, options.Count);
            Assert.Equal(days.ToString(), options[^1]);
        }

        [Fact]
        public void ServicePage()
        {
            var html = Get("/Service");
            // The trailing question marks require those links to carry query strings.
            foreach (var call in new[] { "Countries", "States?", "CheckUser?", "GetDays?" })
                Assert.Contains("href=\"/Service/" + call, html);
        }

        [Fact]
        public void HomePage()
        {
            var html = Get("/");
            Assert.Contains("<script src=\"/node_modules/jquery/dist/jquery.min.js\">", html);
            foreach (var id in new[] { "country", "state", "local", "user", "year", "month", "day" })
                Assert.Contains($"id=\"{id}\"", html);
        }

        private static List<string> Options(string html)
        {
            var options = new List<string>();
            // The pattern matches only option tags without attributes, which is why the Countries
            // test checks its value-attributed options with Contains. The lazy .*? stops at the
            // first closing tag.
            foreach (Match match in Regex.Matches(html, "<option>(.*?)</option>"))
                options.Add(match.Groups[1].Value);
            return options;
        }
    }
}
