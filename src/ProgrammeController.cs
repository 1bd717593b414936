/*
 * Serves programmes to signed-in callers. It creates and lists programmes through
 * IProgrammeService, and links programmes to institutions and lists those links through
 * IInstitutionProgrammeService. One listing of institution programmes is open to anonymous
 * callers.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValdaTor.Logic.DTO;
using ValdaTor.Logic.Infrastructure;
using ValdaTor.Logic.Services.Interface;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]

    public class ProgrammeController: ControllerBase
    {
        private readonly IProgrammeService _programmeService;
        private readonly IInstitutionProgrammeService _institutionProgrammeService;
        public ProgrammeController(IProgrammeService programmeService, IInstitutionProgrammeService institutionProgrammeService)
        {
            _programmeService = programmeService;
            _institutionProgrammeService = institutionProgrammeService;
        }

        [HttpPost("[action]")]
        public async Task<IActionResult> Post([FromBody]ProgrammeDTO programmeDTO)
        {
            // Invalid input throws AppException with a generic message.
            if (ModelState.IsValid)
            {
                var rs = await _programmeService.AddNewProgramme(programmeDTO);

                return Ok(rs);
            }

            throw new AppException("Provide all required fields");
        }

        [HttpGet]
        public Task<IEnumerable<ProgrammeDTO>> GetAll()
        {
            return _programmeService.GetAllActiveProgrammeBy();
        }


        /// <summary>
        /// Id comes from the route segment, for example GET api/Programme/3.
        /// </summary>
        [HttpGet("{Id}")]
        public Task<ProgrammeDTO> GetById(long Id)
        {
            return _programmeService.GetProgrammeBy(Id);
        }

        /// <summary>
        /// With ApiController, this complex parameter is bound from the body even without FromBody.
        /// The service's list is returned directly.
        /// </summary>
        [HttpPost("[action]")]
        public async Task<IEnumerable<InstitutionProgrammeDTO>> AddInstitutionProgramme(AddInstitutionProgrammeDTO addInstitutionProgrammeDTO)
        {
            return await _institutionProgrammeService.AddInstitutionProgramme(addInstitutionProgrammeDTO);
        }

        /// <summary>
        /// AllowAnonymous overrides the class-level Authorize, so this listing needs no sign-in.
        /// status may be left out of the query, in which case null is passed on to the service.
        /// </summary>
        [AllowAnonymous]
        [HttpGet("[action]")]
        public async Task<IEnumerable<InstitutionProgrammeDTO>> GetInstitutionProgramme(Guid InstitutionId, bool? status)
        {
            return await _institutionProgrammeService.GetInstitutionProgramme(InstitutionId, status);
        }

    }
}
