using System;
using System.Text.Json;
using Priberex.DmcPlus.Infrastructure.Services;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class JsonSerializerService : IJsonSerializerService
    {
        /// <summary>
        /// The options belong to each instance, so each constructor runs
        /// configure on its own object.
        /// </summary>
        private readonly JsonSerializerOptions options = new JsonSerializerOptions();

        public JsonSerializerService(Action<JsonSerializerOptions> configure)
        {
            // Options can no longer be changed once they have been used for a serialization, so
            // configure must run before the first Serialize.
            configure(options);
        }

        public string Serialize<TValue>(TValue value) => JsonSerializer.Serialize(value, options);
    }
}
