/*
 * Manages payment gateways through CrudService and stores each uploaded logo on disk under a new
 * Guid file name, keeping only its relative route in the record.
 */
namespace ValdaTor.Logic.Services
{
    using System.IO;
    using Microsoft.AspNetCore.Http;

    public class PaymentGatewayService : CrudService<PaymentGateway, PaymentGatewayDTO>, IPaymentGatewayService
    {
        public PaymentGatewayService(ValdaTorContext context) : base(context)
        {
        }

        public Task<IEnumerable<PaymentGatewayDTO>> GetAllActivePaymentGateway() => All();

        public Task<PaymentGatewayDTO> GetPaymentGatewayBy(long id) => Get(id);

        public async Task<PaymentGatewayDTO> AddNewPaymentGateway(AddPaymentGatewayDTO dto, string pathToSave, string folderName) =>
            await Add(new PaymentGatewayDTO { Name = dto.Name, LogoRoute = await SaveLogo(dto.Logo, pathToSave, folderName) });

        public async Task<PaymentGatewayDTO> UpdatePaymentGateway(PaymentGatewayDTO dto, string pathToSave, string folderName)
        {
            // A new upload wins; with no upload, the route stored for this id is kept, or null if
            // Get finds nothing.
            dto.LogoRoute = await SaveLogo(dto.Logo, pathToSave, folderName) ?? (await Get(dto.Id))?.LogoRoute;
            return await Update(dto, dto.Id);
        }

        private static async Task<string> SaveLogo(IFormFile logo, string pathToSave, string folderName)
        {
            if (logo == null)
            {
                return null;
            }

            // Keeps only the extension of the upload, e.g. crest.png is saved as a new Guid plus
            // .png.
            var name = Guid.NewGuid() + Path.GetExtension(logo.FileName);
            Directory.CreateDirectory(pathToSave);
            using var stream = File.Create(Path.Combine(pathToSave, name));
            await logo.CopyToAsync(stream);
            // Returns folderName joined with the file name, not the full disk path, using the
            // platform's path separator.
            return Path.Combine(folderName, name);
        }
    }
}
