// Stand-in for the travel guide API that the phone app reads (Functions._DataAPI's paths): each
// path answers {"records":[...]} with the fields the app's Model classes read, from the agency
// database of 001_AgencySystem. Start: dotnet TravelGuideApi.dll --urls http://127.0.0.1:5080
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using MySqlConnector;

namespace TravelGuideApi
{
    public static class Program
    {
        const string Countries = "SELECT Id, Name, Description FROM countries";
        const string Destinations = "SELECT destinations.Id, destinations.countryId, countries.Name AS countryName, destinations.Name, destinations.Description, destinations.Recommended FROM destinations JOIN countries ON destinations.countryId = countries.Id";
        const string Restaurants = "SELECT restaurants.Id, destinations.countryId, restaurants.destinationId, restaurants.Name, restaurants.Description, restaurants.Street, restaurants.StreetNumber, restaurants.Postcode, restaurants.Latitude, restaurants.Longtitude, restaurants.imageURL, restaurants.Recommended FROM restaurants JOIN destinations ON restaurants.destinationId = destinations.Id";
        const string Pois = "SELECT Id, destinationId, typeId, Name, Description, Street, StreetNumber, Postcode, Latitude, Longtitude FROM POI";

        public static WebApplication Create(string[] args)
        {
            // The settings (appsettings.json: the agency database's connection string) sit beside the program.
            WebApplication app = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory }).Build();
            string connection = app.Configuration.GetConnectionString("agency");
            void Map(string path, string sql, string parameter = null)
            {
                app.MapGet("/website/api/" + path, (HttpRequest request) =>
                    Records(connection, sql + (parameter == null ? "" : " WHERE " + parameter + " = @value ORDER BY Name"), parameter == null ? null : request.Query[parameter.Substring(parameter.IndexOf('.') + 1)].ToString()));
            }
            Map("country/read.php", Countries + " ORDER BY Name");
            Map("country/read_one.php", Countries, "Id");
            Map("destination/read.php", Destinations + " ORDER BY destinations.Name");
            Map("destination/read_one.php", Destinations, "destinations.Id");
            Map("destination/read_byCountryId.php", Destinations, "destinations.countryId");
            Map("restaurant/read.php", Restaurants + " ORDER BY restaurants.Name");
            Map("restaurant/read_one.php", Restaurants, "restaurants.Id");
            Map("restaurant/read_byDestinationId.php", Restaurants, "restaurants.destinationId");
            Map("poi/read.php", Pois + " ORDER BY Name");
            Map("poi/read_one.php", Pois, "Id");
            Map("poi/read_byDestinationId.php", Pois, "destinationId");
            return app;
        }

        /// <summary>
        /// Runs the query, with value bound to @value when it has one, and returns every row.
        /// </summary>
        static async Task<IResult> Records(string connectionString, string sql, string value)
        {
            List<Dictionary<string, object>> records = new List<Dictionary<string, object>>();
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                await connection.OpenAsync();
                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@value", value);
                using (MySqlDataReader reader = await command.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        Dictionary<string, object> record = new Dictionary<string, object>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            record[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        }
                        records.Add(record);
                    }
                }
            }
            return Results.Json(new { records });
        }

        public static void Main(string[] args)
        {
            Create(args).Run();
        }
    }
}
