/*
 * Makes a DateTime property read as any JSON date and always be written as a UTC ISO 8601 string.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Lorneno.AppCenter.Infrastructure
{
    public class JsonDateTimeFormatAttribute() : JsonConverterAttribute(typeof(UtcConverter))
    {
        private class UtcConverter : JsonConverter<DateTime>
        {
            public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
                reader.GetDateTime();

            public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options) =>
                writer.WriteStringValue(value.ToUniversalTime());
        }
    }
}
