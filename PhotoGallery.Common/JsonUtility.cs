/*
 * Turns any object into a JSON string with Newtonsoft.Json, either compact on one line or indented
 * for reading.
 */
using Newtonsoft.Json;

namespace PhotoGallery.Common {
  public static class JsonUtility {
    public static string ToJson(object value) {
      return JsonConvert.SerializeObject(value);
    }

    public static string ToJsonPretty(object value) {
      return JsonConvert.SerializeObject(value, Formatting.Indented);
    }
  }
}
