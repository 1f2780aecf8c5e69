// Stand-in for WCF RIA Services' server attributes (System.ServiceModel.DomainServices.Server
// and .Hosting), as EVTARIA.BPMN.Web's entity metadata classes and DomainServices mark their members.
using System;

namespace System.ServiceModel.DomainServices.Server
{
    /// <summary>
    /// Marks an association whose related entities are sent along with the entity; the two-argument
    /// form projects the related entity's member (memberPath) onto this entity under a new name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class IncludeAttribute : Attribute
    {
        public IncludeAttribute()
        {
        }

        public IncludeAttribute(string path, string memberName)
        {
            Path = path;
            MemberName = memberName;
        }

        public string Path { get; private set; }

        public string MemberName { get; private set; }
    }
}

namespace System.ServiceModel.DomainServices.Server.ApplicationServices
{
    // Some entity metadata files import this namespace and use nothing from it.
    internal static class NamespaceAnchor
    {
    }
}

namespace System.ServiceModel.DomainServices.Hosting
{
    /// <summary>Marks a DomainService that clients may call.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EnableClientAccessAttribute : Attribute
    {
        public bool RequiresSecureEndpoint { get; set; }
    }
}
