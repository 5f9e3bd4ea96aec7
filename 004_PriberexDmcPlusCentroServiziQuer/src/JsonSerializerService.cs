using System;
using System.Text.Json;
using Priberex.DmcPlus.Infrastructure.Services;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class JsonSerializerService : IJsonSerializerService
    {
        /// <summary>
        /// The options are static, so every instance shares them and each constructor runs
        /// configure on the same object again.
        /// </summary>
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions();

        public JsonSerializerService(Action<JsonSerializerOptions> configure)
        {
            // Options can no longer be changed once they have been used for a serialization, so
            // configure must run before the first Serialize.
            configure(options);
        }

        public string Serialize<TValue>(TValue value) => JsonSerializer.Serialize(value, options);
    }
}
