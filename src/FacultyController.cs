/*
 * Serves the faculty catalogue and the faculties attached to institutions under api/Faculty,
 * through IFacultyService and IInstitutionFacultyService. Every action sits only behind the
 * class-level Authorize attribute, and none adds a role attribute. Catalogue records use long ids.
 * Institution faculties are listed by the institution's Guid with an optional status filter and
 * are switched on or off by their own long id.
 */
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
    [Authorize]
    public class FacultyController : ControllerBase
    {
        private readonly IFacultyService _facultyService;
        private readonly IInstitutionFacultyService _institutionFacultyService;

        public FacultyController(IFacultyService facultyService, IInstitutionFacultyService institutionFacultyService)
        {
            _facultyService = facultyService;
            _institutionFacultyService = institutionFacultyService;
        }

        [HttpGet()]
        public Task<IEnumerable<FacultyDTO>> GetAll() => _facultyService.GetAllActiveFacultyBy();

        [HttpGet("{Id}")]
        public Task<FacultyDTO> GetById(long Id) => _facultyService.GetFacultyBy(Id);

        [HttpPost("[action]")]
        public async Task<IActionResult> Post([FromBody] FacultyDTO facultyDTO)
        {
            if (ModelState.IsValid)
            {
                var faculty = await _facultyService.AddNewFaculty(facultyDTO);
                return Ok(faculty);
            }

            throw new AppException("Provide all required fields");

        }

        [HttpPut("{id}")]
        public async Task<IActionResult> UpdateFaculty(long id, [FromBody] FacultyDTO facultyDTO)
        {
            if (ModelState.IsValid)
            {
                // The route id wins over any Id in the body, so PUT api/Faculty/4 updates faculty
                // 4 whatever the body says.
                facultyDTO.Id = id;
                var faculty = await _facultyService.UpdateFaculty(facultyDTO);
                return Ok(faculty);
            }

            throw new AppException("Provide all required fields");

        }

        [HttpPost("[action]")]
        public async Task<IActionResult> PostInstitutionFaculty([FromBody] AddInstitutionFacultyDTO addInstitutionFacultyDTO)
        {
            if (ModelState.IsValid)
            {
                var institutionFaculty = await _institutionFacultyService.AddInstitutionFaculty(addInstitutionFacultyDTO);
                return Ok(institutionFaculty);
            }

            throw new AppException("Provide all required fields");
        }


        /// <summary>
        /// A missing status binds as null and is passed on unchanged, while a true or false value
        /// goes to the service as the filter.
        /// </summary>
        [HttpGet("[action]")]
        public Task<IEnumerable<InstitutionFacultyDTO>> GetInstitutionFaculty(System.Guid InstitutionId, bool? status) => _institutionFacultyService.GetInstitutionFaculty(InstitutionId, status);


        /// <summary>
        /// Takes both the id and the new status from the query string of a POST and returns
        /// whatever the service reports.
        /// </summary>
        [HttpPost("[action]")]
        public async Task<IActionResult> ToggleInstitutionFacultyStatus(long InstitutionFacultyId, bool status)
        {
            var update = await _institutionFacultyService.ToggleInstitutionFacultyStatus(InstitutionFacultyId, status);
            return Ok(update);
        }

    }
}
