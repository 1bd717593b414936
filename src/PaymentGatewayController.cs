/*
 * Manages payment gateway records and fronts two payment providers. Gateway records go through
 * IPaymentGatewayService. Post and UpdatePaymentGateway first make sure a logo folder exists under
 * the content root, then pass both its absolute path and its relative name to the service. The
 * Paystack actions cover subaccounts, transaction setup, splits, bank listing and account number
 * checks, and each returns the provider service's response with 200. InitializeTransaction picks
 * the provider from the gateway name in the request.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ValdaTor.Api.Controllers.BaseController;
using ValdaTor.Api.MidddleWares;
using ValdaTor.Data.Models;
using ValdaTor.Logic.DTO;
using ValdaTor.Logic.Filter;
using ValdaTor.Logic.Infrastructure;
using ValdaTor.Logic.Infrastructure.Exceptions;
using ValdaTor.Logic.Infrastructure.ExceptionTypes;
using ValdaTor.Logic.Services.FlutterwaveTransaction;
using ValdaTor.Logic.Services.FlutterwaveTransaction.Models;
using ValdaTor.Logic.Services.Interface;
using ValdaTor.Logic.Services.PaymentGatewayServices.Interface;
using PayStackDotNetSDK.Models.Inits;
using PayStackDotNetSDK.Models.SubAccounts;
using PayStackDotNetSDK.Models.Verifications;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class PaymentGatewayController : ControllerBase
    {
        private readonly IPaymentGatewayService _paymentGatewayService;
        private readonly IWebHostEnvironment _webHostingEnvironment;
        private readonly IPaystackService _paystackService;
        private readonly IFlutterwaveService _flutterwaveService;
        public PaymentGatewayController(
            IPaymentGatewayService paymentGatewayService,
            IWebHostEnvironment webHostingEnvironment,
            IPaystackService paystackService,
            IFlutterwaveService flutterwaveService)
        {
            _paymentGatewayService = paymentGatewayService;
            _webHostingEnvironment = webHostingEnvironment;
            _paystackService = paystackService;
            _flutterwaveService = flutterwaveService;
        }

        [HttpGet]
        public Task<IEnumerable<PaymentGatewayDTO>> GetAll()
        {
            return _paymentGatewayService.GetAllActivePaymentGateway();
        }

        [HttpGet("{Id}")]
        public Task<PaymentGatewayDTO> GetById(long Id)
        {
            return _paymentGatewayService.GetPaymentGatewayBy(Id);
        }

        /// <summary>
        /// AuthorizeRole("1") also guards UpdatePaymentGateway, CreateSubAccount and the
        /// parameterless InitializeTransaction.
        /// </summary>
        [AuthorizeRole("1")]
        [HttpPost("[action]")]
        public async Task<IActionResult> Post([FromForm]AddPaymentGatewayDTO addPaymentGatewayDTO)
        {
            // Path.Combine joins with the platform separator, for example
            // Resources\PaymentGatewayLogo on Windows, and the result stays relative for the
            // service.
            string folderName = Path.Combine("Resources", "PaymentGatewayLogo");

            // The absolute path is rooted at the app's content root, not the web root.
            string pathToSave = Path.Combine(_webHostingEnvironment.ContentRootPath, folderName);

            if (!Directory.Exists(pathToSave))
            {
                Directory.CreateDirectory(pathToSave);
            }

            // No ModelState check is made here, unlike in UpdatePaymentGateway.
            var result = await _paymentGatewayService.AddNewPaymentGateway(addPaymentGatewayDTO, pathToSave, folderName);

            return Ok(result);
        }

        [AuthorizeRole("1")]
        [HttpPut("{id}")]
        public async Task<IActionResult> UpdatePaymentGateway(long id, [FromForm]PaymentGatewayDTO paymentGatewayDTO)
        {
            if (ModelState.IsValid)
            {
                string folderName = Path.Combine("Resources", "PaymentGatewayLogo");

                string pathToSave = Path.Combine(_webHostingEnvironment.ContentRootPath, folderName);

                if (!Directory.Exists(pathToSave))
                {
                    Directory.CreateDirectory(pathToSave);
                }

                // The route id overwrites the form's Id before the update.
                paymentGatewayDTO.Id = id;
                var result = await _paymentGatewayService.UpdatePaymentGateway(paymentGatewayDTO, pathToSave, folderName);

                return Ok(result);
            }

            throw new AppException("Provide all required fields");
        }

        [AuthorizeRole("1")]
        [HttpPost("createsubaccount")]
        public async Task<IActionResult> CreateSubAccount(PayStackSubaccount model)
        {
            var response = await _paystackService.CreateSubAccount(model);
            return Ok(response);
        }

        /// <summary>
        /// Takes no input and is told apart from the InitializeTransaction overload below by its
        /// route name, InitializeTransaction777.
        /// </summary>
        [AuthorizeRole("1")]
        [HttpPost("InitializeTransaction777")]
        public async Task<IActionResult> InitializeTransaction()
        {
            var response = await _paystackService.InitializeTransaction();
            return Ok(response);
        }


        /// <summary>
        /// The reference is read from the query string and passed to the Paystack service as given.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<IActionResult> GetPaymentSplits(string refid )
        {
            var response = await _paystackService.GetPaymentSplits(refid);
            return Ok(response);
        }
        /// <summary>
        /// Gateway must not be null, since ToLower is called on it. Any name containing paystack in
        /// any case, such as PayStack-NG, selects Paystack. Flutterwave is chosen only for the
        /// exact lowercase value flutterwave, and anything else returns 404.
        /// </summary>
        [HttpPost("InitializeTransaction")]
        public async Task<IActionResult> InitializeTransaction(InitializeTransactionDTO dto)
        {
            if (dto.Gateway.ToLower().Contains("paystack"))
            {
                var result = await _paystackService.InitializeTransaction(dto);
                return Ok(result);
            }

            else if (dto.Gateway == "flutterwave")
            {
                var result = await _flutterwaveService.InitializeTransactionAsync(3000M, "payer@mail.example", "GHDGHS6272277");
                return Ok(result);
            }
            return NotFound("Gateway not found");
        }
        [HttpGet("ListBanks")]
        public async Task<IActionResult> ListBanks()
        {
            var response = await _paystackService.ListBanks();
            return Ok(response);
        }
        /// <summary>
        /// Clients must call the route as spelled, AccountNumberVaiidation. Both values come from
        /// the query string.
        /// </summary>
        [HttpGet("AccountNumberVaiidation")]
        public async Task<IActionResult> AccountNumberValidation(string accountNumber, string bankCode)
        {
            var response = await _paystackService.ValidateAccountNumber(accountNumber, bankCode);
            return Ok(response);
        }
    }
}
