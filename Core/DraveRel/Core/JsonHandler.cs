/*
 * Reads a JSON file embedded in this assembly as a manifest resource and deserializes it into the
 * requested type, returning the type's default when it cannot.
 */
using System;
using System.IO;
using System.Reflection;
using DraveRel.Utilities;
using Newtonsoft.Json;

namespace DraveRel.Core
{
    public class JsonHandler
    {
        public JsonHandler()
        {
        }

        public static T GetSavedJsonData<T>(string fileName)
        {
            // Callers pass only the file name, and the folder prefix is added here, so "x.json" is
            // looked up as "Core.JsonFiles.x.json".
            fileName = "Core.JsonFiles." + fileName;

            var assembly = typeof(JsonHandler).GetTypeInfo().Assembly;
            
            try
            {
                var stream = assembly.GetManifestResourceStream(fileName);
                if (stream != null)
                {
                    var text = "";
                    using (var reader = new StreamReader(stream))
                    {
                        text = reader.ReadToEnd();
                    }
                    // JSON nulls are ignored, so they leave the target's initialized property
                    // values in place.
                    if (!string.IsNullOrEmpty(text))
                        return JsonConvert.DeserializeObject<T>(text, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore});
                }
            }
            catch (Exception e)
            {
                // Any failure, such as malformed JSON, is logged at Error level and swallowed. The
                // method then falls through to default(T), which is null for reference types.
                Logger.Log("JsonHanlder", e, AppLogLevel.Error);
            }

            return default(T);
        }
    }
}
