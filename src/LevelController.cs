/*
 * Serves levels under api/Level, each action forwarding to ILevelService and returning its result.
 * The write actions test ModelState themselves and throw AppException with a generic message when
 * it fails.
 */
using Microsoft.AspNetCore.Authorization;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ValdaTor.Logic.DTO;
using ValdaTor.Logic.Filter;
using ValdaTor.Logic.Infrastructure;
using ValdaTor.Logic.Services.Interface;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    public class LevelController: ControllerBase
    {
        private readonly ILevelService _levelService;

        public LevelController(ILevelService levelService)
        {
            _levelService = levelService;
        }

        [HttpGet]
        public Task<IEnumerable<LevelDTO>> GetAll()
        {
            return _levelService.GetAllActiveLevelBy();
        }

        /// <summary>
        /// Id comes from the route segment, for example GET api/Level/5.
        /// </summary>
        [HttpGet("{Id}")]
        public Task<LevelDTO> GetById(long Id)
        {
            return _levelService.GetLevelBy(Id);
        }

        /// <summary>
        /// Id is bound from the query string and passed on as the institution type to look up.
        /// </summary>
        [HttpGet("[action]")]
        public Task<IEnumerable<LevelDTO>> GetLevelByInstitutionId(long Id)
        {
            return _levelService.GetLevelByInstitutionType(Id);
        }

        [HttpPost("[action]")]
        public async Task<IActionResult> Post([FromBody]LevelDTO levelDTO)
        {
            if (ModelState.IsValid)
            {
                var rs = await _levelService.AddNewLevel(levelDTO);

                return Ok(rs);
            }

            throw new AppException("Provide all required fields");
        }

        [HttpPut("{id}")]
        public async Task<IActionResult> UpdateLevel(long id, [FromBody]LevelDTO levelDTO)
        {
            if (ModelState.IsValid)
            {
                // The route id overwrites any Id in the body, so PUT api/Level/7 always updates
                // level 7.
                levelDTO.Id = id;
                var rs = await _levelService.UpdateLevel(levelDTO);

                return Ok(rs);
            }

            throw new AppException("Provide all required fields");
        }

        [HttpGet("[action]")]
        public async Task<IEnumerable<LevelDTO>> GetAllActiveLevelAlt()
        {
            return await _levelService.GetAllActiveLevelAlt();
        }

        /// <summary>
        /// The only action here marked for anonymous access. InstitutionId is a Guid read from the
        /// query string.
        /// </summary>
        [AllowAnonymous]
        [HttpGet("[action]")]
        public async Task<IEnumerable<LevelDTO>> GetLevelByInstitution(Guid InstitutionId)
        {
            return await _levelService.GetLevelByInstitution(InstitutionId);
        }
    }
}
