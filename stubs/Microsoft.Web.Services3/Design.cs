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
        readonly RequestAndResponseProtection protection = new RequestAndResponseProtection();

        public X509TokenProvider ClientX509TokenProvider { get; set; }

        public X509TokenProvider ServiceX509TokenProvider { get; set; }

        public RequestAndResponseProtection Protection
        {
            get { return protection; }
        }
    }

    /// <summary>The protection asked for the request and for the response.</summary>
    public class RequestAndResponseProtection
    {
        readonly MessageProtection request = new MessageProtection();
        readonly MessageProtection response = new MessageProtection();

        public MessageProtection Request
        {
            get { return request; }
        }

        public MessageProtection Response
        {
            get { return response; }
        }
    }

    /// <summary>Whether one message's SOAP body is to be encrypted.</summary>
    public class MessageProtection
    {
        public bool EncryptBody { get; set; }
    }

    /// <summary>Names the certificate (by subject) in a certificate store; nothing here reads it.</summary>
    public class X509TokenProvider
    {
        public X509TokenProvider(StoreLocation location, StoreName storeName, string subject)
        {
        }
    }
}
