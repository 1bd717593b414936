namespace ValdaTor.Api.Controllers.BaseController
{
}

namespace ValdaTor.Logic.Filter
{
}

namespace ValdaTor.Logic.Infrastructure.ExceptionTypes
{
}

namespace ValdaTor.Logic.Repository.Interface
{
}
