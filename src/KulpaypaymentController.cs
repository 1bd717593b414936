/*
 * Exposes the portal payment endpoints. An outside caller authenticates with an API key, names a
 * collection and registers an invoice payment, and the payment page data is then returned. Gateway
 * and PaymentStatus both resolve the API key through IApiAccessService first and copy the matching
 * access token into an API-TOKEN response header. Only then do they hand over to a private helper
 * that calls the payment-process or student-payment service. The remaining actions pass a
 * reference, identifier or key straight to those services and wrap the result in a response.
 */
using ValdaTor.Api.MidddleWares;
using ValdaTor.Logic.DTO;
using ValdaTor.Logic.Filter;
using ValdaTor.Logic.Infrastructure;
using ValdaTor.Logic.Services.Interface;
using ValdaTor.Logic.Services.PaymentGatewayServices;
using ValdaTor.Logic.Services.PaymentGatewayServices.Interface;
using PayStackDotNetSDK.Models.Inits;
using System;
using System.Threading.Tasks;
using Hangfire;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using PayStackDotNetSDK.Models.SubAccounts;
using ValdaTor.Logic.Services;
using System.Linq;
using PayStackDotNetSDK.Models.Verifications;
using ValdaTor.Data.Models;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class KulpaypaymentController : ControllerBase
    {
        /// <summary>
        /// Resolves API keys to access records that carry the AccessToken echoed back to callers.
        /// </summary>
        private readonly IApiAccessService _apiAccessService;
        private readonly ICollectionService _collectionService;
        private readonly IPaymentProcessService _paymentProcessService;
        private readonly IStudentPaymentService _studentPaymentService;
        private readonly IPaystackService _paystackService;

        public KulpaypaymentController(
            IApiAccessService apiAccessService, ICollectionService collectionService,
            IPaymentProcessService paymentProcessService, IStudentPaymentService studentPaymentService,
            IPaystackService paystackService)
        {
            _apiAccessService = apiAccessService;
            _collectionService = collectionService;
            _paymentProcessService = paymentProcessService;
            _studentPaymentService = studentPaymentService;
            _paystackService = paystackService;
        }

        /// <summary>
        /// The framework lets any caller in here, and the caller is instead identified by the
        /// apiKey and collectionKey request headers.
        /// </summary>
        [AllowAnonymous]
        [HttpPost("[action]")]
        public async Task<IActionResult> Gateway([FromHeader] string apiKey,
            [FromHeader] string collectionKey, [FromBody] PortalPaymentRequestDTO portalPaymentRequestDTO)
        {
            if (ModelState.IsValid)
            {

                // If either header is null or empty, the request gets 404 before any lookup is
                // made.
                if (string.IsNullOrEmpty(apiKey) || string.IsNullOrEmpty(collectionKey))
                {
                    return NotFound("No Api Key/Collection Key Specified");
                }

                if (string.IsNullOrEmpty(apiKey))
                {
                    return NotFound("No Api Key Specified");
                }

                // An unknown API key gives 401 before the collection key is looked at.
                var apiAccess = await _apiAccessService.GetApiAccessBy(apiKey);

                if (apiAccess == null)
                {
                    return Unauthorized("Unauthorized");
                }

                // The token is added as soon as the key is accepted, so the 404 responses for a
                // bad collection key below also carry it.
                Response.Headers.Add("API-TOKEN", apiAccess.AccessToken);

                if (string.IsNullOrEmpty(collectionKey))
                {
                    return NotFound("Collection Key not found");
                }

                var collection = await _collectionService.GetCollectionByCollectionKey(collectionKey);

                if (collection == null)
                {
                    return NotFound("Invalid collection key");
                }

                // Only a known collection reaches MakePayment, which receives the resolved
                // CollectionDTO rather than the raw key.
                return await MakePayment(portalPaymentRequestDTO, collection);
            }

            // Invalid model state is reported by throwing AppException, not by returning a result.
            throw new AppException("ModelStateError");
        }

        /// <summary>
        /// Registers the payment request against the collection and, unless registration is
        /// refused, returns the payment page data for the request's invoice number.
        /// </summary>
        [AuthorizeApi("InstitutionPayment")]
        [HttpGet("[action]")]
        private async Task<IActionResult> MakePayment(PortalPaymentRequestDTO portalPaymentRequestDTO, CollectionDTO collection)
        {
            var paymentprocessresponse = await _paymentProcessService.RegisterStudentPaymentRequest(portalPaymentRequestDTO, collection);

            // A null response counts as success: null?.Status is null, which does not equal false.
            // Only an explicit false status returns 400 with the service response as body.
            if (paymentprocessresponse?.Status == false)
            {
                return BadRequest(paymentprocessresponse);
            }


            // The page data is keyed by InvoiceNumber, the same value that was just registered.
            var result = await _paymentProcessService.ShowPaymentSkin(portalPaymentRequestDTO.InvoiceNumber);

            return Ok(result);
        }
        /// <summary>
        /// Asks for the same payment page data as MakePayment, keyed here by whatever identifier
        /// the caller sends, with no API key check.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<IActionResult> ResolveClientPortalIdentifierDetails(string clientIdentifier)
        {
            return await ResolveTransactionSkin(clientIdentifier);
        }

        [HttpGet("[action]")]
        private async Task<IActionResult> ResolveTransactionSkin(string clientIdentifier)
        {
            var result = await _paymentProcessService.ShowPaymentSkin(clientIdentifier);

            return Ok(result);
        }

        /// <summary>
        /// Reads the key from the API-KEY header through Request.Headers directly, unlike Gateway,
        /// which binds an apiKey header parameter.
        /// </summary>
        [AllowAnonymous]
        [HttpPost("[action]")]
        public async Task<IActionResult> PaymentStatus(string reference)
        {
            if (ModelState.IsValid)
            {
                string apiKeyValue = string.Empty;

                if (Request.Headers.TryGetValue("API-KEY", out var apiKey))
                {
                    // If the header carries several values, only the first is used.
                    apiKeyValue = apiKey.First();
                }
                else
                {
                    return NotFound("No Api Key Specified");
                }

                var apiAccess = await _apiAccessService.GetApiAccessBy(apiKeyValue);

                if (apiAccess == null)
                {
                    return Unauthorized("Unauthorized");
                }

                Response.Headers.Add("API-TOKEN", apiAccess.AccessToken);

                // The reference is looked up only after the key resolves and the token header is
                // set.
                return await GetPaymentStatus(reference);
            }

            throw new AppException("ModelStateError");
        }

        [AuthorizeApi("InstitutionPayment")]
        [HttpGet("[action]")]
        private async Task<IActionResult> GetPaymentStatus(string Reference)
        {
            var rs = await _studentPaymentService.PaymentStatusByPaymentReference(Reference);
            return Ok(rs);
        }

        /// <summary>
        /// Returns the recorded payment initialization for a system reference, with no API key
        /// check in this action.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<IActionResult> LoadPaymentDetails(string Reference)
        {
            var rs = await _studentPaymentService.RecallPaymentInitializationBySystemReference(Reference);
            return Ok(rs);
        }


        /// <summary>
        /// The service verifies the payment by its gateway reference and updates its stored status,
        /// and its outcome is returned with 200.
        /// </summary>
        [HttpPost("[action]")]
        public async Task<IActionResult> ValidatePaymentBySwitchReference(string gatewayReference)
        {
            var result = await _studentPaymentService.VerifyAndUpdatePaymentStatus(gatewayReference);


            return Ok(result);

        }

        /// <summary>
        /// Reports whether a key resolves. It returns 200 with the whole access record, including
        /// its token, or 404 with false as the body.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<IActionResult> ValidateApiAccessKey(string keyValue)
        {
            var apiAccess = await _apiAccessService.GetApiAccessBy(keyValue);
            if (apiAccess != null)
            {
                return Ok(apiAccess);
            }

            return NotFound(false);
        }

    }
}
