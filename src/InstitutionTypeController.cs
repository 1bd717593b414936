/*
 * Reads and updates institution types under api/InstitutionType and lists institutions by state
 * and type, all through IInstitutionTypeService. The controller as a whole carries
 * AuthorizeRole("1", "2"), and only the institution lookup adds AllowAnonymous.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValdaTor.Api.MidddleWares;
using ValdaTor.Logic.DTO;
using ValdaTor.Logic.Infrastructure;
using ValdaTor.Logic.Services.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [AuthorizeRole("1", "2")]
    public class InstitutionTypeController : ControllerBase
    {
        private readonly IInstitutionTypeService _institutionTypeService;

        public InstitutionTypeController(IInstitutionTypeService institutionTypeService)
        {
            _institutionTypeService = institutionTypeService;
        }

        /// <summary>
        /// Get Institutions Type
        /// </summary>
        [HttpGet()]
        public Task<IEnumerable<InstitutionTypeDTO>> GetAll()
        {
            return _institutionTypeService.GetAllInstitutionType();
        }

        /// <summary>
        /// Get Institutions Type By ID
        /// </summary>

        [HttpGet("{Id}")]
        public Task<InstitutionTypeDTO> GetById(long Id) => _institutionTypeService.GetInstitutionTypeBy(Id);

        /// <summary>
        /// Update Institution Type Details
        /// </summary>
        [HttpPut("{id}")]
        public async Task<IActionResult> UpdateInstitutionType(long id, [FromBody] InstitutionTypeDTO institutionTypeDTO)
        {
            if (ModelState.IsValid)
            {
                // The route id is copied into the DTO before the update, replacing any Id sent in
                // the body.
                institutionTypeDTO.Id = id;
                var institutionTypes = await _institutionTypeService.UpdateInstitutionType(institutionTypeDTO);
                return Ok(institutionTypes);
            }

            throw new AppException("Provide all required fields");

        }


        /// <summary>
        /// Get List Of Institution
        /// </summary>
        [HttpGet("[action]")]
        [AllowAnonymous]
        public async Task<IEnumerable<InstitutionDTO>> GetInstituitionBy(long StateId, long InstituitionType)
        {
            return await _institutionTypeService.GetInstitutionBy(StateId, InstituitionType);
        }

    }
}
