namespace ValdaTor.Logic.Services.FlutterwaveTransaction.Models
{
}

namespace ValdaTor.Logic.Services.PaymentGatewayServices
{
}
