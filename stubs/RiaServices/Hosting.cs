// Stand-in for WCF RIA Services' hosting (System.ServiceModel.DomainServices.Hosting): an HTTP
// handler, registered in the site's Web.config for *.svc, that serves each [EnableClientAccess]
// DomainService at Services/{service full name, dots as dashes}.svc and runs its operations by name
// with JSON in and out, in the wire format of Wire.cs (the README's "RIA Services over HTTP"):
// POST .../json/{operation} with the parameters by name; a query (an operation returning entities)
// answers {"RootResults":[...],"TotalCount":n} with the [Include] associations the query loaded
// nested under their names, an invoke {"ReturnValue":v}, SubmitChanges runs the change set through
// DomainService.Submit and answers the entities' values after the save; a failure answers
// {"Error":"message"} with status 500. Projections ([Include(path, member)]) travel as data members. An operation is a query or an invoke by the same rule as
// the client code generator (CodeGen/Program.cs).
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel.DomainServices.Server;
using System.Text;
using System.Web;
using System.Web.Compilation;
using System.Web.SessionState;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace System.ServiceModel.DomainServices.Hosting
{
    /// <summary>
    /// Serves one request per call: the .svc file name, with dashes turned back into dots, names a
    /// DomainService type marked [EnableClientAccess], looked up in the referenced and loaded
    /// assemblies, and a request that matches gets a new instance, disposed afterwards.
    /// SubmitChanges goes to Submit and any other operation name to Call, which takes the first
    /// public method of that name, fills its parameters from the body by name and initializes the
    /// service as a query or an invoke. ToJson and FromJson convert entities of the service's own
    /// assembly through Properties. FromJson skips association members, and Submit links them again
    /// from the entry ids listed under Associations. ToJson writes associations only for query rows
    /// with [Include], and its path set stops cycles. A failure is reported with the message of the
    /// innermost TargetInvocationException cause.
    /// </summary>
    public sealed class DomainServiceHttpHandler : IHttpHandler, IRequiresSessionState
    {
        private static readonly string[] CollectionNames = { "IEnumerable`1", "IQueryable`1", "IList`1", "List`1", "ICollection`1", "EntityCollection`1", "IOrderedQueryable`1", "IOrderedEnumerable`1" };

        private static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            DateFormatString = RiaWire.DateFormat,
            DateTimeZoneHandling = DateTimeZoneHandling.Unspecified,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        });

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpResponse response = context.Response;
            response.ContentType = "application/json";
            response.Charset = "utf-8";
            JObject reply;
            try
            {
                string serviceName = Path.GetFileNameWithoutExtension(context.Request.FilePath).Replace('-', '.');
                string[] pathInfo = context.Request.PathInfo.Trim('/').Split('/');
                Type serviceType = FindService(serviceName);
                if (serviceType == null || pathInfo.Length != 2 || pathInfo[0] != RiaWire.Endpoint)
                {
                    response.StatusCode = 404;
                    reply = Error("No domain operation at " + context.Request.Path);
                }
                else
                {
                    JObject body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        string text = reader.ReadToEnd();
                        body = text.Trim().Length == 0 ? new JObject() : JObject.Parse(text);
                    }
                    using (var service = (DomainService)Activator.CreateInstance(serviceType))
                    {
                        reply = pathInfo[1] == RiaWire.SubmitOperation ? Submit(service, body) : Call(service, pathInfo[1], body);
                    }
                }
            }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                response.StatusCode = 500;
                reply = Error(ex.Message);
            }
            response.Write(reply.ToString(Formatting.None));
        }

        private static JObject Error(string message)
        {
            return new JObject { { RiaWire.Error, message } };
        }

        private static Type FindService(string fullName)
        {
            foreach (Assembly assembly in BuildManager.GetReferencedAssemblies().Cast<Assembly>().Concat(AppDomain.CurrentDomain.GetAssemblies()))
            {
                Type type = assembly.GetType(fullName, false);
                if (type != null && typeof(DomainService).IsAssignableFrom(type) && type.IsDefined(typeof(EnableClientAccessAttribute), false))
                {
                    return type;
                }
            }
            return null;
        }

        /// <summary>A query or an invoke: the public method of that name, its parameters taken from the body by name.</summary>
        private static JObject Call(DomainService service, string operation, JObject body)
        {
            MethodInfo method = service.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == operation && !m.IsSpecialName && !m.IsGenericMethodDefinition && m.DeclaringType != typeof(DomainService) && m.DeclaringType != typeof(object));
            if (method == null)
            {
                throw new InvalidOperationException(string.Format("{0} has no operation {1}.", service.GetType().Name, operation));
            }
            Assembly serverAssembly = service.GetType().Assembly;
            object[] args = method.GetParameters().Select(p =>
            {
                JToken token = body[p.Name];
                if (token == null) return p.IsOptional ? p.DefaultValue : (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null);
                return FromJson(token, p.ParameterType, serverAssembly);
            }).ToArray();
            Type element = ElementOf(method.ReturnType);
            bool query = (element != null && IsEntity(element)) || (IsEntity(method.ReturnType) && method.ReturnType.Assembly == serverAssembly);
            service.Initialize(new DomainServiceContext(null, query ? DomainOperationType.Query : DomainOperationType.Invoke));
            object result = method.Invoke(service, args);
            if (query)
            {
                List<object> rows = result == null ? new List<object>()
                    : element != null ? ((IEnumerable)result).Cast<object>().ToList() : new List<object> { result };
                var path = new HashSet<object>();
                return new JObject
                {
                    { RiaWire.RootResults, new JArray(rows.Select(r => ToJson(r, serverAssembly, path, true))) },
                    { RiaWire.TotalCount, rows.Count }
                };
            }
            return new JObject { { RiaWire.ReturnValue, method.ReturnType == typeof(void) ? JValue.CreateNull() : ToJson(result, serverAssembly, new HashSet<object>(), false) } };
        }

        /// <summary>Builds the change set's entities (with their associations among the entries), hands it to Submit and answers their values after the save.</summary>
        private static JObject Submit(DomainService service, JObject body)
        {
            Assembly serverAssembly = service.GetType().Assembly;
            var entries = new List<ChangeSetEntry>();
            var json = new List<JObject>();
            foreach (JObject e in (JArray)body[RiaWire.ChangeSet] ?? new JArray())
            {
                Type type = serverAssembly.GetType((string)e[RiaWire.EntryType], true);
                string op = (string)e[RiaWire.EntryOperation];
                DomainOperation operation = op == RiaWire.Insert ? DomainOperation.Insert : op == RiaWire.Delete ? DomainOperation.Delete : DomainOperation.Update;
                object original = e[RiaWire.EntryOriginal] is JObject ? FromJson(e[RiaWire.EntryOriginal], type, serverAssembly) : null;
                entries.Add(new ChangeSetEntry((int)e[RiaWire.EntryId], FromJson(e[RiaWire.EntryEntity], type, serverAssembly), original, operation));
                json.Add(e);
            }
            for (int i = 0; i < entries.Count; i++)
            {
                var associations = json[i][RiaWire.EntryAssociations] as JObject;
                if (associations == null) continue;
                object entity = entries[i].Entity;
                foreach (var association in associations.Properties())
                {
                    PropertyInfo property = entity.GetType().GetProperty(association.Name);
                    foreach (int id in association.Value.Values<int>())
                    {
                        object related = entries.First(x => x.Id == id).Entity;
                        if (ElementOf(property.PropertyType) != null)
                        {
                            object collection = property.GetValue(entity, null);
                            collection.GetType().GetMethod("Add").Invoke(collection, new[] { related });
                        }
                        else
                        {
                            property.SetValue(entity, related, null);
                        }
                    }
                }
            }
            service.Submit(new ChangeSet(entries));
            return new JObject
            {
                { RiaWire.ChangeSet, new JArray(entries.Select(e => new JObject
                    {
                        { RiaWire.EntryId, e.Id },
                        { RiaWire.EntryEntity, ToJson(e.Entity, serverAssembly, new HashSet<object>(), false) }
                    })) }
            };
        }

        /// <summary>A value as JSON; an entity of the server assembly as its data members, and, for query rows, its included associations.</summary>
        private static JToken ToJson(object value, Assembly serverAssembly, HashSet<object> path, bool withIncludes)
        {
            if (value == null) return JValue.CreateNull();
            Type type = value.GetType();
            if (!IsEntity(type) || type.Assembly != serverAssembly)
            {
                if (value is IEnumerable && !(value is string) && !(value is byte[]))
                    return new JArray(((IEnumerable)value).Cast<object>().Select(v => ToJson(v, serverAssembly, path, withIncludes)));
                return JToken.FromObject(value, Serializer);
            }
            var json = new JObject();
            if (!path.Add(value)) return json;
            try
            {
                foreach (PropertyInfo p in Properties(type, serverAssembly))
                {
                    Type element = ElementOf(p.PropertyType);
                    bool association = (element != null && IsEntity(element) && element.Assembly == serverAssembly) || (IsEntity(p.PropertyType) && p.PropertyType.Assembly == serverAssembly);
                    if (association)
                    {
                        if (!withIncludes || !IsIncluded(type, p)) continue;
                        object related = p.GetValue(value, null);
                        if (element != null)
                        {
                            json[p.Name] = new JArray(((IEnumerable)related).Cast<object>().Where(r => !path.Contains(r)).Select(r => ToJson(r, serverAssembly, path, true)));
                        }
                        else if (related != null && !path.Contains(related))
                        {
                            json[p.Name] = ToJson(related, serverAssembly, path, true);
                        }
                        continue;
                    }
                    if (p.GetSetMethod() == null) continue;
                    object v = p.GetValue(value, null);
                    json[p.Name] = v == null ? JValue.CreateNull() : JToken.FromObject(v, Serializer);
                }
                foreach (KeyValuePair<string, object> projection in Projections(value))
                {
                    json[projection.Key] = projection.Value == null ? JValue.CreateNull() : JToken.FromObject(projection.Value, Serializer);
                }
            }
            finally
            {
                path.Remove(value);
            }
            return json;
        }

        /// <summary>
        /// The members its associations project onto an entity ([Include("Name", "OrgName")] on the
        /// association or its metadata twin): OrgName = the association's Name, as far as it is loaded.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, object>> Projections(object entity)
        {
            Type type = entity.GetType();
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            var members = new List<MemberInfo>(type.GetProperties());
            foreach (MetadataTypeAttribute meta in type.GetCustomAttributes(typeof(MetadataTypeAttribute), true))
            {
                members.AddRange(meta.MetadataClassType.GetProperties(all));
                members.AddRange(meta.MetadataClassType.GetFields(all));
            }
            var seen = new HashSet<string>();
            foreach (MemberInfo member in members)
            {
                foreach (IncludeAttribute include in member.GetCustomAttributes(typeof(IncludeAttribute), true).Cast<IncludeAttribute>().Where(a => a.Path != null))
                {
                    PropertyInfo association = type.GetProperty(member.Name);
                    if (association == null || type.GetProperty(include.MemberName) != null || !seen.Add(include.MemberName)) continue;
                    object v = association.GetValue(entity, null);
                    foreach (string step in include.Path.Split('.'))
                    {
                        PropertyInfo next = v == null ? null : v.GetType().GetProperty(step);
                        v = next == null ? null : next.GetValue(v, null);
                    }
                    yield return new KeyValuePair<string, object>(include.MemberName, v);
                }
            }
        }

        /// <summary>A value from JSON; an entity of the server assembly is built from its data members.</summary>
        private static object FromJson(JToken token, Type type, Assembly serverAssembly)
        {
            if (token == null || token.Type == JTokenType.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (!IsEntity(type) || type.Assembly != serverAssembly) return token.ToObject(type, Serializer);
            object entity = Activator.CreateInstance(type);
            var json = (JObject)token;
            foreach (PropertyInfo p in Properties(type, serverAssembly).Where(p => p.GetSetMethod() != null))
            {
                JToken v = json[p.Name];
                Type element = ElementOf(p.PropertyType);
                if (v == null || (IsEntity(p.PropertyType) && p.PropertyType.Assembly == serverAssembly) || (element != null && IsEntity(element) && element.Assembly == serverAssembly)) continue;
                p.SetValue(entity, v.ToObject(p.PropertyType, Serializer), null);
            }
            return entity;
        }

        /// <summary>The public instance properties that a type of the server assembly and its server-assembly base types declare, as the client classes get them.</summary>
        private static IEnumerable<PropertyInfo> Properties(Type type, Assembly serverAssembly)
        {
            for (Type t = type; t != null && t.Assembly == serverAssembly; t = t.BaseType)
            {
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null && !(p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition().Name == "EntityReference`1"))
                        yield return p;
                }
            }
        }

        /// <summary>An association travels with its entity when it, or its twin in the entity's metadata class, carries [Include] (not the projecting form).</summary>
        private static bool IsIncluded(Type type, PropertyInfo property)
        {
            Func<MemberInfo, bool> included = m => m != null && m.GetCustomAttributes(typeof(IncludeAttribute), true).Cast<IncludeAttribute>().Any(a => a.Path == null);
            if (included(property)) return true;
            foreach (MetadataTypeAttribute meta in type.GetCustomAttributes(typeof(MetadataTypeAttribute), true))
            {
                const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                if (included(meta.MetadataClassType.GetProperty(property.Name, all)) || included(meta.MetadataClassType.GetField(property.Name, all))) return true;
            }
            return false;
        }

        private static Type ElementOf(Type type)
        {
            return type.IsGenericType && CollectionNames.Contains(type.GetGenericTypeDefinition().Name) ? type.GetGenericArguments()[0] : null;
        }

        /// <summary>A class that is neither a simple value, a collection nor object: what RIA treats as an entity.</summary>
        private static bool IsEntity(Type type)
        {
            return !type.IsValueType && !type.IsPrimitive && !type.IsArray && !type.IsGenericType && !type.IsGenericParameter
                && type != typeof(string) && type != typeof(object) && type != typeof(void) && type != typeof(Type);
        }
    }
}
