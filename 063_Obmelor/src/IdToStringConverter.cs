/*
 * JSON converter for long values: WriteJson writes the value's ToString text, and ReadJson reads
 * the token back through JToken.Value<long>, accepting a number or a numeric string.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class IdToStringConverter : JsonConverter
{
    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        JToken token = JToken.ReadFrom(reader);
        return token.Value<long>();
    }

    public override bool CanConvert(Type objectType)
    {
        return typeof(long).Equals(objectType);
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        serializer.Serialize(writer, value.ToString());
    }
}
