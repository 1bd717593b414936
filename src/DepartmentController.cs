/*
 * Serves the department catalogue and the departments attached to institutions under
 * api/Department, through two injected services. The plain catalogue actions use
 * IDepartmentService, and the institution actions use IInstitutionDepartmentService. Every action
 * falls under the class-level Authorize attribute. Only attaching a department to an institution
 * adds AuthorizeRole("1", "2"), and the two lookups by institution and by collection carry
 * AllowAnonymous.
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
    [MidddleWares.Authorize]
    public class DepartmentController : ControllerBase
    {
        private readonly IDepartmentService _departmentService;
        private readonly IInstitutionDepartmentService _institutionDepartmentService;

        public DepartmentController(IDepartmentService departmentService, IInstitutionDepartmentService institutionDepartmentService)
        {
            _departmentService = departmentService;
            _institutionDepartmentService = institutionDepartmentService;
        }

        [HttpGet()]
        public Task<IEnumerable<DepartmentDTO>> GetAll() => _departmentService.GetAllActiveDepartmentBy();

        [HttpGet("{Id}")]
        public Task<DepartmentDTO> GetById(long Id) => _departmentService.GetDepartmentBy(Id);

        [HttpPost("[action]")]
        public async Task<IActionResult> Post([FromBody] DepartmentDTO departmentDTO)
        {
            if (ModelState.IsValid)
            {
                var department = await _departmentService.AddNewDepartment(departmentDTO);
                return Ok(department);
            }

            throw new AppException("Provide all required fields");

        }

        [HttpPut("{id}")]
        public async Task<IActionResult> UpdateDepartment(long id, [FromBody] DepartmentDTO departmentDTO)
        {
            if (ModelState.IsValid)
            {
                // The route id replaces any Id sent in the body before the update, so the URL
                // decides which department changes.
                departmentDTO.Id = id;
                var department = await _departmentService.UpdateDepartment(departmentDTO);
                return Ok(department);
            }

            throw new AppException("Provide all required fields");

        }


        [AuthorizeRole("1", "2")]
        [HttpPost("[action]")]
        public async Task<IActionResult> PostInstitutionDepartment([FromBody] AddInstitutionDepartmentDTO addInstitutionDepartmentDTO)
        {
            if (ModelState.IsValid)
            {
                var departments = await _institutionDepartmentService.AddInstitutionDepartment(addInstitutionDepartmentDTO);
                return Ok(departments);
            }

            throw new AppException("Provide all required fields");

        }


        /// <summary>
        /// The route is named GetInstitutionFaculty but returns institution departments filtered by
        /// a faculty id; status is optional and is passed on as null when omitted.
        /// </summary>
        [HttpGet("[action]")]
        public Task<IEnumerable<InstitutionDepartmentDTO>> GetInstitutionFaculty(long institutionFacultyId, bool? status) => _institutionDepartmentService.GetInstitutionDepartment(institutionFacultyId, status);


        /// <summary>
        /// The AllowAnonymous attribute here comes from Microsoft.AspNetCore.Authorization, and the
        /// institution Guid binds from the query string.
        /// </summary>
        [AllowAnonymous]
        [HttpGet("[action]")]
        public Task<IEnumerable<InstitutionDepartmentDTO>> GetDepartmentByInstitution(System.Guid InstitutionId) => _institutionDepartmentService.GetDepartmentByInstitution(InstitutionId);


        [AllowAnonymous]
        [HttpGet("[action]")]
        public Task<IEnumerable<InstitutionDepartmentDTOAlt>> GetDepartmentByCollection(System.Guid collectionId) => _institutionDepartmentService.GetDepartmentByCollection(collectionId);


        /// <summary>
        /// Both values come from the query string of a POST; the route name matches
        /// FacultyController's action, but this one changes an institution department's status.
        /// </summary>
        [HttpPost("[action]")]
        public async Task<IActionResult> ToggleInstitutionFacultyStatus(long InstitutionDepartmentId, bool status)
        {
            var update = await _institutionDepartmentService.ToggleInstitutionDepartmentStatus(InstitutionDepartmentId, status);
            return Ok(update);
        }

    }
}
