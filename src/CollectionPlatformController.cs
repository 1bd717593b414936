/*
 * Creates and reads collection platform records under api/CollectionPlatform, all behind the
 * class-level Authorize attribute. Creation also carries AuthorizeRole("1", "2"), but it passes
 * neither a user id nor an IP address to ICollectionPlatformService.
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
    public class CollectionPlatformController : ControllerBase
    {
        private readonly ICollectionPlatformService _collectionPlatformService;

        public CollectionPlatformController(ICollectionPlatformService collectionPlatformService)
        {
            _collectionPlatformService = collectionPlatformService;
        }


        /// <summary>
        /// Answers POST api/CollectionPlatform/Post, and the created record is returned in the
        /// body.
        /// </summary>
        [AuthorizeRole("1", "2")]
        [HttpPost("[action]")]
        public async Task<IActionResult> Post([FromBody] CreateCollectionPlatformDTO createCollectionPlatformDTO)
        {
            if (ModelState.IsValid)
            {
                var configuration = await _collectionPlatformService.CreateCollectionPlatform(createCollectionPlatformDTO);
                return Ok(configuration);
            }

            throw new AppException("Provide all required fields");

        }


        [HttpGet("[action]")]
        public async Task<CollectionPlatformDTO> GetByCollectionPlatformById(long collectionPlatformId)
        {
            return await _collectionPlatformService.GetCollectionPlatformBy(collectionPlatformId);
        }


        /// <summary>
        /// Lists records by the collection's Guid read from the query string, whereas the action
        /// above reads one record by its long id.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<IEnumerable<CollectionPlatformDTO>> GetByCollectionPlatformByCollectionId(Guid CollectionId)
        {
            return await _collectionPlatformService.GetCollectionPlatformByCollection(CollectionId);
        }


    }
}
