// Stand-in for Nancy.Json.JavaScriptSerializer (Nancy is not served here): Serialize hands on
// to Newtonsoft.Json.
namespace Nancy.Json
{
    public class JavaScriptSerializer
    {
        public string Serialize(object obj) => Newtonsoft.Json.JsonConvert.SerializeObject(obj);
    }
}
