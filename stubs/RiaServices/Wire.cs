// The JSON wire format between the RIA client stand-in (Client/WebDomainClient) and the RIA hosting
// handler on the server, in one place that both sides compile (the server stand-in by its folder,
// the client by a link). The README's "RIA Services over HTTP" section describes it in full.
namespace System.ServiceModel.DomainServices
{
    internal static class RiaWire
    {
        /// <summary>Endpoint segment after the service path: {site}/Services/{A-B-Service}.svc/json/{operation}.</summary>
        public const string Endpoint = "json";

        /// <summary>Operation name under which a change set is posted.</summary>
        public const string SubmitOperation = "SubmitChanges";

        /// <summary>Response members: a query's rows and count, an invoke's value, a submit's entries, a failure's message.</summary>
        public const string RootResults = "RootResults";
        public const string TotalCount = "TotalCount";
        public const string ReturnValue = "ReturnValue";
        public const string ChangeSet = "ChangeSet";
        public const string Error = "Error";

        /// <summary>Members of one change-set entry.</summary>
        public const string EntryId = "Id";
        public const string EntryOperation = "Operation";
        public const string EntryType = "Type";
        public const string EntryEntity = "Entity";
        public const string EntryOriginal = "OriginalEntity";
        public const string EntryAssociations = "Associations";

        /// <summary>Entry operations.</summary>
        public const string Insert = "Insert";
        public const string Update = "Update";
        public const string Delete = "Delete";

        /// <summary>DateTime values travel as ISO 8601 text in this form (local times without an offset).</summary>
        public const string DateFormat = "yyyy-MM-ddTHH:mm:ss.FFFFFFF";

        /// <summary>Path of a DomainService relative to the site root, e.g. Services/EVTARIA-BPMN-Web-DomainService-EntityService.svc.</summary>
        public static string ServicePath(string serviceFullName)
        {
            return "Services/" + serviceFullName.Replace('.', '-') + ".svc";
        }
    }
}
