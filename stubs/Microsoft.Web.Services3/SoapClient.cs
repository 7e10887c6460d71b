// Stand-in for Microsoft Web Services Enhancements 3.0 (Microsoft.Web.Services3.Messaging): a client that sends
// SOAP 1.1 requests over HTTP and reads the responses.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services3.Design;

namespace Microsoft.Web.Services3.Messaging
{
    /// <summary>Names the target namespace of a client's messages.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SoapServiceAttribute : Attribute
    {
        public SoapServiceAttribute(string targetNamespace)
        {
            TargetNamespace = targetNamespace;
        }

        public string TargetNamespace { get; private set; }
    }

    /// <summary>Names the SOAPAction of a client method's request.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class SoapMethodAttribute : Attribute
    {
        public SoapMethodAttribute(string action)
        {
            Action = action;
        }

        public string Action { get; private set; }
    }

    public abstract class SoapClient
    {
        Policy policy;

        protected SoapClient(Uri destination)
        {
            Destination = destination;
            Timeout = 120000;
        }

        /// <summary>The address requests are posted to.</summary>
        public Uri Destination { get; set; }

        /// <summary>Milliseconds a request and its response may take.</summary>
        public int Timeout { get; set; }

        public void SetPolicy(Policy policy)
        {
            this.policy = policy;
        }

        protected SoapServiceAttribute SoapServiceAttribute
        {
            get { return (SoapServiceAttribute)Attribute.GetCustomAttribute(GetType(), typeof(SoapServiceAttribute)); }
        }

        /// <summary>
        /// Sends obj as the body of a request (SOAPAction from the [SoapMethod] of the method named methodname, else
        /// methodname) through the policy's output filters, and returns the response after its input filters.
        /// A SOAP fault comes back as a SoapException.
        /// </summary>
        protected SoapEnvelope SendRequestResponse(string methodname, object obj)
        {
            MethodInfo method = GetType().GetMethod(methodname, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var soapMethod = method == null ? null : (SoapMethodAttribute)Attribute.GetCustomAttribute(method, typeof(SoapMethodAttribute));
            SoapEnvelope request = SoapEnvelope.Create(obj, SoapServiceAttribute.TargetNamespace);
            Filter(request, a => a.CreateClientOutputFilter(new FilterCreationContext()));

            var http = (HttpWebRequest)WebRequest.Create(Destination);
            http.Method = "POST";
            http.ContentType = "text/xml; charset=utf-8";
            http.Headers["SOAPAction"] = "\"" + (soapMethod == null ? methodname : soapMethod.Action) + "\"";
            http.Timeout = Timeout;
            http.ReadWriteTimeout = Timeout;
            using (Stream stream = http.GetRequestStream())
            {
                request.Save(stream);
            }

            var response = new SoapEnvelope();
            try
            {
                using (WebResponse answer = http.GetResponse())
                using (Stream stream = answer.GetResponseStream())
                {
                    response.Load(stream);
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    try
                    {
                        using (Stream stream = ex.Response.GetResponseStream())
                        {
                            response.Load(stream);
                        }
                    }
                    catch (XmlException)
                    {
                    }
                    ThrowFault(response);
                }
                throw;
            }
            ThrowFault(response);
            Filter(response, a => a.CreateClientInputFilter(new FilterCreationContext()));
            return response;
        }

        static void ThrowFault(SoapEnvelope response)
        {
            XmlElement fault = response.Body == null ? null : response.Body["Fault", SoapEnvelope.Namespace];
            if (fault != null)
            {
                XmlElement code = fault["faultcode"];
                XmlElement text = fault["faultstring"];
                throw new SoapException(text == null ? "SOAP fault" : text.InnerText, new XmlQualifiedName(code == null ? "Server" : code.InnerText));
            }
        }

        void Filter(SoapEnvelope envelope, Func<PolicyAssertion, SoapFilter> create)
        {
            if (policy == null)
            {
                return;
            }
            foreach (PolicyAssertion assertion in policy.Assertions)
            {
                SoapFilter filter = create(assertion);
                if (filter != null && filter.ProcessMessage(envelope) == SoapFilterResult.Terminate)
                {
                    return;
                }
            }
        }

        protected IAsyncResult BeginSendRequestResponse(string methodname, object obj, AsyncCallback callback, object state)
        {
            Task<SoapEnvelope> task = Task.Factory.StartNew(s => SendRequestResponse(methodname, obj), state);
            if (callback != null)
            {
                task.ContinueWith(t => callback(t));
            }
            return task;
        }

        protected SoapEnvelope EndSendRequestResponse(IAsyncResult result)
        {
            return ((Task<SoapEnvelope>)result).GetAwaiter().GetResult();
        }
    }
}
