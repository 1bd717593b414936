/*
 * Manages teller banks and reads the tellers attached to them, using ITellerBankService for banks
 * and ITellerPersonService for people. Reads are open to any authenticated caller, while the
 * create and update actions also carry AuthorizeRole markers. Both write actions read the client's
 * remote IP address from the connection feature and pass it to the service along with the DTO.
 * Both also throw AppException when model validation fails.
 */
using Microsoft.AspNetCore.Mvc;
using ValdaTor.Logic.Services.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValdaTor.Logic.DTO;
using ValdaTor.Logic.Infrastructure;
using ValdaTor.Api.MidddleWares;




namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class TellerBankController : ControllerBase
    {
        private readonly ITellerBankService _tellerBankService;
        private readonly ITellerPersonService _tellerPersonService;

        public TellerBankController(ITellerBankService tellerBankService, ITellerPersonService tellerPersonService)
        {
            _tellerBankService = tellerBankService;
            _tellerPersonService = tellerPersonService;
        }

        /// <summary>
        /// All is bound from the query string, passed straight through, and arrives as false when
        /// omitted.
        /// </summary>
        [HttpGet]
        public Task<IEnumerable<TellerBankDTO>> GetAll(bool All)
        {
            return _tellerBankService.GetAll(All);
        }

        [HttpGet("{Id}")]
        public Task<TellerBankDTO> GetById(long Id)
        {
            return _tellerBankService.GetTellerBankBy(Id);
        }


        /// <summary>
        /// Post lists only "1", whereas UpdateTellerBank below lists "4" as well.
        /// </summary>
        [AuthorizeRole("1")]
        [HttpPost("[action]")]
        public async Task<IActionResult> Post([FromBody] AddTellerBankDTO addTellerBankDTO)
        {
            // The address is read before validation runs, so it is computed even for a request
            // that is then rejected. The null-conditional gives null when no connection feature is
            // present.
            var ipAddress = HttpContext.Features.Get<Microsoft.AspNetCore.Http.Features.IHttpConnectionFeature>()?.RemoteIpAddress.ToString();
            
            if (ModelState.IsValid)
            {
                var result = await _tellerBankService.AddTellerBank(addTellerBankDTO, ipAddress);
                return Ok(result);
            }

            throw new AppException("Provide all required fields");
        }

        [AuthorizeRole("1", "4")]
        [HttpPut("{id}")]
        public async Task<IActionResult> UpdateTellerBank(long id, [FromBody] TellerBankDTO tellerBankDTO)
        {
            if (ModelState.IsValid)
            {
                var ipAddress = HttpContext.Features.Get<Microsoft.AspNetCore.Http.Features.IHttpConnectionFeature>()?.RemoteIpAddress.ToString();
                // The route id takes precedence over any Id in the body.
                tellerBankDTO.Id = id;

                var result = await _tellerBankService.UpdateTellerBank(tellerBankDTO, ipAddress);
                return Ok(result);
            }
            throw new AppException("Provide all required fields");
        }



        /// <summary>
        /// tellerBankId is nullable, so leaving it out passes null to the service rather than 0.
        /// </summary>
        [HttpGet("[action]")]
        public Task<IEnumerable<TellerPersonDTO>> GetAllTellers(long? tellerBankId)
        {
            return _tellerPersonService.GetAll(tellerBankId);
        }

        /// <summary>
        /// Tellers are looked up by a Guid personId, while teller banks use long ids.
        /// </summary>
        [HttpGet("[action]")]
        public Task<TellerPersonDTO> GetTellerBy(Guid personId)
        {
            return _tellerPersonService.GetTellerBy(personId);
        }

    }
}
