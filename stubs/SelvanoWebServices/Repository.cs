// Stand-in for the SELVANO web services: the users and objects of the data file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SelvanoWebServices
{
    public class User
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public string AccessLevel { get; set; }
    }

    public class EmbeddedFile
    {
        public string Attribute { get; set; }
        public string FileName { get; set; }
        public string MimeType { get; set; }
        public byte[] Content { get; set; }
    }

    public class RepositoryObject
    {
        public string Id { get; set; }
        public Dictionary<string, string> Attributes { get; set; }
        public List<string> ForwardRelations { get; set; }
        public Dictionary<string, string> AccessLevels { get; set; }
        public List<EmbeddedFile> Files { get; set; }
        public byte[] Graph { get; set; }
    }

    public class Repository
    {
        public List<User> Users { get; private set; }
        public List<RepositoryObject> Objects { get; private set; }

        public static Repository Load(string dataFile)
        {
            XElement root = XDocument.Load(dataFile).Root;
            return new Repository
            {
                Users = root.Elements("user").Select(u => new User
                {
                    Name = (string)u.Attribute("name"),
                    Password = (string)u.Attribute("password"),
                    AccessLevel = (string)u.Attribute("access")
                }).ToList(),
                Objects = root.Elements("object").Select(o => new RepositoryObject
                {
                    Id = (string)o.Attribute("id"),
                    Attributes = o.Attributes().Where(a => a.Name != "id")
                        .ToDictionary(a => a.Name.LocalName, a => a.Value, StringComparer.OrdinalIgnoreCase),
                    ForwardRelations = o.Elements("relation").Select(r => (string)r.Attribute("to")).ToList(),
                    AccessLevels = o.Elements("access").ToDictionary(a => (string)a.Attribute("user"), a => (string)a.Attribute("level")),
                    Files = o.Elements("file").Select(f => new EmbeddedFile
                    {
                        Attribute = (string)f.Attribute("attribute"),
                        FileName = (string)f.Attribute("name"),
                        MimeType = (string)f.Attribute("mimetype"),
                        Content = Convert.FromBase64String(f.Value.Trim())
                    }).ToList(),
                    Graph = o.Elements("graph").Select(g => Convert.FromBase64String(g.Value.Trim())).FirstOrDefault()
                }).ToList()
            };
        }

        public RepositoryObject Find(string id)
        {
            return Objects.FirstOrDefault(o => string.Equals(o.Id, id, StringComparison.OrdinalIgnoreCase));
        }
    }
}
