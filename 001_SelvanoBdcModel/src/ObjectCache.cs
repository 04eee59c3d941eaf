using System.Collections.Generic;

namespace Selvano.BdcModel
{
    /// <summary>
    /// Ids of objects found during a crawl to have no forward relations or no embedded data, so
    /// later calls for them need not ask the service. Safe for concurrent crawls.
    /// </summary>
    public sealed class ObjectCache
    {
        private static readonly ObjectCache instance = new ObjectCache();

        private readonly HashSet<string> withoutForwardRelated = new HashSet<string>();
        private readonly HashSet<string> withoutEmbeddedData = new HashSet<string>();

        private ObjectCache()
        {
        }

        public static ObjectCache Instance
        {
            get { return instance; }
        }

        public void AddObjectWithoutForwardRelated(string id)
        {
            lock (withoutForwardRelated)
            {
                withoutForwardRelated.Add(id);
            }
        }

        public bool IsObjectWithoutForwardRelated(string id)
        {
            lock (withoutForwardRelated)
            {
                return withoutForwardRelated.Contains(id);
            }
        }

        public void AddObjectWithoutEmbeddedData(string id)
        {
            lock (withoutEmbeddedData)
            {
                withoutEmbeddedData.Add(id);
            }
        }

        public bool IsObjectWithoutEmbeddedData(string id)
        {
            lock (withoutEmbeddedData)
            {
                return withoutEmbeddedData.Contains(id);
            }
        }
    }
}
