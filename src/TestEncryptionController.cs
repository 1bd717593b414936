/*
 * Declares an API controller routed under api/TestEncryption, with no [Authorize] attribute, that
 * receives an ITestEncryption through its constructor and keeps it in a read-only field.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using ValdaTor.Api.MidddleWares.Interface;

namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class TestEncryptionController : ControllerBase
    {

        private readonly ITestEncryption _payloadSecurity;
        public TestEncryptionController(ITestEncryption payloadSecurity)
        {
            _payloadSecurity = payloadSecurity;
        }


    }


}
