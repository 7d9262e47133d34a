/*
 * Stores and reads typed values in the ASP.NET Core session as JSON text under string keys,
 * through extension methods on ISession.
 */
using Microsoft.AspNetCore.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TransportadoraWeb.Utils
{
    public static class Sessao
    {
        public static string USUARIO_LOGADO = "UsuarioLogado";
        public static string EMPRESA_USUARIO = "EmpresaUsuario";
        public static string PERFIS_USUARIO = "PerfisUsuario";

        public static void Set<T>(this ISession session, string key, T value)
        {
            var jsonOptions = new JsonSerializerOptions()
            {
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                ReferenceHandler = ReferenceHandler.IgnoreCycles
            };
            session.SetString(key, JsonSerializer.Serialize(value, jsonOptions));
        }

        public static T Get<T>(this ISession session, string key)
        {
            var value = session.GetString(key);
            // A missing key gives default(T), which is null for classes and 0 for int. Properties
            // that Set leaves out because they are null come back with their default values.
            return value == null ? default : JsonSerializer.Deserialize<T>(value);
        }
    }
}
