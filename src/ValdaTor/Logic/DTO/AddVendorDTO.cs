/*
 * Vendor input where only Name is required. IsPrimary defaults to false.
 */
namespace ValdaTor.Logic.DTO
{
    public class AddVendorDTO
    {
        public Guid InstitutionId { get; set; }
        [Required]
        public string Name { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public bool IsPrimary { get; set; }
    }
}
