/*
 * Returns the list of states from IStateService to any caller, with or without credentials,
 * passing the data-model entities through as they come rather than mapping them to DTOs.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValdaTor.Logic.Services.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class StateController : ControllerBase
    {
        private readonly IStateService _stateService;
        public StateController(IStateService stateService)
        {
            _stateService = stateService;
        }


        [AllowAnonymous]
        [HttpGet("[action]")]
        public async Task<IEnumerable<Data.Models.State>> GetAllState()
        {
            return await _stateService.GetAllState();
        }

    }
}
