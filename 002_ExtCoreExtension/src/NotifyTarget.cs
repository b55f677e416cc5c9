/*
 * Notification recipients with power-of-two values, serialized to JSON by name rather than by
 * number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ExtCore.Extension
  {
  [JsonConverter(typeof(StringEnumConverter))]
  public enum NotifyTarget
    {
    Client = 1,
    Support = 2,
    Developer = 4,


    }
  }
