/*
 * Serves person records to signed-in callers only: list all, fetch one by Guid, and update from a
 * JSON body, each through IPersonService.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ValdaTor.Api.MidddleWares;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValdaTor.Logic.DTO;
using ValdaTor.Logic.Services.Interface;
using ValdaTor.Logic.Infrastructure;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class PersonController : ControllerBase
    {
        private readonly IPersonService _personService;

        public PersonController(IPersonService personService)
        {
            _personService = personService;
        }

        [HttpGet]
        public Task<IEnumerable<PersonDTO>> GetAll()
        {
            return _personService.GetAllPerson();
        }

        /// <summary>
        /// The Guid comes from the route segment, so a malformed value does not match this route.
        /// </summary>
        [HttpGet("{Id}")]
        public Task<PersonDTO> GetById(Guid Id)
        {
            return _personService.GetPersonBy(Id);
        }

        /// <summary>
        /// The fixed route UpdatePerson means id comes from the query string. Only personDTO is
        /// passed to the service, so the body decides which person is updated.
        /// </summary>
        [HttpPut("UpdatePerson")]
        public async Task<IActionResult> UpdatePerson(Guid id, [FromBody]PersonDTO personDTO)
        {
            // Invalid input throws AppException instead of returning a result.
            if (ModelState.IsValid)
            {
                var result = await _personService.UpdatePerson(personDTO);

                return Ok(result);
            }

            throw new AppException("Provide all required fields");
        }
    }
}
