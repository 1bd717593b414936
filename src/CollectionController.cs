/*
 * Serves collection records under api/Collection, turning each request into one ICollectionService
 * call. The class-level Authorize attribute covers every action, and the two write actions also
 * carry AuthorizeRole("1", "2"). Those writes read the caller's id from HttpContext.Items, where
 * an earlier step of the request pipeline must have stored it as a Guid. They pass that id with
 * the remote IP address, so the service receives who made the change and from where. Read actions
 * bind their filters from the query string and return the service results directly.
 */
using Microsoft.AspNetCore.Mvc;
using ValdaTor.Api.MidddleWares;
using ValdaTor.Logic.DTO;
using ValdaTor.Logic.Infrastructure;
using ValdaTor.Logic.RequestFeatures;
using ValdaTor.Logic.Services.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class CollectionController : ControllerBase
    {
        private readonly ICollectionService _collectionService;

        public CollectionController(ICollectionService collectionService)
        {
            _collectionService = collectionService;
        }

        [AuthorizeRole("1", "2")]
        [HttpPost("[action]")]
        public async Task<IActionResult> CreateCollection([FromBody] CreateCollectionDTO createCollectionDTO)
        {
            if (ModelState.IsValid)
            {
                // Items is per-request storage, so a null here means no earlier step stored a
                // user, and the request ends with 401 before the service is called.
                var userId = HttpContext.Items["UserId"];
                if (userId == null) return Unauthorized("Login to continue");
                // The ?. stops the whole chain when no connection feature exists, giving a null
                // address instead of an exception.
                var remoteIpAddress = HttpContext.Features.Get<Microsoft.AspNetCore.Http.Features.IHttpConnectionFeature>()?.RemoteIpAddress.ToString();
                // The unboxing cast succeeds only if the stored value is a Guid; any other type
                // throws InvalidCastException.
                var collection = await _collectionService.CreateCollection(createCollectionDTO,(Guid)userId, remoteIpAddress);
                return Ok(collection);
            }

            throw new AppException("Provide all required fields");

        }


        [HttpGet("[action]")]
        public async Task<CollectionDTO> GetByCollectionId(Guid collectionId)
        {
            return await _collectionService.GetCollectionById(collectionId);
        }

        [HttpGet("[action]")]
        public async Task<CollectionDTO> GetByCollectionName(string collectionName,Guid InstitutionId)
        {
            return await _collectionService.GetCollectionByName(collectionName, InstitutionId);
        }


        [HttpGet("[action]")]
        public async Task<IEnumerable<CollectionDTOAlt>> GetByInstitutionId(Guid institutionId)
        {
            return await _collectionService.GetCollectionByInstitution(institutionId);
        }

        [AuthorizeRole("1", "2")]
        [HttpPut("[action]")]
        public async Task<IActionResult> UpdateCollection([FromBody] CollectionDTO collectionDTO)
        {
            if (ModelState.IsValid)
            {
                // Same user and address handling as CreateCollection; the collection to change is
                // identified by the body alone, because the route has no id.
                var userId = HttpContext.Items["UserId"];
                if (userId == null) return Unauthorized("Login to continue");
                var remoteIpAddress = HttpContext.Features.Get<Microsoft.AspNetCore.Http.Features.IHttpConnectionFeature>()?.RemoteIpAddress.ToString();
                var collection = await _collectionService.UpdateCollection(collectionDTO, (Guid)userId, remoteIpAddress);
                return Ok(collection);
            }

            throw new AppException("Provide all required fields");
        }


        [HttpGet("[action]")]
        public async Task<IActionResult> ListInstitutionCollection([FromQuery] CollectionParameters collectionParameters)
        {
            var paginatedResult = await _collectionService.AllCollectionByInstitution(collectionParameters);
            // The metadata is serialized with Newtonsoft.Json into the X-Pagination header before
            // Ok is returned, and the body still carries the full paginated result including that
            // metadata.
            Response.Headers.Add("X-Pagination", Newtonsoft.Json.JsonConvert.SerializeObject(paginatedResult.MetaData));
            return Ok(paginatedResult);
        }

        [HttpGet("[action]")]
        public async Task<IEnumerable<LevelDTO>> GetAllActiveLevelAlt()
        {
            return await _collectionService.GetAllActiveLevelAlt();
        }

        /// <summary>
        /// All four filters come from the query string, and an omitted session or date binds to its
        /// type's default value; the range goes to the service unchanged.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<IEnumerable<ChartData>> CollectionChartBySession(Guid institutionId, long sessionId, DateTime DateFrom, DateTime DateTo)
        {
            return await _collectionService.GetCollectionChart(institutionId, sessionId, DateFrom, DateTo);
        }

        /// <summary>
        /// Takes the same filters as CollectionChartBySession but asks the service for the
        /// per-department chart.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<IEnumerable<ChartData>> CollectionChartByDepartment(Guid institutionId, long sessionId, DateTime DateFrom, DateTime DateTo)
        {
            return await _collectionService.GetCollectionChartDepartment(institutionId, sessionId, DateFrom, DateTo);
        }

        /// <summary>
        /// The route segment keeps the method's spelling, GetMonthlyInfloAmount, while the service
        /// call is GetMonthlyInflowAmount.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<DashboardStats> GetMonthlyInfloAmount(Guid institutionId)
        {
            return await _collectionService.GetMonthlyInflowAmount(institutionId);
        }

        [HttpGet("[action]")]
        public async Task<DashboardStats> GetMonthlyOutflowAmount(Guid institutionId)
        {
            return await _collectionService.GetMonthlyOutflowAmount(institutionId);
        }

        [HttpGet("[action]")]
        public async Task<ChartDataHeader> GetMonthlyCollectionChart(Guid institutionId)
        {
            return await _collectionService.GetMonthlyCollectionChart(institutionId);
        }

    }
}
