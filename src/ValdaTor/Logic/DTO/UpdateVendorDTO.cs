/*
 * Update form with exactly VendorDTO's members, kept as a separate type.
 */
namespace ValdaTor.Logic.DTO
{
    public class UpdateVendorDTO : VendorDTO
    {
    }
}
