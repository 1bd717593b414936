/*
 * Consumes one-time links. Link loads the link by id, refuses it when it is missing, expired or
 * consumed, and then dispatches on its LinkType to account activation or password reset through
 * IAccountService. Both private helpers receive the link id along with the user id.
 */
using Hangfire;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using ValdaTor.Data.Models;
using ValdaTor.Logic.DTO;
using ValdaTor.Logic.Filter;
using ValdaTor.Logic.Infrastructure;
using ValdaTor.Logic.Infrastructure.Exceptions;
using ValdaTor.Logic.Infrastructure.ExceptionTypes;
using ValdaTor.Logic.Services;
using ValdaTor.Logic.Services.Interface;
using System;
using System.Threading.Tasks;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class LinkController : ControllerBase
    {
        private readonly ILinkService _linkService;
        private readonly IAccountService _accountService;

        public LinkController(ILinkService linkService, IAccountService accountService)
        {
            _linkService = linkService;
            _accountService = accountService;
        }

        [HttpPost("[action]")]
        public async Task<IActionResult> Link(Guid linkid)
        {
            // An empty Guid is rejected with AppException before any lookup is made.
            if (linkid == Guid.Empty) throw new AppException("Account not found");

            var link = await _linkService.GetBy(f => f.Id == linkid);

            // Expiry is compared with the start of today, so a link whose ExpirationDate falls on
            // today still passes and one dated yesterday fails. A Consummed value of 1 also
            // refuses it, with 422.
            if (link == null || link.ExpirationDate < DateTime.Today || link.Consummed == 1)
            {
                return UnprocessableEntity("The Link is no longer valid");
            }

            // LinkType matching is exact and case-sensitive, so any other value, including a
            // differently cased one, throws AppException.
            switch (link.LinkType)
            {
                case "registrationactivation":
                    return await UserReActivationLink(link.Id, link.UserId);
                case "ResetPassword":
                    return await ResetPasswordLink(link.Id, link.UserId);
                default:
                    throw new AppException($"Link type {link.LinkType} provided  is not Valid.");
            }
        }

        [HttpGet("[action]")]
        private async Task<IActionResult> UserReActivationLink(Guid linkid, Guid userid)
        {
            // A false result becomes an AppException rather than an error response.
            var result = await _accountService.ActivateAccountUsingLink(userid, linkid);
            if (result)
            {
                return Ok("User account activated successfully proceed to login!");
            }

            throw new AppException("Account Activation failed");
        }


        [HttpGet("[action]")]
        private async Task<IActionResult> ResetPasswordLink(Guid linkid, Guid userid)
        {
            // Whatever the service returns is sent back with 200, without the success check used
            // for activation.
            var result = await _accountService.ResetPasswordLink(userid, linkid);

            return Ok(result);
        }
    }
}
