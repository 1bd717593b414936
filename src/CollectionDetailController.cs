/*
 * Accepts a single request type, POST api/CollectionDetail/CreateApplyCollection, marked
 * AuthorizeRole("1", "2"), and forwards the body with the caller's id and remote IP address to
 * ICollectionDetailService.
 */
using Microsoft.AspNetCore.Mvc;
using ValdaTor.Api.MidddleWares;
using ValdaTor.Logic.DTO;
using ValdaTor.Logic.Infrastructure;
using ValdaTor.Logic.Services.Interface;
using System;
using System.Threading.Tasks;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class CollectionDetailController : ControllerBase
    {
        private readonly ICollectionDetailService _collectionDetailService;

        public CollectionDetailController(ICollectionDetailService collectionDetailService)
        {
            _collectionDetailService = collectionDetailService;
        }


        [AuthorizeRole("1", "2")]
        [HttpPost("[action]")]
        public async Task<IActionResult> CreateApplyCollection([FromBody] CreateCollectionDetailDTO createCollectionDetailDTO)
        {
            if (ModelState.IsValid)
            {
                // The user id must already be in HttpContext.Items as a boxed Guid; null ends the
                // request with 401, and any other type makes the cast below throw.
                var userId = HttpContext.Items["UserId"];
                if (userId == null) return Unauthorized("Login to continue");
                var remoteIpAddress = HttpContext.Features.Get<Microsoft.AspNetCore.Http.Features.IHttpConnectionFeature>()?.RemoteIpAddress.ToString();
                var apply = await _collectionDetailService.CreateCollectionDetail(createCollectionDetailDTO, (Guid)userId, remoteIpAddress);
                return Ok(apply);
            }

            throw new AppException("Provide all required fields");
        }

    }
}
