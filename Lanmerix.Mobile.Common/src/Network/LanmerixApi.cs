/*
 * Wraps the app's card-account server calls as async methods on top of the MagicBoxCache base.
 * Each method is tied to a path, HTTP verb and flags by its APIEndpoint attribute. A typical call
 * fetches its endpoint record by passing its own name to GetAPIEndpointForMethod, fills path
 * placeholders with FormatEndpoint, serialises any body with SerialiseContentAsync using the
 * endpoint's secure-messaging flag, and sends it through GetResultAsync. Many write calls then
 * turn the HTTP status code into a bool or enum instead of returning the body. Payment and
 * restriction calls clear cached GET results by path so later reads refetch, and Login and
 * RevokeUser clear every cache before sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Domain.BankWizard;
using Lanmerix.Mobile.Common.Domain.ViewPin;
using Lanmerix.Mobile.Common.Domain.WalletExtensions;
using Lanmerix.Mobile.Common.Network.Security;
using Microsoft.Maui.Networking;

namespace Lanmerix.Mobile.Common.Network
{
    /// <summary>
    /// Inherits the request, caching and serialisation helpers from MagicBoxCache and fulfils
    /// ILanmerixApi; the fields below keep their own references to objects that are also handed to
    /// the base constructor.
    /// </summary>
    public class LanmerixApi : MagicBoxCache, ILanmerixApi
    {
        /// <summary>
        /// Used by GetProducts to broadcast an AccountErrorMessage when the product list comes back
        /// empty; the constructor's failure handler uses the messenger argument, which is the same
        /// object.
        /// </summary>
        private readonly IMessengerHub messengerHub;
        /// <summary>
        /// Read by RefreshLogin to decide whether an exchange is possible, and by RevokeUser,
        /// RevokeUserOldDevices and OldUserDeviceName to copy the stored token into their request
        /// bodies.
        /// </summary>
        private readonly IBearerTokenStorage tokenStorage;
        private readonly ISecurityProviderResolver securityProvider;

        /// <summary>
        /// The base receives the same handler, security resolver, platform service, hub and token
        /// storage in a different argument order, so a change to either signature has to keep the
        /// two orders matched.
        /// </summary>
        public LanmerixApi(HttpMessageHandler messageHandler, IPlatformService platform, IMessengerHub messenger, IBearerTokenStorage tokenStorage, ISecurityProviderResolver security) : base(messageHandler, security, platform, messenger, tokenStorage)
        {
            this.messengerHub = messenger;
            this.tokenStorage = tokenStorage;
            this.securityProvider = security;

            // Every failed request of this client is forwarded to the messenger hub as
            // ApiRequestFailedMessage with its failure reason.
            RequestFailed += (sender, e) =>
            {
                // The lambda captures the constructor's messenger parameter, so the handler stays
                // bound to that hub for the lifetime of this client.
                messenger.Broadcast(new ApiRequestFailedMessage(e.FailureReason));
            };

        }

        /// <summary>
        /// Every request made through the base gets its client from this override, so a change here
        /// affects all endpoint methods below; ConfigureAwait(false) on both awaits keeps the
        /// continuations off the captured context, as nothing here touches UI state.
        /// </summary>
        protected override async Task<HttpClient> CreateClientAsync(APIEndpointAttribute ep)
        {
            HttpClient httpClient = await base.CreateClientAsync(ep).ConfigureAwait(continueOnCapturedContext: false);
            // The agent and bearer token are applied after the base client is built, per endpoint
            // attribute.
            return await base.SetAgentAndApplyBearerToken(ep, httpClient).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Reads the direct debit set up for one credit card product; productId "123" makes the
        /// path /my/products/creditcards/123/direct_debits.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/direct_debits", true, true, true, false, 0, false)]
        public async Task<IApiResult<DirectDebits>> GetDirectDebit(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetDirectDebit", productId);
            // The dictionary key must equal the name inside the braces of the attribute's path,
            // here productId, or that placeholder is not filled in.
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            // The formatted path goes in as the fourth positional argument, the slot other methods
            // fill by the name formattedEndpoint; the two nulls leave the slots before it empty.
            return await GetResultAsync<DirectDebits>(endpoint, null, null, text);
        }

        /// <summary>
        /// Lists the payment cards registered against a product; ClearRegisteredCardsCache builds
        /// the same formatted path to drop this cached result.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/registered_cards", true, true, true, false, 0, false)]
        public async Task<IApiResult<IEnumerable<RegisteredPaymentCard>>> GetPaymentCards(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetPaymentCards", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            // The request is typed to the wrapper RegisteredPaymentCards, and the result is handed
            // back to the caller as an enumerable of RegisteredPaymentCard.
            ApiResult<RegisteredPaymentCards> apiResult = await GetResultAsync<RegisteredPaymentCards>(endpoint, null, null, text);
            // A missing registered card comes back as an error named "RegisteredCardNotFound"; it
            // is turned into a result with an empty list so callers see "no cards" rather than a
            // failure.
            if (!apiResult.HasResponse && apiResult.Error.ErrorName == "RegisteredCardNotFound")
            {
                // The empty HttpResponseMessage only gives the result a response object to wrap;
                // its status is the default one, not the server's.
                return new ApiResult<IEnumerable<RegisteredPaymentCard>>(new HttpResponseMessage(), Enumerable.Empty<RegisteredPaymentCard>());
            }

            // Any other error, including one with a different ErrorName, reaches the caller
            // unchanged.
            return apiResult;
        }

        /// <summary>
        /// Posts a card to link it to the signed-in user; the path has no placeholders, so no
        /// FormatEndpoint step is needed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcardsv2", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<ProductCreditCardAssociations>> PostCreditCardAssociation(ProductCreditCard card)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostCreditCardAssociation", card);

            // SerialiseContentAsync receives the endpoint's ShouldUseSecureMessaging flag, so how
            // the body is encoded follows the attribute record rather than this call site.
            return await GetResultAsync<ProductCreditCardAssociations>(endpoint, content: await SerialiseContentAsync(card, endpoint.ShouldUseSecureMessaging));
        }
        /// <summary>
        /// Fetches the product offer for the signed-in user; the path names no product, so the
        /// method takes no arguments and passes no formatted path.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/productoffers", APIDefinitionHttpMethod.Get, true, true, true, false, 0, true)]
        public async Task<IApiResult<Productoffer>> GetProductOffer()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetProductOffer");

            return await GetResultAsync<Productoffer>(endpoint);
        }

        /// <summary>
        /// Starts a payment, sending the request object as the body and the status string as a
        /// query string.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/payit/payment", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<PayitPaymentInitiateResponse>> PostPayitPaymentInitiate(PayitPaymentInitiateRequest paymentinfo, string status)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostPayitPaymentInitiate", paymentinfo, status);

            // The query string is built by plain concatenation, so a status of pending gives
            // ?status=pending after the path.
            return await GetResultAsync<PayitPaymentInitiateResponse>(endpoint, content: await SerialiseContentAsync(paymentinfo, endpoint.ShouldUseSecureMessaging), queryString: "?status=" + status);
        }
        /// <summary>
        /// Asks the server to start card verification by the chosen channel and returns a bare bool
        /// rather than an ApiResult, so callers cannot see why a request failed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcardsv2/{productId}/verification", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<bool> PostRequestCreditCardVerificationV2(string productId, VerificationChoice choice)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostRequestCreditCardVerificationV2", productId, choice);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            // SubmitClientAsync returns a response message, not an ApiResult; a null message gives
            // false through the ?? and any status outside 200 to 299 gives false through
            // IsSuccessStatusCode.
            return (await SubmitClientAsync(endpoint, null, await SerialiseContentAsync(choice, endpoint.ShouldUseSecureMessaging), text))?.IsSuccessStatusCode ?? false;
        }

        /// <summary>
        /// Submits the one-time code the user entered for the product's verification attempt and
        /// returns the server's parsed verification result.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/verification_attempt", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<ProductCreditCardVerificationResult>> PostCreditCardVerificationAttempt(string productId, string otp)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostCreditCardVerificationAttempt", productId, otp);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });

            // The body is an anonymous object, so it serialises as a one-member object whose
            // member is named otp and holds the code string as given.
            return await GetResultAsync<ProductCreditCardVerificationResult>(endpoint, content: await SerialiseContentAsync(new { otp }, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep);
        }

        /// <summary>
        /// Its formatted path is the same key ClearProductDetailsCache builds, so that method
        /// removes this result from the cache.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}", true, true, true, false, 0, false)]
        public async Task<IApiResult<ProductDetails>> GetProductDetails(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetProductDetails", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<ProductDetails>(endpoint, null, null, text);
        }

        /// <summary>
        /// brand is passed only to the endpoint lookup; it is not put into the path or a query
        /// string by this method.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products", true, true, true, false, 0, false)]
        public async Task<IApiResult<IEnumerable<Product>>> GetProducts(string brand = null)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetProducts", brand);
            // The path has no placeholders, so no formatted path is passed and the wrapper
            // Products is returned as an enumerable of Product.
            ApiResult<Products> o = await GetResultAsync<Products>(endpoint);
            // An empty product list from a successful call is broadcast as an account error; the
            // empty result is still returned.
            if (o.HasResponse && !o.Response.Any())
            {
                messengerHub.Broadcast(new AccountErrorMessage());
            }
            return o;
        }

        /// <summary>
        /// Fetches posted transactions for a product; the request is typed to TransactionList and
        /// returned as an enumerable of Transaction.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/transactions", true, true, true, false, 0, false)]
        public async Task<IApiResult<IEnumerable<Transaction>>> GetTransactions(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetTransactions", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<TransactionList>(endpoint, null, null, text);
        }

        /// <summary>
        /// Fetches pending transactions; PostPayment and the 3-D Secure and payment form methods
        /// clear this path through ClearPendingTransactionsCache, so a later call here reads from
        /// the server again.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/pending_transactions", true, true, true, false, 0, false)]
        public async Task<IApiResult<IEnumerable<Transaction>>> GetPendingTransactions(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetPendingTransactions", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<PendingTransactionList>(endpoint, null, null, text);
        }

        /// <summary>
        /// Signs a user in; a null input throws before any cache is cleared or any request is sent.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/users/login", APIDefinitionHttpMethod.Post, false, true, false, 0, false)]
        public async Task<IApiResult<LoginDetails>> Login(AccountCredentials input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            // Caches are dropped before login so data cached for a previous user is not served to
            // the one signing in.
            ClearAllCaches();
            // The device identifier is written onto the caller's credentials object, so the caller
            // sees it set after the call.
            input.DeviceId = platformService.DeviceIdentifier;
            // The endpoint lookup runs after DeviceId has been set, so the object passed to it
            // already carries the identifier.
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("Login", input);

            // The whole credentials object, including the DeviceId just written, is serialised as
            // the body.
            return await GetResultAsync<LoginDetails>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging));
        }

        /// <summary>
        /// Exchanges the current session for fresh login details; the stored token is only checked
        /// for presence here, not copied into the body.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/session/exchange", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<LoginDetails>> RefreshLogin()
        {
            // Without a stored bearer token there is nothing to exchange, and the method returns
            // null instead of a result; callers must check for null.
            if (await tokenStorage.GetBearerTokenAsync() != null)
            {
                APIEndpointAttribute endpoint = GetAPIEndpointForMethod("RefreshLogin");

                // The body is an empty anonymous object, so the exchange depends only on the token
                // and headers that the client adds.
                return await GetResultAsync<LoginDetails>(endpoint, content: await SerialiseContentAsync(new
                {
                    

                }, endpoint.ShouldUseSecureMessaging));
            }

            return null;
        }

        /// <summary>
        /// Revokes the current session; the reply is read as a plain string, since only its status
        /// code is used.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/session/revoke", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> LogoutSessionRevoke()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("LogoutSessionRevoke");
            // succeedUnlessCertainErrorCode is set here as in the other calls below that turn a
            // status code into a bool.
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(new
            {



            }, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true);
            // Revocation counts as done only on 204 No Content; a 200 gives false.
            return v.WithResult(result: v.StatusCode == 204);
        }
        /// <summary>
        /// Creates a direct debit; a 202 gives true, a 400 whose Status is ApiError gives false,
        /// and a result whose Status is neither ApiError nor ApiResult becomes a failure.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/direct_debits", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> PostDirectDebit(string productId, DirectDebit input)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostDirectDebit", productId, input);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep, succeedUnlessCertainErrorCode: true);
            // StatusCode is nullable; when it is null both comparisons below are false, so the
            // result is false rather than an exception.
            int? num = v.StatusCode;
            // With succeedUnlessCertainErrorCode set, an HTTP error can still come back as
            // ApiError or ApiResult; any other status is a transport or client failure and is passed on
            // as a failure, not as false.
            if (v.Status != ResultStatus.ApiError && v.Status != ResultStatus.ApiResult)
            {
                return v.WithFailure<bool>();
            }

            // Only 200 and 202 count as success; any other code, including 201 or 204, yields a
            // result of false rather than a failure.
            return v.WithResult(num == 200 || num == 202);
        }
        /// <summary>
        /// Updates the direct debit with the same handling as PostDirectDebit: other statuses pass
        /// through as failures, 200 or 202 give true and any other code gives false.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/direct_debits", APIDefinitionHttpMethod.Put, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> PutDirectDebit(string productId, DirectDebit input)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PutDirectDebit", productId, input);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep, succeedUnlessCertainErrorCode: true);
            int? num = v.StatusCode;
            if (v.Status != ResultStatus.ApiError && v.Status != ResultStatus.ApiResult)
            {
                return v.WithFailure<bool>();
            }

            return v.WithResult(num == 200 || num == 202);
        }
        /// <summary>
        /// Deletes the direct debit; there is no Status guard here, so every outcome goes through
        /// WithResult and a missing status code counts as false.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/direct_debits", APIDefinitionHttpMethod.Delete, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> DeleteDirectDebit(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("DeleteDirectDebit", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            ApiResult<string> v = await GetResultAsync<string>(endpoint, null, null, text, succeedUnlessCertainErrorCode: true);
            int? num = v.StatusCode;
            return v.WithResult(num == 200 || num == 202);
        }
        /// <summary>
        /// Pays from a registered card; the pending-transactions cache is cleared after the reply
        /// arrives, whatever its outcome, and the response is returned with AcsUrl rewritten.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/registered_card_payment", APIDefinitionHttpMethod.Post, true, true, true, true, 0, false)]
        public async Task<IApiResult<RegisteredCardPaymentResponse>> PostPayment(string productId, PaymentParams input)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostPayment", productId, input);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            // An AcsUrl of a%2Fb+c is decoded by the next block to a/b+c and then to a/b c; an
            // empty or null AcsUrl, or a missing response, is left untouched.
            ApiResult<RegisteredCardPaymentResponse> v = await GetResultAsync<RegisteredCardPaymentResponse>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep);

            //Adding this fix as sometimes API response at that fields is encoded
            if (v.HasResponse && !string.IsNullOrEmpty(v.Response.AcsUrl))
            {
                // After unescaping, any '+' left is turned into a space, the form encoding of a
                // space; a literal '+' in the URL is lost as well.
                v.Response.AcsUrl = Uri.UnescapeDataString(v.Response.AcsUrl).Replace('+', ' ');
            }
            // Clear the pending transactions cache as these + the balance will change
            ClearPendingTransactionsCache(productId);

            // The same result object is returned, so callers see the decoded AcsUrl in v.Response.
            return v;
        }

        /// <summary>
        /// Asks which 3-D Secure version applies to a payment, using the same PaymentParams type as
        /// PostPayment; unlike the other payment calls, it clears no cache.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/payments/threedsv2/checkversionv2", APIDefinitionHttpMethod.Post, true, true, true, true, 0, false)]
        public async Task<IApiResult<CheckVersionResponse>> Check3dsVersion(string productId, PaymentParams input)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("Check3dsVersion", productId, input);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<CheckVersionResponse>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep);
        }

        /// <summary>
        /// Starts a 3-D Secure payment; the pending-transactions cache is cleared before the
        /// request is sent, whereas PostPayment clears it after the reply.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/payments/threedsv2/Initiatepayment", APIDefinitionHttpMethod.Post, true, true, true, true, 0, false)]
        public async Task<IApiResult<InitiatePaymentResponse>> InitiatePayment3ds2(string productId, InitiatePaymentRequest input)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("InitiatePayment3ds2", productId, input);

            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });

            // Clear the pending transactions cache as these + the balance will change
            ClearPendingTransactionsCache(productId);

            // The reply is returned as parsed; nothing else is cleared or rewritten after the
            // call.
            return await GetResultAsync<InitiatePaymentResponse>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep);
        }

        /// <summary>
        /// Submits the result of a 3-D Secure challenge; as in InitiatePayment3ds2, the cache is
        /// cleared before the request is sent.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/payments/threedsv2/verifychallenge", APIDefinitionHttpMethod.Post, true, true, true, true, 0, false)]
        public async Task<IApiResult<VerifyChallengeResponse>> VerifyChallenge3ds2(string productId, VerifyChallengeRequest input)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("VerifyChallenge3ds2", productId, input);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });

            // Clear the pending transactions cache as these + the balance will change
            ClearPendingTransactionsCache(productId);

            return await GetResultAsync<VerifyChallengeResponse>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep);
        }

        /// <summary>
        /// Completes a registered-card payment after its 3-D Secure step and returns the same
        /// response type as PostPayment, without the AcsUrl decoding PostPayment applies.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/registered_card_payment/verify", APIDefinitionHttpMethod.Post, true, true, true, true, 0, false)]
        public async Task<IApiResult<RegisteredCardPaymentResponse>> PostPaymentTDSVerify(string productId, PaymentTDSVerify data)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostPaymentTDSVerify", productId, data);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            // Clear the pending transactions cache as these + the balance will change
            ClearPendingTransactionsCache(productId);

            return await GetResultAsync<RegisteredCardPaymentResponse>(endpoint, content: await SerialiseContentAsync(data, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep);
        }

        /// <summary>
        /// Schedules a future-dated payment; there is no Status guard, so only a 200 or 202 code
        /// gives true and every other outcome, including no code, gives false.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/post_dated_payments", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> PostPaymentPostDated(string productId, PaymentPostDated input)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostPaymentPostDated", productId, input);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });

            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep, succeedUnlessCertainErrorCode: true);
            int? num = v.StatusCode;
            return v.WithResult(num == 200 || num == 202);
        }

        /// <summary>
        /// Posts the payment details and returns form data; the placeholder in this path is {id},
        /// so the dictionary key is id while the argument is still named productId.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{id}/hpp", APIDefinitionHttpMethod.Post, true, true, true, true, 0, false)]
        public async Task<IApiResult<PaymentFormRequest>> GetPaymentFormDetails(string productId, PaymentDetails paymentDetails)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetPaymentFormDetails", productId, paymentDetails);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "id", productId }
            });
            // Clear the pending transactions cache as these + the balance will change
            ClearPendingTransactionsCache(productId);
            // Both caches are cleared before the request is sent, so the next card list and
            // pending list are read from the server whatever this call returns.
            ClearRegisteredCardsCache(productId);
            return await GetResultAsync<PaymentFormRequest>(endpoint, content: await SerialiseContentAsync(paymentDetails, endpoint.ShouldUseSecureMessaging), formattedEndpoint: text);
        }
        /// <summary>
        /// Behaves like GetPaymentFormDetails apart from the threedsv2 path and the name passed to
        /// the endpoint lookup.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{id}/payments/threedsv2/hpp", APIDefinitionHttpMethod.Post, true, true, true, true, 0, false)]
        public async Task<IApiResult<PaymentFormRequest>> GetPaymentFormDetailsV2(string productId, PaymentDetails paymentDetails)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetPaymentFormDetailsV2", productId, paymentDetails);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "id", productId }
            });
            // Clear the pending transactions cache as these + the balance will change
            ClearPendingTransactionsCache(productId);
            ClearRegisteredCardsCache(productId);
            return await GetResultAsync<PaymentFormRequest>(endpoint, content: await SerialiseContentAsync(paymentDetails, endpoint.ShouldUseSecureMessaging), formattedEndpoint: text);
        }

        /// <summary>
        /// Takes a CancellationToken and forwards it to GetResultAsync;
        /// succeedUnlessCertainErrorCode is written out as false so the token lands in the next
        /// positional slot.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/statements", true, true, true, false, 0, false)]
        public async Task<IApiResult<IEnumerable<Statement>>> GetStatements(string productId, CancellationToken cancellationToken = default(CancellationToken))
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetStatements", productId, cancellationToken);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<StatementList>(endpoint, null, null, text, succeedUnlessCertainErrorCode: false, cancellationToken);
        }
        /// <summary>
        /// Fills two placeholders; productId 12 and statementId 7 give
        /// /my/products/creditcards/12/statements/7.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/statements/{statementId}", true, true, true, false, 0, false)]
        public async Task<IApiResult<StatementSummary>> GetStatementSummary(string productId, string statementId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetStatementSummary", productId, statementId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId },
                { "statementId", statementId }
            });
            return await GetResultAsync<StatementSummary>(endpoint, null, null, text);
        }
        /// <summary>
        /// Returns the TransactionList wrapper itself, whereas GetTransactions returns it as an
        /// enumerable of Transaction.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/statements/{statementId}/transactions", true, true, true, false, 0, false)]
        public async Task<IApiResult<TransactionList>> GetStatementTransactions(string productId, string statementId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetStatementTransactions", productId, statementId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId },
                { "statementId", statementId }
            });
            return await GetResultAsync<TransactionList>(endpoint, null, null, text);
        }

        /// <summary>
        /// Returns the server's map of string keys to string arrays unchanged; the path needs no
        /// values.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/statements/wording", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<Dictionary<string, string[]>>> GetStatementWording()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetStatementWording");

            return await GetResultAsync<Dictionary<string, string[]>>(endpoint);
        }

        /// <summary>
        /// Returns the raw list of strings for annual statements; this class does nothing further
        /// with them.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/statements/annual", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<List<string>>> GetDigitalStatementsAnnual()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetDigitalStatementsAnnual"); 
            return await GetResultAsync<List<string>>(endpoint);
        }
        /// <summary>
        /// Monthly counterpart of GetDigitalStatementsAnnual, returning the list of strings as
        /// received.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/statements/monthly", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<List<string>>> GetDigitalStatementsMonthly()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetDigitalStatementsMonthly");
            return await GetResultAsync<List<string>>(endpoint);
        }

        /// <summary>
        /// Reads the scheduled payment with succeedUnlessCertainErrorCode set, unlike the other
        /// plain reads here, and returns the typed result without mapping its status code.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/post_dated_payments", true, true, true, false, 0, false)]
        public async Task<IApiResult<PostDatedPayment>> GetPaymentPostDated(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetPaymentPostDated", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<PostDatedPayment>(endpoint, null, null, text, succeedUnlessCertainErrorCode: true);
        }

        /// <summary>
        /// PUT counterpart of PostPaymentPostDated with the same rule: 200 or 202 give true, any
        /// other code or none gives false.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/post_dated_payments", APIDefinitionHttpMethod.Put, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> UpdatePaymentPostDated(string productId, PaymentPostDated data)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("UpdatePaymentPostDated", productId, data);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(data, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep, succeedUnlessCertainErrorCode: true);
            int? num = v.StatusCode;
            return v.WithResult(num == 200 || num == 202);
        }

        /// <summary>
        /// Removes the scheduled payment; under the 200-or-202 rule a 202 gives true and a 204
        /// gives false.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/post_dated_payments", APIDefinitionHttpMethod.Delete, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> DeletePaymentPostDated(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("DeletePaymentPostDated", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            ApiResult<string> v = await GetResultAsync<string>(endpoint, null, null, text, succeedUnlessCertainErrorCode: true);
            int? num = v.StatusCode;
            return v.WithResult(num == 200 || num == 202);
        }

        /// <summary>
        /// Fetches the promise-to-pay options for a product and returns them as parsed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/promise_to_pay_options", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<PromiseToPayOptions>> GetPromiseToPayOptions(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetPromiseToPayOptions", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<PromiseToPayOptions>(endpoint, null, null, text);
        }
        /// <summary>
        /// Posts a promise to pay; 200 or 202 give true, any other code, or none, gives false, with
        /// no Status guard.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/promise_to_pay", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> PostPromiseToPay(string productId, PromiseToPay promise)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostPromiseToPay", productId, promise);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(promise, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep, succeedUnlessCertainErrorCode: true);
            int? num = v.StatusCode;
            return v.WithResult(num == 200 || num == 202);
        }

        /// <summary>
        /// The endpoint lookup is inlined and the path has no placeholders; the wrapper
        /// ProductReferralList is returned as an enumerable of ProductReferral.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/referrals", true, true, true, false, 0, false)]
        public async Task<IApiResult<IEnumerable<ProductReferral>>> GetReferrals()
        {
            return await GetResultAsync<ProductReferralList>(GetAPIEndpointForMethod("GetReferrals"));
        }

        /// <summary>
        /// Fetches the money transfer options for a product and returns them as parsed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/money_transfer", true, true, true, false, 0, false)]
        public async Task<IApiResult<MoneyTransferOptions>> GetMoneyTransferOptions(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetMoneyTransferOptions", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<MoneyTransferOptions>(endpoint, null, null, text);
        }

        /// <summary>
        /// Fetches whether the product can make a money transfer, returned as parsed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/money_transfer_eligibility", true, true, true, false, 0, false)]
        public async Task<IApiResult<MoneyTransferEligibility>> GetMoneyTransferEligibility(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetMoneyTransferEligibility", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<MoneyTransferEligibility>(endpoint, null, null, text);
        }

        /// <summary>
        /// Sends the account details as a body to the validation path and reports whether the
        /// server answered the validation, not the account's validity.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/bank_account_validation", true, true, true, true, 0, false)]
        public async Task<IApiResult<bool>> GetBankAccountValidation(string productId, AccountDetails accountDetails)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetBankAccountValidation", productId, accountDetails);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(accountDetails, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep, succeedUnlessCertainErrorCode: true);
            // A 422 whose Status is ApiError gives true, a 500 with the same Status gives false,
            // and a Status other than ApiError or ApiResult becomes a failure.
            int? num = v.StatusCode;
            // Same guard as for direct debits: only ApiError or ApiResult go on to the status code
            // check below.
            if (v.Status != ResultStatus.ApiError && v.Status != ResultStatus.ApiResult)
            {
                return v.WithFailure<bool>();
            }

            // 422 counts as true here, so true means the server answered the validation, with
            // either 200 or 422; it does not mean the account is valid.
            return v.WithResult(num == 200 || num == 422);
        }

        /// <summary>
        /// Returns the typed transfer result with no status mapping; the named arguments let
        /// succeedUnlessCertainErrorCode come before formattedEndpoint in this call.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/money_transfer", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<MoneyTransferResult>> PostMoneyTransfer(string productId, MoneyTransfer moneyTransfer)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostMoneyTransfer", productId, moneyTransfer);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<MoneyTransferResult>(endpoint, content: await SerialiseContentAsync(moneyTransfer, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true, formattedEndpoint: fep);
        }

        /// <summary>
        /// Updates an existing money transfer; the int id is turned into text for the {id}
        /// placeholder, so id 42 ends the path with /money_transfer/42.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/money_transfer/{id}", APIDefinitionHttpMethod.Put, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> PutMoneyTransfer(string productId, int id, MoneyTransfer moneyTransfer)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PutMoneyTransfer", productId, id, moneyTransfer);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId },
                { "id", id.ToString() }
            });
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(moneyTransfer, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep, succeedUnlessCertainErrorCode: true);
            int? num = v.StatusCode;
            // Only ApiError or ApiResult reach the status check; anything else becomes a failure.
            if (v.Status != ResultStatus.ApiError && v.Status != ResultStatus.ApiResult)
            {
                return v.WithFailure<bool>();
            }

            // Unlike the POST, an update is only treated as done on 200; 202 gives false.
            return v.WithResult(num == 200);
        }

        /// <summary>
        /// Any code other than 200 or 202 returns a failure result instead of false, so callers
        /// must check for failure rather than a false value.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/feedback", APIDefinitionHttpMethod.Post, true, true, true, true, 0, false)]
        public async Task<IApiResult<bool>> PostFeedback(FeedbackSubmission feedback)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostFeedback", feedback);
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(feedback, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true);
            if (v.StatusCode == 200 || v.StatusCode == 202)
            {
                return v.WithResult(result: true);
            }

            return v.WithFailure<bool>();
        }

        /// <summary>
        /// The endpoint lookup is inlined; LoansReferralList is returned as an enumerable of
        /// LoanReferral.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/referrals/loans", true, true, true, false, 0, false)]
        public async Task<IApiResult<IEnumerable<LoanReferral>>> GetLoanReferral()
        {
            return await GetResultAsync<LoansReferralList>(GetAPIEndpointForMethod("GetLoanReferral"));
        }

        /// <summary>
        /// Fetches the balance transfer offer for a product and returns it as parsed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/balance_transfer", true, true, true, false, 0, false)]
        public async Task<IApiResult<BalanceTransferDetails>> GetBalanceTransferOffer(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetBalanceTransferOffer", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<BalanceTransferDetails>(endpoint, null, null, text);
        }

        /// <summary>
        /// Posts a balance transfer; 200 or 202 give true, any other code, or none, gives false,
        /// with no Status guard.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/balance_transfer", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> PostBalanceTransfer(string productId, BalanceTransfer balanceTransfer)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostBalanceTransfer", productId, balanceTransfer);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(balanceTransfer, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep, succeedUnlessCertainErrorCode: true);
            int? num = v.StatusCode;
            return v.WithResult(num == 200 || num == 202);
        }

        /// <summary>
        /// Reads the product's continuous payment authority and returns it as parsed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/continuous_payment_authority", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<CpaResult>> GetCpa(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetCpa", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<CpaResult>(endpoint, null, null, text);
        }

        /// <summary>
        /// Requests a continuous payment authority with no caller data; the outcome is taken from
        /// the status code alone, not from a body.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/continuous_payment_authority", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<CreateCpaResult>> PostCpa(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostCpa", productId);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(new StringContent("{}"), endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep, succeedUnlessCertainErrorCode: true);
            int? num = v.StatusCode;
            // Only 201 counts as created; 200 or any other code maps to NotEligible.
            return v.WithResult((num == 201) ? CreateCpaResult.Created : CreateCpaResult.NotEligible);
        }

        /// <summary>
        /// Here 200 or 201 count as true; 202 or any other code gives false, with no Status guard.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/cli_preferences", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> PostCliPreferences(string productId, CliPreferences preferences)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostCliPreferences", productId, preferences);
            string fep = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });

            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(preferences, endpoint.ShouldUseSecureMessaging), formattedEndpoint: fep, succeedUnlessCertainErrorCode: true);
            int? num = v.StatusCode;
            return v.WithResult(num == 200 || num == 201);
        }

        /// <summary>
        /// Reads the CLI preferences for a product and returns them as parsed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/{productId}/cli_preferences", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<CliPreferences>> GetCliPreferences(string productId)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetCliPreferences", productId);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "productId", productId }
            });
            return await GetResultAsync<CliPreferences>(endpoint, null, null, text);
        }

        /// <summary>
        /// Records one activity; only a 204 counts as true, so a 200 with a body gives false.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/mi/add", APIDefinitionHttpMethod.Post, true, true, true, true, 0, false)]
        public async Task<IApiResult<bool>> PostMiActivity(Activity activity)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostMiActivity", activity);
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(activity, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true);
            return v.WithResult(v.StatusCode == 204);
        }

        /// <summary>
        /// Sends the whole list as one body with the same 204 rule; an empty list is still sent, as
        /// the method does not check its length.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/mi/batchadd", APIDefinitionHttpMethod.Post, true, true, true, true, 0, false)]
        public async Task<IApiResult<bool>> PostMiActivities(List<Activity> activities)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostMiActivities", activities);
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(activities, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true);
            return v.WithResult(v.StatusCode == 204);
        }

        /// <summary>
        /// 204 or 202 give true; any other code is returned as a failure rather than false.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/device/usercode", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> PostUserCode(UserCodeRequest userCodeRequest)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostUserCode", userCodeRequest);
            ApiResult<string> v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(userCodeRequest, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true);
            if (v.StatusCode == 204 || v.StatusCode == 202)
            {
                return v.WithResult(result: true);
            }

            return v.WithFailure<bool>();
        }

        /// <summary>
        /// Reads the statement preferences; PostStatementPreferences clears this path from the
        /// cache after a successful save.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/statements/preferences", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<StatementPreferences>> GetStatementPreferences()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetStatementPreferences");

            return await GetResultAsync<StatementPreferences>(endpoint);
        }

        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/statements/preferences", APIDefinitionHttpMethod.Post, true, true, true, true, 0, false)]
        public async Task<IApiResult<bool>> PostStatementPreferences(StatementPreferences preferences)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostStatementPreferences", preferences);

            // Only a 200 counts; any other code becomes a failure and leaves the cached
            // preferences in place.
            ApiResult<string> apiResult = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(preferences, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true);
            
            if(apiResult.StatusCode == 200)
            {
                // Clears the cache under the same endpoint path used by the GET for preferences,
                // so the next read fetches the saved values.
                ClearCacheForEndpoint(endpoint.Endpoint);
                return apiResult.WithResult(result: true);
            }

            return apiResult.WithFailure<bool>();
        }

        /// <summary>
        /// Fetches whether the statement preferences prompt should be shown and returns it only on
        /// a 200.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/statements/preferences_prompt", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<StatementPreferencesPrompt>> GetStatementPreferencesPrompt()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetStatementPreferencesPrompt");

            var apiResult = await GetResultAsync<StatementPreferencesPrompt>(endpoint);

            // Any code other than 200, even one with a parsed body, is returned as a failure.
            if(apiResult.StatusCode == 200)
            {
                return apiResult;
            }

            return apiResult.WithFailure<StatementPreferencesPrompt>();
        }

        /// <summary>
        /// Downloads a PDF through DownloadFileAsync rather than GetResultAsync; the result string
        /// comes from that helper.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/statements/monthly/{date}", APIDefinitionHttpMethod.Get, true, false, false, false, 0, false)]
        public async Task<IApiResult<string>> GetMonthlyStatementPdf(string date)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetMonthlyStatementPdf", date);

            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "date", date }
            });

            // The file name is built from the raw date, e.g. "2024-01" gives
            // "2024-01-MonthlyStatement.pdf"; the date is also the path value.
            string text2 = date + "-MonthlyStatement.pdf";

            return await DownloadFileAsync(endpoint, text2, text);
        }
        /// <summary>
        /// A date value D gives the file name D-AnnualStatement.pdf and also fills the {date}
        /// placeholder.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/statements/annual/{date}", APIDefinitionHttpMethod.Get, true, false, false, false, 0, false)]
        public async Task<IApiResult<string>> GetAnnualStatementPdf(string date)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetAnnualStatementPdf", date);

            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>
            {
                { "date", date }
            });

            string text2 = date + "-AnnualStatement.pdf";

            return await DownloadFileAsync(endpoint, text2, text);
        }
        /// <summary>
        /// Returns affordability wording as a map of string arrays, in the same shape as
        /// GetStatementWording.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "my/products/affordability/cli_wording", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<Dictionary<string, string[]>>> GetAffordabilityTextAsync()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetAffordabilityTextAsync");

            return await GetResultAsync<Dictionary<string, string[]>>(endpoint);
        }

        /// <summary>
        /// 204 or 202 give true; any other code is returned as a failure rather than false.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "my/products/affordability/income_and_expenditure", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> PostIncomeAndExpenditure(IncomeAndExpenditure details)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostIncomeAndExpenditure", details);

            ApiResult<string> apiResult = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(details, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true);

            if (apiResult.StatusCode == 204 || apiResult.StatusCode == 202)
            {
                return apiResult.WithResult(result: true);
            }

            return apiResult.WithFailure<bool>();
        }

        /// <summary>
        /// Reads the user's contact details and returns them as parsed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "my/products/creditcards/contactdetails", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<ContactDetails>> GetContactDetails()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetContactDetails");

            return await GetResultAsync<ContactDetails>(endpoint);
        }

        /// <summary>
        /// Only a 200 gives true; any other code is returned as a failure rather than false.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "my/products/creditcards/contactdetails", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> PostContactDetails(ContactDetailsUpdate contactDetailsUpdate)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostContactDetails", contactDetailsUpdate);

            var apiResult = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(contactDetailsUpdate, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true);

            if(apiResult.StatusCode == 200)
            {
                return apiResult.WithResult(result: true);
            }

            return apiResult.WithFailure<bool>();
        }


        /// <summary>
        /// Reads the lost-and-stolen details and returns them as parsed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "my/products/creditcards/lost_and_stolen", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<LostAndStolen>> GetLostAndStolenDetails()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetLostAndStolenDetails");

            return await GetResultAsync<LostAndStolen>(endpoint);
        }

        /// <summary>
        /// Reports a card lost or stolen; on a 200 the server's result is returned with its Success
        /// flag set by this method.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "my/products/creditcards/lost_and_stolen", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<LostAndStolenResult>> PostLostAndStolen(LostAndStolenRequest lostandStolen)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostLostAndStolen", lostandStolen);

            var apiResult = await GetResultAsync<LostAndStolenResult>(endpoint, content: await SerialiseContentAsync(lostandStolen, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true);
            // On 200 the response body is flagged Success; this assumes the body was parsed and is
            // not null.
            if (apiResult.StatusCode == 200)
            {
                var response = apiResult.Response;
                response.Success = true;
                return apiResult.WithResult(response);
            }

            // Any other outcome gives a fresh result object whose Success keeps its default value.
            return apiResult.WithResult(new LostAndStolenResult());
        }

        /// <summary>
        /// 200 gives true; any other code, or none, gives false rather than a failure.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "my/products/creditcards/changeofaddress", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<bool>> PostChangeOfAddress(ChangeOfAddressRequest changeOfAddress)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostChangeOfAddress", changeOfAddress);

            var apiResult = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(changeOfAddress, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true);

            return apiResult.WithResult(apiResult.StatusCode == 200);
        }

        /// <summary>
        /// FormatEndpoint is given an empty map, so the path is used as written with nothing
        /// substituted.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "my/products/creditcards/ecommerce/stepup", APIDefinitionHttpMethod.Get, true, true, true, false, 0, true)]
        public async Task<IApiResult<StepUpRequestList>> GetStepUpRequests()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetStepUpRequests");
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>());
            ApiResult<StepUpRequestList> response = await GetResultAsync<StepUpRequestList>(endpoint, null, null, text);

            // A missing body skips the loop, so a null list is returned unchanged.
            if (response.Response != null)
                foreach(StepUpRequest item in response.Response)
                {
                    // Each request gets the time stamp of the response that carried it, so all
                    // items in one batch share the same received time.
                    item.Received = response.TimeStamp;
                }

            return response;
        }

        #region eWallet
        /// <summary>
        /// Passes the parsed card details back through WithResult unchanged.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/api/v1/currentCard/details", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<CardDetailsResult>> GetCurrentCardForWallet()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetCurrentCardForWallet");

            var v = await GetResultAsync<CardDetailsResult>(endpoint);

            return v.WithResult(v.Response);
        }

        /// <summary>
        /// Returns the raw string body as received; this class does not interpret it.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/api/v1/applewallet/can_show_splash_screen", APIDefinitionHttpMethod.Get, true, true, true, false, 0, true)]
        public async Task<IApiResult<string>> GetCanShowAppleSplashScreen()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetCanShowAppleSplashScreen");

            var v = await GetResultAsync<string>(endpoint);

            return v.WithResult(v.Response);
        }

        /// <summary>
        /// Posts the wallet passthrough data; as in GetStepUpRequests, FormatEndpoint gets an empty
        /// map.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/api/v1/currentCard/walletProvisionData", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task<IApiResult<WalletProvisioningResult>> WalletProvision(WalletPassthruData data)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("WalletProvision", data);
            string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>());

            return await GetResultAsync<WalletProvisioningResult>(endpoint, content: await SerialiseContentAsync(data, endpoint.ShouldUseSecureMessaging), formattedEndpoint: text);
        }
        #endregion

        #region Ewallet

        /// <summary>
        /// Posts the request and returns the encrypted PIN response as parsed; this class does no
        /// decryption.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/api/v1/currentCard/pin", APIDefinitionHttpMethod.Post, true, true, true, true, 0, true)]
        public async Task<IApiResult<EncryptedPinResponse>> GetEncryptedPin(GetEncryptedRequest data)
        {
            try
            {
                APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetEncryptedPin", data);
                string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>());

                return await GetResultAsync<EncryptedPinResponse>(endpoint, content: await SerialiseContentAsync(data, endpoint.ShouldUseSecureMessaging), formattedEndpoint: text);
            }
            catch (Exception ex)
            {
                // Only the inner exception is rethrown; if it is null, throw raises a
                // NullReferenceException, and the outer stack trace is lost.
                throw ex.InnerException;
            }
            
        }

        /// <summary>
        /// Same shape as GetEncryptedPin for the CVV path, returning the encrypted response as
        /// parsed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/api/v1/currentCard/cvv", APIDefinitionHttpMethod.Post, true, true, true, true, 0, true)]
        public async Task<IApiResult<EncryptedCvvResponse>> GetEncryptedCvv(GetEncryptedRequest data)
        {
            try
            {
                APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetEncryptedCvv", data);

                string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>());

                return await GetResultAsync<EncryptedCvvResponse>(endpoint, content: await SerialiseContentAsync(data, endpoint.ShouldUseSecureMessaging), formattedEndpoint: text);
            }
            catch (Exception ex)
            {
                throw ex.InnerException;
            }

        }

        /// <summary>
        /// Posts the account validation request and returns the parsed response.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/bankwizard/validate", APIDefinitionHttpMethod.Post, true, true, true, false, 0, true)]
        public async Task<IApiResult<BankWizardResponse>> ValidateBankAccount(AccountValidationRequest data)
        {
            try
            {
                APIEndpointAttribute endpoint = GetAPIEndpointForMethod("ValidateBankAccount", data);
                string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>());

                return await GetResultAsync<BankWizardResponse>(endpoint, content: await SerialiseContentAsync(data, endpoint.ShouldUseSecureMessaging), formattedEndpoint: text);
            }
            catch (Exception ex)
            {
                throw ex.InnerException;
            }

        }

        /// <summary>
        /// Same shape as GetEncryptedPin for the card number path.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/api/v1/currentCard/pan", APIDefinitionHttpMethod.Post, true, true, true, true, 0, true)]
        public async Task<IApiResult<EncryptedPanResponse>> GetEncryptedPan(GetEncryptedRequest data)
        {
            try
            {
                APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetEncryptedPan", data);
                string text = MagicBoxBase.FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string>());

                return await GetResultAsync<EncryptedPanResponse>(endpoint, content: await SerialiseContentAsync(data, endpoint.ShouldUseSecureMessaging), formattedEndpoint: text);
            }
            catch (Exception ex)
            {
                throw ex.InnerException;
            }

        }

        /// <summary>
        /// A GET with no body that returns the reply as a string; RemoveCacheLock is the matching
        /// call on the remove path.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/api/v1/currentcard/pin/cache/add", APIDefinitionHttpMethod.Get, true, true, true, false, 0, true)]
        public async Task<IApiResult<string>> AddCacheLock()
        {
            try
            {
                APIEndpointAttribute endpoint = GetAPIEndpointForMethod("AddCacheLock");

                return await GetResultAsync<string>(endpoint);
            }
            catch (Exception ex)
            {
                throw ex.InnerException;
            }

        }

        #endregion
        #region Freeze Card
        /// <summary>
        /// Reads the current card restriction; its literal path is the key that
        /// ClearFreezeCardCache removes.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/restriction", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<CardControl>> GetCardRestriction()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetCardRestriction");
            return await GetResultAsync<CardControl>(endpoint);
        }

        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/my/products/creditcards/restriction", APIDefinitionHttpMethod.Put, true, true, true, true, 0, true)]
        public async Task<IApiResult<bool>> PutCardRestriction(CardControl cardControl)
        {
            // The reply is parsed as CardControl only so that HasResponse can be tested; the
            // parsed body is not passed on.
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PutCardRestriction", cardControl);
            var apiResult = await GetResultAsync<CardControl>(endpoint, content: await SerialiseContentAsync(cardControl, endpoint.ShouldUseSecureMessaging));
            // The restriction cache is cleared whatever the result, so the next GET reads the
            // server state.
            ClearFreezeCardCache();
            if (apiResult.HasResponse)
            {
                // Success is judged by whether a body came back, not by the status code.
                return apiResult.WithResult(apiResult.HasResponse);
            }
            else
            {
                return apiResult.WithFailure<bool>();
            }
        }
        #endregion


        #region Apple Pay
        /// <summary>
        /// Reads the in-collection details for the current card and returns them as parsed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/api/v1/currentcard/collection", APIDefinitionHttpMethod.Get, true, true, true, false, 0, true)]
        public async Task<IApiResult<InCollectionDetailsResponse>> GetIncollectionDetails()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetIncollectionDetails");

            return await GetResultAsync<InCollectionDetailsResponse>(endpoint);
        }

        /// <summary>
        /// Same path as GetIncollectionDetails; only the method name used for the endpoint lookup
        /// differs.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/api/v1/currentcard/collection", APIDefinitionHttpMethod.Get, true, true, true, false, 0, true)]
        public async Task<IApiResult<InCollectionDetailsResponse>> GetIncollectionDetailsV2()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetIncollectionDetailsV2");

            return await GetResultAsync<InCollectionDetailsResponse>(endpoint);
        }
        
        

        /// <summary>
        /// Remove counterpart of AddCacheLock, returning the reply as a string.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/api/v1/currentcard/pin/cache/remove", APIDefinitionHttpMethod.Get, true, true, true, false, 0, true)]
        public async Task<IApiResult<string>> RemoveCacheLock()
        {
            try
            {
                APIEndpointAttribute endpoint = GetAPIEndpointForMethod("RemoveCacheLock");

                return await GetResultAsync<string>(endpoint);
            }
            catch (Exception ex)
            {
                throw ex.InnerException;
            }
           
        }
        #endregion


        /// <summary>
        /// Enrols this device for wallet extensions; only a 200 gives true, and anything else,
        /// including no code, gives false.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "my/products/creditcards/apple_wallet_extensions/auth/enroll_device", APIDefinitionHttpMethod.Post, true, true, true, true, 0, true)]
        public async Task<IApiResult<bool>> EnrollAppleWalletIdentity(WalletExtEnrollDeviceRequest enrollDeviceRequest)
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("EnrollAppleWalletIdentity", enrollDeviceRequest);

            var apiResult = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(enrollDeviceRequest, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true);

            return apiResult.WithResult(apiResult.StatusCode == 200);
        }

        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "my/products/creditcards/ecommerce/stepupoutcome", APIDefinitionHttpMethod.Post, true, true, true, true, 0, true)]
        public async Task<IApiResult<PostStepUpRequestOutcomeResult>> PostStepUpRequestOutcome(StepUpRequestOutcome outcome)
        {
            // A 410 that reaches the server gives Expired, a 500 gives Failed, and a request with
            // no status code also gives Failed.
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("PostStepUpRequestOutcome", outcome);
            ApiResult<string> response = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(outcome, endpoint.ShouldUseSecureMessaging), succeedUnlessCertainErrorCode: true);

            // The status code is read only when the call reached the server as ApiError or ApiResult
            // and a code exists; everything else falls through to Failed.
            if ((response.Status == ResultStatus.ApiError || response.Status == ResultStatus.ApiResult) && response.StatusCode != null)
            {
                // 409 and 410 are separate outcomes so the caller can tell a request already
                // answered or expired from a plain failure.
                if (response.StatusCode == 200)
                    return response.WithResult(PostStepUpRequestOutcomeResult.Success);
                else if (response.StatusCode == 409)
                    return response.WithResult(PostStepUpRequestOutcomeResult.AlreadyActedUpon);
                else if (response.StatusCode == 410)
                    return response.WithResult(PostStepUpRequestOutcomeResult.Expired);
            }

            return response.WithResult(PostStepUpRequestOutcomeResult.Failed);
        }
        #region Login Register

        /// <summary>
        /// A null input throws before the caches are cleared; the fingerprint and token are written
        /// onto the caller's object before it is serialised.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/users/revoke", APIDefinitionHttpMethod.Post, false, true, false, 0, false)]
        public async Task<IApiResult<RevokeDetails>> RevokeUser(RevokeCredentials input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            // Clear existing caches
            ClearAllCaches();
            // The device fingerprint and stored bearer token are written onto the caller's object
            // before it is serialised.
            input.DeviceFingerprint = platformService.DeviceIdentifier;
            input.BearerToken = await tokenStorage.GetBearerTokenAsync();
            var endpoint = GetAPIEndpointForMethod("RevokeUser", input);
        
            return await GetResultAsync<RevokeDetails>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging));
        }

        /// <summary>
        /// Passes the parsed popup list back through WithResult unchanged.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/users/popups_to_be_shown", APIDefinitionHttpMethod.Get, true, true, true, false, 0, true)]
        public async Task<IApiResult<PopupsToBeShownResponse>> GetPopupsToBeShown()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetPopupsToBeShown");
            var v = await GetResultAsync<PopupsToBeShownResponse>(endpoint);

            return v.WithResult(v.Response);
        }

        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/users/did_show_popup", APIDefinitionHttpMethod.Post, true, true, true, true, 0, true)]
        public async Task<IApiResult<bool>> DidShowPopup(DidShowPopupRequest request)
        {
            // A missing popup name is reported as an ArgumentNullException on the request; a null
            // request itself throws a NullReferenceException here.
            if (string.IsNullOrEmpty(request.PopupName))
            {
                throw new ArgumentNullException("request");
            }

            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("DidShowPopup", request);
            // Unlike most writes, this call does not set succeedUnlessCertainErrorCode; 200 gives
            // true and any other code gives false.
            var v = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(request, endpoint.ShouldUseSecureMessaging));

            return v.WithResult(v.StatusCode == 200);
        }

        /// <summary>
        /// Unlike RevokeUser, it does not clear caches; the caller's object is stamped with the
        /// fingerprint and token before it is sent.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/users/revokeoldevices", APIDefinitionHttpMethod.Post, false, true, false, 0, false)]
        public async Task<IApiResult<bool>> RevokeUserOldDevices(RevokeCredentials input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            input.DeviceFingerprint = platformService.DeviceIdentifier;
            input.BearerToken = await tokenStorage.GetBearerTokenAsync();
            var endpoint = GetAPIEndpointForMethod("RevokeUserOldDevices", input);
            var response = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging));
            // The body is compared with the exact text "true"; any other text, or no body, gives
            // false.
            return response.WithResult(response.Response == "true");
        }

        /// <summary>
        /// The body is compared with the text true, so True with a capital T, or the same word in
        /// quotes, gives false.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/users/isnewuser", APIDefinitionHttpMethod.Post, false, true, false, 0, false)]
        public async Task<IApiResult<bool>> IsNewUser(NewUserRequest input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            var endpoint = GetAPIEndpointForMethod("IsNewUser", input);
            var response = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging));
            return response.WithResult(response.Response == "true");
        }

        /// <summary>
        /// Sends the same revoke-style credentials, stamped with the device fingerprint and stored
        /// token, and returns the parsed device information.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/users/olddevicename", APIDefinitionHttpMethod.Post, false, true, false, 0, false)]
        public async Task<IApiResult<DeviceInfoResponse>> OldUserDeviceName(RevokeCredentials input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            input.DeviceFingerprint = platformService.DeviceIdentifier;
            input.BearerToken = await tokenStorage.GetBearerTokenAsync();
            var endpoint = GetAPIEndpointForMethod("OldUserDeviceName", input);
            var response = await GetResultAsync<DeviceInfoResponse>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging));
            return response.WithResult(response.Response);
        }

        /// <summary>
        /// A null input throws; otherwise only a body of exactly true gives true.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/users/isfeatureenabled", APIDefinitionHttpMethod.Post, false, true, false, 0, false)]
        public async Task<IApiResult<bool>> IsFeatureEnabled(FeatureEnabledRequest input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            var endpoint = GetAPIEndpointForMethod("IsFeatureEnabled", input);
            var response = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(input, endpoint.ShouldUseSecureMessaging));
            return response.WithResult(response.Response == "true");
        }
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/prelogin/toggles", APIDefinitionHttpMethod.Get, false, true, false, 0, false)]
        public async Task<IApiResult<PreLoginToggleResponse>> GetPreLoginToggles()
        {
            try
            {
                // Without internet access no call is made and an empty toggle set is returned, so
                // callers always get a non-null toggle list.
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetPreLoginToggles");
                    var response = await GetResultAsync<PreLoginToggleResponse>(endpoint);

                    return response;
                }

                // The fallback wraps a default HttpResponseMessage, and the catch below returns
                // the same fallback for any exception raised during the call.
                return new ApiResult<PreLoginToggleResponse>(new HttpResponseMessage(), new PreLoginToggleResponse { Toggles = new() });
            }
            catch { return new ApiResult<PreLoginToggleResponse>(new HttpResponseMessage(), new PreLoginToggleResponse { Toggles = new() }); }

        }

        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/health", APIDefinitionHttpMethod.Get, false, true, false, 0, false)]
        public async Task<IApiResult<bool>> HealthCheck()
        {
            try
            {
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    APIEndpointAttribute endpoint = GetAPIEndpointForMethod("HealthCheck");
                    var response = await GetResultAsync<string>(endpoint);

                    // When the device is online, only a body of exactly true reports healthy; any
                    // other body gives false.
                    return response.WithResult(response.Response == "true");
                }

                // With no internet, or on any exception, the check reports healthy (true), so
                // offline state is not reported as a server outage.
                return new ApiResult<bool>(new HttpResponseMessage(), true);
            }
            catch { return new ApiResult<bool>(new HttpResponseMessage(), true); }

        }

        /// <summary>
        /// Reads the registration status and returns it as parsed.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/mobile_registration_service/status", APIDefinitionHttpMethod.Get, true, true, true, false, 0, true)]
        public async Task<IApiResult<NmaRegStatusResponse>> GetNmaRegStatus()
        {
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetNmaRegStatus");

            return await GetResultAsync<NmaRegStatusResponse>(endpoint);
        }
        #endregion

        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/users/loginatempts", APIDefinitionHttpMethod.Get, true, true, true, false, 0, false)]
        public async Task<IApiResult<string>> GetRemainingLoginAttempts()
        {
            // Returns the reply body as unparsed text.
            APIEndpointAttribute endpoint = GetAPIEndpointForMethod("GetRemainingLoginAttempts");

            return await GetResultAsync<string>(endpoint);
        }

        /// <summary>
        /// Returns no result; the reply of the post is discarded, so callers cannot tell whether
        /// the log entry was stored.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT, "/users/log", APIDefinitionHttpMethod.Post, true, true, true, false, 0, false)]
        public async Task LogActivity(string eventName, string message)
        {
            try
            {
                // Empty event names or messages are dropped without a call.
                if (string.IsNullOrEmpty(eventName) || string.IsNullOrEmpty(message))
                {
                    return;
                }

                LogRequest request = new()
                {
                    EventName = eventName,
                    Message = message
                };

                // The lookup receives the two strings, while the body sent is the LogRequest built
                // above.
                var endpoint = GetAPIEndpointForMethod("LogActivity", eventName, message);

                await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(request, endpoint.ShouldUseSecureMessaging));

            }
            catch (Exception ex)
            {
                // Logging failures are only written to the console and never reach the caller.
                Console.WriteLine(ex);
            }

        }

        /// <summary>
        /// For productId 123 this builds /my/products/creditcards/123 and removes that cached
        /// entry.
        /// </summary>
        public void ClearProductDetailsCache(string productId)
        {
            // The template must match the GET product details endpoint exactly, as the cache key
            // is the formatted path.
            string key = MagicBoxBase.FormatEndpoint("/my/products/creditcards/{productId}", new Dictionary<string, string> { { "productId", productId } });
            ClearCacheForEndpoint(key);
        }

        public void ClearPendingTransactionsCache(string productId)
        {
            // For productId 123 this clears /my/products/creditcards/123/pending_transactions; the
            // payment methods above call it.
            string key = MagicBoxBase.FormatEndpoint("/my/products/creditcards/{productId}/pending_transactions", new Dictionary<string, string> { { "productId", productId } });
            ClearCacheForEndpoint(key);
        }

        public void ClearRegisteredCardsCache(string productId)
        {
            // Called by both payment form methods; the template must stay identical to
            // GetPaymentCards' path for the key to match.
            var key = MagicBoxBase.FormatEndpoint("/my/products/creditcards/{productId}/registered_cards", new Dictionary<string, string> { { "productId", productId } });
            ClearCacheForEndpoint(key);
        }
        public void ClearFreezeCardCache()
        {
            // No placeholders here, so the literal path is itself the cache key used by
            // GetCardRestriction.
            var key = "/my/products/creditcards/restriction";
            ClearCacheForEndpoint(key);
        }
    }
}
