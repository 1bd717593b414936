/*
 * Lists, fetches, creates and updates sessions for authenticated callers by delegating each call
 * to ISessionService. The two write actions check ModelState first and throw AppException when it
 * is invalid, instead of returning a result.
 */
using ValdaTor.Api.MidddleWares;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using ValdaTor.Logic.DTO;
using ValdaTor.Logic.Infrastructure;
using ValdaTor.Logic.Services.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class SessionController : ControllerBase
    {
        private readonly ISessionService _sessionService;


        public SessionController(ISessionService sessionService)
        {
            _sessionService = sessionService;
        }

        /// <summary>
        /// This route takes no filter and returns whatever GetAllActiveSessionBy yields, so a
        /// caller has no parameter for asking about other sessions.
        /// </summary>
        [HttpGet]
        public Task<IEnumerable<SessionDTO>> GetAll()
        {
            return _sessionService.GetAllActiveSessionBy();
        }

        /// <summary>
        /// The service task is returned without being awaited, so any exception from the service
        /// surfaces when the framework awaits it.
        /// </summary>
        [HttpGet("{Id}")]
        public Task<SessionDTO> GetById(long Id)
        {
            return _sessionService.GetSessionBy(Id);
        }

        [HttpPost("[action]")]
        public async Task<IActionResult> Post([FromBody] SessionDTO sessionDTO)
        {
            if (ModelState.IsValid)
            {
                var result = await _sessionService.AddNewSession(sessionDTO);
                return Ok(result);
            }
            // Reached only when validation fails, and the message is the same whichever field is
            // missing.
            throw new AppException("Provide all required fields");
        }


        [HttpPut("{id}")]
        public async Task<IActionResult> UpdateSession(long id, [FromBody] SessionDTO sessionDTO)
        {
            if (ModelState.IsValid)
            {
                // The route id overwrites any Id in the body, so PUT api/Session/5 updates session
                // 5 whatever Id the payload carries.
                sessionDTO.Id = id;
                var result = await _sessionService.UpdateSession(sessionDTO);
                return Ok(result);
            }
            throw new AppException("Provide all required fields");
        }
    }
}
