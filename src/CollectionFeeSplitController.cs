/*
 * Manages the fee splits of a collection under api/CollectionFeeSplit, with every action behind
 * the class-level Authorize attribute. Creating and deactivating also carry AuthorizeRole("1",
 * "2") and pass ICollectionFeeSplitService the caller's id from HttpContext.Items plus the remote
 * IP address. The reads pass only an id. A single split is looked up by its long id, and the
 * splits of a collection are listed by the collection's Guid.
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
    public class CollectionFeeSplitController : ControllerBase
    {
        private readonly ICollectionFeeSplitService _collectionFeeSplitService;

        public CollectionFeeSplitController(ICollectionFeeSplitService collectionFeeSplitService)
        {
            _collectionFeeSplitService = collectionFeeSplitService;
        }


        [AuthorizeRole("1", "2")]
        [HttpPost("[action]")]
        public async Task<IActionResult> CreateCollectionFeeSplit([FromBody] List<CreateCollectionFeeSplitDTO> createCollectionFeeSplitDTOs)
        {
            if (ModelState.IsValid)
            {
                var userId = HttpContext.Items["UserId"];
                if (userId == null) return Unauthorized("Login to continue");
                var remoteIpAddress = HttpContext.Features.Get<Microsoft.AspNetCore.Http.Features.IHttpConnectionFeature>()?.RemoteIpAddress.ToString();
                var feeSplit = await _collectionFeeSplitService.CreateCollectionFeeSplit(createCollectionFeeSplitDTOs, (Guid)userId, remoteIpAddress);
                return Ok(feeSplit);
            }

            throw new AppException("Provide all required fields");
        }


        [HttpGet("[action]")]
        public async Task<CollectionFeeSplitDTO> GetByCollectionFeeSplitId(long collectionFeeSplitId)
        {
            return await _collectionFeeSplitService.GetCollectionFeeSplitBy(collectionFeeSplitId);
        }

        [HttpGet("[action]")]
        public async Task<IEnumerable<CollectionFeeSplitDTO>> GetCollectionFeeSplitByCollectionId(Guid CollectionId)
        {
            return await _collectionFeeSplitService.GetCollectionFeeSplitByCollection(CollectionId);
        }


        [AuthorizeRole("1", "2")]
        [HttpDelete("[action]")]
        public async Task<IActionResult> DeactivateCollectionFeeSplit(long collectionFeeSplitId)
        {
            var userId = HttpContext.Items["UserId"];
            if (userId == null) return Unauthorized("Login to continue");
            var remoteIpAddress = HttpContext.Features.Get<Microsoft.AspNetCore.Http.Features.IHttpConnectionFeature>()?.RemoteIpAddress.ToString();
            var status = await _collectionFeeSplitService.DeactivateCollectionFeeSplit(collectionFeeSplitId, (Guid)userId, remoteIpAddress);
            return Ok(status);
        }
    }
}
