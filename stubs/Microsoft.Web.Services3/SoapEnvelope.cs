// Stand-in for Microsoft Web Services Enhancements 3.0 (Microsoft.Web.Services3): the SOAP 1.1 envelope and the
// filters that a policy runs on it.
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Microsoft.Web.Services3
{
    /// <summary>A SOAP 1.1 message: soap:Envelope with soap:Header and soap:Body.</summary>
    public class SoapEnvelope : XmlDocument
    {
        public const string Namespace = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>soap:Header, created when absent.</summary>
        public XmlElement Header
        {
            get
            {
                XmlElement header = Child("Header");
                if (header == null)
                {
                    header = CreateElement("soap", "Header", Namespace);
                    DocumentElement.InsertBefore(header, DocumentElement.FirstChild);
                }
                return header;
            }
        }

        public XmlElement Body
        {
            get { return Child("Body"); }
        }

        XmlElement Child(string name)
        {
            return DocumentElement == null ? null : DocumentElement[name, Namespace];
        }

        /// <summary>An envelope whose body holds obj, serialised with the given default namespace.</summary>
        internal static SoapEnvelope Create(object obj, string defaultNamespace)
        {
            var envelope = new SoapEnvelope();
            envelope.AppendChild(envelope.CreateElement("soap", "Envelope", Namespace));
            XmlElement body = envelope.CreateElement("soap", "Body", Namespace);
            envelope.DocumentElement.AppendChild(body);
            var content = new XmlDocument();
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(obj.GetType(), defaultNamespace).Serialize(stream, obj);
                stream.Position = 0;
                content.Load(stream);
            }
            body.AppendChild(envelope.ImportNode(content.DocumentElement, true));
            return envelope;
        }

        /// <summary>The first element of the body, read as type with the given default namespace.</summary>
        public object GetBodyObject(Type type, string defaultNamespace)
        {
            XmlElement element = null;
            foreach (XmlNode node in Body.ChildNodes)
            {
                if ((element = node as XmlElement) != null)
                {
                    break;
                }
            }
            return element == null ? null : new XmlSerializer(type, defaultNamespace).Deserialize(new XmlNodeReader(element));
        }
    }

    public enum SoapFilterResult
    {
        Continue,
        Terminate
    }

    /// <summary>Works on a message on its way out or in.</summary>
    public abstract class SoapFilter
    {
        public abstract SoapFilterResult ProcessMessage(SoapEnvelope envelope);
    }
}
