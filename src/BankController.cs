/*
 * Exposes bank records over HTTP under api/Bank by passing each request straight to the injected
 * IBankService and returning what it produces. Reads and writes take no user identity or address,
 * and the class carries no authorization attribute. Write actions check ModelState and, when it
 * fails, throw AppException instead of returning an error result, so the error response comes from
 * whatever handles that exception.
 */
using Microsoft.AspNetCore.Mvc;
using ValdaTor.Logic.DTO;
using ValdaTor.Logic.Infrastructure;
using ValdaTor.Logic.Services.Interface;
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class BankController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor through dependency injection and shared by every action; the
        /// controller holds no other state.
        /// </summary>
        private readonly IBankService _bankService;

        public BankController(IBankService bankService)
        {
            _bankService = bankService;
        }

        /// <summary>
        /// Returns the service's task directly, so no async state machine is built for this action.
        /// </summary>
        [HttpGet()]
        public Task<IEnumerable<BankDTO>> GetAll() => _bankService.GetAllActiveBankBy();

        [HttpGet("{Id}")]
        public Task<BankDTO> GetById(long Id)
        {
            return _bankService.GetBankBy(Id);
        }

        /// <summary>
        /// The [action] token takes the method name, so this answers POST api/Bank/Post.
        /// </summary>
        [HttpPost("[action]")]
        public async Task<IActionResult> Post([FromBody] BankDTO bankDTO)
        {
            if (ModelState.IsValid)
            {
                var bank = await _bankService.AddNewBank(bankDTO);
                return Ok(bank);
            }

            throw new AppException("Provide all required fields");

        }

        [HttpPut("{id}")]
        public async Task<IActionResult> UpdateBank(long id, [FromBody] BankDTO bankDTO)
        {
            if (ModelState.IsValid)
            {
                // The route id overwrites any Id in the body, so PUT api/Bank/7 with a body Id of
                // 3 updates record 7.
                bankDTO.Id = id;
                var bank = await _bankService.UpdateBank(bankDTO);
                return Ok(bank);
            }

            throw new AppException("Provide all required fields");

        }

        /// <summary>
        /// The institution Guid binds from the query string, as in GET
        /// api/Bank/GetInflowBanks?institutionId={guid}.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<IActionResult> GetInflowBanks( Guid institutionId)
        {
            if(ModelState.IsValid)
            {
                var result = await _bankService.InflowBankList(institutionId);
                return Ok(result);
            }
            throw new AppException("error");
        }

        [HttpGet("[action]")]
        public async Task<IActionResult> OutflowBankList(Guid institutionId)
        {
            if (ModelState.IsValid)
            {
                var result = await _bankService.OutflowBankList(institutionId);
                return Ok(result);
            }
            throw new AppException("error");
        }


        /// <summary>
        /// The body is a NorvetiaAccountDTO even though the parameter is named bankDTO, and it is
        /// passed unchanged to AddDorvidorBankAccount.
        /// </summary>
        [HttpPost("[action]")]
        public async Task<IActionResult> AddAccountDetails([FromBody] NorvetiaAccountDTO bankDTO)
        {
            if (ModelState.IsValid)
            {
                var result = await _bankService.AddDorvidorBankAccount(bankDTO);
                return Ok(result);
            }

            throw new AppException("Provide all required fields");

        }


        [HttpGet("[action]")]
        public async Task<IActionResult> GetNorvetiaBankAccounts()
        {
            if (ModelState.IsValid)
            {
                var result = await _bankService.GetNorvetiaBankAccounts();
                return Ok(result);
            }
            throw new AppException("error");
        }

    }
}
