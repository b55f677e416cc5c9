using System.Text.Json;

namespace ExtCore
{
    /// <summary>
    /// JSON text of an object, its public properties named as declared.
    /// </summary>
    public static class ExtCore_JsonUtil
    {
        public static string SerializeObject(ExtCore_Context context, object objValue)
        {
            return JsonSerializer.Serialize(objValue, objValue == null ? typeof(object) : objValue.GetType());
        }
    }
}
