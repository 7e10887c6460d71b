// Stand-in for Microsoft Web Services Enhancements 3.0 (Microsoft.Web.Services3.Design): a policy is a list of
// assertions, each of which may give a filter for the client's outgoing and incoming messages.
using System.Collections.ObjectModel;
using System.Security.Cryptography.X509Certificates;

namespace Microsoft.Web.Services3.Design
{
    public class Policy
    {
        readonly Collection<PolicyAssertion> assertions;

        public Policy(params PolicyAssertion[] assertions)
        {
            this.assertions = new Collection<PolicyAssertion>(new System.Collections.Generic.List<PolicyAssertion>(assertions));
        }

        public Collection<PolicyAssertion> Assertions
        {
            get { return assertions; }
        }
    }

    public class FilterCreationContext
    {
    }

    public abstract class PolicyAssertion
    {
        /// <summary>The filter run on each request before it is sent; null for none.</summary>
        public virtual SoapFilter CreateClientOutputFilter(FilterCreationContext context)
        {
            return null;
        }

        /// <summary>The filter run on each response as it comes in; null for none.</summary>
        public virtual SoapFilter CreateClientInputFilter(FilterCreationContext context)
        {
            return null;
        }
    }

    /// <summary>
    /// Holds the certificate settings of mutual X.509 protection (WS-Security 1.0). This stand-in gives it no
    /// filters: the project sets it up (AmazonX509Assertion) but never uses it.
    /// </summary>
    public class MutualCertificate10Assertion : PolicyAssertion
    {
        readonly EndpointProtectionRequirements protection = new EndpointProtectionRequirements();

        public X509TokenProvider ClientX509TokenProvider { get; set; }

        public X509TokenProvider ServiceX509TokenProvider { get; set; }

        public EndpointProtectionRequirements Protection
        {
            get { return protection; }
        }
    }

    public class EndpointProtectionRequirements
    {
        readonly MessageProtectionRequirements request = new MessageProtectionRequirements();
        readonly MessageProtectionRequirements response = new MessageProtectionRequirements();

        public MessageProtectionRequirements Request
        {
            get { return request; }
        }

        public MessageProtectionRequirements Response
        {
            get { return response; }
        }
    }

    public class MessageProtectionRequirements
    {
        public bool EncryptBody { get; set; }
    }

    /// <summary>Names the certificate (by subject) in a certificate store.</summary>
    public class X509TokenProvider
    {
        public X509TokenProvider(StoreLocation location, StoreName storeName, string subject)
        {
            Location = location;
            StoreName = storeName;
            Subject = subject;
        }

        public StoreLocation Location { get; private set; }

        public StoreName StoreName { get; private set; }

        public string Subject { get; private set; }
    }
}
