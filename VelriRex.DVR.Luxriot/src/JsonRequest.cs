/*
 * Sends the request through GetResponse and deserializes the UTF-8 body as JSON into T using
 * Newtonsoft.Json.
 */
using System;
using Newtonsoft.Json;

namespace VelriRex.DVR.Luxriot
{
   class JsonRequest : HttpRequestBase
   {
      public JsonRequest(string user, string password, Uri uri) : base(user, password, uri) { }

      public T GetJsonResponse<T>()
      {
         var response = GetResponse();
         var json = response.DataAsUtf8Text;
         return JsonConvert.DeserializeObject<T>(json);
      }
   }
}
