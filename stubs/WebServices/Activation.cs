// Stand-in for the licence activation server that DralaRo asks at its ActivationServerUrl setting (the real host is
// not known; activation.vendor.example names it here). It has issued no activation codes, so it recognises none:
// every activation (a form POST of user, code and computer) is refused as "Unknown".
using System.Net;

namespace WebServices
{
    static class Activation
    {
        [Route("activation.vendor.example")]
        static void Activate(HttpListenerContext context, string path)
        {
            Server.Write(context, 200, "text/plain", "Unknown");
        }
    }
}
