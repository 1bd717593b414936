/*
 * Manages vendors and their bank account details for authenticated callers through IVendorService
 * and IVendorBankDetailService. Reads pass their key straight to the service, where the argument
 * type picks the overload: a Guid or a long for vendors, and a long or a string for bank details.
 * Create and update actions carry AuthorizeRole("1", "2"), check ModelState, and throw
 * AppException when it is invalid. Updates copy the id from the request onto the DTO before
 * calling the service, and only the bank detail update also forwards the caller's IP address.
 */
using Microsoft.AspNetCore.Mvc;
using ValdaTor.Api.MidddleWares;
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
    public class VendorController : ControllerBase
    {
        private readonly IVendorService _vendorService;
        private readonly IVendorBankDetailService _vendorBankDetailService;
        /// <summary>
        /// The bank detail service comes first in the parameter list. Dependency injection resolves
        /// parameters by type, so the order matters only to code that calls this constructor
        /// directly.
        /// </summary>
        public VendorController(IVendorBankDetailService vendorBankDetailService, IVendorService vendorService)
        {
            _vendorBankDetailService = vendorBankDetailService;
            _vendorService = vendorService;
        }


        /// <summary>
        /// Routed as api/Vendor/GetAll; All is passed through and is false when omitted.
        /// </summary>
        [HttpGet("[action]")]
        public Task<IEnumerable<VendorDTO>> GetAll(bool All)
        {
            return _vendorService.GetAllActiveVendorBy(All);
        }


        /// <summary>
        /// InstitutionId is a Guid, so the Guid overload of GetVendorBy is chosen, and it returns
        /// institution vendor details rather than a single VendorDTO.
        /// </summary>
        [HttpGet("[action]")]
        public Task<IEnumerable<GetInstitutionVendorDetailsDTO>> GetAllVendorBy( Guid InstitutionId)
        {
            return _vendorService.GetVendorBy(InstitutionId);
        }


        /// <summary>
        /// The long Id selects the other GetVendorBy overload. Routing gives literal segments such
        /// as GetAll precedence over this {Id} template.
        /// </summary>
        [HttpGet("{Id}")]
        public Task<VendorDTO> GetById(long Id)
        {
            return _vendorService.GetVendorBy(Id);
        }


        [AuthorizeRole("1", "2")]
        [HttpPost("[action]")]
        public async Task<IActionResult> Post([FromBody] AddVendorDTO addVendorDTO)
        {
            if (ModelState.IsValid)
            {
                var result = await _vendorService.AddNewVendor(addVendorDTO);
                return Ok(result);
            }

            throw new AppException("Provide all required fields");
        }

        [AuthorizeRole("1", "2")]
        [HttpPut("{id}")]
        public async Task<IActionResult> UpdateVendor(long id, [FromBody] UpdateVendorDTO vendorDTO)
        {
            if (ModelState.IsValid)
            {
                
                // The route id overwrites the body's Id, so the URL decides which vendor is
                // updated.
                vendorDTO.Id = id;

                var result = await _vendorService.UpdateVendor( vendorDTO);
                return Ok(result);
            }
            throw new AppException("Provide all required fields");
        }


        [HttpGet("[action]")]
        public Task<IEnumerable<VendorBankDetailDTO>> GetVendorBanks(long vendorId)
        {
            return _vendorBankDetailService.GetAllVendorBanksBy(vendorId);
        }

        /// <summary>
        /// GetVendorBankDetailBy is overloaded: this action passes a long id, and the next one
        /// passes the string AccountNumber.
        /// </summary>
        [HttpGet("[action]")]
        public Task<VendorBankDetailDTO> GetVendorBankBy(long VendorBankDetailId)
        {
            return _vendorBankDetailService.GetVendorBankDetailBy(VendorBankDetailId);
        }

        [HttpGet("[action]")]
        public Task<VendorBankDetailDTO> GetVendorBankByAccountNumber(string AccountNumber)
        {
            return _vendorBankDetailService.GetVendorBankDetailBy(AccountNumber);
        }


        [AuthorizeRole("1", "2")]
        [HttpPost("[action]")]
        public async Task<IActionResult> PostAccountDetail([FromBody] AddVendorBankDetailDTO addVendorBankDetailDTO)
        {
            if (ModelState.IsValid)
            {
                var result = await _vendorBankDetailService.AddVendorBankDetail(addVendorBankDetailDTO);
                return Ok(result);
            }

            throw new AppException("Provide all required fields");
        }


        /// <summary>
        /// The template is [action] with no {id} segment, so VendorBankDetailId comes from the
        /// query string, as in PUT api/Vendor/UpdateVendorBankDetail?VendorBankDetailId=12, and
        /// then overwrites the body's Id.
        /// </summary>
        [AuthorizeRole("1", "2")]
        [HttpPut("[action]")]
        public async Task<IActionResult> UpdateVendorBankDetail(long VendorBankDetailId, [FromBody] UpdateVendorBankDetailDTO updateVendorBankDetailDTO)
        {
            if (ModelState.IsValid)
            {
                // The address is read only after validation passes and is null when no connection
                // feature is present.
                var ipAddress = HttpContext.Features.Get<Microsoft.AspNetCore.Http.Features.IHttpConnectionFeature>()?.RemoteIpAddress.ToString();

                updateVendorBankDetailDTO.Id = VendorBankDetailId;

                var result = await _vendorBankDetailService.UpdateVendorBankDetail(updateVendorBankDetailDTO,ipAddress);
                return Ok(result);
            }
            throw new AppException("Provide all required fields");
        }

    }
}
