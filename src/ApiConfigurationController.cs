/*
 * Lets an authorized caller request that a new API key for an institution be sent to a list of
 * email addresses, turning the service's true or false result into an HTTP response.
 */
namespace ValdaTor.Api.Controllers
{
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using ValdaTor.Api.MidddleWares;
    using ValdaTor.Logic.Services.Interface;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ApiConfigurationController : ControllerBase
    {
        private readonly IInstitutionService _institutionService;

        public ApiConfigurationController(IInstitutionService institutionService)
        {
            _institutionService = institutionService;
        }

        /// <summary>
        /// This Endpoint Sends an API NEW Key to institution
        /// </summary>
        [HttpPost("[action]")]
        public async Task<IActionResult> SendApiKey(Guid InstitutionId, List<string> Emails)
        {
            // A true result gives 200 with a confirmation message; false gives 404, whose text
            // names incomplete verification as the likely cause.
            var response = await _institutionService.RequestInstitutionApiKey(InstitutionId, Emails);
            if (response)
            {
                return Ok("Api-Key has been sent to the provided email");
            }
            return NotFound("No Api-Key found, Ensure you have completed required verification");
        }

    }
}
