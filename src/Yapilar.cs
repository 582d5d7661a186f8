namespace FortiUser {
    using System.Linq;
    using Newtonsoft.Json.Linq;

    public static class Yapilar {
        /// <summary>Joins the names of a list field such as [{"name":"port1"},{"name":"port2"}] into "port1, port2".</summary>
        public static string getInterface(JArray a) {
            return string.Join(", ", a.Select(x => (string)x["name"]));
        }
    }
}
