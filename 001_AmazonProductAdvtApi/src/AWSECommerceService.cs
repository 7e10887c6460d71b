/*
 * Wraps the remote AWSECommerceService SOAP endpoint as a WSE 3.0 SoapClient subclass and gives
 * every remote operation three calling styles: a blocking call, a Begin/End pair, and an
 * event-based XxxAsync call that reports through an XxxCompleted event. Every style sends the
 * request object through the base client's SendRequestResponse or BeginSendRequestResponse under
 * the operation's name. It then decodes the reply body with GetBodyObject into the matching
 * response type, using the namespace taken from the class's SoapService attribute. The only
 * per-instance state is one lazily created AsyncCallback field and one event per operation, and
 * only the event-based style uses them. A Begin result must go to the matching End method, and an
 * XxxCompleted handler must be attached before the reply arrives, or that completion is not
 * reported.
 */
namespace AmazonProductAdvtApi {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using Microsoft.Web.Services3;
    using Microsoft.Web.Services3.Messaging;
    
    
    /// <summary>
    /// The namespace given here is read back through SoapServiceAttribute.TargetNamespace in every
    /// decoding step, and it equals the namespace in each return XmlElement attribute. Changing one
    /// without the others makes GetBodyObject look for response elements under a different
    /// namespace. The XmlInclude attributes make the three array types known to XmlSerializer, so
    /// values of those types can be handled where a more general type is declared.
    /// </summary>
    [SoapService("http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    [XmlInclude(typeof(Property[]))]
    [XmlInclude(typeof(BrowseNode[]))]
    [XmlInclude(typeof(TransactionItem[]))]
    public class AWSECommerceService : SoapClient {
        /// <summary>
        /// The endpoint address is fixed here and handed to the SoapClient base, so every call from
        /// an instance goes to this one URI; the Service query parameter is part of the address
        /// itself, not something added per call.
        /// </summary>
        public AWSECommerceService() : 
                base(new System.Uri("http://ecs.amazonaws.com/onca/soap?Service=AWSECommerceService")) {
        }

        /// <summary>
        /// Blocking call. The name string sent below equals this method's own name, which the base
        /// client uses to find the SoapMethod action on this method, and the reply element is
        /// expected as HelpResponse in the service namespace.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/Help")]
        [return: XmlElement("HelpResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public HelpResponse Help(Help Help1) {
            // Sends Help1 as the body and waits for the reply envelope, so the calling thread is
            // held for the whole round trip.
            SoapEnvelope envelope = this.SendRequestResponse("Help", Help1);
            // GetBodyObject deserialises the body into HelpResponse under the service's target
            // namespace; the explicit cast restores the static type because GetBodyObject returns
            // object.
            return ((HelpResponse)(envelope.GetBodyObject(typeof(HelpResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Starts the same exchange without blocking; callback and asyncState go straight to the
        /// base client, and the returned IAsyncResult must later be handed to EndHelp.
        /// </summary>
        public System.IAsyncResult BeginHelp(Help Help1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("Help", Help1, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginHelp exchange: EndSendRequestResponse yields the reply envelope for
        /// that IAsyncResult, then the body is decoded exactly as in Help, so a decoding error is
        /// thrown here rather than from BeginHelp.
        /// </summary>
        public HelpResponse EndHelp(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((HelpResponse)(envelope.GetBodyObject(typeof(HelpResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Created on the first HelpAsync call and reused by every later one, so each HelpAsync
        /// request funnels into OnHelpOperationCompleted.
        /// </summary>
        private System.AsyncCallback HelpAsyncCallback;
        
        /// <summary>
        /// Raised once per finished HelpAsync request by OnHelpOperationCompleted; a handler
        /// attached after the reply has been processed misses that reply.
        /// </summary>
        public event HelpCompletedEventHandler HelpCompleted;
        
        /// <summary>
        /// Shorthand that passes a null userState, so the HelpCompletedEventArgs for such a call
        /// carry null as their state.
        /// </summary>
        public void HelpAsync(Help Help1) {
            this.HelpAsync(Help1, null);
        }
        
        public void HelpAsync(Help Help1, object userState) {
            // Lazy creation of the shared callback; whichever delegate ends up stored targets the
            // same handler, so later calls behave alike.
            if ((this.HelpAsyncCallback == null)) {
                this.HelpAsyncCallback = new System.AsyncCallback(this.OnHelpOperationCompleted);
            }
            // The IAsyncResult is not returned; userState rides along as AsyncState and is the
            // only value a handler gets for telling overlapping HelpAsync requests apart.
            this.BeginSendRequestResponse("Help", Help1, this.HelpAsyncCallback, userState);
        }
        
        /// <summary>
        /// Runs when the base client completes a HelpAsync exchange, on whatever thread invokes the
        /// callback; nothing here switches threads, so handlers that touch thread-bound objects
        /// such as UI controls must marshal themselves.
        /// </summary>
        private void OnHelpOperationCompleted(System.IAsyncResult asyncResult) {
            // With no HelpCompleted subscriber, or a result not marked complete, the method
            // returns without ending the exchange or raising anything.
            if (((this.HelpCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                // One slot, because the decoded response is the single result the completed-event
                // arguments carry.
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((HelpResponse)(envelope.GetBodyObject(typeof(HelpResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    // Any failure from ending the exchange or decoding the body is caught and
                    // handed to subscribers instead of escaping on the callback thread; results[0]
                    // then stays null.
                    exception = e;
                }
                // Raised for both success and failure, with the one-slot results, the captured
                // exception or null, the literal false, and the caller's userState read back from
                // AsyncState.
                this.HelpCompleted(this, new HelpCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Same blocking shape as Help: the name string ItemSearch must stay equal to this method's
        /// name, and the reply is read as ItemSearchResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/ItemSearch")]
        [return: XmlElement("ItemSearchResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public ItemSearchResponse ItemSearch(ItemSearch ItemSearch1) {
            SoapEnvelope envelope = this.SendRequestResponse("ItemSearch", ItemSearch1);
            return ((ItemSearchResponse)(envelope.GetBodyObject(typeof(ItemSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Non-blocking start; pair the returned IAsyncResult with EndItemSearch, since each End
        /// method decodes only its own response type.
        /// </summary>
        public System.IAsyncResult BeginItemSearch(ItemSearch ItemSearch1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("ItemSearch", ItemSearch1, callback, asyncState);
        }
        
        public ItemSearchResponse EndItemSearch(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((ItemSearchResponse)(envelope.GetBodyObject(typeof(ItemSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Shared by all ItemSearchAsync calls on this instance once the first call has set it.
        /// </summary>
        private System.AsyncCallback ItemSearchAsyncCallback;
        
        public event ItemSearchCompletedEventHandler ItemSearchCompleted;
        
        public void ItemSearchAsync(ItemSearch ItemSearch1) {
            this.ItemSearchAsync(ItemSearch1, null);
        }
        
        /// <summary>
        /// Example: ItemSearchAsync(req, "page 2") sends req and, with a subscriber attached, later
        /// raises ItemSearchCompleted with "page 2" as the state in its arguments.
        /// </summary>
        public void ItemSearchAsync(ItemSearch ItemSearch1, object userState) {
            if ((this.ItemSearchAsyncCallback == null)) {
                this.ItemSearchAsyncCallback = new System.AsyncCallback(this.OnItemSearchOperationCompleted);
            }
            this.BeginSendRequestResponse("ItemSearch", ItemSearch1, this.ItemSearchAsyncCallback, userState);
        }
        
        private void OnItemSearchOperationCompleted(System.IAsyncResult asyncResult) {
            // Reporting happens only when a subscriber exists at completion time; otherwise the
            // reply is neither ended nor decoded.
            if (((this.ItemSearchCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((ItemSearchResponse)(envelope.GetBodyObject(typeof(ItemSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                // The exception argument is null on success; on failure results[0] is null and the
                // exception holds the cause.
                this.ItemSearchCompleted(this, new ItemSearchCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking lookup; the request body goes out under the name ItemLookup and the reply body
        /// is decoded as ItemLookupResponse in the service namespace.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/ItemLookup")]
        [return: XmlElement("ItemLookupResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public ItemLookupResponse ItemLookup(ItemLookup ItemLookup1) {
            SoapEnvelope envelope = this.SendRequestResponse("ItemLookup", ItemLookup1);
            return ((ItemLookupResponse)(envelope.GetBodyObject(typeof(ItemLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginItemLookup(ItemLookup ItemLookup1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("ItemLookup", ItemLookup1, callback, asyncState);
        }
        
        /// <summary>
        /// Decodes with the same target namespace as the blocking form, so both paths accept the
        /// same reply shape.
        /// </summary>
        public ItemLookupResponse EndItemLookup(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((ItemLookupResponse)(envelope.GetBodyObject(typeof(ItemLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback ItemLookupAsyncCallback;
        
        public event ItemLookupCompletedEventHandler ItemLookupCompleted;
        
        /// <summary>
        /// Passing only the request is equivalent to ItemLookupAsync(request, null).
        /// </summary>
        public void ItemLookupAsync(ItemLookup ItemLookup1) {
            this.ItemLookupAsync(ItemLookup1, null);
        }
        
        public void ItemLookupAsync(ItemLookup ItemLookup1, object userState) {
            // The callback is built on first use rather than in the constructor, so an instance
            // that never calls ItemLookupAsync never allocates it.
            if ((this.ItemLookupAsyncCallback == null)) {
                this.ItemLookupAsyncCallback = new System.AsyncCallback(this.OnItemLookupOperationCompleted);
            }
            this.BeginSendRequestResponse("ItemLookup", ItemLookup1, this.ItemLookupAsyncCallback, userState);
        }
        
        /// <summary>
        /// Completion path for ItemLookupAsync only; requests started with BeginItemLookup supply
        /// their own callback and never reach here.
        /// </summary>
        private void OnItemLookupOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.ItemLookupCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((ItemLookupResponse)(envelope.GetBodyObject(typeof(ItemLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    // Caught here so a failed lookup is reported through the event instead of
                    // throwing on the callback thread.
                    exception = e;
                }
                this.ItemLookupCompleted(this, new ItemLookupCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking browse-node call; the SoapMethod action, the operation name string and the
        /// method name all read BrowseNodeLookup, and the return element name matches the response
        /// type.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/BrowseNodeLookup")]
        [return: XmlElement("BrowseNodeLookupResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public BrowseNodeLookupResponse BrowseNodeLookup(BrowseNodeLookup BrowseNodeLookup1) {
            SoapEnvelope envelope = this.SendRequestResponse("BrowseNodeLookup", BrowseNodeLookup1);
            return ((BrowseNodeLookupResponse)(envelope.GetBodyObject(typeof(BrowseNodeLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Callback and asyncState pass through untouched; the event-based form below makes this
        /// same base call with its own callback.
        /// </summary>
        public System.IAsyncResult BeginBrowseNodeLookup(BrowseNodeLookup BrowseNodeLookup1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("BrowseNodeLookup", BrowseNodeLookup1, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginBrowseNodeLookup; the envelope it yields is
        /// decoded as BrowseNodeLookupResponse.
        /// </summary>
        public BrowseNodeLookupResponse EndBrowseNodeLookup(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((BrowseNodeLookupResponse)(envelope.GetBodyObject(typeof(BrowseNodeLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback BrowseNodeLookupAsyncCallback;
        
        public event BrowseNodeLookupCompletedEventHandler BrowseNodeLookupCompleted;
        
        /// <summary>
        /// Convenience overload; subscribers see null state for requests started this way.
        /// </summary>
        public void BrowseNodeLookupAsync(BrowseNodeLookup BrowseNodeLookup1) {
            this.BrowseNodeLookupAsync(BrowseNodeLookup1, null);
        }
        
        public void BrowseNodeLookupAsync(BrowseNodeLookup BrowseNodeLookup1, object userState) {
            if ((this.BrowseNodeLookupAsyncCallback == null)) {
                this.BrowseNodeLookupAsyncCallback = new System.AsyncCallback(this.OnBrowseNodeLookupOperationCompleted);
            }
            this.BeginSendRequestResponse("BrowseNodeLookup", BrowseNodeLookup1, this.BrowseNodeLookupAsyncCallback, userState);
        }
        
        /// <summary>
        /// Checks IsCompleted before ending the exchange, so a result not yet marked complete
        /// raises nothing.
        /// </summary>
        private void OnBrowseNodeLookupOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.BrowseNodeLookupCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((BrowseNodeLookupResponse)(envelope.GetBodyObject(typeof(BrowseNodeLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                // Subscribers read the outcome from event arguments built from results, exception,
                // false and the original userState.
                this.BrowseNodeLookupCompleted(this, new BrowseNodeLookupCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking list search: one round trip, with the reply decoded as ListSearchResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/ListSearch")]
        [return: XmlElement("ListSearchResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public ListSearchResponse ListSearch(ListSearch ListSearch1) {
            SoapEnvelope envelope = this.SendRequestResponse("ListSearch", ListSearch1);
            return ((ListSearchResponse)(envelope.GetBodyObject(typeof(ListSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginListSearch(ListSearch ListSearch1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("ListSearch", ListSearch1, callback, asyncState);
        }
        
        /// <summary>
        /// Any error from ending the exchange or from decoding the body as ListSearchResponse comes
        /// out of this call.
        /// </summary>
        public ListSearchResponse EndListSearch(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((ListSearchResponse)(envelope.GetBodyObject(typeof(ListSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Stays null until the first ListSearchAsync call, then holds the delegate to
        /// OnListSearchOperationCompleted for the lifetime of the instance.
        /// </summary>
        private System.AsyncCallback ListSearchAsyncCallback;
        
        public event ListSearchCompletedEventHandler ListSearchCompleted;
        
        public void ListSearchAsync(ListSearch ListSearch1) {
            this.ListSearchAsync(ListSearch1, null);
        }
        
        /// <summary>
        /// Example: with a subscriber attached, two overlapping calls with states "a" and "b" each
        /// raise ListSearchCompleted once, carrying "a" and "b" respectively, in whatever order the
        /// replies complete.
        /// </summary>
        public void ListSearchAsync(ListSearch ListSearch1, object userState) {
            if ((this.ListSearchAsyncCallback == null)) {
                this.ListSearchAsyncCallback = new System.AsyncCallback(this.OnListSearchOperationCompleted);
            }
            this.BeginSendRequestResponse("ListSearch", ListSearch1, this.ListSearchAsyncCallback, userState);
        }
        
        private void OnListSearchOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.ListSearchCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                // results[0] is filled only after both ending and decoding succeed.
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((ListSearchResponse)(envelope.GetBodyObject(typeof(ListSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                this.ListSearchCompleted(this, new ListSearchCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking list lookup mirroring the other operations; only the request type, name string
        /// and response type differ.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/ListLookup")]
        [return: XmlElement("ListLookupResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public ListLookupResponse ListLookup(ListLookup ListLookup1) {
            SoapEnvelope envelope = this.SendRequestResponse("ListLookup", ListLookup1);
            return ((ListLookupResponse)(envelope.GetBodyObject(typeof(ListLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Starts the exchange and returns at once; the caller keeps the IAsyncResult and must end
        /// it with EndListLookup.
        /// </summary>
        public System.IAsyncResult BeginListLookup(ListLookup ListLookup1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("ListLookup", ListLookup1, callback, asyncState);
        }
        
        public ListLookupResponse EndListLookup(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((ListLookupResponse)(envelope.GetBodyObject(typeof(ListLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback ListLookupAsyncCallback;
        
        /// <summary>
        /// Raised for ListLookupAsync completions only; BeginListLookup calls do not raise it.
        /// </summary>
        public event ListLookupCompletedEventHandler ListLookupCompleted;
        
        public void ListLookupAsync(ListLookup ListLookup1) {
            this.ListLookupAsync(ListLookup1, null);
        }
        
        /// <summary>
        /// Creates the shared callback on the first call; later calls go straight to
        /// BeginSendRequestResponse.
        /// </summary>
        public void ListLookupAsync(ListLookup ListLookup1, object userState) {
            if ((this.ListLookupAsyncCallback == null)) {
                this.ListLookupAsyncCallback = new System.AsyncCallback(this.OnListLookupOperationCompleted);
            }
            this.BeginSendRequestResponse("ListLookup", ListLookup1, this.ListLookupAsyncCallback, userState);
        }
        
        private void OnListLookupOperationCompleted(System.IAsyncResult asyncResult) {
            // The subscriber check comes first, so with no handler attached no decoding work is
            // done.
            if (((this.ListLookupCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((ListLookupResponse)(envelope.GetBodyObject(typeof(ListLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                // Success and failure both reach subscribers through this single raise.
                this.ListLookupCompleted(this, new ListLookupCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking customer-content search; the reply element CustomerContentSearchResponse is
        /// looked for in the namespace named in the SoapService attribute.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/CustomerContentSearch")]
        [return: XmlElement("CustomerContentSearchResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public CustomerContentSearchResponse CustomerContentSearch(CustomerContentSearch CustomerContentSearch1) {
            SoapEnvelope envelope = this.SendRequestResponse("CustomerContentSearch", CustomerContentSearch1);
            return ((CustomerContentSearchResponse)(envelope.GetBodyObject(typeof(CustomerContentSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginCustomerContentSearch(CustomerContentSearch CustomerContentSearch1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("CustomerContentSearch", CustomerContentSearch1, callback, asyncState);
        }
        
        /// <summary>
        /// Ends a BeginCustomerContentSearch exchange and decodes the reply the same way as the
        /// blocking method.
        /// </summary>
        public CustomerContentSearchResponse EndCustomerContentSearch(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((CustomerContentSearchResponse)(envelope.GetBodyObject(typeof(CustomerContentSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Lazily created delegate reused by every CustomerContentSearchAsync call.
        /// </summary>
        private System.AsyncCallback CustomerContentSearchAsyncCallback;
        
        public event CustomerContentSearchCompletedEventHandler CustomerContentSearchCompleted;
        
        public void CustomerContentSearchAsync(CustomerContentSearch CustomerContentSearch1) {
            this.CustomerContentSearchAsync(CustomerContentSearch1, null);
        }
        
        public void CustomerContentSearchAsync(CustomerContentSearch CustomerContentSearch1, object userState) {
            if ((this.CustomerContentSearchAsyncCallback == null)) {
                this.CustomerContentSearchAsyncCallback = new System.AsyncCallback(this.OnCustomerContentSearchOperationCompleted);
            }
            // The userState given here comes back to subscribers unchanged through AsyncState.
            this.BeginSendRequestResponse("CustomerContentSearch", CustomerContentSearch1, this.CustomerContentSearchAsyncCallback, userState);
        }
        
        private void OnCustomerContentSearchOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.CustomerContentSearchCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    // Ending the exchange inside the try means failures reported when ending, as
                    // well as decoding failures, are captured for the event.
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((CustomerContentSearchResponse)(envelope.GetBodyObject(typeof(CustomerContentSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                this.CustomerContentSearchCompleted(this, new CustomerContentSearchCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking customer-content lookup following the shared send-then-decode steps.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/CustomerContentLookup")]
        [return: XmlElement("CustomerContentLookupResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public CustomerContentLookupResponse CustomerContentLookup(CustomerContentLookup CustomerContentLookup1) {
            SoapEnvelope envelope = this.SendRequestResponse("CustomerContentLookup", CustomerContentLookup1);
            return ((CustomerContentLookupResponse)(envelope.GetBodyObject(typeof(CustomerContentLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Under the Begin/End convention, the asyncState supplied here is exposed as AsyncState on
        /// the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginCustomerContentLookup(CustomerContentLookup CustomerContentLookup1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("CustomerContentLookup", CustomerContentLookup1, callback, asyncState);
        }
        
        public CustomerContentLookupResponse EndCustomerContentLookup(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((CustomerContentLookupResponse)(envelope.GetBodyObject(typeof(CustomerContentLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback CustomerContentLookupAsyncCallback;
        
        public event CustomerContentLookupCompletedEventHandler CustomerContentLookupCompleted;
        
        public void CustomerContentLookupAsync(CustomerContentLookup CustomerContentLookup1) {
            // Forwards with a null userState.
            this.CustomerContentLookupAsync(CustomerContentLookup1, null);
        }
        
        public void CustomerContentLookupAsync(CustomerContentLookup CustomerContentLookup1, object userState) {
            if ((this.CustomerContentLookupAsyncCallback == null)) {
                this.CustomerContentLookupAsyncCallback = new System.AsyncCallback(this.OnCustomerContentLookupOperationCompleted);
            }
            this.BeginSendRequestResponse("CustomerContentLookup", CustomerContentLookup1, this.CustomerContentLookupAsyncCallback, userState);
        }
        
        /// <summary>
        /// Runs on the thread that completes the base client's asynchronous send; handlers raised
        /// from here run on that same thread.
        /// </summary>
        private void OnCustomerContentLookupOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.CustomerContentLookupCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((CustomerContentLookupResponse)(envelope.GetBodyObject(typeof(CustomerContentLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                // The false in the third position is a fixed literal on this path, never computed
                // from the result.
                this.CustomerContentLookupCompleted(this, new CustomerContentLookupCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking similarity lookup; returns the decoded SimilarityLookupResponse or lets an
        /// error from sending or decoding reach the caller.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/SimilarityLookup")]
        [return: XmlElement("SimilarityLookupResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public SimilarityLookupResponse SimilarityLookup(SimilarityLookup SimilarityLookup1) {
            SoapEnvelope envelope = this.SendRequestResponse("SimilarityLookup", SimilarityLookup1);
            return ((SimilarityLookupResponse)(envelope.GetBodyObject(typeof(SimilarityLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginSimilarityLookup(SimilarityLookup SimilarityLookup1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("SimilarityLookup", SimilarityLookup1, callback, asyncState);
        }
        
        /// <summary>
        /// Decoding uses SoapServiceAttribute.TargetNamespace, the same value as the namespace in
        /// the return attribute of SimilarityLookup.
        /// </summary>
        public SimilarityLookupResponse EndSimilarityLookup(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((SimilarityLookupResponse)(envelope.GetBodyObject(typeof(SimilarityLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback SimilarityLookupAsyncCallback;
        
        public event SimilarityLookupCompletedEventHandler SimilarityLookupCompleted;
        
        public void SimilarityLookupAsync(SimilarityLookup SimilarityLookup1) {
            this.SimilarityLookupAsync(SimilarityLookup1, null);
        }
        
        public void SimilarityLookupAsync(SimilarityLookup SimilarityLookup1, object userState) {
            // Example: the first SimilarityLookupAsync call finds the field null and stores a new
            // delegate; a second call finds it set and reuses it.
            if ((this.SimilarityLookupAsyncCallback == null)) {
                this.SimilarityLookupAsyncCallback = new System.AsyncCallback(this.OnSimilarityLookupOperationCompleted);
            }
            this.BeginSendRequestResponse("SimilarityLookup", SimilarityLookup1, this.SimilarityLookupAsyncCallback, userState);
        }
        
        private void OnSimilarityLookupOperationCompleted(System.IAsyncResult asyncResult) {
            // Both conditions must hold: a SimilarityLookupCompleted subscriber and a completed
            // result.
            if (((this.SimilarityLookupCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((SimilarityLookupResponse)(envelope.GetBodyObject(typeof(SimilarityLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    // The exception is kept and handed on, never rethrown.
                    exception = e;
                }
                this.SimilarityLookupCompleted(this, new SimilarityLookupCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking seller lookup; SellerLookup1 becomes the SOAP body sent under the SellerLookup
        /// name.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/SellerLookup")]
        [return: XmlElement("SellerLookupResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public SellerLookupResponse SellerLookup(SellerLookup SellerLookup1) {
            SoapEnvelope envelope = this.SendRequestResponse("SellerLookup", SellerLookup1);
            return ((SellerLookupResponse)(envelope.GetBodyObject(typeof(SellerLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Pair with EndSellerLookup to obtain the SellerLookupResponse.
        /// </summary>
        public System.IAsyncResult BeginSellerLookup(SellerLookup SellerLookup1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("SellerLookup", SellerLookup1, callback, asyncState);
        }
        
        public SellerLookupResponse EndSellerLookup(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((SellerLookupResponse)(envelope.GetBodyObject(typeof(SellerLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback SellerLookupAsyncCallback;
        
        public event SellerLookupCompletedEventHandler SellerLookupCompleted;
        
        public void SellerLookupAsync(SellerLookup SellerLookup1) {
            this.SellerLookupAsync(SellerLookup1, null);
        }
        
        public void SellerLookupAsync(SellerLookup SellerLookup1, object userState) {
            if ((this.SellerLookupAsyncCallback == null)) {
                this.SellerLookupAsyncCallback = new System.AsyncCallback(this.OnSellerLookupOperationCompleted);
            }
            this.BeginSendRequestResponse("SellerLookup", SellerLookup1, this.SellerLookupAsyncCallback, userState);
        }
        
        /// <summary>
        /// Turns the callback-style completion into the SellerLookupCompleted event and turns any
        /// exception into event data.
        /// </summary>
        private void OnSellerLookupOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.SellerLookupCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((SellerLookupResponse)(envelope.GetBodyObject(typeof(SellerLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                // userState comes back from asyncResult.AsyncState, the value given to
                // SellerLookupAsync.
                this.SellerLookupCompleted(this, new SellerLookupCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking cart retrieval; the request is sent under the CartGet name and decoded as
        /// CartGetResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/CartGet")]
        [return: XmlElement("CartGetResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public CartGetResponse CartGet(CartGet CartGet1) {
            SoapEnvelope envelope = this.SendRequestResponse("CartGet", CartGet1);
            return ((CartGetResponse)(envelope.GetBodyObject(typeof(CartGetResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginCartGet(CartGet CartGet1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("CartGet", CartGet1, callback, asyncState);
        }
        
        /// <summary>
        /// End half of the CartGet pair; decoding, and any error from it, happen here.
        /// </summary>
        public CartGetResponse EndCartGet(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((CartGetResponse)(envelope.GetBodyObject(typeof(CartGetResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback CartGetAsyncCallback;
        
        /// <summary>
        /// Raised from OnCartGetOperationCompleted once per finished CartGetAsync request while a
        /// handler is attached.
        /// </summary>
        public event CartGetCompletedEventHandler CartGetCompleted;
        
        public void CartGetAsync(CartGet CartGet1) {
            // Example: CartGetAsync(req) behaves as CartGetAsync(req, null), so the completed
            // arguments carry null state.
            this.CartGetAsync(CartGet1, null);
        }
        
        public void CartGetAsync(CartGet CartGet1, object userState) {
            if ((this.CartGetAsyncCallback == null)) {
                this.CartGetAsyncCallback = new System.AsyncCallback(this.OnCartGetOperationCompleted);
            }
            this.BeginSendRequestResponse("CartGet", CartGet1, this.CartGetAsyncCallback, userState);
        }
        
        private void OnCartGetOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.CartGetCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                // Fresh locals per completion, so overlapping CartGet replies never share result
                // storage.
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((CartGetResponse)(envelope.GetBodyObject(typeof(CartGetResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                this.CartGetCompleted(this, new CartGetCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking cart add; a single request-and-reply exchange decoded as CartAddResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/CartAdd")]
        [return: XmlElement("CartAddResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public CartAddResponse CartAdd(CartAdd CartAdd1) {
            SoapEnvelope envelope = this.SendRequestResponse("CartAdd", CartAdd1);
            return ((CartAddResponse)(envelope.GetBodyObject(typeof(CartAddResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Starts CartAdd without waiting; end it with EndCartAdd.
        /// </summary>
        public System.IAsyncResult BeginCartAdd(CartAdd CartAdd1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("CartAdd", CartAdd1, callback, asyncState);
        }
        
        public CartAddResponse EndCartAdd(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((CartAddResponse)(envelope.GetBodyObject(typeof(CartAddResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Holds the delegate that routes every CartAddAsync completion to
        /// OnCartAddOperationCompleted.
        /// </summary>
        private System.AsyncCallback CartAddAsyncCallback;
        
        public event CartAddCompletedEventHandler CartAddCompleted;
        
        public void CartAddAsync(CartAdd CartAdd1) {
            this.CartAddAsync(CartAdd1, null);
        }
        
        /// <summary>
        /// Builds the callback only if absent, then starts the exchange with the caller's
        /// userState.
        /// </summary>
        public void CartAddAsync(CartAdd CartAdd1, object userState) {
            if ((this.CartAddAsyncCallback == null)) {
                this.CartAddAsyncCallback = new System.AsyncCallback(this.OnCartAddOperationCompleted);
            }
            this.BeginSendRequestResponse("CartAdd", CartAdd1, this.CartAddAsyncCallback, userState);
        }
        
        private void OnCartAddOperationCompleted(System.IAsyncResult asyncResult) {
            // Without a CartAddCompleted subscriber this returns immediately.
            if (((this.CartAddCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((CartAddResponse)(envelope.GetBodyObject(typeof(CartAddResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                // Subscribers get either the decoded CartAddResponse in results[0] or the caught
                // exception.
                this.CartAddCompleted(this, new CartAddCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking cart creation; the same steps as the other operations, using the CartCreate
        /// types.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/CartCreate")]
        [return: XmlElement("CartCreateResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public CartCreateResponse CartCreate(CartCreate CartCreate1) {
            SoapEnvelope envelope = this.SendRequestResponse("CartCreate", CartCreate1);
            return ((CartCreateResponse)(envelope.GetBodyObject(typeof(CartCreateResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginCartCreate(CartCreate CartCreate1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("CartCreate", CartCreate1, callback, asyncState);
        }
        
        /// <summary>
        /// Decodes the envelope from EndSendRequestResponse into CartCreateResponse.
        /// </summary>
        public CartCreateResponse EndCartCreate(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((CartCreateResponse)(envelope.GetBodyObject(typeof(CartCreateResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback CartCreateAsyncCallback;
        
        public event CartCreateCompletedEventHandler CartCreateCompleted;
        
        public void CartCreateAsync(CartCreate CartCreate1) {
            this.CartCreateAsync(CartCreate1, null);
        }
        
        /// <summary>
        /// userState travels through the base client and reappears as AsyncState in the completion
        /// handler.
        /// </summary>
        public void CartCreateAsync(CartCreate CartCreate1, object userState) {
            if ((this.CartCreateAsyncCallback == null)) {
                this.CartCreateAsyncCallback = new System.AsyncCallback(this.OnCartCreateOperationCompleted);
            }
            this.BeginSendRequestResponse("CartCreate", CartCreate1, this.CartCreateAsyncCallback, userState);
        }
        
        private void OnCartCreateOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.CartCreateCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((CartCreateResponse)(envelope.GetBodyObject(typeof(CartCreateResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    // The failure is recorded so CartCreateCompleted still fires, with results[0]
                    // left null.
                    exception = e;
                }
                this.CartCreateCompleted(this, new CartCreateCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking cart modification, decoded into CartModifyResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/CartModify")]
        [return: XmlElement("CartModifyResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public CartModifyResponse CartModify(CartModify CartModify1) {
            SoapEnvelope envelope = this.SendRequestResponse("CartModify", CartModify1);
            return ((CartModifyResponse)(envelope.GetBodyObject(typeof(CartModifyResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Returns the base client's IAsyncResult, which EndCartModify needs to retrieve the reply.
        /// </summary>
        public System.IAsyncResult BeginCartModify(CartModify CartModify1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("CartModify", CartModify1, callback, asyncState);
        }
        
        public CartModifyResponse EndCartModify(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((CartModifyResponse)(envelope.GetBodyObject(typeof(CartModifyResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback CartModifyAsyncCallback;
        
        public event CartModifyCompletedEventHandler CartModifyCompleted;
        
        public void CartModifyAsync(CartModify CartModify1) {
            this.CartModifyAsync(CartModify1, null);
        }
        
        /// <summary>
        /// Reuses the stored callback after the first call, so later CartModifyAsync calls create
        /// no new delegate.
        /// </summary>
        public void CartModifyAsync(CartModify CartModify1, object userState) {
            if ((this.CartModifyAsyncCallback == null)) {
                this.CartModifyAsyncCallback = new System.AsyncCallback(this.OnCartModifyOperationCompleted);
            }
            this.BeginSendRequestResponse("CartModify", CartModify1, this.CartModifyAsyncCallback, userState);
        }
        
        private void OnCartModifyOperationCompleted(System.IAsyncResult asyncResult) {
            // Same guard as the other handlers: a subscriber present and the result complete.
            if (((this.CartModifyCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((CartModifyResponse)(envelope.GetBodyObject(typeof(CartModifyResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                // Raised on the callback's thread with the response or the exception.
                this.CartModifyCompleted(this, new CartModifyCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking cart clear, decoded into CartClearResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/CartClear")]
        [return: XmlElement("CartClearResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public CartClearResponse CartClear(CartClear CartClear1) {
            SoapEnvelope envelope = this.SendRequestResponse("CartClear", CartClear1);
            return ((CartClearResponse)(envelope.GetBodyObject(typeof(CartClearResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginCartClear(CartClear CartClear1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("CartClear", CartClear1, callback, asyncState);
        }
        
        public CartClearResponse EndCartClear(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((CartClearResponse)(envelope.GetBodyObject(typeof(CartClearResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback CartClearAsyncCallback;
        
        /// <summary>
        /// Handlers receive CartClearCompletedEventArgs built from the one-slot results and the
        /// caught exception.
        /// </summary>
        public event CartClearCompletedEventHandler CartClearCompleted;
        
        public void CartClearAsync(CartClear CartClear1) {
            this.CartClearAsync(CartClear1, null);
        }
        
        public void CartClearAsync(CartClear CartClear1, object userState) {
            if ((this.CartClearAsyncCallback == null)) {
                this.CartClearAsyncCallback = new System.AsyncCallback(this.OnCartClearOperationCompleted);
            }
            this.BeginSendRequestResponse("CartClear", CartClear1, this.CartClearAsyncCallback, userState);
        }
        
        private void OnCartClearOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.CartClearCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    // If ending the exchange throws, decoding is skipped and control jumps to the
                    // catch.
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((CartClearResponse)(envelope.GetBodyObject(typeof(CartClearResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                this.CartClearCompleted(this, new CartClearCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking transaction lookup, decoded into TransactionLookupResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/TransactionLookup")]
        [return: XmlElement("TransactionLookupResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public TransactionLookupResponse TransactionLookup(TransactionLookup TransactionLookup1) {
            SoapEnvelope envelope = this.SendRequestResponse("TransactionLookup", TransactionLookup1);
            return ((TransactionLookupResponse)(envelope.GetBodyObject(typeof(TransactionLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginTransactionLookup(TransactionLookup TransactionLookup1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("TransactionLookup", TransactionLookup1, callback, asyncState);
        }
        
        public TransactionLookupResponse EndTransactionLookup(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((TransactionLookupResponse)(envelope.GetBodyObject(typeof(TransactionLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback TransactionLookupAsyncCallback;
        
        public event TransactionLookupCompletedEventHandler TransactionLookupCompleted;
        
        public void TransactionLookupAsync(TransactionLookup TransactionLookup1) {
            this.TransactionLookupAsync(TransactionLookup1, null);
        }
        
        /// <summary>
        /// Starts TransactionLookup asynchronously and reports through TransactionLookupCompleted
        /// instead of returning a handle.
        /// </summary>
        public void TransactionLookupAsync(TransactionLookup TransactionLookup1, object userState) {
            if ((this.TransactionLookupAsyncCallback == null)) {
                this.TransactionLookupAsyncCallback = new System.AsyncCallback(this.OnTransactionLookupOperationCompleted);
            }
            this.BeginSendRequestResponse("TransactionLookup", TransactionLookup1, this.TransactionLookupAsyncCallback, userState);
        }
        
        private void OnTransactionLookupOperationCompleted(System.IAsyncResult asyncResult) {
            // Nothing is ended or decoded unless a TransactionLookupCompleted handler is attached.
            if (((this.TransactionLookupCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((TransactionLookupResponse)(envelope.GetBodyObject(typeof(TransactionLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                this.TransactionLookupCompleted(this, new TransactionLookupCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking seller-listing search decoded as SellerListingSearchResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/SellerListingSearch")]
        [return: XmlElement("SellerListingSearchResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public SellerListingSearchResponse SellerListingSearch(SellerListingSearch SellerListingSearch1) {
            SoapEnvelope envelope = this.SendRequestResponse("SellerListingSearch", SellerListingSearch1);
            return ((SellerListingSearchResponse)(envelope.GetBodyObject(typeof(SellerListingSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginSellerListingSearch(SellerListingSearch SellerListingSearch1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("SellerListingSearch", SellerListingSearch1, callback, asyncState);
        }
        
        /// <summary>
        /// Errors from ending the exchange or decoding the body come out of this call.
        /// </summary>
        public SellerListingSearchResponse EndSellerListingSearch(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((SellerListingSearchResponse)(envelope.GetBodyObject(typeof(SellerListingSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback SellerListingSearchAsyncCallback;
        
        public event SellerListingSearchCompletedEventHandler SellerListingSearchCompleted;
        
        public void SellerListingSearchAsync(SellerListingSearch SellerListingSearch1) {
            this.SellerListingSearchAsync(SellerListingSearch1, null);
        }
        
        /// <summary>
        /// Example: SellerListingSearchAsync(req, 7) leads to a SellerListingSearchCompleted raise
        /// whose state is the boxed 7.
        /// </summary>
        public void SellerListingSearchAsync(SellerListingSearch SellerListingSearch1, object userState) {
            if ((this.SellerListingSearchAsyncCallback == null)) {
                this.SellerListingSearchAsyncCallback = new System.AsyncCallback(this.OnSellerListingSearchOperationCompleted);
            }
            this.BeginSendRequestResponse("SellerListingSearch", SellerListingSearch1, this.SellerListingSearchAsyncCallback, userState);
        }
        
        private void OnSellerListingSearchOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.SellerListingSearchCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((SellerListingSearchResponse)(envelope.GetBodyObject(typeof(SellerListingSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    // Captured so the event still fires on failure.
                    exception = e;
                }
                this.SellerListingSearchCompleted(this, new SellerListingSearchCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking seller-listing lookup decoded as SellerListingLookupResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/SellerListingLookup")]
        [return: XmlElement("SellerListingLookupResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public SellerListingLookupResponse SellerListingLookup(SellerListingLookup SellerListingLookup1) {
            SoapEnvelope envelope = this.SendRequestResponse("SellerListingLookup", SellerListingLookup1);
            return ((SellerListingLookupResponse)(envelope.GetBodyObject(typeof(SellerListingLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Non-blocking start; finish it with EndSellerListingLookup and the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginSellerListingLookup(SellerListingLookup SellerListingLookup1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("SellerListingLookup", SellerListingLookup1, callback, asyncState);
        }
        
        public SellerListingLookupResponse EndSellerListingLookup(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((SellerListingLookupResponse)(envelope.GetBodyObject(typeof(SellerListingLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback SellerListingLookupAsyncCallback;
        
        public event SellerListingLookupCompletedEventHandler SellerListingLookupCompleted;
        
        public void SellerListingLookupAsync(SellerListingLookup SellerListingLookup1) {
            this.SellerListingLookupAsync(SellerListingLookup1, null);
        }
        
        public void SellerListingLookupAsync(SellerListingLookup SellerListingLookup1, object userState) {
            // First call stores the callback; all later calls share it.
            if ((this.SellerListingLookupAsyncCallback == null)) {
                this.SellerListingLookupAsyncCallback = new System.AsyncCallback(this.OnSellerListingLookupOperationCompleted);
            }
            this.BeginSendRequestResponse("SellerListingLookup", SellerListingLookup1, this.SellerListingLookupAsyncCallback, userState);
        }
        
        private void OnSellerListingLookupOperationCompleted(System.IAsyncResult asyncResult) {
            // Subscriber and completion checks guard the decode, as in every other handler here.
            if (((this.SellerListingLookupCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((SellerListingLookupResponse)(envelope.GetBodyObject(typeof(SellerListingLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                this.SellerListingLookupCompleted(this, new SellerListingLookupCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking tag lookup decoded as TagLookupResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/TagLookup")]
        [return: XmlElement("TagLookupResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public TagLookupResponse TagLookup(TagLookup TagLookup1) {
            SoapEnvelope envelope = this.SendRequestResponse("TagLookup", TagLookup1);
            return ((TagLookupResponse)(envelope.GetBodyObject(typeof(TagLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginTagLookup(TagLookup TagLookup1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("TagLookup", TagLookup1, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginTagLookup exchange and decodes the reply.
        /// </summary>
        public TagLookupResponse EndTagLookup(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((TagLookupResponse)(envelope.GetBodyObject(typeof(TagLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback TagLookupAsyncCallback;
        
        public event TagLookupCompletedEventHandler TagLookupCompleted;
        
        public void TagLookupAsync(TagLookup TagLookup1) {
            this.TagLookupAsync(TagLookup1, null);
        }
        
        public void TagLookupAsync(TagLookup TagLookup1, object userState) {
            // Lazy callback creation, then the exchange starts with the caller's state.
            if ((this.TagLookupAsyncCallback == null)) {
                this.TagLookupAsyncCallback = new System.AsyncCallback(this.OnTagLookupOperationCompleted);
            }
            this.BeginSendRequestResponse("TagLookup", TagLookup1, this.TagLookupAsyncCallback, userState);
        }
        
        private void OnTagLookupOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.TagLookupCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((TagLookupResponse)(envelope.GetBodyObject(typeof(TagLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                // The TagLookupCompleted arguments carry the response or the exception together
                // with the original state.
                this.TagLookupCompleted(this, new TagLookupCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking vehicle search decoded as VehicleSearchResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/VehicleSearch")]
        [return: XmlElement("VehicleSearchResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public VehicleSearchResponse VehicleSearch(VehicleSearch VehicleSearch1) {
            SoapEnvelope envelope = this.SendRequestResponse("VehicleSearch", VehicleSearch1);
            return ((VehicleSearchResponse)(envelope.GetBodyObject(typeof(VehicleSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginVehicleSearch(VehicleSearch VehicleSearch1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("VehicleSearch", VehicleSearch1, callback, asyncState);
        }
        
        public VehicleSearchResponse EndVehicleSearch(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((VehicleSearchResponse)(envelope.GetBodyObject(typeof(VehicleSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Set on the first VehicleSearchAsync call and kept for the instance's lifetime.
        /// </summary>
        private System.AsyncCallback VehicleSearchAsyncCallback;
        
        public event VehicleSearchCompletedEventHandler VehicleSearchCompleted;
        
        public void VehicleSearchAsync(VehicleSearch VehicleSearch1) {
            this.VehicleSearchAsync(VehicleSearch1, null);
        }
        
        public void VehicleSearchAsync(VehicleSearch VehicleSearch1, object userState) {
            if ((this.VehicleSearchAsyncCallback == null)) {
                this.VehicleSearchAsyncCallback = new System.AsyncCallback(this.OnVehicleSearchOperationCompleted);
            }
            this.BeginSendRequestResponse("VehicleSearch", VehicleSearch1, this.VehicleSearchAsyncCallback, userState);
        }
        
        private void OnVehicleSearchOperationCompleted(System.IAsyncResult asyncResult) {
            // Returns without ending the exchange if no VehicleSearchCompleted handler is
            // attached.
            if (((this.VehicleSearchCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((VehicleSearchResponse)(envelope.GetBodyObject(typeof(VehicleSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                this.VehicleSearchCompleted(this, new VehicleSearchCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking vehicle-part search decoded as VehiclePartSearchResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/VehiclePartSearch")]
        [return: XmlElement("VehiclePartSearchResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public VehiclePartSearchResponse VehiclePartSearch(VehiclePartSearch VehiclePartSearch1) {
            SoapEnvelope envelope = this.SendRequestResponse("VehiclePartSearch", VehiclePartSearch1);
            return ((VehiclePartSearchResponse)(envelope.GetBodyObject(typeof(VehiclePartSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginVehiclePartSearch(VehiclePartSearch VehiclePartSearch1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("VehiclePartSearch", VehiclePartSearch1, callback, asyncState);
        }
        
        /// <summary>
        /// Decoding errors from the VehiclePartSearch reply surface here.
        /// </summary>
        public VehiclePartSearchResponse EndVehiclePartSearch(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((VehiclePartSearchResponse)(envelope.GetBodyObject(typeof(VehiclePartSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback VehiclePartSearchAsyncCallback;
        
        public event VehiclePartSearchCompletedEventHandler VehiclePartSearchCompleted;
        
        public void VehiclePartSearchAsync(VehiclePartSearch VehiclePartSearch1) {
            this.VehiclePartSearchAsync(VehiclePartSearch1, null);
        }
        
        /// <summary>
        /// Same lazy-callback start as the other event-based methods, keyed to VehiclePartSearch.
        /// </summary>
        public void VehiclePartSearchAsync(VehiclePartSearch VehiclePartSearch1, object userState) {
            if ((this.VehiclePartSearchAsyncCallback == null)) {
                this.VehiclePartSearchAsyncCallback = new System.AsyncCallback(this.OnVehiclePartSearchOperationCompleted);
            }
            this.BeginSendRequestResponse("VehiclePartSearch", VehiclePartSearch1, this.VehiclePartSearchAsyncCallback, userState);
        }
        
        private void OnVehiclePartSearchOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.VehiclePartSearchCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((VehiclePartSearchResponse)(envelope.GetBodyObject(typeof(VehiclePartSearchResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    // Kept for the event instead of propagating.
                    exception = e;
                }
                this.VehiclePartSearchCompleted(this, new VehiclePartSearchCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking vehicle-part lookup decoded as VehiclePartLookupResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/VehiclePartLookup")]
        [return: XmlElement("VehiclePartLookupResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public VehiclePartLookupResponse VehiclePartLookup(VehiclePartLookup VehiclePartLookup1) {
            SoapEnvelope envelope = this.SendRequestResponse("VehiclePartLookup", VehiclePartLookup1);
            return ((VehiclePartLookupResponse)(envelope.GetBodyObject(typeof(VehiclePartLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        /// <summary>
        /// Hands the callback and state straight to the base client's asynchronous send.
        /// </summary>
        public System.IAsyncResult BeginVehiclePartLookup(VehiclePartLookup VehiclePartLookup1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("VehiclePartLookup", VehiclePartLookup1, callback, asyncState);
        }
        
        public VehiclePartLookupResponse EndVehiclePartLookup(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((VehiclePartLookupResponse)(envelope.GetBodyObject(typeof(VehiclePartLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback VehiclePartLookupAsyncCallback;
        
        public event VehiclePartLookupCompletedEventHandler VehiclePartLookupCompleted;
        
        public void VehiclePartLookupAsync(VehiclePartLookup VehiclePartLookup1) {
            this.VehiclePartLookupAsync(VehiclePartLookup1, null);
        }
        
        public void VehiclePartLookupAsync(VehiclePartLookup VehiclePartLookup1, object userState) {
            if ((this.VehiclePartLookupAsyncCallback == null)) {
                this.VehiclePartLookupAsyncCallback = new System.AsyncCallback(this.OnVehiclePartLookupOperationCompleted);
            }
            this.BeginSendRequestResponse("VehiclePartLookup", VehiclePartLookup1, this.VehiclePartLookupAsyncCallback, userState);
        }
        
        /// <summary>
        /// Completion handler for VehiclePartLookupAsync; converts the outcome into a
        /// VehiclePartLookupCompleted raise.
        /// </summary>
        private void OnVehiclePartLookupOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.VehiclePartLookupCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((VehiclePartLookupResponse)(envelope.GetBodyObject(typeof(VehiclePartLookupResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                this.VehiclePartLookupCompleted(this, new VehiclePartLookupCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }

        /// <summary>
        /// Blocking call for a MultiOperation request, decoded as a single MultiOperationResponse.
        /// </summary>
        [SoapMethod("http://soap.amazon.com/MultiOperation")]
        [return: XmlElement("MultiOperationResponse", Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
        public MultiOperationResponse MultiOperation(MultiOperation MultiOperation1) {
            SoapEnvelope envelope = this.SendRequestResponse("MultiOperation", MultiOperation1);
            return ((MultiOperationResponse)(envelope.GetBodyObject(typeof(MultiOperationResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        public System.IAsyncResult BeginMultiOperation(MultiOperation MultiOperation1, System.AsyncCallback callback, object asyncState) {
            return this.BeginSendRequestResponse("MultiOperation", MultiOperation1, callback, asyncState);
        }
        
        /// <summary>
        /// Ends a BeginMultiOperation exchange and decodes the one reply body.
        /// </summary>
        public MultiOperationResponse EndMultiOperation(System.IAsyncResult asyncResult) {
            SoapEnvelope envelope = this.EndSendRequestResponse(asyncResult);
            return ((MultiOperationResponse)(envelope.GetBodyObject(typeof(MultiOperationResponse), this.SoapServiceAttribute.TargetNamespace)));
        }
        
        private System.AsyncCallback MultiOperationAsyncCallback;
        
        public event MultiOperationCompletedEventHandler MultiOperationCompleted;
        
        public void MultiOperationAsync(MultiOperation MultiOperation1) {
            this.MultiOperationAsync(MultiOperation1, null);
        }
        
        /// <summary>
        /// Starts a MultiOperation request whose outcome arrives through MultiOperationCompleted.
        /// </summary>
        public void MultiOperationAsync(MultiOperation MultiOperation1, object userState) {
            if ((this.MultiOperationAsyncCallback == null)) {
                this.MultiOperationAsyncCallback = new System.AsyncCallback(this.OnMultiOperationOperationCompleted);
            }
            this.BeginSendRequestResponse("MultiOperation", MultiOperation1, this.MultiOperationAsyncCallback, userState);
        }
        
        private void OnMultiOperationOperationCompleted(System.IAsyncResult asyncResult) {
            if (((this.MultiOperationCompleted != null) && asyncResult.IsCompleted)) {
                object[] results;
                System.Exception exception;
                SoapEnvelope envelope;
                results = new object[1];
                exception = null;
                try {
                    envelope = this.EndSendRequestResponse(asyncResult);
                    results[0] = ((MultiOperationResponse)(envelope.GetBodyObject(typeof(MultiOperationResponse), this.SoapServiceAttribute.TargetNamespace)));
                }
                catch (System.Exception e) {
                    exception = e;
                }
                // The last handler follows the same pattern: one raise carrying the response or
                // the exception, plus the caller's state.
                this.MultiOperationCompleted(this, new MultiOperationCompletedEventArgs(results, exception, false, asyncResult.AsyncState));
            }
        }
    }
}
