// Stand-in for WCF RIA Services' DomainService and LinqToEntitiesDomainService<TContext>: a domain
// service owns one ObjectContext, created on first use and disposed with the service.
using System.Data.Objects;

namespace System.ServiceModel.DomainServices.Server
{
    public abstract class DomainService : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}

namespace System.ServiceModel.DomainServices.EntityFramework
{
    using System.ServiceModel.DomainServices.Server;

    public abstract class LinqToEntitiesDomainService<TContext> : DomainService where TContext : ObjectContext, new()
    {
        private TContext _objectContext;

        protected TContext ObjectContext
        {
            get { return _objectContext ?? (_objectContext = CreateObjectContext()); }
        }

        protected virtual TContext CreateObjectContext()
        {
            return new TContext();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _objectContext != null)
            {
                _objectContext.Dispose();
                _objectContext = null;
            }
            base.Dispose(disposing);
        }
    }
}
