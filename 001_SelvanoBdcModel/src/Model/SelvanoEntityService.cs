/*
 * Turns SELVANO web-service queries into entity and embedded-file records for a SharePoint
 * Business Data Connectivity model. The crawl, lookup and access methods run their work inside
 * SharepointInterfaceFunction, which logs any exception and returns the type's default. Callers
 * therefore receive null, zero or empty results rather than errors. Every query goes through a
 * ConnectionCache built on first use from a LobSystemInstance property, so the BDC runtime has to
 * set LobSystemInstance before the first query. Root and forward-crawl results mark objects in the
 * shared ObjectCache, and later forward crawls and embedded-file listings read those marks to skip
 * service calls. An embedded file is addressed as an object id, a slash and an attribute name.
 */
using Microsoft.BusinessData.MetadataModel;
using Microsoft.BusinessData.Runtime;
using Microsoft.BusinessData.SystemSpecific;
using Microsoft.SharePoint;
using Selvano.BdcModel.SelvanoWebServiceReference;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Selvano.BdcModel.Model
{
    /// <summary>
    /// Implements IContextProperty so the BDC runtime can assign the method instance,
    /// LobSystemInstance and execution context after construction. Only lobSystemInstance is read
    /// by the code shown here, for the crawl root setting and the service URL.
    /// </summary>
    public class SelvanoEntityService : IContextProperty
    {
        #region private constants
        #region private constants - objects
        /// <summary>
        /// Comma-separated object ids used when no CrawlRootSet setting exists. They are placed
        /// inside one pair of brackets as a single query, giving [PO,PG,SC,UM].
        /// </summary>
        private const string DefaultRootObjects = "PO,PG,SC,UM";
        #endregion
        #region private constants - forward/reverse crawl related
        /// <summary>
        /// Relation names that GetAssociations appends to the object query. ForwardCrawl is also
        /// the relation counted by the relatedcount attribute in EntityCrawlForward.
        /// </summary>
        private const string RelationForward = "ForwardCrawl";
        private const string RelationReverse = "ReverseCrawl";
        #endregion
        #region private constants - file id constants
        /// <summary>
        /// Splits a full embedded file id into object id and attribute name. Exactly one separator
        /// is accepted, so an attribute name that itself contains '/' is rejected as invalid.
        /// </summary>
        private const char EmbeddedFileIdSeparator = '/';
        #endregion
        #endregion

        #region IContextProperty implementation
        #region IContextProperty implementation - public properties

        public IMethodInstance MethodInstance
        {
            get { return this.methodInstance; }
            set { methodInstance = value; }
        }

        /// <summary>
        /// Must be set before the first query, because both the connection cache and the crawl root
        /// set are read from it.
        /// </summary>
        public ILobSystemInstance LobSystemInstance
        {
            get { return this.lobSystemInstance; }
            set { lobSystemInstance = value; }
        }

        public IExecutionContext ExecutionContext
        {
            get { return this.executionContext; }
            set { executionContext = value; }
        }

        #endregion

        #region IContextProperty implementation - private properties
        
        private IMethodInstance methodInstance;
        private ILobSystemInstance lobSystemInstance;
        private IExecutionContext executionContext;

        #endregion
        #endregion

        #region private properties
        
        /// <summary>
        /// Built on first access from the SELVANOWebServicesUrl property and then kept for the life
        /// of this instance. A later change to that property is not seen by an instance that has
        /// already connected.
        /// </summary>
        private ConnectionCache ConnectionCache
        {
            get
            {
                if (connectionCache == null)
                {
                    string webServicesUrl = Settings.GetLobSystemInstancePropertyValue(
                        this.lobSystemInstance, "SELVANOWebServicesUrl");

                    connectionCache = ConnectionCache.GetConnectionCache(webServicesUrl);                        
                }

                return connectionCache;
            }
        }

        #endregion

        #region private data
        /// <summary>
        /// Null until the ConnectionCache property is first read.
        /// </summary>
        private ConnectionCache connectionCache;
        #endregion

        #region static constructor
        /// <summary>
        /// Runs once per AppDomain, before the first use of the class, so the first log entry of
        /// this class is written before any entity call.
        /// </summary>
        static SelvanoEntityService()
        {
            // The value is read and discarded. Reading the static property forces LogWriter's own
            // static initialisation to run before Log is used below.
            var instance = LogWriter.Instance;
            Log.WriteLogEntry("SelvanoEntityService", "Static constructor", ErrorCode.Success);
        }
        #endregion

        #region private helper functions

        /// <summary>
        /// Parses with the current culture. Null, empty or unparsable text falls back to the
        /// current local time instead of throwing, so one bad date does not fail the whole result.
        /// </summary>
        private static DateTime ParseDateTime(string value)
        {
            DateTime created;

            if (!DateTime.TryParse(value, out created))
            {
                created = DateTime.Now;
            }

            return created;
        }

        /// <summary>
        /// Boundary wrapper for the BDC-facing methods. Any exception from func is logged under
        /// functionName and swallowed, and the caller gets default(T): null for entities, files,
        /// streams, arrays and lists. For example, an invalid embedded file id surfaces as null,
        /// not as an ArgumentException.
        /// </summary>
        public static T SharepointInterfaceFunction<T>(string functionName, Func<T> func)
        {
            try
            {
                return func();
            }
            catch (Exception ex)
            {
                Log.WriteLogEntryForException("SharepointInterfaceFunction<T>", functionName, ex, ErrorCode.Error);
                return default(T);
            }
        }

        /// <summary>
        /// Maps one query result to an Entity by matching child element names; names not listed are
        /// ignored. It also has side effects on the shared ObjectCache: it marks objects with zero
        /// forward relations, and objects missing embedded data when embedded data was requested.
        /// </summary>
        private static Entity CreateEntityFromResultObject(ResultObject rObject, bool embeddedDataAttributesQueried)
        {
            // Defaults that stay when an attribute is absent: both dates are the current time and
            // Name is an underscore.
            Entity entity = new Entity
            {
                Id = rObject.Id,
                ModifiedDate = DateTime.Now,
                CreatedDate = DateTime.Now,
                Name = "_"
            };

            string typeName = "";
            string typeGroupName = "";
            bool embeddedDataAttributesFound = false;

            if (rObject.ChildElements != null)
            {
                // Each child is cast directly to ValueElement. A child of another type throws
                // InvalidCastException, which reaches SharepointInterfaceFunction and turns the
                // whole call's result into null.
                foreach (GenericElement ge in rObject.ChildElements)
                {
                    ValueElement valueElement = (ValueElement)ge;

                    // Lower-casing makes the match case-insensitive, so CreatedDate and
                    // createddate both fill CreatedDate.
                    switch (valueElement.Name.ToLower())
                    {
                        case "name":
                            entity.Name = valueElement.Value;
                            break;
                        case "description":
                            entity.Description = valueElement.Value;
                            break;
                        case "createddate":
                            entity.CreatedDate = ParseDateTime(valueElement.Value);
                            break;
                        case "modifieddate":
                            entity.ModifiedDate = ParseDateTime(valueElement.Value);
                            break;
                        case "detailsurl":
                            entity.DetailsUrl = valueElement.Value;
                            break;
                        case "charturl":
                            entity.ChartUrl = valueElement.Value;
                            break;
                        case "editorurl":
                            entity.EditUrl = valueElement.Value;
                            break;
                        case "iconurl":
                            entity.IconUrl = valueElement.Value;
                            break;
                        case "typename":
                            typeName = valueElement.Value;
                            break;
                        case "typegroupname":
                            typeGroupName = valueElement.Value;
                            break;
                        case "creator.fullname":
                            entity.Author = valueElement.Value;
                            break;
                        case "indexedtext":
                            entity.AttachedText = valueElement.Value;
                            break;
                        case "symbol":
                            entity.Symbol = valueElement.Value;
                            break;
                        case "context":
                            entity.Context = valueElement.Value;
                            break;
                        case "embeddeddataattributes":
                            // The OR-assignment keeps the flag true once any non-empty value has
                            // been seen, even if a later element of the same name is empty.
                            embeddedDataAttributesFound |= !string.IsNullOrEmpty(valueElement.Value);
                            break;

                        // special case: relation count - if empty then we can add object id's
                        // without forward relations.
                        case "relatedcount":
                            // Only a parsable value of exactly 0 marks the object. A missing,
                            // non-numeric or positive count leaves the cache unchanged, so the
                            // object is crawled forward normally.
                            int count;
                            if (int.TryParse(valueElement.Value, out count) && count == 0)
                            {
                                ObjectCache.Instance.AddObjectWithoutForwardRelated(rObject.Id);
                            }
                            break;
                    }
                }

                // Type is derived from the two names. Group G with type T gives G/T. An empty type
                // name takes the group name, then equals it and gives just G. An empty group gives
                // T, and both empty give an empty string.
                if (string.IsNullOrEmpty(typeName))
                {
                    typeName = typeGroupName;
                }

                if (string.IsNullOrEmpty(typeGroupName))
                {
                    entity.Type = typeName;
                }
                else
                {
                    if (typeGroupName.Equals(typeName))
                    {
                        entity.Type = typeName;
                    }
                    else
                    {
                        entity.Type = typeGroupName + "/" + typeName;
                    }
                }
            }
            else
            {
                // An object with no child elements keeps the default name and dates, and its type
                // becomes <unknown>.
                entity.Type = "<unknown>";
            }

            // special case: embedded data attributes queried
            // if result attribute is empty, then embedded data attributes are not in core or we do not have 
            // sufficient rights - shortcut for embedded file crawling.
            if (embeddedDataAttributesQueried && !embeddedDataAttributesFound)
            {
                // The mark is keyed by the id exactly as the service returned it.
                // GenericGetAllEmbeddedFiles checks it using an upper-cased id.
                ObjectCache.Instance.AddObjectWithoutEmbeddedData(rObject.Id);
            }

            return entity;
        }

        #endregion

        #region entity methods

        /// <summary>
        /// Returns the single object matching id, with display attributes. An empty or '{'-prefixed
        /// id gives an Entity carrying only Id. It returns null when the service returns anything
        /// other than exactly one result, or when the call fails.
        /// </summary>
        public Entity GetEntity(string id)
        {
            return SharepointInterfaceFunction("GetEntity", () =>
            {
                // anonymous type - return empty entity and nothing else.
                if (string.IsNullOrEmpty(id) || id[0] == '{')
                {
                    return new Entity
                    {
                        Id = id
                    };
                }

                // Ids are upper-cased before querying, so ab:1 becomes the query [AB:1].
                id = id.ToUpper();
                string query = "[" + id + "]";

                ResultSet resultSet = ConnectionCache.CallService(
                    this.ConnectionCache,
                    connection =>
                    {
                        Log.WriteLogEntry("SelvanoEntityService.GetEntity", query, ErrorCode.Success);

                        // The attribute list requests model.name as context and three portal urls
                        // aliased detailsurl, charturl and editorurl. These aliases must match the
                        // case labels in CreateEntityFromResultObject, or the matching Entity
                        // property stays unset.
                        return connection.Client.QueryObjects(connection.SessionId, 
                            query, 
                            "",
                            "",
                            "id, name, description, model.name(as=\"context\"), symbol, createddate, modifieddate, typename, typegroupname, creator.fullname, portalurl(viewname=\"details\", as=\"detailsurl\"), portalurl(viewname=\"chart\", as=\"charturl\"), portalurl(viewname=\"editor\", as=\"editorurl\"), iconurl, indexedtext",
                            "Caller=BDC");
                    });

                Entity entity = null;

                // Zero results and several results both yield null, which the wrapper passes
                // through unchanged.
                if (resultSet.TotalResultsReturned == 1)
                {
                    entity = CreateEntityFromResultObject(resultSet.ChildElements[0] as ResultObject, false);
                }

                return entity;
            });
        }

        /// <summary>
        /// Gets the root set for modelling crawling, from settings, or "PO,PG,SC,UM"
        /// if no specific root set has been defined.
        /// </summary>
        /// <returns>String of object id's</returns>
        private string GetCrawlRootSet()
        {
            string rootSet = Settings.GetLobSystemInstancePropertyValue(lobSystemInstance, "CrawlRootSet");

            // An empty setting value is treated the same as a missing one.
            if (string.IsNullOrEmpty(rootSet))
            {
                return SelvanoEntityService.DefaultRootObjects;
            }
            else
            {
                return rootSet;
            }
        }

        /// <summary>
        /// Internal method to return objects by using a query and
        /// a list of attributes to return. The id's of the objects
        /// returned are given in the query variable. If empty, the
        /// root set is used for getting the objects.
        /// 
        /// Note: embeddeddataattributes (if in attributes) column is not
        /// necessarily returned even if it is in the attributes column,
        /// if the current user does not have sufficient rights.
        /// </summary>
        /// <param name="id">Object id(s)</param>
        /// <param name="relation">Object relation identifiers</param>
        /// <param name="attributes">Attributes to return</param>
        /// <param name="embeddedDataAttributesQueried">false if embeddeddataattributes were not queried</param>
        private IEnumerable<Entity> GetAssociations(
            string id, 
            string relation, 
            string attributes,
            bool embeddedDataAttributesQueried)
        {
            // if no id is given, use the root object set instead.
            id = string.IsNullOrEmpty(id) ? GetCrawlRootSet() : id.ToUpper();

            // 
            // Implementation notes: use forcefullidlevel=3 to make sure 
            // that even the global options are identified in a forwards crawl.
            // 
            string query = null;
            // Without a relation, the objects themselves are fetched: a null id gives
            // [PO,PG,SC,UM]. With a relation, related objects are fetched: id ab with ForwardCrawl
            // gives [AB].ForwardCrawl(forcefullidlevel="3").
            if (string.IsNullOrEmpty(relation))
            {
                query = string.Format("[{0}]",
                        id);
            }
            else
            {
                query = string.Format("[{0}].{1}(forcefullidlevel=\"3\")",
                        id,
                        relation);
            }

            // CallService hands the lambda a connection from this instance's cache, and the query
            // is sent with that connection's session id.
            ResultSet resultSet = ConnectionCache.CallService(
                this.ConnectionCache,
                connection =>
                {
                    Log.WriteLogEntry("SelvanoEntityService.GetAssociations",
                        query,
                        ErrorCode.Success);

                    return connection.Client.QueryObjects(connection.SessionId, 
                        query, 
                        "",
                        "",
                        attributes,
                        "Caller=BDC");
                });

            List<Entity> entities = new List<Entity>();

            // AddRange enumerates the Select at once, so the ObjectCache marks for every returned
            // object are set before this method returns, not lazily when the caller iterates.
            if (resultSet.TotalResultsReturned > 0)
            {
                entities.AddRange(resultSet.ChildElements.Cast<ResultObject>().Select(rObject =>
                    CreateEntityFromResultObject(rObject, embeddedDataAttributesQueried)));
            }

            return entities;
        }
        
        /// <summary>
        /// Crawl entry point. It fetches the root set with only id, modifieddate and
        /// embeddeddataattributes. Because embedded data is requested, any root lacking it is
        /// marked in ObjectCache.
        /// </summary>
        public IEnumerable<Entity> GetRootEntities()
        {
            return SharepointInterfaceFunction("GetRootEntities", () =>
                {
                    return GetAssociations(
                        null, 
                        null, 
                        "id, modifieddate, embeddeddataattributes",
                        true);
                });
        }

        /// <summary>
        /// Returns an empty list without a service call for an id already marked as having no
        /// forward relations. Otherwise it requests relatedcount for each child, so children with a
        /// count of 0 are marked and their own forward crawl is skipped later.
        /// </summary>
        public IEnumerable<Entity> EntityCrawlForward(string id)
        {
            return SharepointInterfaceFunction("EntityCrawlForward", () =>
                {
                    return ObjectCache.Instance.IsObjectWithoutForwardRelated(id)
                            ? new List<Entity>()
                            : GetAssociations(
                                id,                          // id
                                RelationForward,             // relation
                                String.Format("id, modifieddate, relatedcount(relation=\"{0}\"), embeddeddataattributes", 
                                    SelvanoEntityService.RelationForward), // attributes
                                    true);
                });
        }

        /// <summary>
        /// The reverse crawl requests neither relatedcount nor embeddeddataattributes and passes
        /// false, so it never adds either mark to ObjectCache.
        /// </summary>
        public IEnumerable<Entity> EntityCrawlReverse(string id)
        {
            return SharepointInterfaceFunction("EntityCrawlReverse", () =>
                {
                    return GetAssociations(
                        id,                         // id
                        RelationReverse,            // relation
                        "id, modifieddate",         // attributes
                        false);
                });
        }

        /// <summary>
        /// Returns one value per input id, in input order: 1 when the service reports a numeric
        /// access level of 0 or more, otherwise 0. For example, levels 0 or 2 give 1 and -1 gives
        /// 0. Ids the service does not return stay 0.
        /// </summary>
        public long[] EntityCheckAccessForIds(string[] ids)
        {
            return SharepointInterfaceFunction("EntityCheckAccessForIds", () =>
            {
                long[] levels = new long[ids.Length];

                // All ids go into one query, so the ids a and b give [A,B].
                string query = string.Format("[{0}]",
                    string.Join(",", ids).ToUpper());

                ResultSet resultSet = ConnectionCache.CallService(
                    this.ConnectionCache,
                    connection =>
                    {
                        Log.WriteLogEntry("SelvanoEntityService.SelvanoEntityCheckAccessForIds", 
                            query,
                            ErrorCode.Success);

                        return connection.Client.QueryObjects(connection.SessionId, 
                            query, 
                            "",
                            "",
                            "accesslevel",
                            "EnumAsNumber=1, Caller=BDC");
                    });

                foreach (GenericElement ge in resultSet.ChildElements)
                {
                    ResultObject resObject = (ResultObject)ge;
                    string resId = resObject.Id;

                    bool accessAllowed = false;

                    // Exactly one child is expected, holding the access level. No children,
                    // several children, or a non-ValueElement child leave access denied.
                    if (resObject.ChildElements != null && resObject.ChildElements.Length == 1)
                    {
                        ValueElement valueElement = resObject.ChildElements[0] as ValueElement;

                        if (valueElement != null)
                        {
                            long number;
                            // A non-numeric access level fails to parse and counts as denied.
                            if (long.TryParse(valueElement.Value, out number))
                            {
                                // use numeric comparison
                                accessAllowed = number >= 0;
                            }
                        }
                    }

                    // Matched without regard to case, as the ids were upper-cased for the query. Every
                    // input id that matches is set, e.g. several files of one object.
                    for (int index = 0; index < ids.Length; index++)
                    {
                        if (string.Equals(ids[index], resId, StringComparison.OrdinalIgnoreCase))
                        {
                            levels[index] = accessAllowed ? 1 : 0;
                        }
                    }
                }

                return levels;
            });
        }

        #endregion

        #region embedded file methods

        /// <summary>
        /// Builds a file record from metadata-only BinaryData plus the object's attribute query.
        /// Name and MIME type come from the binary data; detailsurl, context and modifieddate come
        /// from the result children. ModifiedDate defaults to the current time.
        /// </summary>
        private static T CreateEmbeddedFileFromResultObject<T>(string fullId, BinaryData bd, ResultObject rObject)
            where T : EmbeddedFile, new()
        {
            T embeddedFile = new T
            {
                Id = fullId,
                ModifiedDate = DateTime.Now,
                Name = bd.FileName,
                MimeType = bd.MimeType
            };

            if (rObject.ChildElements != null)
            {
                foreach (GenericElement ge in rObject.ChildElements)
                {
                    ValueElement valueElement = (ValueElement)ge;

                    switch (valueElement.Name.ToLower())
                    {
                        case "detailsurl":
                            embeddedFile.DetailsUrl = valueElement.Value;
                            break;
                        case "context":
                            embeddedFile.Context = valueElement.Value;
                            break;
                        case "modifieddate":
                            embeddedFile.ModifiedDate = ParseDateTime(valueElement.Value);
                            break;
                    }
                }
            }

            // Extension is the file name's extension without its dot: plan.xlsx gives xlsx, and a
            // name without a dot gives an empty string. A null or empty file name makes FileInfo
            // throw, and the wrapper then returns null.
            FileInfo fInfo = new FileInfo(bd.FileName);
            embeddedFile.Extension = fInfo.Extension.TrimStart('.');

            return embeddedFile;
        }

        /// <summary>
        /// Looks up one embedded file by its full id. An empty or '{'-prefixed id gives a record
        /// with only Id. A malformed id throws, so the wrapper returns null. Otherwise the file
        /// metadata and the object's attributes are fetched on one connection.
        /// </summary>
        public T GenericGetEmbeddedFile<T>(string id) where T : EmbeddedFile, new()
        {
            return SharepointInterfaceFunction("GetEmbeddedFile", () =>
                {
                    // anonymous type - return empty entity and nothing else.
                    if (string.IsNullOrEmpty(id) || id[0] == '{')
                    {
                        T embeddedFile = new T
                        {
                            Id = id
                        };

                        return embeddedFile;
                    }

                    // full id with object id and attribute name.
                    string fullId = id;

                    // split full id, e.g. 100:100:1000/xlsx:File(embedded).
                    string[] parts = id.Split(SelvanoEntityService.EmbeddedFileIdSeparator);

                    // id has to be in two parts: id string and attribute string
                    string attribute = parts.Length > 1 ? parts[1] : string.Empty;
                    // Rejects an id with no separator, more than one separator, or an empty
                    // attribute, such as AB/ or AB/x/y.
                    if (parts.Length != 2 || attribute.Length < 1)
                    {
                        throw new ArgumentException(
                            string.Format("Invalid embedded file identifier: {0}",
                            id));
                    }

                    // Object ID is case-insensitive; SELVANO always outputs it in upper case.
                    id = parts[0].ToUpper();

                    // Both service calls run inside one CallService lambda, so they share the
                    // connection and its session id.
                    return ConnectionCache.CallService(
                        this.ConnectionCache,
                        connection =>
                        {
                            Log.WriteLogEntry("SelvanoEntityService.GetEmbeddedFile",
                                fullId,
                                ErrorCode.Success);

                            T embeddedFile = null;

                            // The attribute is sent with metadataonly="true". Only FileName and
                            // MimeType of the result are read here; Content is not used.
                            BinaryData bd = connection.Client.GetBinaryData(connection.SessionId,
                                id,
                                attribute + "(metadataonly=\"true\")",
                                "Caller=BDC");

                            // A null BinaryData returns null without making the second query.
                            if (bd != null)
                            {
                                string query = "[" + id + "]";

                                // The download-view portalurl for this attribute is aliased
                                // detailsurl, so CreateEmbeddedFileFromResultObject stores it in
                                // the record's DetailsUrl.
                                ResultSet resultSet = connection.Client.QueryObjects(connection.SessionId,
                                    query,
                                    "",
                                    "",
                                    String.Format("modifieddate, model.name(as=\"context\"), portalurl(viewname=\"download\", attribute=\"{0}\", as=\"detailsurl\")", attribute),
                                    "Caller=BDC");

                                // Any count other than exactly one result leaves the return value
                                // null.
                                if (resultSet.TotalResultsReturned == 1)
                                {
                                    embeddedFile =
                                        CreateEmbeddedFileFromResultObject<T>(fullId, bd, resultSet.ChildElements[0] as ResultObject);
                                }
                            }

                            return embeddedFile;
                        });
                });
        }

        /// <summary>
        /// Lists the embedded files of one object as records carrying only Id and the current time.
        /// attributeFilters is passed inside embeddeddataattributes(...) to select which files are
        /// listed. An empty id falls back to the crawl root set.
        /// </summary>
        public IEnumerable<T> GenericGetAllEmbeddedFiles<T>(string id, string attributeFilters) 
            where T : EmbeddedFile, new()
        {
            return SharepointInterfaceFunction("GetAllEmbeddedFiles", () =>
                {
                    List<T> embeddedFiles = new List<T>();

                    // if no id is given, use the root object instead.
                    id = string.IsNullOrEmpty(id) ? GetCrawlRootSet() : id.ToUpper();

                    // optimisation: check from cache for objects without embedded data,
                    // currently building up through forward relations crawl.
                    if (ObjectCache.Instance.IsObjectWithoutEmbeddedData(id))
                    {
                        return embeddedFiles;
                    }

                    string query = string.Format("[{0}]",
                        id);

                    ResultSet resultSet = ConnectionCache.CallService(
                        this.ConnectionCache,
                        connection =>
                        {
                            Log.WriteLogEntry("SelvanoEntityService.GetAllEmbeddedFiles",
                                query,
                                ErrorCode.Success);

                            return connection.Client.QueryObjects(connection.SessionId,
                                query,
                                "",
                                "",
                                String.Format("embeddeddataattributes({0})", attributeFilters),
                                "Caller=BDC");
                        });

                    // Only a single result with exactly one non-empty value is used; in every
                    // other case the list stays empty.
                    if (resultSet.TotalResultsReturned == 1)
                    {
                        ResultObject resObject = resultSet.ChildElements[0] as ResultObject;

                        if (resObject != null && resObject.ChildElements != null && resObject.ChildElements.Length == 1)
                        {
                            ValueElement valueElement = resObject.ChildElements[0] as ValueElement;

                            if (valueElement != null && !string.IsNullOrEmpty(valueElement.Value))
                            {
                                // The value is a comma-separated list of attribute names, each
                                // turned into a file id. Object ab with File1,File2 gives AB/File1
                                // and AB/File2. Parts are not trimmed after the split.
                                string[] attributes = valueElement.Value.Split(',');

                                embeddedFiles.AddRange(
                                    attributes.Select(
                                        attribute => new T
                                            {
                                                Id = String.Concat(id, SelvanoEntityService.EmbeddedFileIdSeparator, attribute),
                                                ModifiedDate = DateTime.Now
                                            }));

                            }
                        }
                    }

                    return embeddedFiles;
                });
        }

        /// <summary>
        /// Downloads one embedded file's bytes into a MemoryStream positioned at 0. An empty or
        /// '{'-prefixed id gives a zero-length stream, and missing BinaryData gives null. A
        /// malformed id or a failed call gives null through the wrapper.
        /// </summary>
        public MemoryStream GetEmbeddedFileContents(string id)
        {
            return SharepointInterfaceFunction("GetEmbeddedFileContents", () =>
                {
                    // anonymous type - return empty entity and nothing else.
                    if (string.IsNullOrEmpty(id) || id[0] == '{')
                    {
                        return new MemoryStream(0);
                    }

                    string fullId = id;

                    string[] idParts = id.Split(SelvanoEntityService.EmbeddedFileIdSeparator);

                    // Same shape rule as GenericGetEmbeddedFile: exactly one separator and a
                    // non-empty attribute.
                    if (idParts.Length != 2 || string.IsNullOrEmpty(idParts[1]))
                    {
                        throw new ArgumentException(
                            string.Format("Invalid embedded file identifier: {0}",
                            id));
                    }

                    string attribute = idParts[1];

                    // Object ID is case-insensitive; SELVANO always outputs it in upper case.
                    id = idParts[0].ToUpper();

                    BinaryData bd = ConnectionCache.CallService(
                        this.ConnectionCache,
                        connection =>
                            {
                                Log.WriteLogEntry("SelvanoEntityService.GetEmbeddedFileContents",
                                    fullId,
                                    ErrorCode.Success);

                                // Unlike the metadata call in GenericGetEmbeddedFile, the
                                // attribute is sent without metadataonly, and Content becomes the
                                // stream.
                                return connection.Client.GetBinaryData(connection.SessionId,
                                    id,
                                    attribute,
                                    "Caller=BDC");
                            });

                    // A null Content makes the MemoryStream constructor throw, which the wrapper
                    // turns into a null result.
                    MemoryStream ms = bd == null ? null : new MemoryStream(bd.Content);

                    // Logs the byte length, or a marker when there is no content, for the call
                    // logged above under the full id.
                    Log.WriteLogEntry("SelvanoEntityService.GetEmbeddedFileContents",
                        ms == null ? "Result: <null content>" : string.Format("Result: {0}", ms.Length),
                        ErrorCode.Success);

                    return ms;
                });
        }

        /// <summary>
        /// A file's access is its object's access. Each id is cut at its first '/', so AB/File1
        /// becomes AB, and the results keep the input order.
        /// </summary>
        public long[] EmbeddedFileCheckAccessForIds(string[] ids)
        {
            return SharepointInterfaceFunction("EmbeddedFileCheckAccessForIds", () =>
                {
                    string[] objectIds = new string[ids.Length];
                    for (int i = 0; i < ids.Length; i++)
                    {
                        objectIds[i] = ids[i].Split(SelvanoEntityService.EmbeddedFileIdSeparator)[0];
                    }

                    // EntityCheckAccessForIds has its own wrapper, so a failure inside it already
                    // comes back as null here instead of reaching this method's catch.
                    return EntityCheckAccessForIds(objectIds);
                });
        }

        /// <summary>
        /// The untyped record covers files whose extensions are not docx, xlsx, pptx or pdf,
        /// matching the exclude filter used by GetAllEmbeddedFiles.
        /// </summary>
        public EmbeddedFile GetEmbeddedFile(string id)
        {
            return GenericGetEmbeddedFile<EmbeddedFile>(id);
        }

        public IEnumerable<EmbeddedFile> GetAllEmbeddedFiles(string id)
        {
            return GenericGetAllEmbeddedFiles<EmbeddedFile>(
                id, "excludefilenameextensions=\"docx,xlsx,pptx,pdf\"");
        }

        /// <summary>
        /// The Docx, Xlsx, Pptx and Pdf groups repeat the same four operations and differ only in
        /// the record type and the includefilenameextensions filter. Contents and access checks
        /// share the untyped implementations.
        /// </summary>
        public EmbeddedFileDocx GetEmbeddedFileDocx(string id)
        {
            return GenericGetEmbeddedFile<EmbeddedFileDocx>(id);
        }

        public IEnumerable<EmbeddedFileDocx> GetAllEmbeddedFilesDocx(string id)
        {
            return GenericGetAllEmbeddedFiles<EmbeddedFileDocx>(
                id, "includefilenameextensions=\"docx\"");
        }

        public MemoryStream GetEmbeddedFileDocxContents(string id)
        {
            return GetEmbeddedFileContents(id);
        }

        public long[] EmbeddedFileDocxCheckAccessForIds(string[] ids)
        {
            return EmbeddedFileCheckAccessForIds(ids);
        }

        public EmbeddedFileXlsx GetEmbeddedFileXlsx(string id)
        {
            return GenericGetEmbeddedFile<EmbeddedFileXlsx>(id);
        }

        public IEnumerable<EmbeddedFileXlsx> GetAllEmbeddedFilesXlsx(string id)
        {
            return GenericGetAllEmbeddedFiles<EmbeddedFileXlsx>(
                id, "includefilenameextensions=\"xlsx\"");
        }

        public MemoryStream GetEmbeddedFileXlsxContents(string id)
        {
            return GetEmbeddedFileContents(id);
        }

        public long[] EmbeddedFileXlsxCheckAccessForIds(string[] ids)
        {
            return EmbeddedFileCheckAccessForIds(ids);
        }

        public EmbeddedFilePptx GetEmbeddedFilePptx(string id)
        {
            return GenericGetEmbeddedFile<EmbeddedFilePptx>(id);
        }

        public IEnumerable<EmbeddedFilePptx> GetAllEmbeddedFilesPptx(string id)
        {
            return GenericGetAllEmbeddedFiles<EmbeddedFilePptx>(
                id, "includefilenameextensions=\"pptx\"");
        }

        public MemoryStream GetEmbeddedFilePptxContents(string id)
        {
            return GetEmbeddedFileContents(id);
        }

        public long[] EmbeddedFilePptxCheckAccessForIds(string[] ids)
        {
            return EmbeddedFileCheckAccessForIds(ids);
        }

        public EmbeddedFilePdf GetEmbeddedFilePdf(string id)
        {
            return GenericGetEmbeddedFile<EmbeddedFilePdf>(id);
        }

        public IEnumerable<EmbeddedFilePdf> GetAllEmbeddedFilesPdf(string id)
        {
            return GenericGetAllEmbeddedFiles<EmbeddedFilePdf>(
                id, "includefilenameextensions=\"pdf\"");
        }

        /// <summary>
        /// Contents depend only on the id, so every typed contents method returns the same bytes
        /// for the same id.
        /// </summary>
        public MemoryStream GetEmbeddedFilePdfContents(string id)
        {
            return GetEmbeddedFileContents(id);
        }

        public long[] EmbeddedFilePdfCheckAccessForIds(string[] ids)
        {
            return EmbeddedFileCheckAccessForIds(ids);
        }

        #endregion
    }
}
