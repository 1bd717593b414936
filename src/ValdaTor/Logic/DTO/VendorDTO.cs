/*
 * Stored vendor: the add fields plus its id and active flag.
 */
namespace ValdaTor.Logic.DTO
{
    public class VendorDTO : AddVendorDTO
    {
        public long Id { get; set; }
        public bool Active { get; set; }
    }
}
