// Stand-in for the SELVANO web services: the called operations, computed from the request and the
// data file. Sessions, the query forms [IDS], [IDS].ForwardCrawl(...) and [IDS].ReverseCrawl(...),
// attribute="value" criteria, one sort attribute, key=value options and the computed attributes
// id, relatedcount, accesslevel, embeddeddataattributes and portalurl.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Selvano.BdcModel.SelvanoWebServiceReference;

namespace SelvanoWebServices
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SelvanoService : IService
    {
        private readonly Repository repository;
        private readonly string baseUrl;
        private readonly ConcurrentDictionary<string, User> sessions = new ConcurrentDictionary<string, User>();

        public SelvanoService(Repository repository, string baseUrl)
        {
            this.repository = repository;
            this.baseUrl = baseUrl.TrimEnd('/') + "/";
        }

        public string Authenticate(string logOnName, string password)
        {
            User user = repository.Users.FirstOrDefault(u => u.Name == logOnName && u.Password == password);
            if (user == null)
            {
                throw Fault("Log-on failed for user " + logOnName);
            }

            string sessionId = Guid.NewGuid().ToString("N");
            sessions[sessionId] = user;
            return sessionId;
        }

        public void LogOff(string sessionId)
        {
            User user;
            if (!sessions.TryRemove(sessionId ?? string.Empty, out user))
            {
                throw Fault("Unknown session");
            }
        }

        public ResultSet QueryObjects(string sessionId, string query, string criteria, string sortBy, string attributes, string options)
        {
            User user = GetUser(sessionId);
            // Arrays of the declared element type: Mono's serializer rejects covariant arrays.
            GenericElement[] results = Query(query, criteria, sortBy).Select(o => (GenericElement)new ResultObject
            {
                Id = o.Id,
                ChildElements = Evaluate(user, o, attributes, options)
                    .Select(v => (GenericElement)new ValueElement { Name = v.Key, Value = v.Value }).ToArray()
            }).ToArray();
            return new ResultSet { TotalResultsReturned = results.Length, ChildElements = results };
        }

        public string QueryObjectsAsXml(string sessionId, string query, string criteria, string sortBy, string attributes, string options)
        {
            User user = GetUser(sessionId);
            return new XElement("ResultSetHierarchy", Query(query, criteria, sortBy).Select(o =>
                new XElement("object", Evaluate(user, o, attributes, options).Select(v => new XAttribute(v.Key, v.Value)))))
                .ToString(SaveOptions.DisableFormatting);
        }

        public BinaryData GetBinaryData(string sessionId, string objectId, string attribute, string options)
        {
            GetUser(sessionId);
            const string MetadataOnly = "(metadataonly=\"true\")";
            bool metadataOnly = attribute.EndsWith(MetadataOnly, StringComparison.OrdinalIgnoreCase);
            if (metadataOnly)
            {
                attribute = attribute.Substring(0, attribute.Length - MetadataOnly.Length);
            }

            RepositoryObject obj = repository.Find(objectId);
            EmbeddedFile file = obj == null ? null : obj.Files.FirstOrDefault(f => string.Equals(f.Attribute, attribute, StringComparison.OrdinalIgnoreCase));
            if (file == null)
            {
                return null;
            }

            return new BinaryData { FileName = file.FileName, MimeType = file.MimeType, Content = metadataOnly ? null : file.Content };
        }

        public BinaryData GetGraph(string sessionId, string objectId, string options)
        {
            GetUser(sessionId);
            RepositoryObject obj = repository.Find(objectId);
            if (obj == null || obj.Graph == null)
            {
                throw Fault("No graph for object " + objectId);
            }

            return new BinaryData { FileName = obj.Id + ".png", MimeType = "image/png", Content = obj.Graph };
        }

        private static FaultException<SelvanoException> Fault(string message)
        {
            return new FaultException<SelvanoException>(new SelvanoException { Severity = ExceptionSeverity.Error }, new FaultReason(message));
        }

        private User GetUser(string sessionId)
        {
            User user;
            if (!sessions.TryGetValue(sessionId ?? string.Empty, out user))
            {
                throw Fault("Unknown session");
            }

            return user;
        }

        private IEnumerable<RepositoryObject> Query(string query, string criteria, string sortBy)
        {
            Match match = Regex.Match(query ?? string.Empty, @"^\s*\[([^\]]*)\]\s*(?:\.\s*(\w+)\s*\(.*\))?\s*$");
            if (!match.Success)
            {
                throw Fault("Invalid query: " + query);
            }

            List<RepositoryObject> found = match.Groups[1].Value.Split(',').Select(id => repository.Find(id.Trim()))
                .Where(o => o != null).ToList();
            string relation = match.Groups[2].Value;
            IEnumerable<RepositoryObject> objects;
            if (relation.Length == 0)
            {
                objects = found;
            }
            else if (relation.Equals("ForwardCrawl", StringComparison.OrdinalIgnoreCase))
            {
                objects = found.SelectMany(o => o.ForwardRelations).Select(repository.Find).Where(o => o != null).Distinct();
            }
            else if (relation.Equals("ReverseCrawl", StringComparison.OrdinalIgnoreCase))
            {
                objects = repository.Objects.Where(o => found.Any(f => o.ForwardRelations.Contains(f.Id, StringComparer.OrdinalIgnoreCase)));
            }
            else
            {
                throw Fault("Invalid relation: " + relation);
            }

            if (!string.IsNullOrWhiteSpace(criteria))
            {
                Match equality = Regex.Match(criteria, @"^\s*([\w.]+)\s*=\s*""([^""]*)""\s*$");
                if (!equality.Success)
                {
                    throw Fault("Invalid criteria: " + criteria);
                }

                objects = objects.Where(o => PlainAttribute(o, equality.Groups[1].Value) == equality.Groups[2].Value);
            }

            if (!string.IsNullOrWhiteSpace(sortBy))
            {
                objects = objects.OrderBy(o => PlainAttribute(o, sortBy.Trim()), StringComparer.Ordinal);
            }

            return objects.ToList();
        }

        private static string PlainAttribute(RepositoryObject obj, string name)
        {
            string value;
            return obj.Attributes.TryGetValue(name, out value) ? value : string.Empty;
        }

        /// <summary>The requested attributes of one object, by result name, in the requested order.</summary>
        private List<KeyValuePair<string, string>> Evaluate(User user, RepositoryObject obj, string attributes, string options)
        {
            bool enumAsNumber = (options ?? string.Empty).Split(',').Select(o => o.Replace(" ", string.Empty))
                .Contains("EnumAsNumber=1", StringComparer.OrdinalIgnoreCase);
            var values = new List<KeyValuePair<string, string>>();
            foreach (string attribute in SplitAttributes(attributes ?? string.Empty))
            {
                int open = attribute.IndexOf('(');
                string name = (open < 0 ? attribute : attribute.Substring(0, open)).Trim();
                Dictionary<string, string> arguments = Regex.Matches(open < 0 ? string.Empty : attribute.Substring(open), @"(\w+)\s*=\s*""([^""]*)""")
                    .Cast<Match>().ToDictionary(m => m.Groups[1].Value.ToLowerInvariant(), m => m.Groups[2].Value);
                string value;
                switch (name.ToLowerInvariant())
                {
                    case "id":
                        value = obj.Id;
                        break;
                    case "relatedcount":
                        value = Query("[" + obj.Id + "]." + Argument(arguments, "relation") + "()", null, null).Count().ToString();
                        break;
                    case "accesslevel":
                        string level;
                        AccessLevel accessLevel = (AccessLevel)Enum.Parse(typeof(AccessLevel),
                            obj.AccessLevels.TryGetValue(user.Name, out level) ? level : user.AccessLevel, true);
                        value = enumAsNumber ? ((int)accessLevel).ToString() : accessLevel.ToString();
                        break;
                    case "embeddeddataattributes":
                        string[] include = Extensions(arguments, "includefilenameextensions");
                        string[] exclude = Extensions(arguments, "excludefilenameextensions");
                        value = string.Join(",", obj.Files.Where(f =>
                        {
                            string extension = Path.GetExtension(f.FileName).TrimStart('.');
                            return (include == null || include.Contains(extension, StringComparer.OrdinalIgnoreCase))
                                && (exclude == null || !exclude.Contains(extension, StringComparer.OrdinalIgnoreCase));
                        }).Select(f => f.Attribute));
                        break;
                    case "portalurl":
                        value = baseUrl + "portal/" + Uri.EscapeDataString(Argument(arguments, "viewname")) + "?id=" + Uri.EscapeDataString(obj.Id)
                            + (arguments.ContainsKey("attribute") ? "&attribute=" + Uri.EscapeDataString(arguments["attribute"]) : string.Empty);
                        break;
                    default:
                        value = PlainAttribute(obj, name);
                        break;
                }

                values.Add(new KeyValuePair<string, string>(arguments.ContainsKey("as") ? arguments["as"] : name, value));
            }

            return values;
        }

        /// <summary>Splits on the commas outside parentheses and quotes.</summary>
        private static IEnumerable<string> SplitAttributes(string attributes)
        {
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i <= attributes.Length; i++)
            {
                char c = i < attributes.Length ? attributes[i] : ',';
                quoted ^= c == '"';
                depth += quoted ? 0 : c == '(' ? 1 : c == ')' ? -1 : 0;
                if (c == ',' && depth == 0 && !quoted)
                {
                    string attribute = attributes.Substring(start, i - start).Trim();
                    if (attribute.Length > 0)
                    {
                        yield return attribute;
                    }

                    start = i + 1;
                }
            }
        }

        private static string Argument(Dictionary<string, string> arguments, string name)
        {
            string value;
            return arguments.TryGetValue(name, out value) ? value : string.Empty;
        }

        private static string[] Extensions(Dictionary<string, string> arguments, string name)
        {
            return arguments.ContainsKey(name) ? arguments[name].Split(',').Select(e => e.Trim()).ToArray() : null;
        }
    }
}
