/*
 * Gives Reporting Services a transaction object that holds no resources: Commit and Rollback have
 * empty bodies, and Dispose(bool) does nothing unless a subclass overrides it.
 */
#region

using System;
using System.Security.Permissions;

using Microsoft.ReportingServices.DataProcessing;

#endregion

namespace Selvano.Reporting.WSConnector
{
    public class Transaction : IDbTransaction
    {
        /// <summary>
        /// Used by the LinkDemand attributes, which require any code linking to Commit or Rollback
        /// to be strong-named with this public key.
        /// </summary>
        private const string StrongNamePublicKey = "0024000004800000940000000602000000240000525341310004000001000100272736ad6e5f9586bac2d531eabc3acc666c2f8ec879fa94f8f7b0327d2ff2ed523448f83c3d5c5dd2dfc7bc99c5286b2c125117bf5cbe242b9d41750732b2bdffe649c6efb8e5526d526fdd130095ecdb7bf210809c6cdad8824faa9ac0310ac3cba2aa0523567b2dfa7fe250b30facbd62d4ec99b94ac47c7d3b28f1f6e4c8";

        /// <summary>
        /// Disposes the resources held by this object.
        /// </summary>
        public void Dispose()
        {
            // Routing through the virtual overload lets a subclass release its own resources, and
            // SuppressFinalize skips finalization once that is done.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = StrongNamePublicKey)]
        public void Commit()
        {
            // Not implemented
        }

        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = StrongNamePublicKey)]
        public void Rollback()
        {
            // Not implemented
        }

        /// <summary>
        /// Can be overridden to dispose resources.
        /// </summary>
        /// <param name="disposeManaged">Should be true.</param>
        protected virtual void Dispose(bool disposeManaged)
        {
        }
    }
}
